namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// The actions of a node: those of the nearest of the node and its ancestors that has actions.
	/// </summary>
	public class ActionButtons : ArrayList
	{
		public ActionButtons(XmlNode node, KBModel model)
		{
			for (XmlNode owner = node; owner != null; owner = owner.ParentNode)
			{
				if (owner.SelectSingleNode("actions") != null)
				{
					foreach (XmlNode actionNode in owner.SelectNodes("actions/action"))
						Add(new ActionButton(actionNode));
					break;
				}
			}
		}

		/// <summary>
		/// The button of that name, or null.
		/// </summary>
		public ActionButton Find(string name)
		{
			foreach (ActionButton button in this)
			{
				if (Global.NodeName(button.Node) == name)
					return button;
			}
			return null;
		}

		public string ToMenuOptions()
		{
			StringBuilder options = new StringBuilder();
			foreach (ActionButton button in this)
			{
				if (options.Length > 0)
					options.Append("\r\n");
				options.Append("<actionBarItem actionElement=\"" + Global.Escape(Global.NodeName(button.Node)) + "\" caption=\"" + Global.Escape(Global.AttributeValue(button.Node, "caption")) + "\" />");
			}
			return options.ToString();
		}
	}

	public class ActionButton
	{
		private XmlNode m_Node;

		public ActionButton(XmlNode node)
		{
			m_Node = node;
		}

		public XmlNode Node
		{
			get { return m_Node; }
		}

		public string ToForm()
		{
			return "<action" + Global.GetLayoutAttributes(m_Node) + " />";
		}
	}

	public class GlobalWW
	{
		private GlobalWW()
		{
		}

		/// <summary>
		/// An action of a form: its caption and class are the node's, else those of the action of that name.
		/// </summary>
		public static string FormActionToFormReference(XmlNode node, ActionButtons buttons)
		{
			string name = Global.NodeName(node);
			ActionButton button = buttons.Find(name);
			XmlNode buttonNode = button == null ? null : button.Node;
			string caption = Global.AttributeValue(node, "caption");
			if (caption == string.Empty)
				caption = Global.AttributeValue(buttonNode, "caption");
			string cssClass = Global.AttributeValue(node, "class");
			if (cssClass == string.Empty)
				cssClass = Global.AttributeValue(buttonNode, "class");
			return "<action id=\"" + Guid.NewGuid() + "\" actionElement=\"" + Global.Escape(name) + "\" caption=\"" + Global.Escape(caption) + "\" class=\"" + Global.Escape(cssClass) + "\" />";
		}
	}
}
