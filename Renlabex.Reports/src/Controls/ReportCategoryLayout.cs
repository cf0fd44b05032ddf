/*
 * Hosts a set of ReportCategory controls as pages of a flat-button tab control, with one page per
 * category keyed by the category's name. The categories list drives the layout: adding, removing
 * or clearing entries rebuilds the tab pages and the tab image list from that list, in list order.
 * Lookup by name, tab selection and reloading of report items walk either the list or the tab
 * pages, matching on the page text, which is set from CategoryName. Report clicks and report
 * changes are passed on to subscribers through two events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using Renlabex.Reports.Generation;

namespace Renlabex.Reports.Controls
{
    public class ReportCategoryLayout : UserControl 
    {
        /// <summary>
        /// The order of this list sets both the tab order and the image index of each tab during a
        /// rebuild.
        /// </summary>
        private List<ReportCategory> categories = new List<ReportCategory>();
        private TabControl tabControl1;
        private int numberOfColumns = 2;
        private IContainer components = null;

        public ReportCategoryLayout()
        {
            InitializeComponent();
            
        }

        public int NumberOfColumns 
        {
            get { return numberOfColumns;  }
            set { numberOfColumns = value; }
        }

        /// <summary>
        /// Returns the first category whose CategoryName equals the key with ordinal,
        /// case-sensitive string equality; an unknown name surfaces as the
        /// ArgumentOutOfRangeException thrown by CategoryByName.
        /// </summary>
        public ReportCategory this[string categoryName]
        {
            get 
            {
                try
                {
                    return CategoryByName(categoryName);
                }
                catch (ArgumentOutOfRangeException aoore)
                {
                    throw aoore;
                }
            }
            
        }
        
        /// <summary>
        /// Linear scan in list order, so when two categories share a name the earliest added one is
        /// returned.
        /// </summary>
        private ReportCategory CategoryByName(string name)
        {
            foreach (ReportCategory cat in categories)
            {
                if (cat.CategoryName == name) return cat;
            }
            throw new ArgumentOutOfRangeException("name", "No category with name " + name + " could be found.");
        }

        public void ClearCategories()
        {
            categories.Clear();
            LayoutCategories();
        }
        
        /// <summary>
        /// The list accepts a second category with an existing name, but LayoutCategories then
        /// finds a tab with that text and skips the rebuild, so the new category gets no page of
        /// its own.
        /// </summary>
        public void AddCategory(ReportCategory category)
        {
            categories.Add(category);
            LayoutCategories(category);
        }


        public void RemoveCategory(ReportCategory category)
        {
            if (categories.Contains(category))
            {
                if (Controls.Contains(category))Controls.Remove(category);
                categories.Remove(category);
                LayoutCategories();
            }

        }

        private void LayoutCategories()
        {
            LayoutCategories(null);
        }

        /// <summary>
        /// When cat is given and a tab already shows its name, nothing is rebuilt; otherwise every
        /// page is discarded and recreated from the list, so a null argument always forces a full
        /// rebuild.
        /// </summary>
        private void LayoutCategories(ReportCategory cat)
        {
            if (cat != null)
            {
                foreach (TabPage pg in tabControl1.TabPages)
                {
                    if (pg.Text == cat.CategoryName) return;
                }
            }

            tabControl1.TabPages.Clear();
            // A fresh image list on each rebuild keeps image index x aligned with list position x;
            // for example, the third category's icon is image 2 and its page uses ImageIndex 2.
            tabControl1.ImageList = new ImageList();
            tabControl1.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            tabControl1.ImageList.ImageSize = new Size(16, 16);
            int x = 0;
            foreach (ReportCategory c in categories)
            {
                tabControl1.ImageList.Images.Add(c.IconImage);
                TabPage pg = new TabPage();
                pg.BackColor = Color.WhiteSmoke;
                pg.ImageIndex = x;
                pg.Text = c.CategoryName;
                tabControl1.TabPages.Add(pg);
                ++x;

                c.Dock = DockStyle.Fill;
                pg.Controls.Add(c);
            }
            // These two images come after the category icons, at indices equal to the category
            // count and one more; no page built here refers to them.
            tabControl1.ImageList.Images.Add(Renlabex.Reports.Properties.Resources.table_16_plain);
            tabControl1.ImageList.Images.Add(Renlabex.Reports.Properties.Resources.document_gear_plain_16);
        }

        /// <summary>
        /// Asks each category, in list order, to reload its report items.
        /// </summary>
        public void ReloadReports()
        {
            foreach (ReportCategory c in categories)
            {
                c.LoadReportItems();
            }
        }

        public delegate void ReportClickedHandler(ReportItem reportItem);

        public event ReportClickedHandler ReportClicked;

        /// <summary>
        /// Forwards a click on a report item to ReportClicked subscribers and does nothing when
        /// none are attached.
        /// </summary>
        public void OnReportClicked(ReportItem reportItem)
        {
            if (ReportClicked != null) ReportClicked(reportItem);
        }

        public event EventHandler ReportChanged;

        /// <summary>
        /// Only raises ReportChanged with empty arguments; any reloading is left to the
        /// subscribers.
        /// </summary>
        public void ReloadCategories()
        {
            if (ReportChanged != null) {
                ReportChanged(this, new EventArgs());
            }
        }

        public void SelectCategory(string categoryName)
        {
            TabPage current = tabControl1.SelectedTab;
            foreach (TabPage pg in tabControl1.TabPages)
            {
                if (pg.Text == categoryName)
                {
                    // Selects the matching page and reloads its report items; if the selection
                    // moved away from another page, that page's category is reloaded too. Each
                    // page's first control is taken to be a ReportCategory, as the rebuild places
                    // it.
                    tabControl1.SelectedTab = pg;
                    (pg.Controls[0] as ReportCategory).LoadReportItems();
                    if (current != pg)
                    {
                        (current.Controls[0] as ReportCategory).LoadReportItems();
                    }
                    // Only the first page with a matching name is handled.
                    break;
                }
            }
        }

        

        #region Windows Form Designer Generated Members,
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(496, 334);
            this.tabControl1.TabIndex = 2;
            // 
            // ReportCategoryLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ReportCategoryLayout";
            this.Size = new System.Drawing.Size(496, 334);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
