// Stand-in for GeneXus (the host, not here): a template's declared properties and their values.
namespace Artech.Helper
{
	using System;
	using System.Collections;

	[Serializable()]
	public class PropertyTable
	{
		private ArrayList m_Properties = new ArrayList();
		private Hashtable m_Values = new Hashtable();

		public ArrayList Properties
		{
			get { return m_Properties; }
		}

		public object this[string name]
		{
			get { return m_Values[name]; }
			set { m_Values[name] = value; }
		}
	}

	[Serializable()]
	public class PropertySpec
	{
		public readonly string Name;
		public readonly Type PropertyType;
		public readonly string Category;
		public readonly string Description;

		public PropertySpec(string name, Type type, string category, string description)
		{
			Name = name;
			PropertyType = type;
			Category = category;
			Description = description;
		}
	}
}
