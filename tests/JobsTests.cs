/*
 * Each test passes a template name and name/value property pairs to Sample.Render. It then queries
 * the returned markup with XPath after Sample.Parse. Most tests use the Customer sample and pair
 * an element of it with the instance node found by an XPath path.
 */
namespace PXWorkWith.Tests
{
	using System;
	using System.Xml;
	using Artech.TemplateEngine;
	using PuntoExe.Patterns.PXWorkWith;
	using Xunit;

	/// <summary>
	/// One test a job, through the templates as the program joins them.
	/// </summary>
	public class JobsTests
	{
		[Fact]
		public void LevelsWriteTheSmartDeviceLevelWithItsListAndDetailAndSkipTheWebLevel()
		{
			// The SDLevels output holds a Data element whose text is itself an instance document,
			// so it is parsed a second time before the levels are counted.
			string part = Sample.Render("SDLevels", "wwInstance", Sample.Customer());

			XmlDocument instance = new XmlDocument();
			instance.LoadXml(Sample.Parse(part).SelectSingleNode("Data").InnerText);
			XmlNodeList levels = instance.SelectNodes("/instance/level");
			Assert.Equal(1, levels.Count);
			Assert.Equal("Customer", ((XmlElement)levels[0]).GetAttribute("name"));
			Assert.Equal(1, levels[0].SelectNodes("list/layout").Count);
			Assert.Equal(1, levels[0].SelectNodes("detail/layout").Count);
			Assert.Equal(3, levels[0].SelectNodes("detail/sections/section").Count);
		}

		[Fact]
		public void ListWritesItsGridOrdersFiltersActionsAndEscapedEventsRulesConditionsVariables()
		{
			PXWorkWithInstance instance = Sample.Customer();
			string markup = Sample.Render("SDSelection", "selectionElement", ((LevelElement)instance.Levels[0]).Selection, "selectionNode", Sample.Node(instance, "/instance/level[1]/selection"));

			// This is checked on the raw markup, because there the ampersand must appear escaped
			// as &amp;. After parsing, GetAttribute would return the bare ampersand.
			Assert.Contains("conditions=\"CustomerName like &amp;Search", markup);
			XmlElement list = Sample.Parse(markup);
			// Parsing decodes the escaped ampersand, so the caption is compared with a plain '&'.
			Assert.Equal("Customers & Prospects", list.GetAttribute("caption"));
			Assert.Contains("Customer.Call(TrnMode.Insert)", list.GetAttribute("events"));
			Assert.Equal("order(CustomerName);", list.GetAttribute("rules"));
			// Trim removes the CRLF that SDVariables writes after each variable element.
			Assert.Equal("<variable name=\"Total\" type=\"Numeric(8)\" />", list.GetAttribute("variables").Trim());
			XmlElement grid = (XmlElement)list.SelectSingleNode("layout//grid");
			Assert.Equal("GridCustomers", grid.GetAttribute("controlName"));
			Assert.Equal("View", grid.GetAttribute("defaultAction"));
			// Index 1 is the second of the two grid titles.
			XmlNodeList titles = list.SelectNodes("layout//textblock[@class='GridTitleText']");
			Assert.Equal(2, titles.Count);
			Assert.Equal("Name & Surname", ((XmlElement)titles[1]).GetAttribute("caption"));
			Assert.NotNull(list.SelectSingleNode("layout//textblock[@controlName='TextBlockTotals']"));
			Assert.Equal("Attribute-CustomerId", ((XmlElement)list.SelectSingleNode("orders/order[@name='ById']/attribute")).GetAttribute("attribute"));
			Assert.Equal(1, list.SelectNodes("filter/search/attribute").Count);
			Assert.Equal(1, list.SelectNodes("filter/advanced/filterAttribute[@type='Range']").Count);
			Assert.Equal(2, list.SelectNodes("actions/action").Count);
		}

