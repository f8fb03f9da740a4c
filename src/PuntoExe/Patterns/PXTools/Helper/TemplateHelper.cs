namespace PuntoExe.Patterns.PXTools.Helper
{
	using System;
	using System.Text.RegularExpressions;
	using System.Xml;

	/// <summary>
	/// The places in a layout's form where a template writes: each a self-closing element named after a member.
	/// </summary>
	public enum TemplateElementType
	{
		End,
		FilterProperties,
		SDFixedData,
		TopSDFixedData,
		BottomSDFixedData,
		GridPaginated,
		ProgressIndicator,
		FD,
		Tabs,
		FixedForm,
		SDData
	}

	public class TemplateHelperFormResult
	{
		private TemplateElementType m_ElementType;
		private string m_FormPrevious;

		public TemplateHelperFormResult(TemplateElementType elementType, string formPrevious)
		{
			m_ElementType = elementType;
			m_FormPrevious = formPrevious;
		}

		public TemplateElementType ElementType
		{
			get { return m_ElementType; }
		}

		/// <summary>
		/// The form's markup before the element.
		/// </summary>
		public string FormPrevious
		{
			get { return m_FormPrevious; }
		}
	}

	/// <summary>
	/// Walks a layout's form (its own, else the default one) from one template element to the next.
	/// </summary>
	public class TemplateHelper
	{
		private static readonly Regex SelfClosingElement = new Regex(@"<(\w+)(\s[^<>]*)?/>");

		private string m_DefaultForm;
		private string m_Form = string.Empty;
		private int m_Position;
		private XmlElement m_Element;

		public TemplateHelper(string defaultForm)
		{
			m_DefaultForm = defaultForm;
		}

		public void OpenSDLayoutForm(XmlNode layout)
		{
			XmlNode form = layout.SelectSingleNode("form");
			if (form == null)
				OpenSDLayoutForm();
			else
				Open(form.InnerXml);
		}

		public void OpenSDLayoutForm()
		{
			Open(m_DefaultForm);
		}

		private void Open(string form)
		{
			m_Form = form;
			m_Position = 0;
			m_Element = null;
		}

		public TemplateHelperFormResult NextFormElement()
		{
			for (Match match = SelfClosingElement.Match(m_Form, m_Position); match.Success; match = match.NextMatch())
			{
				string name = match.Groups[1].Value;
				if (name != TemplateElementType.End.ToString() && Enum.IsDefined(typeof(TemplateElementType), name))
				{
					string previous = m_Form.Substring(m_Position, match.Index - m_Position);
					m_Position = match.Index + match.Length;
					XmlDocument element = new XmlDocument();
					element.LoadXml(match.Value);
					m_Element = element.DocumentElement;
					return new TemplateHelperFormResult((TemplateElementType)Enum.Parse(typeof(TemplateElementType), name), previous);
				}
			}
			string rest = m_Form.Substring(m_Position);
			m_Position = m_Form.Length;
			m_Element = null;
			return new TemplateHelperFormResult(TemplateElementType.End, rest);
		}

		/// <summary>
		/// An attribute of the element that NextFormElement found last.
		/// </summary>
		public string AttributeValue(string name)
		{
			return Global.AttributeValue(m_Element, name);
		}
	}
}
