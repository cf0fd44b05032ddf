/*
 * A combo box that lists organisations from tblInvolvement ordered by name, with the text from
 * DefaultTextValue added through Service.ReturnBlankRowDataTable. Setup rebinds it whenever the
 * parent changes, when the "refreshOrganisations" linkage fires, or when DefaultTextValue is set.
 */
namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    #region Using directives

    using System;
    using System.Data;
    using System.Windows.Forms;

    using Renlabex.Omega.Core.General;

    #endregion

    public class OrganisationsDropDown : ComboBox
    {
        private bool removeAllOrgs = true;

        private string defaultTextValue = "Please Select";

        public OrganisationsDropDown()
        {
            ModuleManager.RegisterRefreshLinkage("refreshOrganisations", new SimpleEventHandler(Setup));
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Setup();
        }

        public void Setup()
        {
            if (!OmegaBaseForm.Connected) return;

            ValueMember = "involvement_id";
            DisplayMember = "involvement_name";

            DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT involvement_id, involvement_name FROM tblInvolvement ORDER BY involvement_name");
            // The row is appended after the query, so "All Organisations" with id "-1" comes last
            // in the rows. RemoveAllOrgs does not call Setup, so a change to it applies at the
            // next Setup.
            if (!removeAllOrgs)
            {
                DataRow r = dt.NewRow();
                r["involvement_name"] = "All Organisations";
                r["involvement_id"] = "-1";
                dt.Rows.Add(r);
            }

            DataSource = Service.ReturnBlankRowDataTable(dt, defaultTextValue);
        }

        public bool RemoveAllOrgs
        {
            set { removeAllOrgs = value;  }
        }

        public string OrganisationID
        {
            get
            {
                // Needs a selection: SelectedIndex is used directly as a row index into the bound
                // table, so the list order must match the order of the table rows.
                return (DataSource as DataTable).Rows[SelectedIndex]["involvement_id"].ToString();
            }

            set
            {
                // Matched against involvement_id, the ValueMember.
                SelectedValue = value;
            }
        }

        public string OrganisationName
        {
            get
            {
                return (DataSource as DataTable).Rows[SelectedIndex]["involvement_name"].ToString();
            }
        }

        public string DefaultTextValue
        {
            set
            {
                defaultTextValue = value;
                Setup();
            }
        }
    }
}
