/*
 * A WinForms control pairs a label row editor with a live preview panel. When assigned settings,
 * it builds a report from them and draws its first page scaled to the panel's width. The preview
 * is fed a one-row table whose field values are the field names themselves.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Drawing;
using Renlabex.Controls;
using Renlabex.Reports.Exceptions;

namespace Renlabex.Reports.Output.Labels
{
  public class LabelDesigner : UserControl
  {
    #region Fields (7)

    private LabelRowContainer labelRowContainer;
    private GroupBoxArea groupBoxArea1;
    private GroupBoxArea groupBoxArea2;
    private Panel pnlPreview;
    /// <summary>
    /// The constructor assigns this static field, so it refers to the most recently constructed
    /// designer.
    /// </summary>
    private static LabelDesigner designingInstance;
    private LabelsOutputSettings outputSettings;
    private SizeF labelSize;

    #endregion Fields 
    
    #region Constructors (1)

    public LabelDesigner()
    {
      InitializeComponent();

      // This must follow InitializeComponent, which creates pnlPreview. The setter resizes the
      // panel and calls UpdatePreview, which returns early here because outputSettings is still
      // null.
      LabelSize = new SizeF(pnlPreview.Width, pnlPreview.Height);
      pnlPreview.Paint += new PaintEventHandler(pnlPreview_Paint);

      DesigningInstance = this;
    }

    #endregion Constructors 

    #region Methods (4)

    // Protected Methods (1) 

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    // Private Methods (3) 

    private void InitializeComponent()
    {
      this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
      this.pnlPreview = new System.Windows.Forms.Panel();
      this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
      this.labelRowContainer = new Renlabex.Reports.Output.Labels.LabelRowContainer();
      this.groupBoxArea2.SuspendLayout();
      this.groupBoxArea1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxArea2
      // 
      this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxArea2.BackColor = System.Drawing.Color.White;
      this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
      this.groupBoxArea2.Controls.Add(this.pnlPreview);
      this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
      this.groupBoxArea2.Highlighted = false;
      this.groupBoxArea2.Location = new System.Drawing.Point(390, 3);
      this.groupBoxArea2.Name = "groupBoxArea2";
      this.groupBoxArea2.Size = new System.Drawing.Size(246, 280);
      this.groupBoxArea2.TabIndex = 15;
      this.groupBoxArea2.Title = "Label Preview";
      this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
      this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      // 
      // pnlPreview
      // 
      this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlPreview.BackColor = System.Drawing.Color.White;
      this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlPreview.Location = new System.Drawing.Point(3, 19);
      this.pnlPreview.Name = "pnlPreview";
      this.pnlPreview.Size = new System.Drawing.Size(240, 258);
      this.pnlPreview.TabIndex = 14;
      // 
      // groupBoxArea1
      // 
      this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxArea1.BackColor = System.Drawing.Color.White;
      this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
      this.groupBoxArea1.Controls.Add(this.labelRowContainer);
      this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
      this.groupBoxArea1.Highlighted = false;
      this.groupBoxArea1.Location = new System.Drawing.Point(3, 3);
      this.groupBoxArea1.Name = "groupBoxArea1";
      this.groupBoxArea1.Size = new System.Drawing.Size(381, 277);
      this.groupBoxArea1.TabIndex = 14;
      this.groupBoxArea1.Title = "Label Designer";
      this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
      this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      // 
      // labelRowContainer
      // 
      this.labelRowContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelRowContainer.AutoScroll = true;
      this.labelRowContainer.LabelSettings = null;
      this.labelRowContainer.Location = new System.Drawing.Point(3, 19);
      this.labelRowContainer.Name = "labelRowContainer";
      this.labelRowContainer.Size = new System.Drawing.Size(375, 255);
      this.labelRowContainer.TabIndex = 10;
      // 
      // LabelDesigner
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBoxArea2);
      this.Controls.Add(this.groupBoxArea1);
      this.Name = "LabelDesigner";
      this.Size = new System.Drawing.Size(636, 286);
      this.groupBoxArea2.ResumeLayout(false);
      this.groupBoxArea1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private IContainer components = null;

    /// <summary>
    /// Every repaint of the panel rebuilds the report and redraws the preview.
    /// </summary>
    private void pnlPreview_Paint(object sender, PaintEventArgs e)
    {
      UpdatePreview();
    }

    public void UpdatePreview()
    {
      if(DesignMode) return;
      if (outputSettings == null)
      {
        return;
      }

      ReportDocument report = null;
      try
      {
        report = outputSettings.CreateReport();
      }
      catch(ReportDrawingException)
      {
        // If the report cannot be built, the panel is blanked to white instead of drawn.
        Graphics graph = Graphics.FromHwnd(pnlPreview.Handle);
        graph.FillRectangle(Brushes.White, pnlPreview.ClientRectangle);
        return;
      }

      DataTable table = new DataTable();

      foreach (LabelRow row in outputSettings.LabelRows)
      {
        foreach (LabelItem item in row.LabelItems)
        {
          if (item is LabelItemField)
          {
            LabelItemField field = item as LabelItemField;

            // Only one column is added per distinct field name, so fields repeated across rows
            // share a column.
            if (!table.Columns.Contains(field.FieldName))
            {
              table.Columns.Add(field.FieldName);
            }
          }
        }
      }

      DataRow dr = table.NewRow();

      foreach (LabelRow row in outputSettings.LabelRows)
      {
        foreach (LabelItem item in row.LabelItems)
        {
          if (item is LabelItemField)
          {
            LabelItemField field = item as LabelItemField;

            // Each field's value is its own name, so the preview shows field names as
            // placeholders.
            dr[field.FieldName] = field.FieldName;
          }
        }
      }
      table.Rows.Add(dr);
      table.TableName = "Labels";

      DataSet ds = new DataSet();
      ds.Tables.Add(table);

      report.ReportPages[0].ReportData = ds;

      Graphics g = Graphics.FromHwnd(pnlPreview.Handle);

      if (report.PageCount > 0)
      {
        Renlabex.Reports.Layout.Objects.ReportPage page = report.ReportPages[0];

        // Pixels per report unit: the panel width divided by the label width in hundredths of an
        // inch. For a 240-pixel panel and a 50 mm label, the ratio is 240 / 196.95, about 1.22.
        float ratio = pnlPreview.Width / ToolKit.MillimetresToHundredsOfAnInch(outputSettings.LabelSheet.LabelWidth);

        float x = ratio * page.PageMargins.Left;
        float y = ratio * page.PageMargins.Top;
        float w = ratio * page.PageSize.Width;
        float h = ratio * page.PageSize.Height;

        // Shifting the origin up and left by the scaled margins brings the page's top-left margin
        // corner to the panel's origin.
        g.TranslateTransform(-x, -y);
        Rectangle r = new Rectangle(0, 0, (int)w, (int)h);
        report.Draw(g, 0, r);
        // The transform is reset so later drawing on this Graphics is not offset.
        g.ResetTransform();
      }
    }

    #endregion Methods 

    #region Properties (3)

    public static LabelDesigner DesigningInstance
    {
      get { return LabelDesigner.designingInstance; }
      set { LabelDesigner.designingInstance = value; }
    }

    public LabelsOutputSettings OutputSettings
    {
      get { return outputSettings; }
      set 
      {
        outputSettings = value;
        // The settings are passed on to the row editor as well, but no preview redraw is triggered
        // here.
        labelRowContainer.LabelSettings = value;
      }
    }

    public SizeF LabelSize
    {
      get { return labelSize; }
      set
      {
        Debug.Assert(value != null);
        labelSize = value;

        // Keeps the label's aspect ratio at the panel's current width. For example, a 100 × 50
        // label in a 240-pixel-wide panel sets the height to 120.
        float y = (labelSize.Height / labelSize.Width) * pnlPreview.Width;
        pnlPreview.Height = (int)y;
        UpdatePreview();
      }
    }

    #endregion Properties 
  }
}