		[Fact]
		public void DetailWritesItsLayoutsTabsSectionsAndTheTransactionsEditSection()
		{
			PXWorkWithInstance instance = Sample.Customer();
			XmlElement detail = Sample.Parse(Sample.Render("SDView", "viewElement", ((LevelElement)instance.Levels[0]).View, "viewNode", Sample.Node(instance, "/instance/level[1]/view")));

			Assert.NotNull(detail.SelectSingleNode("layout//table[@controlName='TableFixedData1']"));
			// The double quotes survive escaping on output and decoding on parse.
			Assert.Equal("Customer \"Details\"", detail.GetAttribute("caption"));
			XmlNodeList tabs = detail.SelectNodes("layout/table/row/cell/tab/item");
			Assert.Equal(2, tabs.Count);
			Assert.Equal("Left", ((XmlElement)tabs[0]).GetAttribute("imagePosition"));
			Assert.NotNull(detail.SelectSingleNode("layout//oneContent[@content='Section: Invoices']"));
			Assert.Equal("Update", ((XmlElement)detail.SelectSingleNode("layout/actionBar/actionBarItem")).GetAttribute("actionElement"));
			// Section captions come back wrapped in single quotes, as the grid section test also
			// shows for 'Invoices'.
			Assert.Equal("'Customer'", ((XmlElement)detail.SelectSingleNode("sections/section[3]")).GetAttribute("caption"));
		}

		[Fact]
		public void DetailWithoutLayoutsWritesTheDefaultViewLayout()
		{
			// A view with no layout of its own and one Tabular section. The default View layout
			// must take its tab caption from the section's name (General) and its content from the
			// section's code (General1).
			PXWorkWithInstance instance = Sample.Load("<instance><level name='Country' platform='Smart Device'><view caption='Country' displaySections='Tab' imagePosition='Above'>"
				+ "<sections><section type='Tabular' name='General' code='General1' /></sections></view></level></instance>");
			XmlElement detail = Sample.Parse(Sample.Render("SDView", "viewElement", ((LevelElement)instance.Levels[0]).View, "viewNode", Sample.Node(instance, "/instance/level[1]/view")));

			XmlElement layout = (XmlElement)detail.SelectSingleNode("layout");
			Assert.Equal("View", layout.GetAttribute("type"));
			Assert.Equal("General", ((XmlElement)layout.SelectSingleNode(".//tab/item")).GetAttribute("caption"));
			Assert.NotNull(layout.SelectSingleNode(".//oneContent[@content='Section: General1']"));
			Assert.Equal(1, detail.SelectNodes("sections/section").Count);
		}

		[Fact]
		public void GridSectionWritesWellFormedSectionWithItsImageAndGrid()
		{
			PXWorkWithInstance instance = Sample.Customer();
			// Sections is zero-based while XPath positions start at 1, so Sections[0] pairs with
			// section[1].
			XmlElement section = Sample.Parse(Sample.Render("SDSectionGrid", "sectionElement", ((LevelElement)instance.Levels[0]).View.Sections[0], "sectionNode", Sample.Node(instance, "/instance/level[1]/view/sections/section[1]")));

			Assert.Equal("'Invoices'", section.GetAttribute("caption"));
			Assert.Equal("Image-invoice", section.GetAttribute("image"));
			XmlElement grid = (XmlElement)section.SelectSingleNode("layout//grid");
			Assert.Equal("GridInvoices", grid.GetAttribute("controlName"));
			Assert.Equal("5", grid.GetAttribute("rows"));
			Assert.Equal(2, grid.SelectNodes(".//data").Count);
		}

		[Fact]
		public void TabularSectionWritesItsColumnDependantForm()
		{
			PXWorkWithInstance instance = Sample.Customer();
			XmlElement section = Sample.Parse(Sample.Render("SDSectionTabular", "sectionElement", ((LevelElement)instance.Levels[0]).View.Sections[1], "sectionNode", Sample.Node(instance, "/instance/level[1]/view/sections/section[2]")));

			Assert.Equal("Address", section.GetAttribute("code"));
			XmlElement table = (XmlElement)section.SelectSingleNode("layout//table[@controlName='TableFixedData1']");
			// The first row's data cell spans two columns. The second row has three cells, and its
			// second cell holds the &City variable.
			Assert.Equal("2", ((XmlElement)table.SelectSingleNode("row[1]/cell[data]")).GetAttribute("colSpan"));
			Assert.Equal(3, table.SelectNodes("row[2]/cell").Count);
			Assert.Equal("&City", ((XmlElement)table.SelectSingleNode("row[2]/cell[2]/data")).GetAttribute("attribute"));
		}

