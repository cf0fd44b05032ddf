namespace Renlabex.Omega.Accounts.Suppliers
{
    /// <summary>
    /// Adds a supplier: the supplier dialog on a new record.
    /// </summary>
    public class NewSupplierWizard : EditSupplier
    {
        public NewSupplierWizard() : base("")
        {
            screenPanel1.ScreenName = "New Supplier";
        }
    }
}
