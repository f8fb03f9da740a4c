/*
 * Three xUnit facts pin down the rules the pattern helpers follow, each feeding small XML
 * fragments through Sample.Parse and asserting on what comes back. The first walks template forms
 * marker by marker, the second measures column spans, and the third resolves actions and form
 * action references. No test shares state with another.
 */
namespace PXWorkWith.Tests
{
	using System;
	using System.Xml;
	using PuntoExe.Patterns.PXTools.Helper;
	using PuntoExe.Patterns.PXWorkWith.Helpers;
	using Xunit;

	/// <summary>
	/// The rules the jobs rest on: forms and their markers, columns, actions.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void TemplateHelperWalksALayoutsOwnFormElseTheDefaultOneFromMarkerToMarker()
		{
			// The constructor string is the default form, used only when a layout brings no form
			// of its own.
			TemplateHelper helper = new TemplateHelper("<table><GridPaginated /></table>");
			helper.OpenSDLayoutForm(Sample.Parse("<layout><form><row><textblock caption='x'/><SDFixedData FixedDataType='UserDefined' FixedDataName='A &amp; B' /></row><FD/></form></layout>"));

			TemplateHelperFormResult result = helper.NextFormElement();
			Assert.Equal(TemplateElementType.SDFixedData, result.ElementType);
			// FormPrevious is the markup between the last marker and this one, written back out
			// with double quotes and a space before "/>".
			Assert.Equal("<row><textblock caption=\"x\" />", result.FormPrevious);
			Assert.Equal("UserDefined", helper.AttributeValue("FixedDataType"));
			// The entity in the markup comes back decoded.
			Assert.Equal("A & B", helper.AttributeValue("FixedDataName"));
			result = helper.NextFormElement();
			Assert.Equal(TemplateElementType.FD, result.ElementType);
			Assert.Equal("</row>", result.FormPrevious);
			result = helper.NextFormElement();
			Assert.Equal(TemplateElementType.End, result.ElementType);
			// Nothing follows FD inside the layout's form, so End carries an empty FormPrevious.
			Assert.Equal(string.Empty, result.FormPrevious);

			// A layout without a form falls back to the default string, whose trailing "</table>"
			// is returned together with End.
			helper.OpenSDLayoutForm(Sample.Parse("<layout />"));
			Assert.Equal(TemplateElementType.GridPaginated, helper.NextFormElement().ElementType);
			result = helper.NextFormElement();
			Assert.Equal(TemplateElementType.End, result.ElementType);
			Assert.Equal("</table>", result.FormPrevious);
		}

		[Fact]
		public void ColumnsDependantTableSpansItsWidestRowAndCellsUseTheirColSpan()
		{
			XmlElement table = Sample.Parse("<attributes columnsDependant='True'><row><attribute colSpan='2' /></row><row><label /><attribute /><variable /></row></attributes>");
			ColumnsDependant dependant = new ColumnsDependant(table, table, Global.Platform.SmartDevice);
			Assert.True(dependant.IsColumnDependant(table.FirstChild));
			// The span is the widest row: the second row has three cells, which beats the single
			// cell with colSpan 2 in the first row.
			Assert.Equal(3, dependant.TabularDataColSpan(table.FirstChild));
			Assert.Equal(2, dependant.ColumnsDependantUsed(table.FirstChild.FirstChild));
			// A cell with no colSpan counts as one column.
			Assert.Equal(1, dependant.ColumnsDependantUsed(table.LastChild.FirstChild));

			// Without the attribute, the same table is no longer column dependant and spans one
			// column.
			table.RemoveAttribute("columnsDependant");
			ColumnsDependant independent = new ColumnsDependant(table, table, Global.Platform.SmartDevice);
			Assert.False(independent.IsColumnDependant(table.FirstChild));
			Assert.Equal(1, independent.TabularDataColSpan());
		}

		[Fact]
		public void ActionsAreTheNearestOnesAndAFormActionTakesWhatItLacksFromTheActionOfItsName()
		{
			XmlElement instance = Sample.Parse("<instance><actions><action name='Outer' /></actions><selection><actions><action name='Save' caption='Save it' class='Button' /><action name='Back' /></actions>"
				+ "<layouts><layout><row><actionReference name='Save' /><action name='Save' caption='Keep' /></row></layout></layouts></selection></instance>");
			XmlNode row = instance.SelectSingleNode("selection/layouts/layout/row");
			// The nearest actions to the row are those under selection, so Outer is left out and
			// the count is 2.
			ActionButtons buttons = new ActionButtons(row, null);
			Assert.Equal(2, buttons.Count);
			// Items are joined with CRLF, and an action without a caption is given an empty one.
			Assert.Equal("<actionBarItem actionElement=\"Save\" caption=\"Save it\" />\r\n<actionBarItem actionElement=\"Back\" caption=\"\" />", buttons.ToMenuOptions());

			// The reference has no caption or class, so it takes both from the Save action.
			XmlElement reference = Sample.Parse(GlobalWW.FormActionToFormReference(row.FirstChild, buttons));
			Assert.Equal("Save it", reference.GetAttribute("caption"));
			Assert.Equal("Button", reference.GetAttribute("class"));
			// A form action keeps its own caption but still takes the class it lacks.
			XmlElement own = Sample.Parse(GlobalWW.FormActionToFormReference(row.LastChild, buttons));
			Assert.Equal("Keep", own.GetAttribute("caption"));
			Assert.Equal("Button", own.GetAttribute("class"));
		}
	}
}
