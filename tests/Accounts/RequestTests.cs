/*
 * Raises cheque and transfer requests through the Banks and Funds screens' buttons, fills in the
 * wizards those buttons open, and checks ledger balances before and after posting. xUnit builds a
 * new instance for each test over the class's shared database. The constructor therefore seeds the
 * banks and fund only when tblBank is empty, then reads the ledger ids. ClickButton routes each
 * opened form to a handler, and PostTheRequest uses it to post the single pending request.
 * Balances are compared with values read at the start of each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.BankAccounts;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.IncomeExpense;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Cheque and transfer requests, raised from the Bank Accounts and Income &amp; Expense
	/// screens' buttons and posted from their Post Requests list, on a database made from the
	/// shipped manifests with the standard ledgers.
	/// </summary>
	public class RequestTests : IClassFixture<ModulesFixture>
	{
		/// <summary>
		/// Ledger ids as strings: the first bank's, the savings bank's, and the 5400 nominal ledger
		/// used as the debit side.
		/// </summary>
		readonly string aib, savings, repairs;

		public RequestTests()
		{
			if (Db.ReturnValue("SELECT COUNT(*) FROM tblBank").ToString() == "0") SetUp();
			aib = Db.ReturnValue("SELECT ledger_id FROM tblBank WHERE account_name = 'AIB'").ToString();
			savings = Db.ReturnValue("SELECT ledger_id FROM tblBank WHERE account_name = 'Savings'").ToString();
			repairs = Db.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '5400'").ToString();
		}

		/// <summary>The standard ledgers, a financial year holding today, two banks and a fund.</summary>
		static void SetUp()
		{
			StandardLedgers(DateTime.Today.Year.ToString());
			Bank("AIB", 1201);
			Bank("Savings", 1202);
			Insert("INSERT INTO tblFund (fund_name, fund_hide) VALUES ('General Fund', 0)");
		}


		/// <summary>
		/// Maps a bank's ledger id to its bank_id, which is the value the bank drop-downs take.
		/// </summary>
		static object BankId(string ledger)
		{
			return Db.ReturnValue("SELECT bank_id FROM tblBank WHERE ledger_id = " + ledger);
		}

		/// <summary>
		/// Searches the control tree depth first and returns the first button whose text matches
		/// exactly, or null if there is none.
		/// </summary>
		static Button FindButton(Control owner, string text)
		{
			foreach (Control c in owner.Controls)
			{
				// When c is not the matching button, the search goes into its children.
				Button found = c is Button && c.Text == text ? (Button)c : FindButton(c, text);
				if (found != null) return found;
			}
			return null;
		}

		static double Balance(string ledger)
		{
			return Convert.ToDouble(Db.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + ledger));
		}

		/// <summary>
		/// Clicks the screen's button of that text, answering each modal window it opens with the
		/// handler, and every message box with Yes.
		/// </summary>
		static void ClickButton(Control screen, string text, Action<Form> handle)
		{
			// Puts a fresh ControlManager in place for the click; the one it replaces is restored
			// in the finally block.
			IControlManager controls = Managers.ControlManager;
			Managers.ControlManager = new ControlManager();
			try
			{
				Handling(f =>
				{
					// Returning false leaves prompts and message boxes to Handling's own
					// answering. Every other form goes to the handler and counts as handled.
					if (f is Renlabex.Controls.Prompt || f.GetType().Name == "MessageBoxForm") return false;
					handle(f);
					return true;
				}, () => FindButton(screen, text).PerformClick());
			}
			finally { Managers.ControlManager = controls; }
		}

		/// <summary>Posts the one request listed by Post Requests through its own Post dialog.</summary>
		static void PostTheRequest(Control screen)
		{
			// The Post Requests list opens first. Its Post button opens each request's own dialog,
			// which the else branch posts through cmdPost.
			ClickButton(screen, "Post Requests", f =>
			{
				if (f.Text == "Post Requests")
				{
					// The list must hold one request before Post and none after it, which shows
					// that the request was posted and left the list.
					Assert.Equal(1, f.Controls.OfType<DataGridView>().Single().Rows.Count);
					FindButton(f, "Post").PerformClick();
					Assert.Equal(0, f.Controls.OfType<DataGridView>().Single().Rows.Count);
					// Cancel closes the list window so the original button click can return.
					f.DialogResult = DialogResult.Cancel;
				}
				else Click(f, "cmdPost_Click");
			});
		}

		[Fact]
		public void PaymentRecordedFromTheSecondBankShowsAndMovesThatBank()
		{
			double before = Balance(savings);
			// Opening the wizard with the savings bank's id must preselect that bank in its
			// drop-down.
			RecordPaymentWizard wizard = new RecordPaymentWizard(BankId(savings).ToString());
			Assert.Equal("Savings", Field<BanksDropDown>(wizard, "BankID").Text);
			Field<Renlabex.Controls.NumericTextBox>(wizard, "JournalAmount").Text = "12.00";
			Field<LedgerChoiceComboTree>(wizard, "DebitLedgerID").LedgerID = repairs;
			Answering(DialogResult.OK, () => wizard.Save());
			Assert.Equal(before - 12, Balance(savings));
		}

		[Fact]
		public void ChequeRequestMovesTheBankAndNominalOnlyWhenPosted()
		{
			double bank = Balance(aib), nominal = Balance(repairs);
			Banks banks = new Banks();
			ClickButton(banks, "Cheque Request", f =>
			{
				RecordPaymentWizard wizard = (RecordPaymentWizard)f;
				Field<BanksDropDown>(wizard, "BankID").SelectedValue = BankId(aib);
				Field<TextBox>(wizard, "JournalReference").Text = "100234";
				Field<Renlabex.Controls.NumericTextBox>(wizard, "JournalAmount").Text = "45.50";
				Field<LedgerChoiceComboTree>(wizard, "DebitLedgerID").LedgerID = repairs;
				// Save only records the request, and OK then closes the wizard. The balance checks
				// below confirm that nothing has moved yet.
				Assert.True(wizard.Save());
				wizard.DialogResult = DialogResult.OK;
			});
			Assert.Equal(bank, Balance(aib));
			Assert.Equal(nominal, Balance(repairs));

			PostTheRequest(banks);
			// Posting moves both sides by 45.50: the bank goes down and the nominal goes up.
			Assert.Equal(bank - 45.5, Balance(aib));
			Assert.Equal(nominal + 45.5, Balance(repairs));
		}

		[Fact]
		public void AChequeNumberCorrectedInThePostDialogIsTheOnePostedAndKept()
		{
			Banks banks = new Banks();
			ClickButton(banks, "Cheque Request", f =>
			{
				RecordPaymentWizard wizard = (RecordPaymentWizard)f;
				Field<BanksDropDown>(wizard, "BankID").SelectedValue = BankId(aib);
				Field<TextBox>(wizard, "JournalReference").Text = "200100";
				Field<Renlabex.Controls.NumericTextBox>(wizard, "JournalAmount").Text = "18.00";
				Field<LedgerChoiceComboTree>(wizard, "DebitLedgerID").LedgerID = repairs;
				Assert.True(wizard.Save());
				wizard.DialogResult = DialogResult.OK;
			});

			// The number typed wrong on the request, corrected in its Post dialog, then Post.
			ClickButton(banks, "Post Requests", f =>
			{
				if (f.Text == "Post Requests")
				{
					FindButton(f, "Post").PerformClick();
					f.DialogResult = DialogResult.Cancel;
				}
				else
				{
					Field<TextBox>(f, "payment_number").Text = "200101";
					Click(f, "cmdPost_Click");
				}
			});
			// The corrected 200101 must appear in both the payment and the journal summary. The
			// LIKE '2001%' filter keeps the other test's 100234 out.
			Assert.Equal("200101/200101", Db.ReturnValue("SELECT payment_number FROM tblBankPayment WHERE payment_number LIKE '2001%'")
				+ "/" + Db.ReturnValue("SELECT summary_reference FROM tblJournalSummary WHERE summary_reference LIKE '2001%'"));
		}

		[Fact]
		public void TransferRequestMovesTheBanksOnlyWhenPosted()
		{
			double from = Balance(aib), to = Balance(savings);
			Funds funds = new Funds();
			ClickButton(funds, "Transfer Request", f =>
			{
				Field<BanksDropDown>(f, "transfer_from").SelectedValue = BankId(aib);
				Field<BanksDropDown>(f, "transfer_to").SelectedValue = BankId(savings);
				Field<Renlabex.Controls.NumericTextBox>(f, "transfer_amount").Text = "20.25";
				Assert.True(((TransferWizard)f).Save());
				f.DialogResult = DialogResult.OK;
			});
			Assert.Equal(from, Balance(aib));
			Assert.Equal(to, Balance(savings));

			PostTheRequest(funds);
			// Posting moves 20.25 out of the first bank and into savings.
			Assert.Equal(from - 20.25, Balance(aib));
			Assert.Equal(to + 20.25, Balance(savings));
		}
	}
}
