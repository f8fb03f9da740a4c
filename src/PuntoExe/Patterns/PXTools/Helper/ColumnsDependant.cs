/*
 * Works out a form table's column count from its rows and writes the Smart Device layout
 * attributes for the table and its cells. Both constructors fix the count once, as the most
 * element children in any row, so every later span reads the same stored value. The attribute
 * helpers turn an empty XML value into no attribute at all, and any other value into an escaped
 * name="value" pair.
 */
namespace PuntoExe.Patterns.PXTools.Helper
{
	using System;
	using System.Collections;
	using System.Xml;

	/// <summary>
	/// The columns of a form table: in a column dependant table the cells of its rows share the table's columns.
	/// </summary>
	public class ColumnsDependant
	{
		private XmlNode m_Table;
		/// <summary>
		/// Fixed at construction; it is the span each row gets when the table is columns dependant.
		/// </summary>
		private int m_Columns;

		public ColumnsDependant(XmlNode table, XmlNode rows, Global.Platform platform)
		{
			m_Table = table;
			// Only the table's direct row children are counted; with none, the count stays 1.
			m_Columns = Columns(rows.SelectNodes("row"));
		}

		public ColumnsDependant(XmlNode table, ArrayList rows, Global.Platform platform)
		{
			m_Table = table;
			m_Columns = Columns(rows);
		}

		/// <summary>
		/// The most cells in one row, at least 1.
		/// </summary>
		private static int Columns(IEnumerable rows)
		{
			// Starting at 1 keeps the result at least one, even for no rows or rows without cells.
			// For example, rows with 2, 3 and 1 cells give 3.
			int columns = 1;
			foreach (XmlNode row in rows)
			{
				int cells = 0;
				foreach (XmlNode cell in row.ChildNodes)
				{
					// Text, whitespace and comment children are skipped, so only element cells
					// count.
					if (cell.NodeType == XmlNodeType.Element)
						cells++;
				}
				if (cells > columns)
					columns = cells;
			}
			return columns;
		}

		public bool IsColumnDependant(XmlNode row)
		{
			// Only the exact text True switches this on; a missing attribute, or true in another
			// case, gives false.
			return Global.AttributeValue(m_Table, "columnsDependant") == "True";
		}

		public int TabularDataColSpan()
		{
			// For example, with columnsDependant="True" and 3 columns the span is 3; without the
			// attribute it is 1.
			return IsColumnDependant(null) ? m_Columns : 1;
		}

		public int TabularDataColSpan(XmlNode node)
		{
			return TabularDataColSpan();
		}

		public int ColumnsDependantUsed(XmlNode cell)
		{
			string colSpan = Global.AttributeValue(cell, "colSpan");
			// A missing colSpan counts as 1; a value that is not an integer makes int.Parse throw
			// FormatException.
			return colSpan == string.Empty ? 1 : int.Parse(colSpan);
		}

		public string GetSDTableColumnsStyleAttribute()
		{
			return GetSDTableColumnsStyleAttribute(m_Table);
		}

		public string GetSDTableColumnsStyleAttribute(XmlNode node)
		{
			return Attribute("columnsStyle", Global.AttributeValue(node, "columnsStyle"));
		}

		public string GetSDTableColumnsStyleAttributeFromColumnsNode(XmlNode columns)
		{
			string style = string.Empty;
			// Widths are joined with semicolons in column order, so 50% and 50% give
			// columnsStyle="50%;50%"; no column nodes give an empty string.
			foreach (XmlNode column in columns.SelectNodes("column"))
			{
				if (style != string.Empty)
					style += ";";
				style += Global.AttributeValue(column, "width");
			}
			return Attribute("columnsStyle", style);
		}

		public string GetSDRowHeightAttribute()
		{
			return Attribute("rowHeight", Global.AttributeValue(m_Table, "rowHeight"));
		}

		public string GetSDCellAttributes(XmlNode node)
		{
			string hAlign = Attribute("hAlign", Global.AttributeValue(node, "hAlign"));
			string vAlign = Attribute("vAlign", Global.AttributeValue(node, "vAlign"));
			// Trim drops the joining space when one alignment is missing, so the result is two
			// attributes, one or an empty string.
			return (hAlign + " " + vAlign).Trim();
		}

		private static string Attribute(string name, string value)
		{
			if (value == string.Empty)
				return string.Empty;
			return name + "=\"" + Global.Escape(value) + "\"";
		}
	}
}
