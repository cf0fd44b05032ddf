namespace Renlabex.Omega.Accounts.Controls
{
    /// <summary>
    /// The Tag of a chart of accounts tree node: a category or a ledger, and its tblChartItems row
    /// (ItemID is empty and IsNew set until the node is saved).
    /// </summary>
    public struct ChartNodeInformation
    {
        public bool IsCategory;
        public string LedgerID;
        public string ItemID;
        public string Text;
        public bool IsNew;
    }
}
