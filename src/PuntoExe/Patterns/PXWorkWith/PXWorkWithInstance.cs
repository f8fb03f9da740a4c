/*
 * Reads a pattern instance's XML into an object tree that the templates walk. The tree holds
 * levels, each with an optional selection and view, the views' sections, and an optional
 * transaction. The whole tree is built in the instance's constructor, so each element keeps the
 * values read at that time. Child elements receive the root instance, so a template can reach the
 * pattern instance and its model from any element.
 */
namespace PuntoExe.Patterns.PXWorkWith
{
	using System;
	using System.Collections;
	using System.Xml;
	using Artech.Packages.Patterns.Objects;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// A PXWorkWith instance: its levels and its transaction, read from the pattern part.
	/// </summary>
	public class PXWorkWithInstance
	{
		private PatternInstance m_PatternInstance;
		private ArrayList m_Levels = new ArrayList();
		private TransactionElement m_Transaction;

		public PXWorkWithInstance(PatternInstance patternInstance)
		{
			m_PatternInstance = patternInstance;
			// The pattern part is parsed once here; only the level and transaction children of the
			// instance root are read.
			XmlDocument document = patternInstance.PatternPart.ToXmlDocument();
			// Levels keep document order; with no level nodes the list is empty.
			foreach (XmlNode levelNode in document.SelectNodes("/instance/level"))
				m_Levels.Add(new LevelElement(this, levelNode));
			XmlNode transactionNode = document.SelectSingleNode("/instance/transaction");
			if (transactionNode != null)
				m_Transaction = new TransactionElement(this, transactionNode);
		}

		public PatternInstance PatternInstace
		{
			get { return m_PatternInstance; }
		}

		public ArrayList Levels
		{
			get { return m_Levels; }
		}

		public TransactionElement Transaction
		{
			get { return m_Transaction; }
		}
	}

	public class LevelElement
	{
		private string m_Name;
		private string m_Description;
		private string m_Platform;
		private SelectionElement m_Selection;
		private ViewElement m_View;

		public LevelElement(PXWorkWithInstance instance, XmlNode levelNode)
		{
			m_Name = Global.NodeName(levelNode);
			m_Description = Global.NodeDescription(levelNode);
			// Platform stays the raw attribute text, empty when missing, rather than a
			// Global.Platform value.
			m_Platform = Global.AttributeValue(levelNode, "platform");
			if (levelNode.SelectSingleNode("selection") != null)
				m_Selection = new SelectionElement(instance);
			XmlNode viewNode = levelNode.SelectSingleNode("view");
			if (viewNode != null)
				m_View = new ViewElement(instance, this, viewNode);
		}

		public string Name
		{
			get { return m_Name; }
		}

		public string Description
		{
			get { return m_Description; }
		}

		public string Platform
		{
			get { return m_Platform; }
		}

		public SelectionElement Selection
		{
			get { return m_Selection; }
		}

		public ViewElement View
		{
			get { return m_View; }
		}
	}

	/// <summary>
	/// An element of the instance that the templates show as a grid: the selection or a Grid section.
	/// </summary>
	public class UGridElement
	{
		private PXWorkWithInstance m_Instance;

		public UGridElement(PXWorkWithInstance instance)
		{
			m_Instance = instance;
		}

		public PXWorkWithInstance Instance
		{
			get { return m_Instance; }
		}
	}

	public class SelectionElement : UGridElement
	{
		public SelectionElement(PXWorkWithInstance instance) : base(instance)
		{
		}
	}

	public class SectionElement : UGridElement
	{
		private string m_Name;
		private string m_Code;

		public SectionElement(PXWorkWithInstance instance, XmlNode sectionNode) : base(instance)
		{
			m_Name = Global.NodeName(sectionNode);
			// A missing name or code gives an empty string.
			m_Code = Global.AttributeValue(sectionNode, "code");
		}

		public string Name
		{
			get { return m_Name; }
		}

		public string Code
		{
			get { return m_Code; }
		}
	}

	public class ViewElement
	{
		private PXWorkWithInstance m_Instance;
		private LevelElement m_Parent;
		private ArrayList m_Sections = new ArrayList();

		public ViewElement(PXWorkWithInstance instance, LevelElement parent, XmlNode viewNode)
		{
			m_Instance = instance;
			m_Parent = parent;
			// Only sections under a sections child are read, in document order.
			foreach (XmlNode sectionNode in viewNode.SelectNodes("sections/section"))
				m_Sections.Add(new SectionElement(instance, sectionNode));
		}

		public PXWorkWithInstance Instance
		{
			get { return m_Instance; }
		}

		public LevelElement Parent
		{
			get { return m_Parent; }
		}

		public ArrayList Sections
		{
			get { return m_Sections; }
		}
	}

	public class TransactionElement
	{
		private PXWorkWithInstance m_Instance;
		private string m_Name;

		public TransactionElement(PXWorkWithInstance instance, XmlNode transactionNode)
		{
			m_Instance = instance;
			m_Name = Global.NodeName(transactionNode);
		}

		public PXWorkWithInstance Instance
		{
			get { return m_Instance; }
		}

		public string Name
		{
			get { return m_Name; }
		}
	}
}
