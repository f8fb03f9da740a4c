namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	using System;
	using System.IO;
	using System.Xml;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// The pattern's settings: grid sizes, theme classes and the default form of each kind of layout,
	/// read from GlobalWorkWithConfig.xml, embedded in the assembly.
	/// </summary>
	public class GlobalWorkWithConfig
	{
		private static GlobalWorkWithConfig m_Config = new GlobalWorkWithConfig();

		private XmlDocument m_Settings = new XmlDocument();

		private GlobalWorkWithConfig()
		{
			Stream settings = typeof(GlobalWorkWithConfig).Assembly.GetManifestResourceStream("PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.xml");
			try
			{
				m_Settings.Load(settings);
			}
			finally
			{
				settings.Close();
			}
		}

		public static GlobalWorkWithConfig Config
		{
			get { return m_Config; }
		}

		public string Grid(string name)
		{
			return Global.AttributeValue(m_Settings.SelectSingleNode("/settings/grid"), name);
		}

		public string Theme(string name)
		{
			return Global.AttributeValue(m_Settings.SelectSingleNode("/settings/theme"), name);
		}

		/// <summary>
		/// The form of a layout that has none of its own: Grid, View, Tabular or Transaction.
		/// </summary>
		public string DefaultForm(string type)
		{
			return m_Settings.SelectSingleNode("/settings/form[@type='" + type + "']").InnerXml;
		}
	}
}
