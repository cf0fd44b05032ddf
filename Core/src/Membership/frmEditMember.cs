/*
 * Wizard form that creates or edits a record through InfoTab pages found by reflection.
 * FindAllTabs instantiates each InfoTab type not marked unsupported and keeps, keyed by priority,
 * the permitted ones that match the denomination setting. The constructors then add the tabs that
 * support the record type held in shared ApplicationData, and either load an existing record or
 * start new ones. Save saves those tabs in priority order, logs the save and signals a record
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Reports.Generation;
using System.Reflection;

namespace Renlabex.Omega.Membership
{
    public class frmEditMember : OmegaWizardForm
    {
        
        string recordID;
        /// <summary>
        /// All permitted tabs for this denomination, keyed and ordered by Priority;
        /// supportedSortedTabs is the subset actually shown and saved.
        /// </summary>
        SortedList<int, InfoTab> sortedTabs;
        SortedList<int, InfoTab> supportedSortedTabs;
        /// <summary>
        /// Set only by the record-type constructor and passed on to the MemberTab's New call.
        /// </summary>
        bool noFamily = false;
        bool isNew = false;
        bool showTab = false;
        /// <summary>
        /// Index chosen by SelectTab and applied in OnLoad; it defaults to the first tab.
        /// </summary>
        int selectedTab = 0;

        #region Designer generated code
        private System.ComponentModel.IContainer components = null; 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditMember));
            this.SuspendLayout();
            // 
            // tbControl
            // 
            this.tbControl.Size = new System.Drawing.Size(644, 368);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(644, 64);
            // 
            // frmEditMember
            // 
            this.ClientSize = new System.Drawing.Size(644, 467);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEditMember";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Member Wizard";
            this.WizardIcon = ((System.Drawing.Image)(resources.GetObject("$this.WizardIcon")));
            this.WizardTitle = "Member Wizard";
            this.ResumeLayout(false);

        }
        #endregion


        #region FindTabs


        private void FindAllTabs()
        {
            Type[] types = Reflection.GetTypes("InfoTab");

            sortedTabs = new SortedList<int, InfoTab>();
            supportedSortedTabs = new SortedList<int, InfoTab>();
            foreach (Type t in types)
            {
                if (t.GetCustomAttributes(typeof(InfoTabNotSupportedAttribute),false).Length == 1)
                {
                    //Tab not supported
                }
                else
                {
                    // Each type needs a public parameterless constructor for this call.
                    ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);
                    InfoTab tab = (InfoTab)constructor.Invoke(new object[] { });
                    // Tabs for "All" denominations always qualify; others qualify only when the
                    // Denomination database setting, which defaults to "All", matches their value.
                    // Priorities must differ, since SortedList.Add throws on a duplicate key.
                    if (tab.Denominations.ToString() == "All")
                    {
                        if (tab.IsPermitted) sortedTabs.Add(tab.Priority, tab);
                    }
                    else
                    {
                        if (SettingManager.ReturnDbSetting("Denomination", "All") == tab.Denominations.ToString())
                        {
                            if (tab.IsPermitted) sortedTabs.Add(tab.Priority, tab);
                        }
                    }

                }
            }
        }

       
        #endregion


        #region Constructors
       

        public frmEditMember(string recordID, bool ignore)
        {
            InitializeComponent();
            isNew = true;
            // New record of type "1", with the given recordID stored in shared ApplicationData,
            // where AddTabsNewRecord reads the type.
            Renlabex.Omega.Core.Managers.ApplicationData["recordType"] = "1";
            Renlabex.Omega.Core.Managers.ApplicationData["recordID"] = recordID;
            FindAllTabs();
            AddTabsNewRecord();
        }
        public frmEditMember(string recordType, bool ignore, bool ignore2)
        {
            InitializeComponent();
            isNew = true;
            Renlabex.Omega.Core.Managers.ApplicationData["recordType"] = recordType;
            // An empty recordID plus noFamily, which AddTabsNewRecord passes to the MemberTab.
            Renlabex.Omega.Core.Managers.ApplicationData["recordID"] = "";
            noFamily = true;
            FindAllTabs();
            AddTabsNewRecord();
        }

        public frmEditMember(string recordID)
        {
            InitializeComponent();
                    // The edit constructors leave ApplicationData["recordType"] as it was already
                    // set, and AddTabs filters the tabs by that value.
                    this.recordID = recordID;
                    FindAllTabs();
                    AddTabs();
        }

        public frmEditMember(string recordID, string selectedTab)
        {
            InitializeComponent();
            this.recordID = recordID;
            FindAllTabs();
            AddTabs();
            // SelectTab only records the index; the tab control switches to it in OnLoad.
            SelectTab(selectedTab);
        }
        #endregion

        #region Properties
        public String RecordID
        {
            get { return recordID; }
            set
            {
                {
                    recordID = value;
                }
            }
        }


        #endregion


        #region Tabs
        private void AddTabs()
        {
            foreach (InfoTab tab in sortedTabs.Values)
            {
                // showTab is a field reset for each tab; a tab is shown if any of its
                // SupportedRecordTypes equals the current recordType.
                showTab = false;
                string[] supportedTypes = tab.SupportedRecordTypes;

                foreach (string recordType in supportedTypes)
                {
                    if (Managers.ApplicationData["recordType"] == recordType)
                    {
                        showTab = true;
                        break;
                    }
                        
                }

                if (showTab)
                {
                    // supportedSortedTabs must be filled here because Save only saves the tabs in
                    // this list.
                    supportedSortedTabs.Add(tab.Priority, tab);
                    TabPage newTab = new TabPage(tab.Title);
                    newTab.Tag = tab.Description;
                    tab.Dock = DockStyle.Fill;
                    newTab.Controls.Add(tab);
                    tbControl.TabPages.Add(newTab);
                    tab.LoadRecord(recordID);
                }
               
            }
        }
        private void AddTabsNewRecord()
        {
            foreach (InfoTab tab in sortedTabs.Values)
            {
                showTab = false;
                string[] supportedTypes = tab.SupportedRecordTypes;

                foreach (string recordType in supportedTypes)
                {
                    if (Managers.ApplicationData["recordType"] == recordType)
                    {
                        showTab = true;
                        break;
                    }
                }

                if (showTab)
                {
                    supportedSortedTabs.Add(tab.Priority, tab);
                    TabPage newTab = new TabPage(tab.Title);
                    newTab.Tag = tab.Description;
                    tab.Dock = DockStyle.Fill;
                    newTab.Controls.Add(tab);
                    tbControl.TabPages.Add(newTab);

                    // Matched by control Name, the MemberTab gets the noFamily flag, and every
                    // other tab gets the plain New().
                    if (tab.Name == "MemberTab")
                    {
                        tab.New(noFamily);
                    }
                    else
                    {
                          tab.New();
                    }
                }

            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            tbControl.SelectedIndex = selectedTab;
        }

        private void SelectTab(string selectTab)
        {
            foreach (TabPage tab in tbControl.TabPages)
            {
                // Matches the type name of the InfoTab hosted as the page's first control; if none
                // matches, selectedTab stays 0.
                if (selectTab == tab.Controls[0].GetType().Name)
                {
                    selectedTab = tbControl.TabPages.IndexOf(tab);
                    break;
                }
            }
        }
        #endregion


        #region Save Method
        public override bool Save()
        {
            // The tabs refuse values through their boxes' validation (a person's surname).
            if (!base.Save()) return false;
            // Tabs save in priority order once base validation has passed. The record ID is then
            // read back from ApplicationData rather than kept from the field, so a new record gets
            // whatever ID is present after the tabs saved.
            foreach (InfoTab tab in supportedSortedTabs.Values)
            {
                tab.Save();
            }
            recordID = Managers.ApplicationData["recordID"];

            // New and edited records are logged under different message codes along with the
            // record ID.
            if (isNew)
            {
                Managers.LogManager.LogMessage("1001", recordID);
            }
            else
            {
                Managers.LogManager.LogMessage("1009", recordID);
            }
            // Other modules are signalled to refresh this record.
            Managers.ModuleManager.Signal("RefreshRecord", Managers.ApplicationData["recordID"].ToString());

            return true;
        }
       
        #endregion
        
    }
}
