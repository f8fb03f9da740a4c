// Stand-in for GeneXus (the host, not here): the parameters handed to a template by name.
namespace Artech.Common.Helpers.Templates.Generator
{
	using System.Collections;

	public class GeneratorParameters
	{
		private Hashtable m_Properties = new Hashtable();

		public Hashtable Properties
		{
			get { return m_Properties; }
		}
	}
}
