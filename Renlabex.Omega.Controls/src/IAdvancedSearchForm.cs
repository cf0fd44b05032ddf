using System.Data;
namespace Renlabex.Omega.Controls {
    /// <summary>
    /// This interface is to be applied to the all singing and dancing 
    /// advanced search form which will lurk in each release of the environment
    /// </summary>
    public interface IAdvancedSearchForm {
        /// <summary>
        /// Rows found by the last search, read by whoever shows the form through
        /// Service.AdvancedSearchForm.
        /// </summary>
        DataTable Results { get; }
    }
}
