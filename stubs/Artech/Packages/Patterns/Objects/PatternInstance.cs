// Stand-in for GeneXus (the host, not here): a pattern instance of the knowledge base and its part.
namespace Artech.Packages.Patterns.Objects
{
	using System.Xml;
	using Artech.Architecture.Common.Objects;

	public class PatternInstance
	{
		private PatternPart m_PatternPart;
		private KBModel m_Model;

		public PatternInstance(XmlDocument instance, KBModel model)
		{
			m_PatternPart = new PatternPart(instance);
			m_Model = model;
		}

		public PatternPart PatternPart
		{
			get { return m_PatternPart; }
		}

		public KBModel Model
		{
			get { return m_Model; }
		}
	}

	public class PatternPart
	{
		private XmlDocument m_Instance;

		public PatternPart(XmlDocument instance)
		{
			m_Instance = instance;
		}

		// A new document each call, whose first child is the instance element.
		public XmlDocument ToXmlDocument()
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.ImportNode(m_Instance.DocumentElement, true));
			return document;
		}
	}
}
