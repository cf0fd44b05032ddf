/*
 * Lays out a multi-column financial statement on a report page. It prints indented ledger rows
 * from a data table, subtotals for each top-level group, and summary lines that combine the row
 * figures with fund-journal transfer sums queried from the database. Print drives the whole
 * layout: it prints the column headings, then walks the table through GetCurrentRow, which reads
 * the shared row index. Each row gets a font size and indent based on its level, and
 * PrintSectionTotals runs whenever a new top-level group starts. Running per-column figures carry
 * on through the transfers, gains and fund reconciliation lines, and Y is restored to its starting
 * value before the base class prints.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

using Renlabex.Reports;
using Renlabex.Reports.Data;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Primitives;
using Renlabex.Reports.Layout.Objects;
using System.Globalization;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Reports
{
	/// <summary>
	/// Acts as both a text layout object and a data provider, so GetCurrentRow can serve rows from
	/// the view named by TableName at the row cursor that Print advances.
	/// </summary>
	public class IndentedGrid : TextObjectBase, IDataProvider
	{
		/// <summary>
		/// One printed column: heading text, the row field to read, and the width in layout units.
		/// For every column after the first, Print adds a "ledger_" or "ledger_total_" prefix to
		/// the field name.
		/// </summary>
		public struct IndentedColumnSpec
		{
			public string text; // e.g. Total
			public string field; // database field e.g. totalBRF or ledger_total_totalBRF
			public float width;
		}

		/// <summary>
		/// Order matters: the first column holds row labels and captions, and every later column
		/// holds figures.
		/// </summary>
		List<IndentedColumnSpec> columns = new List<IndentedColumnSpec>();
		string tableName;
		string levelField = "";
		/// <summary>
		/// Rows whose level is above this value are skipped, and rows exactly at it are printed as
		/// unindented total rows.
		/// </summary>
		int levelStop = 99;
		/// <summary>
		/// Added after each column's width when stepping x to the next column.
		/// </summary>
		float columnGap = 12f;

		/// <summary>
		/// Holds the item_id and ledger_title of the top-level group being summed. An empty
		/// oldTopLevel means no group has started yet, and oldTopText feeds the "Total ..."
		/// caption.
		/// </summary>
		string oldTopLevel = "";
		string oldTopText = "";
		/// <summary>
		/// Running sums keyed by the unprefixed cs.field of each column. They are cleared whenever
		/// a new top-level group begins.
		/// </summary>
		Dictionary<string, double> totals = new Dictionary<string, double>();

		public List<IndentedColumnSpec> Columns
		{
			get
			{
				return columns;
			}
			set
			{
				columns = value;
			}
		}

		/// <summary>
		/// Headings are right-aligned within each column's width. The returned height is a fixed 15
		/// whatever the font or text, and Print adds it to Y before the rows.
		/// </summary>
		float PrintColumnHeadings(bool measureOnly)
		{
			float x = X;
			foreach (IndentedColumnSpec cs in columns)
			{
				if (!measureOnly)
				{
					Text t = new Text();
					t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 100);
					t.TextToPrint = cs.text;
					t.Font = Font;
					t.HorizontalAlignment = StringAlignment.Far;
					x = x + cs.width + columnGap;
				
					page.ReportPrinter.PrintPrimitive(t);
				}
			}
			return 15;
		}

		public string LevelField
		{
			get
			{
				return levelField;
			}
			set
			{
				levelField = value;
			}
		}

		public string TableName
		{
			get
			{
				return tableName;
			}
			set
			{
				tableName = value;
			}
		}

		public int LevelStop
		{
			get
			{
				return levelStop;
			}
			set
			{
				levelStop = value;
			}
		}

		void PrintSectionTotals(bool measureOnly)
		{
			// Two decimals, comma grouping and an empty NegativeSign, so a negative prints without
			// a minus: -1234.5 with format "N" gives "1,234.50".
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalDigits = 2;
			nfi.NumberGroupSeparator = ",";
			nfi.NegativeSign = "";

			float x = X;
			int col = 0;

			foreach (IndentedColumnSpec cs in columns)
			{
				Text t = new Text();
			
				// The first column carries the caption. A later column stays blank when no
				// double-typed row added anything under its field.
				if (col == 0)
				{
					t.Font = new Font(Font.FontFamily, 10, FontStyle.Bold | FontStyle.Italic);
					t.TextToPrint = "Total " + oldTopText;
					t.HorizontalAlignment = StringAlignment.Far;
				}
			
				else
				{
					t.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
					if (totals.ContainsKey(cs.field))
						t.TextToPrint = totals[cs.field].ToString("N", nfi);
					t.HorizontalAlignment = StringAlignment.Far;
					t.Underline = UnderlineType.Single;
				}

				t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);

				if (!measureOnly)
				{
					page.ReportPrinter.PrintPrimitive(t);
				}
				// x advances in measure mode too, so the bounds match what a real print would use.
				x = x + cs.width + columnGap;
				col++;
			}
		}

		/// <summary>
		/// The index comes from the row field rather than a parameter, so this returns whichever
		/// row Print is currently on.
		/// </summary>
		public override System.Data.DataRow GetCurrentRow(string tableName)
		{
			DataView dv = DataProvider.GetDataView(tableName);
		
			DataRow dr = dv[row].Row;
			return dr;
		}

		int row;

		public override float Print(bool measureOnly)
		{
			DateTime startDate, endDate;

			try
			{
				startDate = Tools.Ledger.PeriodStartDate;
				endDate = Tools.Ledger.PeriodEndDate;
			}
			catch (SettingException exc)
			{
				throw exc;
			}

			float titleHeight = PrintColumnHeadings(measureOnly);
			float oldY = Y;
			Y = Y + titleHeight;


			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalDigits = 2;
			nfi.NumberGroupSeparator = ",";
			nfi.NegativeSign = "";

			int rows = DataProvider.GetDataView(tableName).Count;

			// Group state is reset on every call, so a measuring pass followed by a printing pass
			// starts from the same state.
			oldTopLevel = "";
			oldTopText = "";
			totals = new Dictionary<string, double>();

			// Every column is seeded with zero here, which is why the summary lines can index
			// trendFigures by any cs.field without a lookup failing.
			Dictionary<string, double> trendFigures = new Dictionary<string, double>();
			foreach (IndentedColumnSpec cs in columns)
				trendFigures[cs.field] = 0;

			float x;
			int column;
			
			row = 0;
			while (row < rows)
			{
				DataRow dr = GetCurrentRow(tableName);

				// The first row read opens the first group without printing any totals.
				if (oldTopLevel == "")
				{
					oldTopLevel = dr["item_id"].ToString();
					oldTopText = dr["ledger_title"].ToString();
					totals.Clear();
				}
				
				

				float maxHeight = 0;
				x = X;
				column = 0;

				// The unboxing cast needs the level field to hold an Int32. A DBNull or another
				// numeric type throws InvalidCastException.
				int mod = (int) GetCurrentRow(tableName)[levelField];
				int oldmod = mod;

				// Example with levelStop 3: a level-1 row prints bold at 8 points and is indented
				// 15 in the first column, a level-3 row prints in regular weight at 6 points with
				// no indent, and a level-4 row is skipped.
				if (!(mod > levelStop))
				{
				

					float pointSize = 9;
					pointSize = pointSize - mod;
					Font f = new Font(Font.FontFamily, pointSize, FontStyle.Bold);
					string colstart = "ledger_";

					// Total rows read their figures from the "ledger_total_" fields instead of the
					// "ledger_" fields.
					if (mod == levelStop)
					{
						mod = 0;
						f = new Font(Font.FontFamily, pointSize);
						colstart = "ledger_total_";
					}


					// oldmod is tested because mod may already have been cleared for a total row.
					// Only a genuine level-0 row whose item_id differs from the current group
					// flushes the previous group's totals.
					if (oldmod == 0)
					{
						if (oldTopLevel != dr["item_id"].ToString())
						{
							PrintSectionTotals(measureOnly);
							Y = Y + 30;
							oldTopLevel = dr["item_id"].ToString();
							oldTopText = dr["ledger_title"].ToString();
							totals.Clear();
						}
					}

					foreach (IndentedColumnSpec cs in columns)
					{
						string f2 = cs.field;

						Text t = new Text();
						t.Font = f;
						
						// Only the first column keeps the indent. mod is cleared once column 1 is
						// reached, so the later bounds for figure columns start at x with their
						// full width.
						t.Bounds = new RectangleF(x + mod * 15, LayoutRectangle.Top, cs.width - mod * 15, 1000);
						if (column != 0)
						{
							mod = 0;
							t.HorizontalAlignment = StringAlignment.Far;
						}
						if (column >= 1)
							f2 = colstart + f2;

						// Only double-typed columns feed totals and trendFigures. Text columns are
						// printed but never summed.
						if (dr.Table.Columns[f2].DataType == typeof(double))
						{
							double value1 = 0;
							double.TryParse(dr[f2].ToString(), out value1);
							if (!totals.ContainsKey(cs.field))
							{
								totals[cs.field] = value1;
							}
							else
							{
								totals[cs.field] += value1;
							}

							// Rows of item_type "2" are negated for the running figures but not
							// for the group totals, so the two can differ in sign.
							if (dr["item_type"].ToString() == "2")
								value1 = - value1;

							if (!trendFigures.ContainsKey(cs.field))
							{
								trendFigures[cs.field] = value1;
							}
							else
							{
								trendFigures[cs.field] += value1;
							}
						}

						t.TextToPrint = GetCurrentRow(tableName)[f2].ToString();
						if (column >= 1) // Ledger column
						{
							double dbl = 0;
							
							double.TryParse(t.TextToPrint, out dbl);
							// Zero or unparseable figures print as blanks rather than "0.00".
							if (dbl == 0)
								t.TextToPrint = "";
							else
									t.TextToPrint = dbl.ToString("N", nfi);


						}
						// Measuring uses the provisional bounds. The row advances by 1.25 times
						// its tallest cell.
						float height = t.Measure();
						
						maxHeight = Math.Max(height, maxHeight);
					
						if (!measureOnly)
						{
							t.Bounds = new RectangleF(x + mod * 15, LayoutRectangle.Top, cs.width - mod * 15, height);
							page.ReportPrinter.PrintPrimitive(t);
						}
						
						x = x + cs.width + columnGap;
						column++;
					}
					Y+=maxHeight * 1.25f;
				}
				row++;
			}

			// The loop only flushes a group when the next one begins, so the last group's totals
			// are printed here.
			PrintSectionTotals(measureOnly);
			
			Y += 35;
			x = X;

			column = 0;

			// Positive running figures are printed in parentheses. Because the format drops the
			// minus sign, negatives appear as plain numbers.
			foreach (IndentedColumnSpec cs in columns)
			{
				string f2 = cs.field;

				Text t = new Text();
				t.HorizontalAlignment = StringAlignment.Far;
				if (column == 0)
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);
					t.TextToPrint = "Net Incoming/Outgoing Resources before transfers";
				}
				else
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold);
					// This reads trendFigures directly. Every column starts at zero, so a column
					// that no printed row filled shows 0.00.
					t.TextToPrint = trendFigures[cs.field].ToString("N", nfi);

					if (trendFigures[cs.field] > 0)
						t.TextToPrint = "(" + t.TextToPrint + ")";

					t.Underline = UnderlineType.Single;
				}
				t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);
				if (!measureOnly)
				{
					page.ReportPrinter.PrintPrimitive(t);
				}

				x = x + cs.width + columnGap;
				column++;
			}

			Y += 35;

			x = X;

			column = 0;

			// The transfer block below queries posted fund journals that have journal_summary_id
			// 0, taking the period dates from the ledger settings read at the start.
			Text heading = new Text();

			heading.Bounds = new RectangleF(X, LayoutRectangle.Top, columns[0].width, 100);
			heading.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
			heading.TextToPrint = "Transfers";
			if (!measureOnly)
				page.ReportPrinter.PrintPrimitive(heading);

			Y = Y + 30;


				heading = new Text();

				heading.Bounds = new RectangleF(X + 15, LayoutRectangle.Top, columns[0].width, 100);
				heading.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
				heading.TextToPrint = "Gross Transfers between funds";
				if (!measureOnly)
					page.ReportPrinter.PrintPrimitive(heading);


				// Transfers in sum only positive amounts. unrestricted, restricted and endowment
				// filter on fund_type 1, 2 and 3, and any other non-prior field sums every fund
				// type.
				foreach (IndentedColumnSpec cs in columns)
				{
					string f2 = cs.field;

					Text t = new Text();

					if (column == 0)
					{
						t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);
						t.TextToPrint = "- in";
					
						t.Bounds = new RectangleF(x+240, LayoutRectangle.Top, cs.width, 25);
					}
					else
					{
						t.HorizontalAlignment = StringAlignment.Far;
						double value1 = 0;
					
						// The "prior" column sums posted positive journals within the period one
						// year earlier, across all fund types.
						if (cs.field == "prior")
						{
							string datestring = "fund_journal_date >= " + Managers.DataManager.ReturnValueAsString(startDate.AddYears(-1), SqlType.Date) + " AND fund_journal_date <= " + Managers.DataManager.ReturnValueAsString(endDate.AddYears(-1), SqlType.Date);
						
							string sql = "SELECT SUM( fund_journal_amount ) FROM tblFundJournal INNER JOIN tblFund ON tblFundJournal.fund_id = tblFund.fund_id WHERE " + datestring + " AND fund_journal_posted = 1 AND fund_journal_amount > 0 AND journal_summary_id = 0";
						
						

							string sumText = Managers.DataManager.ReturnValue(sql).ToString();
							double.TryParse(sumText, out value1);
						}
						else
						{
							string datestring = "fund_journal_date >= " + Managers.DataManager.ReturnValueAsString(startDate, SqlType.Date) + " AND fund_journal_date <= " + Managers.DataManager.ReturnValueAsString(endDate, SqlType.Date);
						
							string fundType = "";
						
							if (cs.field == "unrestricted")
								fundType = "1";
							if (cs.field == "restricted")
								fundType = "2";
							if (cs.field == "endowment")
								fundType = "3";
						
							string fundstring;
						
							if (fundType != "")
								fundstring = "fund_type = " + fundType + " AND ";
							else
								fundstring = "";
						
						
							string d = "SELECT SUM( fund_journal_amount ) FROM tblFundJournal INNER JOIN tblFund ON tblFundJournal.fund_id = tblFund.fund_id WHERE " + fundstring + " " + datestring + " AND fund_journal_posted = 1 AND fund_journal_amount > 0 AND journal_summary_id = 0";
						

							string sumText = Managers.DataManager.ReturnValue(d).ToString();
							double.TryParse(sumText, out value1);
						
						}
					
								// Transfers in are subtracted from the running figure for the
								// column.
								trendFigures[cs.field] = trendFigures[cs.field] - value1;
						t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold);
						t.TextToPrint = value1.ToString("N", nfi);
						
			
						t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);
					}
					if (!measureOnly)
					{
						page.ReportPrinter.PrintPrimitive(t);
					}
					x = x + cs.width + columnGap;
					column++;
				}

				x = X;

				column = 0;
			
				Y += 20;
			
				foreach (IndentedColumnSpec cs in columns)
				{
					string f2 = cs.field;

					Text t = new Text();
				

					if (column == 0)
					{
						t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);
						t.TextToPrint = "- out";
					
						t.Bounds = new RectangleF(x+240, LayoutRectangle.Top, cs.width, 25);
					}
					else
					{
						t.HorizontalAlignment = StringAlignment.Far;
					
						string fundType = "";
					
						if (cs.field == "unrestricted")
							fundType = "1";
						if (cs.field == "restricted")
							fundType = "2";
						if (cs.field == "endowment")
							fundType = "3";
					
						string fundstring;
					
						if (fundType != "")
							fundstring = "fund_type = " + fundType + " AND ";
						else
							fundstring = "";
					
					
						// Like the transfers-in query, this sums posted journals within the period,
						// or within the year before it for the "prior" column.
						int yearShift = cs.field == "prior" ? -1 : 0;
						string datestring = "fund_journal_date >= " + Managers.DataManager.ReturnValueAsString(startDate.AddYears(yearShift), SqlType.Date) + " AND fund_journal_date <= " + Managers.DataManager.ReturnValueAsString(endDate.AddYears(yearShift), SqlType.Date);
						// Transfers out sum only negative amounts, so subtracting them raises the
						// running figure. A sum of -500 adds 500 and prints as "(500.00)".
						string d = "SELECT SUM( fund_journal_amount ) FROM tblFundJournal INNER JOIN tblFund ON tblFundJournal.fund_id = tblFund.fund_id WHERE " + fundstring + " " + datestring + " AND fund_journal_posted = 1 AND fund_journal_amount < 0 AND journal_summary_id = 0";
					
						string sumText = Managers.DataManager.ReturnValue(d).ToString();

						double value1 = 0;
						double.TryParse(sumText, out value1);
					
						trendFigures[cs.field] = trendFigures[cs.field] - value1;
						t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold);
						t.TextToPrint = "(" + value1.ToString("N", nfi) + ")";
						t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);
					}
					if (!measureOnly)
					{
						page.ReportPrinter.PrintPrimitive(t);
					}

					x = x + cs.width + columnGap;
					column++;
				}

			Y += 35;
			x = X;

			column = 0;

			// Shows the running figures after both transfer lines have been applied.
			foreach (IndentedColumnSpec cs in columns)
			{
				string f2 = cs.field;

				Text t = new Text();
				t.HorizontalAlignment = StringAlignment.Far;
				if (column == 0)
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);
					t.TextToPrint = "Net Incoming resources before other gains/losses";
				}
				else
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold);
					t.TextToPrint = trendFigures[cs.field].ToString("N", nfi);

					if (trendFigures[cs.field] > 0)
						t.TextToPrint = "(" + t.TextToPrint + ")";

					t.Underline = UnderlineType.Single;
				}
				t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);
				if (!measureOnly)
				{
					page.ReportPrinter.PrintPrimitive(t);
				}

				x = x + cs.width + columnGap;
				column++;
			}

			Y += 35;

				// The gains and losses lines are captions only and carry no figures, so the net
				// movement line below repeats the same running values.
				heading = new Text();

				heading.Bounds = new RectangleF(X, LayoutRectangle.Top, columns[0].width, 100);
				heading.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
				heading.TextToPrint = "Other recognised gains / losses";
				if (!measureOnly)
					page.ReportPrinter.PrintPrimitive(heading);

			Y += 15;

				heading = new Text();

				heading.Bounds = new RectangleF(X + 15, LayoutRectangle.Top, columns[0].width, 100);
				heading.Font = new Font(Font.FontFamily, 8);
				heading.TextToPrint = "Gains on revaluation of fixed assest for charitys own use";
				if (!measureOnly)
					page.ReportPrinter.PrintPrimitive(heading);

			Y += 15;

				heading = new Text();

				heading.Bounds = new RectangleF(X + 15, LayoutRectangle.Top, columns[0].width, 100);
				heading.Font = new Font(Font.FontFamily, 8);
				heading.TextToPrint = "Gains/losses on investment assets";
				if (!measureOnly)
					page.ReportPrinter.PrintPrimitive(heading);

			Y += 15;

			x = X;

			column = 0;

			foreach (IndentedColumnSpec cs in columns)
			{
				string f2 = cs.field;

				Text t = new Text();
				t.HorizontalAlignment = StringAlignment.Far;
				if (column == 0)
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);
					t.TextToPrint = "Net Movements in Funds";
				}
				else
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold);
					t.TextToPrint = trendFigures[cs.field].ToString("N", nfi);

					if (trendFigures[cs.field] > 0)
						t.TextToPrint = "(" + t.TextToPrint + ")";

					t.Underline = UnderlineType.Single;
				}
				t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);
				if (!measureOnly)
				{
					page.ReportPrinter.PrintPrimitive(t);
				}

				x = x + cs.width + columnGap;
				column++;
			}

			Y += 35;
				heading = new Text();

				heading.Bounds = new RectangleF(X, LayoutRectangle.Top, columns[0].width, 100);
				heading.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
				heading.TextToPrint = "Reconciliation of Funds";
				if (!measureOnly)
					page.ReportPrinter.PrintPrimitive(heading);

			Y += 15;

				heading = new Text();
			
				heading.Bounds = new RectangleF(X + 15, LayoutRectangle.Top, columns[0].width, 100);
				heading.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
				heading.TextToPrint = "Total funds brought forward";
				if (!measureOnly)
					page.ReportPrinter.PrintPrimitive(heading);

			Y += 35;
			x = X;

			column = 0;

			// The carried-forward line reuses the running figures with a double underline. The
			// brought-forward line above has no figures.
			foreach (IndentedColumnSpec cs in columns)
			{
				string f2 = cs.field;

				Text t = new Text();
				t.HorizontalAlignment = StringAlignment.Far;
				if (column == 0)
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);
					t.TextToPrint = "Total funds carried forward";
				}
				else
				{
					t.Font = new Font(Font.FontFamily, 8, FontStyle.Bold);
					t.TextToPrint = trendFigures[cs.field].ToString("N", nfi);

					if (trendFigures[cs.field] > 0)
						t.TextToPrint = "(" + t.TextToPrint + ")";

					t.Underline = UnderlineType.Double;
				}
				t.Bounds = new RectangleF(x, LayoutRectangle.Top, cs.width, 25);
				if (!measureOnly)
				{
					page.ReportPrinter.PrintPrimitive(t);
				}

				x = x + cs.width + columnGap;
				column++;
			}

			Y += 35;
			// Y is put back to where this object started, so all the spacing added above affects
			// only the placement of the printed primitives and not the cursor passed to the base
			// class.
			Y = oldY;
			return base.Print(measureOnly);
		}

		public event EventHandler DataFiltered;
	}
}
