// Stand-in for GeneXus (the host, not here): a transaction's level and its attributes, as the KBModel stand-in reads them.
namespace Artech.Genexus.Common.Parts
{
	using System.Collections;

	public class TransactionLevel
	{
		private ArrayList m_Attributes = new ArrayList();

		public ArrayList Attributes
		{
			get { return m_Attributes; }
		}
	}

	public class TransactionAttribute
	{
		private string m_Name;
		private string m_Description;
		private string m_ThemeClass;

		public TransactionAttribute(string name, string description, string themeClass)
		{
			m_Name = name;
			m_Description = description;
			m_ThemeClass = themeClass;
		}

		public string Name
		{
			get { return m_Name; }
		}

		public string Description
		{
			get { return m_Description; }
		}

		public string ThemeClass
		{
			get { return m_ThemeClass; }
		}
	}
}
