namespace Renlabex.Omega.Configurations
{
	/// <summary>
	/// Creates a bank, or edits the bank with the given id, in tblBank.
	/// </summary>
	public class frmBank : RecordDialog
	{
		public frmBank() : this(null)
		{
		}

		public frmBank(string bankID) : base(bankID == null ? "Create Bank" : "Edit Bank", "tblBank", bankID)
		{
			if (bankID == null)
				table.CurrentRow["bank_hide"] = false;
			AddField("Bank Name", "bank_name");
			AddField("Account Name", "account_name");
			AddField("Account Number", "account_number");
			AddField("Sort Code", "sort_code");
			AddField("Address", "bank_address", null, 60);
			AddField("Postcode", "bank_address_postcode");
			AddField("Phone Number", "bank_phone_number");
			AddField("Email", "bank_email");
		}
	}
}
