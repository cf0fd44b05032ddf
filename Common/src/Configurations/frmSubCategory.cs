namespace Renlabex.Omega.Configurations
{
	/// <summary>
	/// Adds a sub level value to a two-level category (grouping), or renames the given one, in
	/// tblGroupings.
	/// </summary>
	public class frmSubCategory : RecordDialog
	{
		public frmSubCategory(string categoryID) : this(categoryID, null)
		{
		}

		public frmSubCategory(string categoryID, string groupingID) : base(groupingID == null ? "Create Sub Category" : "Rename Sub Category", "tblGroupings", groupingID)
		{
			table.CurrentRow["category_id"] = long.Parse(categoryID);
			AddField("Sub Category", "grouping_value");
		}
	}
}
