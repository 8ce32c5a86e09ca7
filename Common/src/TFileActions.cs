/*
 * Builds file-dialog filter strings and saves syntax-editor content to disk. Each single filter is
 * "label|pattern", with the label cut from a resource. Composite filters join several pairs with
 * "|", so each pair becomes one entry in the dialog's type list. SaveAs shows a save dialog,
 * chooses a filter for the object's type and delegates writing to Save. Both methods return false
 * only when an exception is caught, and SaveAs also reports a cancel through userCancelled.
 */
using System;
using System.Windows.Forms;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common
{
	public static class TFileActions
	{
		// The FileFilter_Name_* resources hold whole "label|pattern|all files|*.*" filters; only their label is taken.
		private static string Label(string aResource) { return aResource.Split('|')[0]; }

		//c// Adopted from TUN-5117
		public static string FilterAll = Label(rsPopupMenu.FileFilter_Name_AllFile) + "|*.*";
		public static string FilterCsv = Label(rsPopupMenu.FileFilter_Name_CommaSeparatedValuesFiles) + "|*.csv ";
		public static string FilterHtml = Label(rsPopupMenu.FileFilter_Name_HTMLDocuments) + "|*.html";
		public static string FilterJpg = Label(rsPopupMenu.FileFilter_Name_JPGFiles) + "|*.jpg";
		public static string FilterPdf = Label(rsPopupMenu.FileFilter_Name_PDFFiles) + "|*.pdf";
		public static string FilterSqlplan = Label(rsPopupMenu.FileFilter_Name_ExecutionPlanXML) + "|*.sqlplan";
		public static string FilterTxt = Label(rsPopupMenu.FileFilter_Name_TextFiles) + "|*.txt";
		public static string FilterXls = Label(rsPopupMenu.FileFilter_Name_MicrosoftExcel) + "|*.xls";
		public static string FilterXml = Label(rsPopupMenu.FileFilter_Name_XmlFile) + "|*.xml";
		public static string FilterSql = Label(rsPopupMenu.FileFilter_Name_SQLDocumentSql) + "|*.sql";
		public static string filterDmp = Label(rsPopupMenu.FileFilter_Name_DmpFile) + "|*.dmp";
		public static string FilterProCobol = Label(rsPopupMenu.FileFilter_Name_ProCobolFile) + "|*.pco";
		public static string FilterCob = Label(rsPopupMenu.FileFilter_Name_CobFile) + "|*.cob";
		public static string FilterCbl = Label(rsPopupMenu.FileFilter_Name_CblFile) + "|*.cbl";
		public static string FilterZip = Label(rsPopupMenu.FileFilter_Name_ZipFile) + "|*.zip";
		public static string FilterSTS = Label(rsPopupMenu.FileFilter_Name_STS) + "|*.sts";

		/// <summary>
		/// Pairs are concatenated in order, so with FilterIndex 1 the first pair (XML here) is
		/// preselected.
		/// </summary>
		public static string FilterXmlAll = FilterXml + "|" + FilterAll;
		public static string FilterDmpAll = filterDmp + "|" + FilterAll;

		public static string FilterAllTxtSql = FilterAll + "|" + FilterTxt + "|" + FilterSql;
		/// <summary>
		/// SQL comes first, so it is the default type in SaveAs.
		/// </summary>
		public static string FilterSqlTxtAll = FilterSql + "|" + FilterTxt + "|" + FilterAll;
		public static string FilterTxtAll = FilterTxt + "|" + FilterAll;
		public static string FilterAIMScanFile = Label(rsPopupMenu.FileFilter_Name_TxtBinary_NameOnly) + "|*.*|" + rsPopupMenu.FileFilter_Name_PLSQL_NameOnly + "|*.*|" + rsPopupMenu.FileFilter_Name_Cobol_NameOnly + "|*.*";
		public const string Pipe = "|";

		// this can be saved as txt or sql
		public static bool Save(object aObject, string filePath)
		{
			// Stays true for unsupported object types, which are only logged. Only an exception
			// makes the result false.
			bool result = true;
			try
			{
				if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
				{
					// UnicodeEncoding with no arguments is UTF-16 little-endian, and lines are
					// written with CRLF endings.
					var unicodeEncoding = new System.Text.UnicodeEncoding();
					(aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).Document.SaveFile(filePath, unicodeEncoding, ActiproSoftware.SyntaxEditor.LineTerminator.CarriageReturnLineFeed);
				}
				else
				{
					TBaseLogMessage.SendError(LogCategory.Common, string.Format("Unhandle object in TFileActions.Save - {0}", aObject.ToString()));
				}
			}
			catch (Exception e)
			{
				result = false;
				// The user is warned and the error is logged, and false is returned instead of
				// rethrowing.
				ZenmeMex.MessageBox.ShowMessage.Warning(string.Format(rcCommon.SaveException, e.ToString()), MessageBoxButtons.OK);
				TBaseLogMessage.SendError(LogCategory.Common, string.Format("Exception in Common.Actions.Save - Original message: {0}", e.ToString()));
			}
			return result;
		}

		public static bool SaveAs(object aObject, ref bool userCancelled, string strTitle)
		{
			bool result = true;
			// Reset first so the caller never sees a stale value from an earlier call.
			userCancelled = false;

			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Title = strTitle;
				// FilterIndex is 1-based and picks the first label/pattern pair of the filter.
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.InitialDirectory = Environment.SpecialFolder.Personal.ToString();
				saveFileDialog.RestoreDirectory = true;

				if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
				{
					// Other object types get no filter, but the dialog is still shown.
					saveFileDialog.Filter = TFileActions.FilterSqlTxtAll;
				}
				else
				{
					TBaseLogMessage.SendError(LogCategory.Common, string.Format("Unhandle object in TFileActions.SaveAs - {0}", aObject.ToString()));
				}
				try
				{
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						// Save handles its own write errors, so this catch covers only failures
						// around the dialog itself.
						result = Save(aObject, saveFileDialog.FileName);
					}
					else
					{
						// A cancel returns true with userCancelled set, which keeps it distinct
						// from a failure.
						userCancelled = true;
					}
				}
				catch (Exception e)
				{
					result = false;
					TBaseLogMessage.SendError(LogCategory.Common, string.Format("Exception in Common.Actions.SaveAs - Original message: {0}", e.ToString()));
				}
			}

			return result;
		}
	}
}
