/*
 * Writes a grid's orders in the Smart Device format: each order lists its attributes, prefixed
 * with Attribute-, and their ascending flag as given.
 */
namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	using System;
	using System.Text;
	using System.Xml;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// The orders a grid offers, each by one or more attributes.
	/// </summary>
	public class OrderOptions
	{
		private XmlNode m_GridNode;

		public OrderOptions(XmlNode gridNode)
		{
			m_GridNode = gridNode;
		}

		public string OrdersSDFormat()
		{
			XmlNodeList orders = m_GridNode.SelectNodes("orders/order");
			// With no orders, a self-closing element is written instead of an empty pair.
			if (orders.Count == 0)
				return "<orders />";
			StringBuilder format = new StringBuilder("<orders>\r\n");
			foreach (XmlNode order in orders)
			{
				format.Append("\t<order name=\"" + Global.Escape(Global.NodeName(order)) + "\">\r\n");
				foreach (XmlNode attribute in order.SelectNodes("attribute"))
					format.Append("\t\t<attribute attribute=\"" + Global.Escape(Global.GXType.Attribute + "-" + Global.NodeName(attribute)) + "\" ascending=\"" + Global.Escape(Global.AttributeValue(attribute, "ascending")) + "\" />\r\n");
				format.Append("\t</order>\r\n");
			}
			return format.Append("</orders>").ToString();
		}
	}
}
