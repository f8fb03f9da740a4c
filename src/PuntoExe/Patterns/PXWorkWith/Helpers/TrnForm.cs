namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	using System;
	using System.Collections;
	using System.Xml;
	using Artech.Genexus.Common.Parts;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// The edit form of a transaction's layout. A level form with no control is the default form:
	/// each attribute of the transaction's level.
	/// </summary>
	public class TrnForm
	{
		private TrnFormLevel m_FirstLevel;

		/// <summary>
		/// A null levelNode gives a level with no members. The form then falls back to every
		/// attribute of the level, in the level's order.
		/// </summary>
		public TrnForm(XmlNode levelNode, TransactionLevel level)
		{
			m_FirstLevel = new TrnFormLevel(levelNode);
			// The default form is also used when the form has children but none that Member
			// recognises.
			if (m_FirstLevel.Members.Count == 0)
			{
				foreach (TransactionAttribute attribute in level.Attributes)
					m_FirstLevel.Members.Add(new TrnFormAttribute(attribute));
			}
		}

		public TrnFormLevel FirstLevel
		{
			get { return m_FirstLevel; }
		}
	}

	/// <summary>
	/// A table of the form (the level, a column or a rectangle) and its controls.
	/// </summary>
	public class TrnFormLevel
	{
		private XmlNode m_FormNode;
		private ArrayList m_Members = new ArrayList();

		public TrnFormLevel(XmlNode formNode)
		{
			m_FormNode = formNode;
			if (formNode != null)
			{
				// Nodes that Member does not know are dropped here. TrnFormRow keeps them as nulls
				// instead.
				foreach (XmlNode node in formNode.ChildNodes)
				{
					object member = Member(node);
					if (member != null)
						m_Members.Add(member);
				}
			}
		}

		public XmlNode FormNode
		{
			get { return m_FormNode; }
		}

		public ArrayList Members
		{
			get { return m_Members; }
		}

		/// <summary>
		/// The control a node of the form stands for; null for a node the edit form does not show.
		/// </summary>
		internal static object Member(XmlNode node)
		{
			// Node names are matched case-sensitively. "action" and "actionReference" both give
			// TrnFormAction.
			switch (node.Name)
			{
				case "row":
					return new TrnFormRow(node);
				case "columns":
					return new TrnFormColumns(node);
				case "rectangle":
					return new TrnFormRectangle(node);
				case "label":
					return new TrnFormLabel(node);
				case "action":
				case "actionReference":
					return new TrnFormAction(node);
				case "attribute":
					return new TrnFormAttribute(node);
				case "variable":
					return new TrnFormVariable(node);
				default:
					return null;
			}
		}
	}

	public class TrnFormRectangle : TrnFormLevel
	{
		public TrnFormRectangle(XmlNode node) : base(node)
		{
		}

		public XmlNode Node
		{
			get { return FormNode; }
		}
	}

	/// <summary>
	/// A control of the form that stands for one node.
	/// </summary>
	public class TrnFormControl
	{
		private XmlNode m_Node;

		public TrnFormControl(XmlNode node)
		{
			m_Node = node;
		}

		public XmlNode Node
		{
			get { return m_Node; }
		}
	}

	/// <summary>
	/// A row of the form; its members are its cells, one a child node.
	/// </summary>
	public class TrnFormRow : TrnFormControl
	{
		private ArrayList m_Members = new ArrayList();

		public TrnFormRow(XmlNode node) : base(node)
		{
			// Null members are kept, so member i is always child node i, text and comment nodes
			// included.
			foreach (XmlNode cell in node.ChildNodes)
				m_Members.Add(TrnFormLevel.Member(cell));
		}

		public string Description
		{
			get { return Global.NodeDescription(Node); }
		}

		public ArrayList Members
		{
			get { return m_Members; }
		}
	}

	/// <summary>
	/// Columns of the form; its members are a TrnFormLevel a column.
	/// </summary>
	public class TrnFormColumns : TrnFormControl
	{
		private ArrayList m_Members = new ArrayList();

		public TrnFormColumns(XmlNode node) : base(node)
		{
			// Only direct "column" children become columns. Any other child is ignored.
			foreach (XmlNode column in node.SelectNodes("column"))
				m_Members.Add(new TrnFormLevel(column));
		}

		public ArrayList Members
		{
			get { return m_Members; }
		}
	}

	public class TrnFormLabel : TrnFormControl
	{
		public TrnFormLabel(XmlNode node) : base(node)
		{
		}
	}

	public class TrnFormAction : TrnFormControl
	{
		public TrnFormAction(XmlNode node) : base(node)
		{
		}
	}

	public class TrnFormVariable : TrnFormControl
	{
		public TrnFormVariable(XmlNode node) : base(node)
		{
		}
	}

	/// <summary>
	/// An attribute of the form: a node of the form, or (in the default form) an attribute of the level.
	/// </summary>
	public class TrnFormAttribute : TrnFormControl
	{
		private TransactionAttribute m_Attribute;

		public TrnFormAttribute(XmlNode node) : base(node)
		{
		}

		/// <summary>
		/// Node stays null here, so Title must not fall back to the node.
		/// </summary>
		public TrnFormAttribute(TransactionAttribute attribute) : base(null)
		{
			m_Attribute = attribute;
		}

		public TransactionAttribute Attribute
		{
			get { return m_Attribute; }
		}

		public string Title
		{
			// The level attribute's description wins. The node's description is read only for
			// controls made from a node.
			get { return (m_Attribute != null) ? m_Attribute.Description : Global.NodeDescription(Node); }
		}
	}
}
