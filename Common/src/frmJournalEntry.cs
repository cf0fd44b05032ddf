/*
 * A dialog that creates or edits a journal entry in tblTransaction. The first constructor prepares
 * a new entry for a bank account and date. The second loads an existing transaction by id, infers
 * Expense from a negative amount and shows the amount as positive. On OK the amount is negated for
 * an expense, then either an UPDATE for a loaded id or an INSERT of type 10, not claimable, is
 * run, and the dialog closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmJournalEntry : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.TextBox trans_amount;
        private System.Windows.Forms.TextBox trans_notes;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.DateTimePicker trans_date;

		private System.ComponentModel.Container components = null;		
		private string bankId;
		/// <summary>
		/// An empty string marks a new entry; cmdOK_Click tests it to choose between INSERT and
		/// UPDATE.
		/// </summary>
		private string transId = "";
		private bool expense = false;
		
		public frmJournalEntry( bool expense, string bankId, DateTime date )
		{
			InitializeComponent();

			Expense = expense;
			BankID = bankId;
			trans_date.Value = date;
		}

		public frmJournalEntry( string transId )
		{
			InitializeComponent();

			// query the dataset
			DataTable dsJournalEntry = DataManager.Query( "SELECT * FROM tblTransaction WHERE trans_id = " + IdLiteral( transId ) );
			// Rows[0] throws when no transaction has this id.
			DataRow rwJournalEntry = dsJournalEntry.Rows[0];

			double amount = double.Parse( rwJournalEntry["trans_amount"].ToString() );
			// Expense must be set before the sign check below, which reads the expense field; a
			// stored -25.5 shows as 25.5 labelled Expense.
			Expense = ( amount < 0 );

			this.transId = transId;
			this.trans_date.Value = DateTime.Parse( rwJournalEntry["trans_date"].ToString() );
			this.trans_notes.Text = rwJournalEntry["trans_notes"].ToString();
			if ( expense )
				amount = - amount;
			trans_amount.Text = amount.ToString();
			BankID = rwJournalEntry["bank_id"].ToString();
		}
		
		public bool Expense
		{
			set
			{
				expense = value;

				if ( value )
				{
					this.lblType.Text = "Expense"; 
				}
				else
				{
					this.lblType.Text = "Income";
				}
			}
		}

		public string BankID
		{
			set
			{
				bankId = value;

				// Appending an empty string gives the label a string even when the lookup returns
				// null.
				lblBank.Text = DataManager.ReturnValue( "SELECT bank_name FROM tblBank WHERE bank_id = " + IdLiteral( value ) ) + "";
			}
		}

		private static string IdLiteral( string id )
		{
			// long.Parse with NumberStyles.Integer accepts only an optionally signed integer with
			// surrounding whitespace, throwing FormatException otherwise, so only digits and a
			// sign reach the SQL text.
			return long.Parse( id, NumberStyles.Integer, CultureInfo.InvariantCulture ).ToString( CultureInfo.InvariantCulture );
		}
		
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows.NET Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmJournalEntry ) );
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblBank = new System.Windows.Forms.Label();
			this.trans_date = new System.Windows.Forms.DateTimePicker();
			this.trans_amount = new System.Windows.Forms.TextBox();
			this.trans_notes = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 8, 8 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 64, 23 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Type:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 8, 32 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 96, 23 );
			this.label2.TabIndex = 1;
			this.label2.Text = "Bank Account:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 8, 56 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 96, 23 );
			this.label3.TabIndex = 2;
			this.label3.Text = "Date:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 8, 80 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 96, 23 );
			this.label4.TabIndex = 3;
			this.label4.Text = "Amount:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point( 8, 104 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 96, 23 );
			this.label5.TabIndex = 4;
			this.label5.Text = "Note:";
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point( 104, 8 );
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size( 304, 23 );
			this.lblType.TabIndex = 5;
			// 
			// lblBank
			// 
			this.lblBank.Location = new System.Drawing.Point( 104, 32 );
			this.lblBank.Name = "lblBank";
			this.lblBank.Size = new System.Drawing.Size( 304, 25 );
			this.lblBank.TabIndex = 6;
			// 
			// trans_date
			// 
			this.trans_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.trans_date.Location = new System.Drawing.Point( 104, 56 );
			this.trans_date.Name = "trans_date";
			this.trans_date.Size = new System.Drawing.Size( 112, 20 );
			this.trans_date.TabIndex = 7;
			// 
			// trans_amount
			// 
			this.trans_amount.Location = new System.Drawing.Point( 104, 80 );
			this.trans_amount.Name = "trans_amount";
			this.trans_amount.Size = new System.Drawing.Size( 112, 20 );
			this.trans_amount.TabIndex = 8;
			// 
			// trans_notes
			// 
			this.trans_notes.Location = new System.Drawing.Point( 104, 104 );
			this.trans_notes.Name = "trans_notes";
			this.trans_notes.Size = new System.Drawing.Size( 304, 20 );
			this.trans_notes.TabIndex = 9;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point( 256, 136 );
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size( 75, 23 );
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point( 336, 136 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size( 75, 23 );
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "Cancel";
			// 
			// frmJournalEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 424, 165 );
			this.Controls.Add( this.cmdCancel );
			this.Controls.Add( this.cmdOK );
			this.Controls.Add( this.trans_notes );
			this.Controls.Add( this.trans_amount );
			this.Controls.Add( this.trans_date );
			this.Controls.Add( this.lblBank );
			this.Controls.Add( this.lblType );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "frmJournalEntry";
			this.Text = "Journal Entry";
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion

		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			string cmd = "";
			double amount = 0;

			// double.Parse throws on an empty or non-numeric amount before any SQL is built or
			// run.
			if ( expense )
				amount = - double.Parse( trans_amount.Text );
			else
				amount = double.Parse( trans_amount.Text );

			if ( transId != "" )
			{
				// The date goes in as a quoted short date string formatted in the current culture.
				cmd = "UPDATE tblTransaction SET trans_date = '" + trans_date.Value.ToShortDateString() + 
					"', trans_amount = " + amount.ToString() +
					", trans_notes = " + DataManager.ReturnValueAsString( trans_notes.Text, SqlType.String ) + 
					" WHERE trans_id = " + IdLiteral( transId );
			}
			else
			{
				cmd = "INSERT INTO tblTransaction ( trans_type, trans_date, trans_recorded_date, bank_id, trans_amount, trans_notes, trans_claimable ) VALUES ( 10, '" + trans_date.Value.ToShortDateString() + "', '" + DateTime.Now.ToString() + "', " + IdLiteral( bankId ) + "," + amount + "," + DataManager.ReturnValueAsString( trans_notes.Text, SqlType.String ) + ", 0 )"; //not claimable
			}

			DataManager.Execute( cmd );

			// Setting DialogResult closes the modal dialog and reports OK to the caller of
			// ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

	}
}
