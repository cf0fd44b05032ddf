using Renlabex.Controls;

namespace Renlabex.Omega.Configurations
{
	/// <summary>
	/// Creates a statement format, or edits the one with the given id, in tblStatement. Columns are
	/// counted from 1, as frmStandingReconcile reads them.
	/// </summary>
	public class frmStatement : RecordDialog
	{
		private static readonly string[] columns = { "statement_date_column", "statement_amount_column", "statement_person_column" };

		public frmStatement() : this(null)
		{
		}

		public frmStatement(string statementID) : base(statementID == null ? "Create Statement Format" : "Edit Statement Format", "tblStatement", statementID)
		{
			AddField("Format Name", "statement_name").Name = "statement_name";
			AddField("Date Column", columns[0]).Name = columns[0];
			AddField("Amount Column", columns[1]).Name = columns[1];
			AddField("Payer Column", columns[2]).Name = columns[2];
		}

		protected override bool CheckValues()
		{
			foreach (string column in columns)
			{
				int number;
				if (!int.TryParse(Controls[column].Text, out number) || number < 1)
				{
					Prompt.Alert("Sorry, each column must be given as a number from 1 (the first column of the statement).", Text);
					return false;
				}
			}
			return true;
		}
	}
}
