// Stand-in for GeneXus (the host, not here): the knowledge base, read from
// <kb><transaction name="T"><attribute name="A" description="..." class="..."/>...</transaction></kb>
namespace Artech.Architecture.Common.Objects
{
	using System.Collections;
	using System.Xml;
	using Artech.Genexus.Common.Parts;

	public class KBModel
	{
		private Hashtable m_Levels = new Hashtable();
		private Hashtable m_Attributes = new Hashtable();

		public KBModel(XmlDocument kb)
		{
			foreach (XmlElement transaction in kb.SelectNodes("/kb/transaction"))
			{
				TransactionLevel level = new TransactionLevel();
				foreach (XmlElement attribute in transaction.SelectNodes("attribute"))
				{
					TransactionAttribute transactionAttribute = new TransactionAttribute(attribute.GetAttribute("name"), attribute.GetAttribute("description"), attribute.GetAttribute("class"));
					level.Attributes.Add(transactionAttribute);
					if (!m_Attributes.ContainsKey(transactionAttribute.Name))
						m_Attributes[transactionAttribute.Name] = transactionAttribute;
				}
				m_Levels[transaction.GetAttribute("name")] = level;
			}
		}

		public TransactionLevel GetTransactionLevel(string transactionName)
		{
			return (TransactionLevel)m_Levels[transactionName];
		}

		public TransactionAttribute GetAttribute(string name)
		{
			return (TransactionAttribute)m_Attributes[name];
		}
	}
}
