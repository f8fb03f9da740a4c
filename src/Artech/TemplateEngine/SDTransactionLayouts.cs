/*
 * Renders transaction edit layouts as XML text: for each non-Web layout under the transaction's
 * XML node it writes a layout element with a fresh GUID id, walks the layout's form elements
 * through the parameters' template helper, and closes with an action bar. SDData form elements are
 * handed to a newly created SDTransactionData template that renders the data level. The
 * transaction element and node live in a name-keyed PropertyTable, so both must be set before
 * RenderCode runs.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Xml;
using System.Runtime.InteropServices;
using Artech.Common.Helpers.Structures;
using Artech.Helper;
using Artech.Architecture.Common.Objects;
using Artech.Architecture.Common.Services;
using Artech.Template.Base;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using PuntoExe.Patterns.PXTools.Helper;

namespace Artech.TemplateEngine
{
	#region Summary
	/// <summary>
	/// <para>template's name :: <%=transactionElement.Instance.Name%> :: :: </para>
	/// <para>template's description :: Transaction Edit Layouts :: </para>
	/// </summary>
	#endregion
	[Serializable]
	public class SDTransactionLayouts : Template, ITemplateInterface, ITemplateInfoInterface
	{
		#region Template's Information
		private static string		myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string		myLanguageString = "C#";
		public static string		myDescription = "Selection and Grid Tab Web Form";
		public static string		myTargetLanguage = "GX";
		#endregion

		#region PropertyTable object
		/// <summary>
		/// Name-keyed store behind the typed properties; it starts with specs for
		/// transactionElement and transactionNode only.
		/// </summary>
		protected PropertyTable			m_Properties = CreatePropertiesTable();
		protected Template				m_SDTransactionData;
		#endregion

		/// <summary>
		/// This is the class to start with when WorkWith a transaction
		/// </summary>
		public SDTransactionLayouts()
		{
		}

		#region Template's Information properties
		/// <summary>
		/// These accessors read and write static fields, so setting one on any instance changes it
		/// for every instance.
		/// </summary>
		public virtual string DirectoryName { get { return myDirectoryName; } set { myDirectoryName = value; } }
		public virtual string LanguageString { get { return myLanguageString; } set { myLanguageString = value; } }
		public virtual string Description { get { return myDescription; } set { myDescription = value; } }
		public virtual string TargetLanguage { get { return myTargetLanguage; } set { myTargetLanguage = value; } }
		public virtual PropertyTable PropertiesObject { get { return m_Properties; } set { m_Properties = value; } }
		#endregion

		#region Tab Properties
		//IWorkWith Interface properties
		[Description("")]
		public virtual TransactionElement transactionElement { get { return (TransactionElement)m_Properties["transactionElement"]; } set { m_Properties["transactionElement"] = value; } }
		[Description("")]
		public virtual XmlNode transactionNode { get { return (XmlNode)m_Properties["transactionNode"]; } set { m_Properties["transactionNode"] = value; } }
		#endregion

		/// <summary>
		/// Replaces the table, so values set earlier through transactionElement or transactionNode
		/// are lost.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		//SDTransactionData (from the control's list)
		void CompileSDTransactionData()
		{
			// A new instance per SDData element means properties set for one layout are not
			// carried into the next.
			m_SDTransactionData = new SDTransactionData();
		}

		public virtual void RenderCode(TextWriter writer)
		{
			#region Transaction Layouts
			// In XPath, a missing platform attribute makes the != test false, so layouts without a
			// platform attribute are skipped along with Web ones.
			foreach(XmlNode layoutNode in transactionNode.SelectNodes("layouts/layout[@platform!='Web']"))
			{
				DktTransactionParameters	dktTrnParms = new DktTransactionParameters(transactionElement.Instance, transactionElement.Name, transactionNode, layoutNode, Global.Platform.Native);

				string extraLayoutAttributes = Global.GetLayoutAttributes(layoutNode, "Edit");

				Write(writer, "<layout id=\"");
				// A new GUID on every call, so layout ids differ between layouts and between
				// renders.
				Write(writer, Guid.NewGuid());
				Write(writer, "\" ");
				Write(writer, extraLayoutAttributes);
				Write(writer, ">\r\n");

				#region Layout content
				// The helper must be opened on this layout before NextFormElement is called; the
				// loop stops at the End element.
				dktTrnParms.TemplateHelper.OpenSDLayoutForm(layoutNode);
				TemplateHelperFormResult nextFormElement;
				for(nextFormElement = dktTrnParms.TemplateHelper.NextFormElement(); nextFormElement.ElementType != TemplateElementType.End; nextFormElement = dktTrnParms.TemplateHelper.NextFormElement())
				{
					// Each element carries the text that precedes it in FormPrevious, which is
					// written before the element itself is handled.
					Write(writer, nextFormElement.FormPrevious);
					Write(writer, "\r\n");
					switch(nextFormElement.ElementType)
					{
						case TemplateElementType.SDData:
							#region //Level
							CompileSDTransactionData();
							if(m_SDTransactionData != null)
							{
								m_SDTransactionData.SetProperty("transactionElement", transactionElement);
								m_SDTransactionData.SetProperty("transactionNode", transactionNode);
								m_SDTransactionData.SetProperty("IndentLevel", IndentLevel);
								// The nested template gets only the first level of the transaction
								// form, captioned "Data".
								m_SDTransactionData.SetProperty("TrnFormLevel", dktTrnParms.TrnForm.FirstLevel);
								m_SDTransactionData.SetProperty("FormCaption", "Data");
								m_SDTransactionData.SetProperty("KBModel", dktTrnParms.KBModel);
								// Output goes to this template's Response with the pending-newline
								// flag passed by ref, so line state carries across the nested
								// render.
								m_SDTransactionData.Render(this.Response, ref m_NewLinePending);
							}
							break;
						#endregion

						default:
							break;
					}
				}
				// The End element still holds the text before the end of the form, so it is
				// written after the loop.
				Write(writer, nextFormElement.FormPrevious);
				Write(writer, "\r\n\t");
				Write(writer, "<actionBar>\r\n");
				// The action bar lists every action button of the transaction as menu options.
				Write(writer, dktTrnParms.AllActionButtons.ToMenuOptions());
				Write(writer, "\r\n\t");
				Write(writer, "</actionBar>\r\n</layout>\r\n");
				#endregion
			}
			#endregion
		}

		public virtual void DisposeDomain()
		{
		}

		#region Macros
		/// <summary>
		/// Declares the two properties the typed accessors cast to TransactionElement and XmlNode.
		/// </summary>
		static PropertyTable CreatePropertiesTable()
		{
			PropertyTable	propTable = new PropertyTable();
			PropertySpec	p;

			//WorkWith Interface properties
			p = new PropertySpec("transactionElement", typeof(TransactionElement), "", "");				propTable.Properties.Add(p);
			p = new PropertySpec("transactionNode", typeof(XmlNode), "", "");								propTable.Properties.Add(p);

			return propTable;
		}
		#endregion
	}
}
