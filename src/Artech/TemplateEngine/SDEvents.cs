namespace Artech.TemplateEngine
{
	using System;
	using System.IO;
	using System.Xml;
	using System.ComponentModel;
	using Artech.Helper;
	using PuntoExe.Patterns.PXWorkWith.Helpers;

	/// <summary>
	/// The events of an element (SDGridEvents, SDViewEvents, SDSectionTabularEvents, SDTransactionEvents):
	/// the text of its main node's events. SDRules and SDConditions write its rules and conditions.
	/// </summary>
	[Serializable()]
	public class SDEvents : Template, ITemplateInterface, ITemplateInfoInterface
	{
		/// <summary>
		/// These are static, so the instance setters below change them for every SDEvents, SDRules
		/// and SDConditions at once.
		/// </summary>
		private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
		public static string myLanguageString = "C#";
		public static string myDescription = "Events, rules and conditions for Smart Device";
		public static string myTargetLanguage = "GX";

		/// <summary>
		/// Built per instance by the initializer; dktParameters stays unset until the engine
		/// assigns it, and must be set before RenderCode.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();

		public SDEvents()
		{
		}

		public virtual string DirectoryName
		{
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

		public virtual string LanguageString
		{
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		public virtual string Description
		{
			get { return myDescription; }
			set { myDescription = value; }
		}

		public virtual string TargetLanguage
		{
			get { return myTargetLanguage; }
			set { myTargetLanguage = value; }
		}

		public virtual PropertyTable PropertiesObject
		{
			get { return m_Properties; }
			set { m_Properties = value; }
		}

		[Description("")]
		public virtual DktParameters dktParameters
		{
			get { return (DktParameters)m_Properties["dktParameters"]; }
			set { m_Properties["dktParameters"] = value; }
		}

		/// <summary>
		/// The child of the main node whose text this template writes.
		/// </summary>
		protected virtual string ChildName
		{
			get { return "events"; }
		}

		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		public virtual void RenderCode(TextWriter writer)
		{
			// Only the first direct child with this name is read. dktParameters and its MainNode
			// must be set, or this throws.
			XmlNode childNode = dktParameters.MainNode.SelectSingleNode(ChildName);
			// With no such child nothing is written, so the element gets empty events, rules or
			// conditions.
			if (childNode != null)
				Write(writer, childNode.InnerText);
		}

		public virtual void DisposeDomain()
		{
		}

		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable properties = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("dktParameters", typeof(DktParameters), "", "");
			properties.Properties.Add(property);
			return properties;
		}
	}

	/// <summary>
	/// The rules of an element (SDGridRules, SDViewRules, SDSectionTabularRules, SDTransactionRules).
	/// </summary>
	[Serializable()]
	public class SDRules : SDEvents
	{
		/// <summary>
		/// Subclasses differ from SDEvents only in which child they read.
		/// </summary>
		protected override string ChildName
		{
			get { return "rules"; }
		}
	}

	/// <summary>
	/// The conditions of an element (SDGridConditions, SDViewConditions, SDSectionTabularConditions).
	/// </summary>
	[Serializable()]
	public class SDConditions : SDEvents
	{
		protected override string ChildName
		{
			get { return "conditions"; }
		}
	}
}
