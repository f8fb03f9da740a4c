/*
 * Gathers what the templates of one instance element read: the element and layout nodes, the KB
 * model, a form walker, the actions in scope and the element's variables. The base constructor
 * does the shared work, keyed by a form type that picks the default form from the pattern
 * settings. The derived classes pass Grid, View, Tabular or Transaction and add what that kind
 * needs, such as a grid's orders and name or the transaction's level form.
 */
namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	using System;
	using System.Collections;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// What the templates of an element of the instance read: its node, the layout, the KB, the form and the actions.
	/// </summary>
	public class DktParameters
	{
		private XmlNode m_MainNode;
		private XmlNode m_LayoutNode;
		private KBModel m_KBModel;
		private TemplateHelper m_TemplateHelper;
		private ActionButtons m_AllActionButtons;
		private ArrayList m_Vars = new ArrayList();
		private ParameterList m_ParameterList = new ParameterList();
		private PromptLists m_PromptLists = new PromptLists();

		protected DktParameters(PXWorkWithInstance instance, XmlNode mainNode, XmlNode layoutNode, string formType)
		{
			m_MainNode = mainNode;
			m_LayoutNode = layoutNode;
			m_KBModel = instance.PatternInstace.Model;
			// The default form is read now, so a form type with no matching form in the settings
			// makes the constructor throw.
			m_TemplateHelper = new TemplateHelper(GlobalWorkWithConfig.Config.DefaultForm(formType));
			// The actions come from the nearest of the main node and its ancestors that has an
			// actions child.
			m_AllActionButtons = new ActionButtons(mainNode, m_KBModel);
			Hashtable names = new Hashtable();
			// .//variable finds variables at any depth under the main node, in document order. The
			// first of each name is kept and later ones are dropped, so variables A, B, A give A,
			// B.
			foreach (XmlNode variable in mainNode.SelectNodes(".//variable"))
			{
				if (!names.ContainsKey(Global.NodeName(variable)))
				{
					names[Global.NodeName(variable)] = variable;
					m_Vars.Add(variable);
				}
			}
		}

		public XmlNode MainNode
		{
			get { return m_MainNode; }
		}

		public XmlNode LayoutNode
		{
			get { return m_LayoutNode; }
		}

		public KBModel KBModel
		{
			get { return m_KBModel; }
		}

		public string Caption
		{
			get { return Global.AttributeValue(m_MainNode, "caption"); }
		}

		public TemplateHelper TemplateHelper
		{
			get { return m_TemplateHelper; }
		}

		public ActionButtons AllActionButtons
		{
			get { return m_AllActionButtons; }
		}

		/// <summary>
		/// The variables the element's forms use, one a name.
		/// </summary>
		public ArrayList Vars
		{
			get { return m_Vars; }
		}

		public ParameterList ParameterList
		{
			get { return m_ParameterList; }
		}

		public PromptLists PromptLists
		{
			get { return m_PromptLists; }
		}
	}

	/// <summary>
	/// The parameters of a grid: the selection or a Grid section.
	/// </summary>
	public class DktGridParameters : DktParameters
	{
		private OrderOptions m_OrderOptions;

		public DktGridParameters(PXWorkWithInstance instance, UGridElement gridElement, XmlNode gridNode, XmlNode layoutNode, Global.Platform platform)
			: base(instance, gridNode, layoutNode, "Grid")
		{
			// The orders are read from the grid node itself, not from the layout.
			m_OrderOptions = new OrderOptions(gridNode);
		}

		public OrderOptions OrderOptions
		{
			get { return m_OrderOptions; }
		}

		public string GridName
		{
			// For example, code 2 gives Grid2, and no code gives plain Grid.
			get { return "Grid" + Global.AttributeValue(MainNode, "code"); }
		}

		public string PageSize
		{
			get { return Global.AttributeValue(MainNode, "pageSize"); }
		}

		public bool IncludeTitles
		{
			// Only the exact text True counts as including titles.
			get { return Global.AttributeValue(LayoutNode, "includeTitles") == "True"; }
		}

		public string ShowRowSelector
		{
			get { return Global.AttributeValue(LayoutNode, "showSelector"); }
		}
	}

	public class DktViewParameters : DktParameters
	{
		public DktViewParameters(PXWorkWithInstance instance, ViewElement viewElement, XmlNode viewNode, XmlNode layoutNode, Global.Platform platform)
			: base(instance, viewNode, layoutNode, "View")
		{
		}
	}

	public class DktTabTabularParameters : DktParameters
	{
		public DktTabTabularParameters(PXWorkWithInstance instance, SectionElement sectionElement, XmlNode sectionNode, XmlNode layoutNode, Global.Platform platform)
			: base(instance, sectionNode, layoutNode, "Tabular")
		{
		}
	}

	/// <summary>
	/// The parameters of the transaction's edit section; with a layout, its level form.
	/// </summary>
	public class DktTransactionParameters : DktParameters
	{
		private TrnForm m_TrnForm;

		public DktTransactionParameters(PXWorkWithInstance instance, string transactionName, XmlNode transactionNode, XmlNode layoutNode, Global.Platform platform)
			: base(instance, transactionNode, layoutNode, "Transaction")
		{
			// Without a layout there is no level form, and TrnForm stays null.
			if (layoutNode != null)
				m_TrnForm = new TrnForm(layoutNode.SelectSingleNode("level"), KBModel.GetTransactionLevel(transactionName));
		}

		public TrnForm TrnForm
		{
			get { return m_TrnForm; }
		}
	}
}
