/*
 * A user-painted, double-buffered control that stacks report items vertically inside an inner
 * scrolling surface and sizes its own height to fit them. AddReportItem appends an item to a
 * sorted list and reruns ArrangeItems, which empties the surface and re-adds every item from top
 * to bottom. Resizing the control, or setting ItemMargin, repositions the surface inside the
 * margin. When the mouse enters an item, every item is invalidated so all of them repaint. Setting
 * CategoryName or IconImage invalidates the control so it repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Renlabex.Reports.Controls
{
    public class ReportCategory : UserControl
    {

        /// <summary>
        /// Inner surface that holds the item controls. It is created in InitializeComponent, so it
        /// exists before any arrange or resize runs.
        /// </summary>
        protected Surface pnlReportContainer;
        private Image iconImage = null;

        private string categoryName;

        /// <summary>
        /// The Rectangle is used as four margins rather than as an area: Left and Top are the left
        /// and top insets, Width is the right inset and Height is the bottom inset.
        /// </summary>
        protected Rectangle itemMargin = new Rectangle(4, 4, 4, 4);
        /// <summary>
        /// Contains the report items to be shown in this report category, display order is the index of the sorted list.
        /// </summary>
        protected SortedList<int, ReportItem> reportItems = new SortedList<int, ReportItem>();

        public ReportCategory()
        {
            InitializeComponent();
            // User painting, double buffering and painting only in WM_PAINT together reduce
            // flicker, and SupportsTransparentBackColor permits a transparent BackColor.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);        
        }

        /// <summary>
        /// Add a report item to the current report category.
        /// </summary>
        /// <param name="reportItem"></param>
        public void AddReportItem(ReportItem reportItem)
        {
            // Keys run 0, 1, 2 and so on in the order items are added, so the sorted key order is
            // the same as the insertion order.
            reportItems.Add(reportItems.Count, reportItem);
            this.ArrangeItems();
        }

        /// <summary>
        /// Load the specific reports into the reportItems collection.
        /// </summary>
        public virtual void LoadReportItems()
        {
            // Subclasses override this to refill the list. The base version only empties it, and
            // the surface keeps its old child controls until ArrangeItems runs again.
            reportItems.Clear();
        }

        /// <summary>Draws all of the reports in this category desc.
        /// </summary>
        public void RedrawReports()
        {
            foreach (ReportItem reportItem in reportItems.Values)
            {
                reportItem.Invalidate();
            }
        }

        /// <summary>
        /// Re-arrange the items in the reportItem list, typically after load or additions
        /// </summary>
        protected virtual void ArrangeItems()
        {
            int top = 0;
            IEnumerator<KeyValuePair<int, ReportItem>> reportItemsEnum = reportItems.GetEnumerator();
            // The surface is cleared first so that re-adding every item does not place any control
            // on it twice.
            pnlReportContainer.Controls.Clear();
            while (reportItemsEnum.MoveNext())
            {
                ReportItem item = reportItemsEnum.Current.Value;

                item.Left = 0;
                // Each item fills the surface width, and the Right anchor keeps it stretched when
                // the surface later resizes.
                item.Width = pnlReportContainer.Width;
                item.Top = top;
                item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                item.MouseEnter += new EventHandler(reportItem_MouseEnter);
                top += item.Height;
                pnlReportContainer.Controls.Add(item);
            }


            // Worked example: three items of height 40 give a top of 120, plus a bottom margin of
            // 4 gives 124. With no items the total is only 4, so the minimum height of 64 applies.
            top += itemMargin.Height;
            
            // When this changes the height, the control raises Resize, and ReportCategory_Resize
            // then refits the surface.
            this.Height = Math.Max(top, 64);
           
        }

        void reportItem_MouseEnter(object sender, EventArgs e)
        {
            this.RedrawReports();
        }

        private void ReportCategory_Resize(object sender, EventArgs e)
        {

            pnlReportContainer.Left = itemMargin.Left;
            pnlReportContainer.Top = itemMargin.Top;
            
            // Worked example: a width of 286 with 4-pixel margins gives 286 - 4 - 8 = 274, because
            // the right inset is subtracted twice.
            pnlReportContainer.Width = this.Width - itemMargin.Left - itemMargin.Width*2;
            pnlReportContainer.Height = this.Height - itemMargin.Top - itemMargin.Height*2;

            
        }

        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value;
                this.Invalidate();
            }
        }

        protected Rectangle ItemMargin
        {
            get { return itemMargin; }
            set { itemMargin = value;
                // The resize handler is called directly so a new margin takes effect without
                // waiting for a real resize.
                ReportCategory_Resize(this, new System.EventArgs());
            }
        }

        public Image IconImage
        {
            // When no icon has been set, the background image is returned in its place.
            get { if (iconImage == null) return this.BackgroundImage; else return iconImage; }
            set { iconImage = value;
                this.Invalidate();
            }
        }

        private ReportCategoryLayout layoutContainer = null;

        public ReportCategoryLayout LayoutContainer
        {
            get { return layoutContainer; }
            set { layoutContainer = value; }
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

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
            this.pnlReportContainer = new Renlabex.Reports.Controls.Surface();
            this.SuspendLayout();
            // 
            // pnlReportContainer
            // 
            this.pnlReportContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReportContainer.AutoScroll = true;
            this.pnlReportContainer.Location = new System.Drawing.Point(3, 3);
            this.pnlReportContainer.Name = "pnlReportContainer";
            this.pnlReportContainer.Size = new System.Drawing.Size(280, 230);
            this.pnlReportContainer.TabIndex = 1;
            // 
            // ReportCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlReportContainer);
            this.ForeColor = System.Drawing.Color.CadetBlue;
            this.Name = "ReportCategory";
            this.Size = new System.Drawing.Size(286, 236);
            this.Resize += new System.EventHandler(this.ReportCategory_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
