namespace PuntoExe.Patterns.PXTools.Helper
{
	using System;
	using System.Xml;
	using Artech.Architecture.Common.Objects;

	/// <summary>
	/// The data controls of a form: an attribute or a variable of the instance, with its label and class.
	/// </summary>
	public class ControlInfo
	{
		/// <summary>
		/// An empty "class" on the node falls back to Global.AttributeClass for the attribute's
		/// name. Variables get no such fallback.
		/// </summary>
		public static string AttributeInWebpanel(XmlNode node, XmlNode mainNode, KBModel model, Global.Platform platform)
		{
			string cssClass = Global.AttributeValue(node, "class");
			if (cssClass == string.Empty)
				cssClass = Global.AttributeClass(Global.NodeName(node), model);
			return PXTForm.SDAttribute(Global.NodeName(node), IsReadOnly(node), LabelPosition(node), Global.NodeDescription(node), cssClass, null);
		}

		public static string VariableInWebpanel(XmlNode node, XmlNode mainNode, KBModel model, Global.Platform platform)
		{
			// Variable names are written with the "&" prefix, e.g. "City" becomes "&City".
			return PXTForm.Data("&" + Global.NodeName(node), IsReadOnly(node), LabelPosition(node), Global.NodeDescription(node), Global.AttributeValue(node, "class"));
		}

		private static bool IsReadOnly(XmlNode node)
		{
			// Only the exact text "True" counts. "true" or "1" leave the control editable.
			return Global.AttributeValue(node, "readonly") == "True";
		}

		private static string LabelPosition(XmlNode node)
		{
			string labelPosition = Global.AttributeValue(node, "labelPosition");
			// A missing or empty labelPosition becomes "Platform Default".
			return labelPosition == string.Empty ? "Platform Default" : labelPosition;
		}
	}

	/// <summary>
	/// The control a data item is shown with; the Smart Device templates read none of its members.
	/// </summary>
	public class HtmlControlInfo
	{
	}

	/// <summary>
	/// The parameters of the object a form belongs to; handed along to the templates.
	/// </summary>
	public class ParameterList
	{
	}

	/// <summary>
	/// The prompts of a form's attributes; handed along to the templates.
	/// </summary>
	public class PromptLists
	{
	}
}
