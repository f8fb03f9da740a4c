/*
 * Reads attribute values off instance nodes and the KB, builds control names and theme classes,
 * escapes text for XML attributes and renders named templates into a caller's buffer.
 * AttributeValue underlies most of the helpers. It turns a null node, a node without attributes or
 * a missing attribute into an empty string, so callers test for string.Empty rather than null.
 */
namespace PuntoExe.Patterns.PXTools.Helper
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using Artech.Common.Helpers.Templates.Generator;
	using Artech.Genexus.Common.Parts;
	using Artech.TemplateEngine;

	/// <summary>
	/// Helpers shared by the templates: values of the instance's nodes, names, classes and markup.
	/// </summary>
	public class Global
	{
		public enum Platform
		{
			SmartDevice,
			GeneXus,
			Native,
			WebPanel,
			C,
			DotNet,
			XHTML
		}

		public enum GXType
		{
			Attribute,
			Image
		}

		public enum LabelType
		{
			titlesgrid
		}

		private Global()
		{
		}

		public static string AttributeValue(XmlNode node, string name)
		{
			if (node == null || node.Attributes == null)
				return string.Empty;
			XmlAttribute attribute = node.Attributes[name];
			if (attribute == null)
				return string.Empty;
			return attribute.Value;
		}

		public static string NodeName(XmlNode node)
		{
			return AttributeValue(node, "name");
		}

		public static string NodeDescription(XmlNode node)
		{
			return AttributeValue(node, "description");
		}

		public static string TextBlockName(XmlNode node)
		{
			return "TextBlock" + NodeName(node);
		}

		public static string TextBlockName(XmlNode node, LabelType labelType)
		{
			// The label type does not enter the name: a node named Price gives TitlePrice, while
			// the one-argument form gives TextBlockPrice.
			return "Title" + NodeName(node);
		}

		public static string LabelClass(XmlNode node, XmlNode mainNode)
		{
			string labelClass = AttributeValue(node, "class");
			// The node's own class comes first and the main node's labelClass is the fallback;
			// when both are missing the result is empty.
			if (labelClass == string.Empty)
				labelClass = AttributeValue(mainNode, "labelClass");
			return labelClass;
		}

		public static string CategoryClass(XmlNode node)
		{
			return AttributeValue(node, "categoryClass");
		}

		public static string AttributeClass(string name, KBModel model)
		{
			TransactionAttribute attribute = model.GetAttribute(name);
			// A name the model does not find, or one whose theme class is empty, falls back to the
			// Attribute class.
			if (attribute == null || attribute.ThemeClass == string.Empty)
				return "Attribute";
			return attribute.ThemeClass;
		}

		public static string Escape(string text)
		{
			// The ampersand is replaced first, so the entities added by the later replacements are
			// not escaped again. For example, a<b&"c" becomes a&lt;b&amp;&quot;c&quot;.
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary>
		/// Renders the template that TemplatesClassesFactory gives for the name, with the parameters as its properties.
		/// </summary>
		public static void AppendTemplateOutput(StringBuilder output, string basePath, string templateName, GeneratorParameters parameters)
		{
			Template template = TemplatesClassesFactory.GetTemplateInstance(templateName);
			// When the factory gives no template, nothing is appended.
			if (template == null)
				return;
			foreach (DictionaryEntry parameter in parameters.Properties)
				template.SetProperty((string)parameter.Key, parameter.Value);
			// The StringWriter writes into the caller's StringBuilder, so the output lands after
			// whatever the builder already holds.
			StringWriter writer = new StringWriter(output);
			bool newLinePending = false;
			template.Render(writer, ref newLinePending);
		}

		public static string GetLayoutAttributes(XmlNode layout)
		{
			return GetLayoutAttributes(layout, string.Empty);
		}

		public static string GetLayoutAttributes(XmlNode layout, string type)
		{
			StringBuilder attributes = new StringBuilder();
			// Every attribute of the layout node is copied in document order, each with a leading
			// space and its value escaped.
			foreach (XmlAttribute attribute in layout.Attributes)
				attributes.Append(" " + attribute.Name + "=\"" + Escape(attribute.Value) + "\"");
			// The given type is added only when the node has no type of its own, so a node's own
			// type wins.
			if (type != string.Empty && AttributeValue(layout, "type") == string.Empty)
				attributes.Append(" type=\"" + Escape(type) + "\"");
			return attributes.ToString();
		}

		public static string GetUserControlNameFormDescription(string description)
		{
			// Only spaces are removed, so My Control becomes MyControl.
			return description.Replace(" ", string.Empty);
		}

		public static string AttributeCustomProperties(XmlNode node, string control)
		{
			// The first customProperties child whose control attribute matches wins. Its inner XML
			// comes back escaped so it can sit inside an attribute value.
			foreach (XmlNode customProperties in node.SelectNodes("customProperties"))
			{
				if (AttributeValue(customProperties, "control") == control)
					return Escape(customProperties.InnerXml);
			}
			return string.Empty;
		}
	}
}
