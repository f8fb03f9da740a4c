/*
 * Builds Smart Device form markup strings for text blocks, rectangles and data controls, escaping
 * each name, caption and class through Global.Escape.
 */
namespace PuntoExe.Patterns.PXTools.Helper
{
	using System;
	using System.Xml;

	/// <summary>
	/// The Smart Device form controls that the templates write: text blocks, rectangles and data.
	/// </summary>
	public class PXTForm
	{
		private PXTForm()
		{
		}

		public static string TextBlock(Global.Platform platform, string name, string caption, string cssClass)
		{
			return "<textblock controlName=\"" + Global.Escape(name) + "\" caption=\"" + Global.Escape(caption) + "\" class=\"" + Global.Escape(cssClass) + "\"/>";
		}

		public static string BeginRectangle(Global.Platform platform, XmlNode node)
		{
			// Each call makes three fresh GUIDs, so two rectangles get different ids. The table,
			// row and cell opened here are closed by EndRectangle, which must follow the
			// rectangle's content.
			return "<table id=\"" + Guid.NewGuid() + "\" class=\"" + Global.Escape(Global.AttributeValue(node, "class")) + "\"><row id=\"" + Guid.NewGuid() + "\"><cell id=\"" + Guid.NewGuid() + "\">";
		}

		public static string EndRectangle(Global.Platform platform, XmlNode node)
		{
			return "</cell></row></table>";
		}

		public static string SDAttribute(string name, bool readOnly, string labelPosition, string caption, string cssClass, HtmlControlInfo controlInfo)
		{
			// The prefix comes from the enum member's name, so a name of CustomerName gives
			// attribute="Attribute-CustomerName".
			return Data(Global.GXType.Attribute + "-" + name, readOnly, labelPosition, caption, cssClass);
		}

		/// <summary>
		/// A data control bound to an attribute ("Attribute-Name") or a variable ("&amp;Name").
		/// </summary>
		internal static string Data(string attribute, bool readOnly, string labelPosition, string caption, string cssClass)
		{
			// The bool is written through its ToString, as True or False.
			return "<data attribute=\"" + Global.Escape(attribute) + "\" readonly=\"" + readOnly + "\" labelPosition=\"" + Global.Escape(labelPosition) + "\" labelCaption=\"" + Global.Escape(caption) + "\" class=\"" + Global.Escape(cssClass) + "\" />";
		}
	}
}
