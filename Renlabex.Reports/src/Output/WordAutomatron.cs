using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Office.Interop.Word;
using Renlabex.Reports.Dialogs;
using Renlabex.Reports.Exceptions;

namespace Renlabex.Reports.Output
{
	/// <summary>
	/// Mail merge into Word: the template is copied once for each row of the first table (in its
	/// view's order) into a new document, and [Column] marks are replaced by the row's values.
	/// Text between [Relation] and [/Relation] (a relation of the first table) is repeated for
	/// each child row with the child's values. [Name] marks of StaticData are replaced last.
	/// </summary>
	public class WordAutomatron
	{
		private static Dictionary<string, string> staticData = new Dictionary<string, string>();
		private string template;
		private string outputFile;
		private DataSet data;

		/// <summary>
		/// Values every merge may use (for example the church's own details).
		/// </summary>
		public static Dictionary<string, string> StaticData
		{
			get { return staticData; }
		}

		/// <param name="template">The Word template file.</param>
		/// <param name="outputFile">Where to save the merged document; "" leaves it open in Word.</param>
		/// <param name="data">The rows to merge; its first table gives one copy each.</param>
		public WordAutomatron(string template, string outputFile, DataSet data)
		{
			this.template = template;
			this.outputFile = outputFile;
			this.data = data;
		}

		public void Process()
		{
			if (!File.Exists(template))
				throw new WordTemplateNotEmbeddedException("The template " + template + " can't be found.");
			object missing = WordTools.missing;
			object fileName = template, readOnly = true, notSave = false, visible = false;
			Application word = new Application();
			Document source = word.Documents.Open(ref fileName, ref missing, ref readOnly, ref missing, ref missing, ref missing,
				ref missing, ref missing, ref missing, ref missing, ref missing, ref visible, ref missing, ref missing, ref missing, ref missing);
			Document merged = word.Documents.Add(ref missing, ref missing, ref missing, ref missing);
			ProgressDialog.ClearDialogs();
			ProgressDialog progressDialog = ProgressDialog.GetDialog("Mail Merge");
			ProgressInformation progress = progressDialog["Merge"];
			DataTable table = data.Tables[0];
			progress.Count = table.DefaultView.Count;
			progress.Message = "Merging letters";
			try
			{
				foreach (DataRowView rowView in table.DefaultView)
				{
					Range letter = WordTools.CopyRange(source.Content, merged);
					foreach (DataRelation relation in table.ChildRelations)
						MergeChildRows(letter, relation, rowView.Row);
					MergeRow(letter, rowView.Row);
					foreach (KeyValuePair<string, string> item in staticData)
						WordTools.Replace(letter.Duplicate, "[" + item.Key + "]", item.Value);
					progress.Position++;
					progressDialog.UpdateStatus();
				}
			}
			catch (ReportCancelledException)
			{
				word.Quit(ref notSave, ref missing, ref missing);
				throw new WordMergeCancelledException();
			}
			finally
			{
				ProgressDialog.ClearDialogs();
			}
			source.Close(ref notSave, ref missing, ref missing);
			if (outputFile != "")
			{
				object output = outputFile;
				merged.SaveAs(ref output);
				word.Quit(ref notSave, ref missing, ref missing);
			}
			else
			{
				word.Visible = true;
			}
		}

		private static void MergeRow(Range range, DataRow row)
		{
			foreach (DataColumn column in row.Table.Columns)
				WordTools.Replace(range.Duplicate, "[" + column.ColumnName + "]", row[column].ToString());
		}

		/// <summary>
		/// Each [Relation] ... [/Relation] block in the range becomes one copy of its inner text
		/// per child row.
		/// </summary>
		private static void MergeChildRows(Range range, DataRelation relation, DataRow parent)
		{
			while (true)
			{
				Range[] block;
				try
				{
					block = WordTools.FindContents(range, "[" + relation.RelationName + "]", "[/" + relation.RelationName + "]", true);
				}
				catch (FindContentsException)
				{
					return;
				}
				foreach (DataRow child in parent.GetChildRows(relation))
				{
					Range copy = block[0].Duplicate;
					WordTools.SetRange(copy, block[0].Start, block[0].Start);
					copy.FormattedText = block[1].FormattedText;
					MergeRow(copy, child);
				}
				block[0].Text = "";
			}
		}
	}
}
