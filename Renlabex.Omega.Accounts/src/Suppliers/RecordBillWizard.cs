/*
 * Drives a four-page wizard that records a bill from a supplier. The constructors fill the
 * supplier list and default the fund to the one named General Fund. Picking a supplier fills in
 * its default ledger and its last bill description, and ValidateStep checks each forward page
 * move. Save inserts a tblBill row, posts one journal entry per split, then raises the supplier
 * balance by the bill amount. The splits list is shared: cmdSplit_Click replaces it from the split
 * dialog, and when it is empty Save builds a single split from the page-three fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Suppliers
{
	using static Renlabex.Omega.Core.Managers;
	public partial class RecordBillWizard : OmegaWizardForm
	{
		public RecordBillWizard()
		{
			InitializeComponent();

			LoadSuppliers();

			// get the general fund id, set it to default...
			object gen_fund_id = DataManager.ReturnValue( "SELECT fund_id FROM tblFund WHERE fund_name = 'General Fund'" );
			if ( gen_fund_id != null )
				fundId.FundID = gen_fund_id.ToString();
		}

		/// <summary>
		/// Preselecting the supplier has to come after LoadSuppliers, because SelectedValue can
		/// only match rows that are already bound.
		/// </summary>
		public RecordBillWizard( string supplierID )
		{
			InitializeComponent();

			LoadSuppliers();

			// choose the right supplier here if one was passed...
			if ( !string.IsNullOrEmpty( supplierID ) )
				cmbSuppliers.SelectedValue = supplierID;

			// get the general fund id, set it to default...
			object gen_fund_id = DataManager.ReturnValue( "SELECT fund_id FROM tblFund WHERE fund_name = 'General Fund'" );
			if ( gen_fund_id != null )
				fundId.FundID = gen_fund_id.ToString();
		}

		/// <summary>
		/// ValueMember and DisplayMember are set before DataSource so the bound rows pick them up;
		/// index 0 of the result is skipped by cmbSuppliers_SelectedIndexChanged.
		/// </summary>
		private void LoadSuppliers()
		{
			// added hide column check.
			DataTable table = DataManager.Query( "SELECT * FROM tblSupplier WHERE supplier_hide = 0 ORDER BY supplier_name" );

			// Load the suppliers.
			cmbSuppliers.ValueMember = "supplier_id";
			cmbSuppliers.DisplayMember = "supplier_name";
			cmbSuppliers.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable( table );
		}

		string ledgerID = "";
		/// <summary>
		/// Kept in step with the combo's SelectedValue by cmbSuppliers_SelectedValueChanged; it
		/// holds "0" until a value is chosen.
		/// </summary>
		string supplierID = "0";
		string billDescription = "";
		/// <summary>
		/// Split lines from the split dialog; an empty list means Save posts one line built from
		/// the amount, fund and ledger fields.
		/// </summary>
		List<SplitInfo> splits = new List<SplitInfo>();

		/// <summary>
		/// Prefills the description from this supplier's newest bill: ordering by bill_id
		/// descending puts the latest row first. If the query yields null, the ToString call throws
		/// NullReferenceException, which is caught, so the box stays blank.
		/// </summary>
		private void LoadDescription()
		{
			System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( supplierID ), "!string.IsNullOrEmpty( supplierID )" );

			if ( string.IsNullOrEmpty( supplierID ) )
				return;

			bill_description.Clear();
			billDescription = "";

			// Get the last bill description
			try
			{
				billDescription = DataManager.ReturnValue( "SELECT bill_description FROM tblBill WHERE bill_supplier_id = " + supplierID + " ORDER BY bill_id DESC" ).ToString();
			}
			catch ( NullReferenceException ) { }

			bill_description.Text = billDescription;
		}

		/// <summary>
		/// Order matters here: the bill row is saved first, and bill_id is then read from its
		/// current row, so every journal entry points at the new bill.
		/// </summary>
		public override bool Save()
		{
			Table t = RelationshipManager.Tables["tblBill"];

			t.NewRecord();

			t.GatherControlData( this );

			// Gather data manually...
			if ( cmbSuppliers.SelectedValue != null )
				t.CurrentRow["bill_supplier_id"] = cmbSuppliers.SelectedValue;
			t.CurrentRow["bill_supplier_text"] = bill_supplier_text.Text;
			// Invariant culture makes "12.50" parse as 12.5 under any locale; a new bill starts
			// with its outstanding amount equal to its full amount.
			t.CurrentRow["bill_outstanding"] = double.Parse( bill_amount.Text.ToString(), System.Globalization.CultureInfo.InvariantCulture );
			t.CurrentRow["bill_amount"] = double.Parse( bill_amount.Text.ToString(), System.Globalization.CultureInfo.InvariantCulture );
			t.CurrentRow["bill_date"] = bill_date.Value.ToShortDateString();

			// Commit Omega data...
			t.Save();

			// With no split, for example a bill of 120.00, one split of 120.00 is added using the
			// chosen fund and ledger.
			if ( splits.Count == 0 )
			{
				SplitInfo s = new SplitInfo();
				s.Amount = this.bill_amount.NumberAsDouble;
				s.FundID = this.fundId.FundID;
				s.LedgerID = ledgerChoiceComboTree1.LedgerID;
				s.Notes = this.bill_description.Text;
				this.splits.Add( s );
			}

			// Not posting to the bank, so need to post the rest ourself.
			foreach(SplitInfo s in splits )
			{
				Transactions.JournalEntry entry = new Transactions.JournalEntry();

				// Each split credits the trade creditors ledger and debits its own ledger, so
				// splits of 80 and 40 post two entries totalling 120.
				string credit_ledgerid = Tools.Ledger.TradeCreditorsAccount;		// Source
				string debit_ledgerid = s.LedgerID;

				entry.CreditLedgerID = credit_ledgerid;
				entry.DebitLedgerID = debit_ledgerid;

				entry.CashDirection = Accounts.Transactions.CashDirection.Debit;
				entry.Fund = s.FundID;
				entry.Notes = s.Notes;

				entry.JournalDate = this.bill_date.Value;
				entry.Amount = s.Amount;
				entry.JournalType = "BILL";
				entry.JournalReference = bill_ref.Text.ToString();

				entry.BillID = t.CurrentRow["bill_id"].ToString();
				entry.CommitEntry();
			}

			// Update supplier balance by hand...
			DataManager.Execute( "UPDATE tblSupplier SET supplier_balance = supplier_balance + " + double.Parse( bill_amount.Text.ToString(), System.Globalization.CultureInfo.InvariantCulture ).ToString( System.Globalization.CultureInfo.InvariantCulture ) + " WHERE supplier_id = " + cmbSuppliers.SelectedValue );

			MessageBox.Show( "Bill recorded successfully", "Omega Accounts", MessageBoxButtons.OK, MessageBoxIcon.Information );

			ModuleManager.RefreshData( "bills" );
			ModuleManager.RefreshData( "suppliers" );

			// Look up the reference of the selected supplier.
		    Suppliers suppliers = new Suppliers();
			if ( supplierID != "0")
		    {
				suppliers.Supplier = DataManager.ReturnValue("SELECT supplier_ref FROM tblSupplier WHERE supplier_id = " + supplierID).ToString();		    
			}

			return base.Save();
		}

		public string SupplierID
		{
			get
			{
				return cmbSuppliers.SelectedValue.ToString();
			}
		}

		/// <summary>
		/// Index -1 (nothing selected) and index 0 (the leading row) return early, so no
		/// default-ledger lookup runs for them.
		/// </summary>
		private void cmbSuppliers_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( cmbSuppliers.SelectedIndex == -1 )
				return;

			if ( cmbSuppliers.SelectedIndex == 0 )
				return;

			ledgerID = DataManager.ReturnValue( "SELECT supplier_default_ledger FROM tblSupplier WHERE supplier_id = " + cmbSuppliers.SelectedValue.ToString() ).ToString();
			ledgerChoiceComboTree1.SelectedValue = ledgerID;

			// Load the bill description for the selected supplier.
			LoadDescription();
		}

		/// <summary>
		/// Page indices run 0 (intro) to 3 (finish); only the forward moves from 1 to 2 and from 2
		/// to 3 are checked, so moving back always passes.
		/// </summary>
		protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep( int from, int to )
		{
			if ( ( from == 1 ) && ( to == 2 ) )
			{
				if ( bill_ref.Text == "" )
				{
					return new WizardFormValidation( false, "You must enter a reference" );
				}
			}

			if ( ( from == 2 ) && ( to == 3 ) )
			{
				if ( Convert.ToDecimal( bill_amount.Text ) == 0 )
				{
					return new WizardFormValidation( false, "You must enter an amount" );
				}

				if ( ledgerChoiceComboTree1.SelectedValue == "" )
				{
					return new WizardFormValidation( false, "You must have an expense ledger to record this bill under" );
				}

				// "12.5" splits into two parts and passes; "12" (one part) and "12.505" (three
				// decimals) are rejected.
				string[] AmountSplit = bill_amount.Text.Split( '.' );
				if ( ( AmountSplit.GetLength( 0 ) != 2 ) || ( AmountSplit[1].Length > 2 ) )
				{
					return new WizardFormValidation( false, "The Amount does not appear to be a valid currency value" );
				}

				if ( fundId.FundID == "" )
				{
					return new WizardFormValidation( false, "Sorry, you must select a fund." );
				}
			}

			return new WizardFormValidation( true, "" );
		}

		private void cmbSuppliers_SelectedValueChanged( object sender, EventArgs e )
		{
			if ( cmbSuppliers.SelectedValue == null )
				return;

			supplierID = cmbSuppliers.SelectedValue.ToString();
		}

		private void tbControl_SelectedIndexChanged( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// On OK, the dialog's splits replace the list, the first split's fund and ledger are
		/// copied into the page controls, and the amount becomes their sum, so splits of 80 and 40
		/// set the amount to 120.
		/// </summary>
		private void cmdSplit_Click( object sender, EventArgs e )
		{
			Renlabex.Omega.Accounts.BankAccounts.SplitChequeDialog form = new Renlabex.Omega.Accounts.BankAccounts.SplitChequeDialog( this.bill_amount.NumberAsDouble );
			form.Title = "Bill";
			form.Splits = this.splits;

			if ( form.ShowDialog() == DialogResult.OK )
			{
				splits = form.Splits;
				double amount = 0;

				bool underway = false;

				foreach ( SplitInfo s in splits )
				{
					if ( !underway )
					{
						this.fundId.FundID = s.FundID;
						this.ledgerChoiceComboTree1.LedgerID = s.LedgerID;

						underway = true;
					}

					amount += s.Amount;
				}

				bill_amount.Text = amount.ToString();

				// With several splits, the single fund and ledger pickers are disabled, because
				// Save posts the splits list rather than those fields.
				if ( splits.Count > 1 )
				{
					fundId.Enabled = false;
					ledgerChoiceComboTree1.Enabled = false;
				}
				else
				{
					fundId.Enabled = true;
					ledgerChoiceComboTree1.Enabled = true;
				}
			}
		}
	}
}
