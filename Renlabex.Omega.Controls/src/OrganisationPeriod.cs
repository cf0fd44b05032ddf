/*
 * Pairs an organisation drop-down with a period drop-down. The period list stays disabled until a
 * real organisation is chosen, and is then loaded for that organisation. A selection change in
 * either list is passed on to subscribers through OrgChanged or PeriodChanged, with the original
 * sender and arguments.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
    public partial class OrganisationPeriod : UserControl
    {
        public OrganisationPeriod()
        {
            InitializeComponent();
            // The period list has no organisation to load periods for yet, so it starts unusable.
            periodDropDown1.Enabled = false;
        }

       

        event EventHandler periodChanged;

        public event EventHandler PeriodChanged
        {
            add { periodChanged += value; }
            remove { periodChanged -= value; }
        }

        event EventHandler orgChanged;

        public event EventHandler OrgChanged
        {
            add { orgChanged += value; }
            remove { orgChanged -= value; }
        }


        private void organisationsDropDown1_SelectedValueChanged(object sender, EventArgs e)
        {

            // Null, "-1" and "0" all count as no organisation, and in that case the period list is
            // disabled and set back to 0 instead of being reloaded.
            if (this.organisationsDropDown1.SelectedValue != null && this.organisationsDropDown1.SelectedValue.ToString() != "-1" && this.organisationsDropDown1.SelectedValue.ToString() != "0")
            {
                // The organisation ID must be set before Setup so that the periods load for that
                // organisation.
                periodDropDown1.InvolvementID = organisationsDropDown1.OrganisationID;
                periodDropDown1.Setup();
                periodDropDown1.Enabled = true;
            }
            else
            {
                periodDropDown1.Enabled = false;
                periodDropDown1.SelectedValue = 0;
            }

            // Raised after the period list has been updated, so handlers see its new state.
            if (orgChanged != null)
                orgChanged(sender, e);

        }

        public string periodID
        {
            get
            {
                return periodDropDown1.PeriodID;
            }
        }

        public string involvementID
        {
            get
            {
                return organisationsDropDown1.OrganisationID;
            }
        }

        private void periodDropDown1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (periodChanged != null)
            {
                periodChanged(sender, e);
                
            }

        }

        public bool RemoveAllPeriod
        {
            set
            {
                this.periodDropDown1.RemoveAllPeriod = value;
                
            }
        }

        public bool RemoveAllOrgs
        {
            set
            {
                this.organisationsDropDown1.RemoveAllOrgs = value;
            }
        }
    }
}
