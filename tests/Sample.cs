/*
 * Builds test inputs the way the host would. It loads instance XML together with kb.xml from the
 * test output directory into a PXWorkWithInstance and queries its pattern part by XPath. It also
 * renders templates by name and parses markup into elements.
 */
namespace PXWorkWith.Tests
{
	using System;
	using System.IO;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using Artech.Packages.Patterns.Objects;
	using Artech.TemplateEngine;
	using PuntoExe.Patterns.PXWorkWith;

	/// <summary>
	/// Instances as the host hands them over, and templates rendered as the host renders them.
	/// </summary>
	internal class Sample
	{
		public static PXWorkWithInstance Customer()
		{
			return Load(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Customer.xml")));
		}

		public static PXWorkWithInstance Load(string instanceXml)
		{
			XmlDocument instance = new XmlDocument();
			instance.LoadXml(instanceXml);
			XmlDocument kb = new XmlDocument();
			// Each load reads kb.xml again, so every instance gets its own KBModel.
			kb.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kb.xml"));
			return new PXWorkWithInstance(new PatternInstance(instance, new KBModel(kb)));
		}

		public static XmlNode Node(PXWorkWithInstance instance, string xpath)
		{
			return instance.PatternInstace.PatternPart.ToXmlDocument().SelectSingleNode(xpath);
		}

		/// <summary>
		/// Renders the named template with properties given as name, value, name, value...
		/// </summary>
		public static string Render(string templateName, params object[] properties)
		{
			Template template = TemplatesClassesFactory.GetTemplateInstance(templateName);
			// Arguments come in pairs. For ("Name", "x", "Count", 2), two properties are set, and
			// each even entry is cast to the property name.
			for (int i = 0; i < properties.Length; i += 2)
				template.SetProperty((string)properties[i], properties[i + 1]);
			StringWriter writer = new StringWriter();
			// Rendering starts with no pending newline, so the output begins exactly where the
			// template begins.
			bool newLinePending = false;
			template.Render(writer, ref newLinePending);
			return writer.ToString();
		}

		public static XmlElement Parse(string markup)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(markup);
			// Only the root element is returned, so callers reach the document through its
			// OwnerDocument.
			return document.DocumentElement;
		}
	}
}
