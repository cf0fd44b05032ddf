/*
 * Shows a report in a maximized window through a multi-page view, with paging, zoom, printing,
 * preview and CSV export. Assigning Document hands the report to the view, refreshes the page
 * label and fits the page width. Paging moves the view by the number of pages shown and rewrites
 * the label. The print commands limit a printer dialog to the report's pages and copy the chosen
 * settings onto the report before printing or previewing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using System.Diagnostics;
using Renlabex.Reports.Data;

namespace Renlabex.Reports.Layout
{
	public class PrintPreviewDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdPrint;
		private Renlabex.Reports.Layout.MultiPageView multiPageView1;
		private Renlabex.Controls.ImageButton cmdPrevious;
		private Renlabex.Controls.ImageButton cmdNext;
		private System.Windows.Forms.Label lblCount;
		private Renlabex.Controls.ImageButton cmdDesign;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button cmdClose;
		private Renlabex.Controls.ImageButton cmdZoomOut;
		private Renlabex.Controls.ImageButton cmdZoomIn;
		private System.Windows.Forms.Button cmdExport;
        /// <summary>
        /// Fully qualified because, inside this class, the bare name PrintPreviewDialog means this
        /// form itself.
        /// </summary>
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private Button cmdPreview;

		/// <summary>
		/// Set through Document; the design, export and hidden print commands read it directly.
		/// </summary>
		ReportDocument document;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintPreviewDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public int PagesAcross 
		{
			get { return multiPageView1.PagesAcross; }
			set { multiPageView1.PagesAcross = value; }
		}

		public int PagesDown
		{
			get { return multiPageView1.PagesDown; }
			set { multiPageView1.PagesDown = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewDialog));
            this.cmdPrint = new System.Windows.Forms.Button();
            this.multiPageView1 = new Renlabex.Reports.Layout.MultiPageView();
            this.cmdPrevious = new Renlabex.Controls.ImageButton();
            this.cmdNext = new Renlabex.Controls.ImageButton();
            this.lblCount = new System.Windows.Forms.Label();
            this.cmdDesign = new Renlabex.Controls.ImageButton();
            this.button1 = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdZoomOut = new Renlabex.Controls.ImageButton();
            this.cmdZoomIn = new Renlabex.Controls.ImageButton();
            this.cmdExport = new System.Windows.Forms.Button();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.cmdPreview = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPrint.Location = new System.Drawing.Point(392, 8);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(80, 23);
            this.cmdPrint.TabIndex = 1;
            this.cmdPrint.Text = "Print";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // multiPageView1
            // 
            this.multiPageView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.multiPageView1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.multiPageView1.Designing = false;
            this.multiPageView1.Location = new System.Drawing.Point(8, 40);
            this.multiPageView1.Name = "multiPageView1";
            this.multiPageView1.PageNumber = 0;
            this.multiPageView1.PagesAcross = 1;
            this.multiPageView1.PagesDown = 1;
            this.multiPageView1.ReportDocument = null;
            this.multiPageView1.Size = new System.Drawing.Size(552, 376);
            this.multiPageView1.TabIndex = 2;
            this.multiPageView1.ZoomLevel = 25F;
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrevious.BorderColor = System.Drawing.Color.Transparent;
            this.cmdPrevious.ButtonText = "";
            this.cmdPrevious.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.ImageOff")));
            this.cmdPrevious.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.ImageOn")));
            this.cmdPrevious.Location = new System.Drawing.Point(8, 8);
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdPrevious.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdPrevious.Size = new System.Drawing.Size(16, 16);
            this.cmdPrevious.TabIndex = 3;
            this.cmdPrevious.Tooltip = "";
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.BackColor = System.Drawing.Color.Transparent;
            this.cmdNext.BorderColor = System.Drawing.Color.Transparent;
            this.cmdNext.ButtonText = "";
            this.cmdNext.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdNext.ImageOff")));
            this.cmdNext.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdNext.ImageOn")));
            this.cmdNext.Location = new System.Drawing.Point(168, 8);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdNext.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdNext.Size = new System.Drawing.Size(16, 16);
            this.cmdNext.TabIndex = 4;
            this.cmdNext.Tooltip = "";
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(32, 8);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(128, 23);
            this.lblCount.TabIndex = 5;
            this.lblCount.Text = "Pages 1 to 4 of 8";
            // 
            // cmdDesign
            // 
            this.cmdDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDesign.BackColor = System.Drawing.Color.Transparent;
            this.cmdDesign.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDesign.ButtonText = "";
            this.cmdDesign.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdDesign.ImageOff")));
            this.cmdDesign.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdDesign.ImageOn")));
            this.cmdDesign.Location = new System.Drawing.Point(544, 40);
            this.cmdDesign.Name = "cmdDesign";
            this.cmdDesign.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDesign.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDesign.Size = new System.Drawing.Size(16, 16);
            this.cmdDesign.TabIndex = 6;
            this.cmdDesign.Tooltip = "";
            this.cmdDesign.Visible = false;
            this.cmdDesign.Click += new System.EventHandler(this.cmdDesign_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(464, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Print";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(480, 8);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(80, 23);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdZoomOut
            // 
            this.cmdZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.BorderColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.ButtonText = "";
            this.cmdZoomOut.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdZoomOut.ImageOff")));
            this.cmdZoomOut.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdZoomOut.ImageOn")));
            this.cmdZoomOut.Location = new System.Drawing.Point(192, 8);
            this.cmdZoomOut.Name = "cmdZoomOut";
            this.cmdZoomOut.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.Size = new System.Drawing.Size(16, 16);
            this.cmdZoomOut.TabIndex = 9;
            this.cmdZoomOut.Tooltip = "";
            this.cmdZoomOut.Click += new System.EventHandler(this.cmdZoomOut_Click);
            // 
            // cmdZoomIn
            // 
            this.cmdZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.cmdZoomIn.BorderColor = System.Drawing.Color.Transparent;
            this.cmdZoomIn.ButtonText = "";
            this.cmdZoomIn.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdZoomIn.ImageOff")));
            this.cmdZoomIn.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdZoomIn.ImageOn")));
            this.cmdZoomIn.Location = new System.Drawing.Point(216, 8);
            this.cmdZoomIn.Name = "cmdZoomIn";
            this.cmdZoomIn.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdZoomIn.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdZoomIn.Size = new System.Drawing.Size(16, 16);
            this.cmdZoomIn.TabIndex = 10;
            this.cmdZoomIn.Tooltip = "";
            this.cmdZoomIn.Click += new System.EventHandler(this.cmdZoomIn_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExport.Image = ((System.Drawing.Image)(resources.GetObject("cmdExport.Image")));
            this.cmdExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdExport.Location = new System.Drawing.Point(304, 8);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(80, 23);
            this.cmdExport.TabIndex = 11;
            this.cmdExport.Text = "Export";
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // cmdPreview
            // 
            this.cmdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPreview.Location = new System.Drawing.Point(237, 8);
            this.cmdPreview.Name = "cmdPreview";
            this.cmdPreview.Size = new System.Drawing.Size(61, 23);
            this.cmdPreview.TabIndex = 12;
            this.cmdPreview.Text = "Preview";
            this.cmdPreview.UseVisualStyleBackColor = true;
            this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
            // 
            // PrintPreviewDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(568, 421);
            this.Controls.Add(this.cmdPreview);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.cmdZoomIn);
            this.Controls.Add(this.cmdZoomOut);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdDesign);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdPrevious);
            this.Controls.Add(this.multiPageView1);
            this.Controls.Add(this.cmdPrint);
            this.Controls.Add(this.lblCount);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrintPreviewDialog";
            this.Text = "Preview Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
		#endregion

		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			// Moves by a whole screenful, for example from page 0 with 4 shown to page 4, then
			// rewrites the label.
			multiPageView1.PageNumber += multiPageView1.NumberShown;
			UpdatePageLabel();
		}

		private void cmdPrevious_Click(object sender, System.EventArgs e)
		{
			multiPageView1.PageNumber -= multiPageView1.NumberShown;
			UpdatePageLabel();
		}

		void UpdatePageLabel()
		{
			// PageNumber is zero-based, so 1 is added, and the end is capped at PageCount: page 4
			// with 4 shown and 6 pages gives "Page 5 to 6 of 6".
			lblCount.Text = "Page " + (multiPageView1.PageNumber + 1) + " to " + 
				Math.Min(multiPageView1.PageNumber + multiPageView1.NumberShown,
				multiPageView1.PageCount) + " of " + multiPageView1.PageCount;
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			PrintDialog printDialog = new PrintDialog();
	         
			printDialog.Document = multiPageView1.ReportDocument;
			
			// Initialize the dialog's PrinterSettings property to hold user
			// defined printer settings.
			printDialog.AllowSomePages = true;
			printDialog.PrinterSettings.FromPage = 1;
			printDialog.PrinterSettings.MinimumPage = 1;
			printDialog.PrinterSettings.ToPage = multiPageView1.PageCount;
			printDialog.PrinterSettings.MaximumPage = multiPageView1.PageCount;

			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				// Copies the chosen printer and page range onto the report so that Print uses
				// them.
				multiPageView1.ReportDocument.PrinterSettings = printDialog.PrinterSettings;
				try
				{
					multiPageView1.ReportDocument.Print();
				}
				catch(Exception ex)
				{
					// Any failure, such as an offline printer, is reported with its message and
					// stack trace instead of leaving the click handler.
					MessageBox.Show("An error occured during printing. Please check the printer is online and ready.\r\n\r\nThe error reported was: "+ex.Message+"\r\n\r\n"+ex.StackTrace,"Print Report",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		private void cmdDesign_Click(object sender, System.EventArgs e)
		{
			ReportDesigner designer = new ReportDesigner(document);
			designer.ShowDialog();
			// Repaints so that edits made in the designer show once it closes.
			multiPageView1.Invalidate();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Hides and closes this form first, then asks for printer settings and shows the
			// report in the standard preview instead of printing.
			this.Visible = false;
			Close();
			PrintDialog printDialog = new PrintDialog();
	         
			printDialog.Document = multiPageView1.ReportDocument;
			// Initialize the dialog's PrinterSettings property to hold user
			// defined printer settings.
			printDialog.AllowSomePages = true;
			printDialog.PrinterSettings.FromPage = 1;
			printDialog.PrinterSettings.MinimumPage = 1;
			printDialog.PrinterSettings.ToPage = multiPageView1.PageCount;
			printDialog.PrinterSettings.MaximumPage = multiPageView1.PageCount;

			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				multiPageView1.ReportDocument.PrinterSettings = printDialog.PrinterSettings;
				try
				{
					System.Windows.Forms.PrintPreviewDialog printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
					printPreviewDialog1.Document = document;
					printPreviewDialog1.ShowDialog();
				}
				catch(Exception)
				{
					MessageBox.Show("An error occured during printing. Please check the printer is online and ready.","Print Report",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdZoomOut_Click(object sender, System.EventArgs e)
		{
			// Zoom steps are not inverses: one step out and one in leaves 0.75 × 1.25 = 0.9375 of
			// the level, so 25 becomes 23.4375.
			multiPageView1.ZoomLevel *= 0.75f;
		}

		private void cmdZoomIn_Click(object sender, System.EventArgs e)
		{
			multiPageView1.ZoomLevel *= 1.25f;
		}

		private void cmdExport_Click(object sender, System.EventArgs e)
		{
			CsvExport export = new CsvExport();
			// Exports only the first report page's data, then opens the written file through the
			// shell with its associated program.
			export.Export(document.ReportPages[0].ReportData);
			string filePath = export.FilePath;
			System.Diagnostics.Process.Start(filePath);
		}

		public ReportDocument Document 
		{
			get
			{
				return document;
			}
			set
			{
				// The view must hold the report before the label reads its page counts and before
				// the width is fitted.
				document = value;
				multiPageView1.ReportDocument = value;
				UpdatePageLabel();
				multiPageView1.FitWidth();
			}
		}

        private void cmdPreview_Click(object sender, EventArgs e)
        {
            // Points the standard preview at the view's current report on each click, so a newly
            // assigned Document is the one shown.
            printPreviewDialog1.Document = multiPageView1.ReportDocument;
            printPreviewDialog1.ShowDialog();
        }

	}
}