		[Fact]
		public void TransactionWritesAnEditLayoutForEachSmartDeviceLayoutWithItsFormOrTheKBsDefaultForm()
		{
			PXWorkWithInstance instance = Sample.Customer();
			XmlElement section = Sample.Parse(Sample.Render("SDTransaction", "transactionElement", instance.Transaction, "transactionNode", Sample.Node(instance, "/instance/transaction")));

			Assert.Equal("Customer", section.GetAttribute("code"));
			Assert.Contains("Confirm()", section.GetAttribute("events"));
			Assert.Equal("Parm(&CustomerId);", section.GetAttribute("rules"));
			XmlNodeList layouts = section.SelectNodes("layout[@type='Edit']");
			// The first Edit layout is expected to follow the layout's own form. The second, which
			// has no form, is expected to be built from the transaction's attributes in the KB.
			Assert.Equal(2, layouts.Count);

			XmlNode phone = layouts[0];
			Assert.Equal("Identification", ((XmlElement)phone.SelectSingleNode(".//textblock[@controlName='DataCategoryText1']")).GetAttribute("caption"));
			Assert.Equal("50%;50%", ((XmlElement)phone.SelectSingleNode(".//table[@controlName='TableData3']")).GetAttribute("columnsStyle"));
			Assert.NotNull(phone.SelectSingleNode(".//table[@controlName='TableDataRec11']"));
			Assert.Equal("Button", ((XmlElement)phone.SelectSingleNode(".//action[@actionElement='Save']")).GetAttribute("class"));
			// Variables are told apart from attributes by the leading '&' on their attribute
			// value.
			Assert.Equal(2, phone.SelectNodes(".//data[starts-with(@attribute, '&')]").Count);

			XmlNodeList defaultForm = layouts[1].SelectNodes(".//data");
			// The default form yields one data control per attribute. Its label caption and class
			// are expected to come from the KB attribute's description and class.
			Assert.Equal(4, defaultForm.Count);
			Assert.Equal("Customer Id", ((XmlElement)defaultForm[0]).GetAttribute("labelCaption"));
			Assert.Equal("AttributeId", ((XmlElement)defaultForm[0]).GetAttribute("class"));
			Assert.Equal("Attribute-CountryId", ((XmlElement)defaultForm[3]).GetAttribute("attribute"));
		}

		[Fact]
		public void FactoryGivesTheTemplateOfEachNameAndNullForAnUnknownOne()
		{
			// Each of these names must give an instance of the class with the same name.
			string[] names = { "SDLevels", "SDSelection", "SDGridChilds", "SDGridLayouts", "SDFixedData", "SDView", "SDViewChilds", "SDViewLayouts",
				"SDSectionGrid", "SDSectionTabular", "SDSectionTabularChilds", "SDSectionTabularLayouts", "SDTransaction", "SDTransactionChilds", "SDTransactionLayouts", "SDTransactionData", "SDVariables" };
			foreach (string name in names)
				Assert.Equal(name, TemplatesClassesFactory.GetTemplateInstance(name).GetType().Name);
			// Several names share one class: any Events, Rules or Conditions name is expected to
			// give SDEvents, SDRules or SDConditions.
			Assert.IsType<SDEvents>(TemplatesClassesFactory.GetTemplateInstance("SDTransactionEvents"));
			Assert.IsType<SDRules>(TemplatesClassesFactory.GetTemplateInstance("SDViewRules"));
			Assert.IsType<SDConditions>(TemplatesClassesFactory.GetTemplateInstance("SDSectionTabularConditions"));
			// An unknown name gives null rather than an exception.
			Assert.Null(TemplatesClassesFactory.GetTemplateInstance("SDUnknown"));
		}
	}
}
