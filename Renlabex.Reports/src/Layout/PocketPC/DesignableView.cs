using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Designer;
using Renlabex.Reports.Layout.Designer.DesignerControls;

#if PocketPC
namespace Renlabex.Reports.Layout.PocketPC
#else
namespace Renlabex.Reports.Layout
#endif
{
  /// <summary>
  /// Summary description for DesignableView.
  /// </summary>
  public class DesignableView : System.Windows.Forms.UserControl
  {
    private MultiPageView multiPageView;
    private System.Windows.Forms.Panel pnlTopTweak;
    private System.Windows.Forms.Panel pnlLeftTweak;
    private System.Windows.Forms.Panel pnlPage;

    private ObjectBase currentObject;
    private DesignerBase currentDesigner;
    private DesignerControl horizontalDesignerControl;
    private DesignerControl verticalDesignerControl;
    private DesignerControl onPageDesignerControl;
    private DesignerControl interfaceDesignerControl;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public DesignableView()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      multiPageView.InterfaceCommunication.ObjectClicked += new EventHandler(InterfaceCommunication_ObjectClicked);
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

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.multiPageView = new Renlabex.Reports.Layout.MultiPageView();
      this.pnlTopTweak = new System.Windows.Forms.Panel();
      this.pnlLeftTweak = new System.Windows.Forms.Panel();
      this.pnlPage = new System.Windows.Forms.Panel();
      this.pnlPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // multiPageView
      // 
      this.multiPageView.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.multiPageView.Designing = true;
      this.multiPageView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.multiPageView.Location = new System.Drawing.Point(0, 0);
      this.multiPageView.Name = "multiPageView";
      this.multiPageView.PageNumber = 0;
      this.multiPageView.ReportDocument = null;
      this.multiPageView.Size = new System.Drawing.Size(664, 328);
      this.multiPageView.TabIndex = 0;
      this.multiPageView.ZoomLevel = 25F;
      // 
      // pnlTopTweak
      // 
      this.pnlTopTweak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlTopTweak.Location = new System.Drawing.Point(32, 0);
      this.pnlTopTweak.Name = "pnlTopTweak";
      this.pnlTopTweak.Size = new System.Drawing.Size(664, 32);
      this.pnlTopTweak.TabIndex = 1;
      // 
      // pnlLeftTweak
      // 
      this.pnlLeftTweak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlLeftTweak.Location = new System.Drawing.Point(0, 32);
      this.pnlLeftTweak.Name = "pnlLeftTweak";
      this.pnlLeftTweak.Size = new System.Drawing.Size(32, 328);
      this.pnlLeftTweak.TabIndex = 0;
      // 
      // pnlPage
      // 
      this.pnlPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlPage.Controls.Add(this.multiPageView);
      this.pnlPage.Location = new System.Drawing.Point(32, 32);
      this.pnlPage.Name = "pnlPage";
      this.pnlPage.Size = new System.Drawing.Size(664, 328);
      this.pnlPage.TabIndex = 2;
      // 
      // DesignableView
      // 
      this.Controls.Add(this.pnlPage);
      this.Controls.Add(this.pnlTopTweak);
      this.Controls.Add(this.pnlLeftTweak);
      this.Name = "DesignableView";
      this.Size = new System.Drawing.Size(696, 360);
      this.pnlPage.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    public ReportDocument ReportDocument
    {
      get
      {
        return multiPageView.ReportDocument;
      }
      set
      {
        multiPageView.ReportDocument = value;
      }
    }

    private void AttachDesigners()
    {
      currentDesigner = currentObject.GetDesigner();

      horizontalDesignerControl = currentDesigner.GetHorizontalDesigner();
      verticalDesignerControl = currentDesigner.GetVerticalDesigner();

      if (onPageDesignerControl != null)
        multiPageView.Controls.Remove(onPageDesignerControl);
      onPageDesignerControl = currentDesigner.GetOnPageDesigner();
      interfaceDesignerControl = currentDesigner.GetInterfaceDesigner();

      onPageDesignerControl.SynchronizeToControl();

      multiPageView.Controls.Add(onPageDesignerControl);
      onPageDesignerControl.BringToFront();
    }

    private void InterfaceCommunication_ObjectClicked(object sender, EventArgs e)
    {
      currentObject = multiPageView.InterfaceCommunication.LastClicked;
      AttachDesigners();
    }
  }
}
