using System.Windows.Forms;

namespace OmegaAccountsLibrary.Controls
{
    /// <summary>
    /// The base of the accounts screens that AccountsContainer hosts.
    /// </summary>
    public class AccountsBase : UserControl
    {
    }
}
