/*
 * A Windows Forms user control that shows the on-page design controls for one report page. Setting
 * Page rebuilds its children: it removes existing DesignerControl children, collects the designer
 * of each object in the page's Detail section, and adds each designer's on-page control after
 * synchronizing it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Designer.DesignerControls;

namespace Renlabex.Reports.Layout.Designer
{
	public class DesignContainer : UserControl
	{
		#region Private Members

		private ReportPage page;

		#endregion



		#region The container for the various interactive designing controls.

		private IContainer components = null;

		/// <summary>
		/// Constructor - empty.
		/// </summary>
		public DesignContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public DesignContainer(ReportPage page)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.page = page;            
		}

		/// <summary>
		/// Cleanup of the components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialization of the component.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion


		#region Synchronising the container's controls and the report's objects.

        /// <summary>
        /// Holds the designers found on the last rebuild; SynchronizeToControl clears and refills
        /// it, so it lists only objects that have a designing control.
        /// </summary>
        List<DesignerBase> designableObjects = new List<DesignerBase>();

        [Browsable(false)]
		public ReportPage Page
		{
			get{ return page; }
			set
			{
				// A null assignment is ignored, leaving the current page and child controls
				// unchanged.
				if ( value == null ) 
					return;
                page = value;
                SynchronizeToControl();
			}
		}
		void SynchronizeToControl()
		{
            Debug.Assert(page != null, "page != null");
            if (page == null) return;
           

            // Iterates backwards so RemoveAt does not shift indexes still to be visited; child
            // controls of other types stay in place.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
                if (this.Controls[i] is DesignerControl)
                    this.Controls.RemoveAt(i);
            designableObjects.Clear();

            DesignerBase designableObject;
            foreach (ObjectBase obj in page.Detail.Objects)
            {
                designableObject = obj.DesigningControl;
                // Objects without a designing control get no child control on the page.
                if (designableObject != null)
                {
                    designableObjects.Add(designableObject);
                }
            }

            DesignerControl dc;
            foreach (DesignerBase designableObj in designableObjects)
            {
                designableObject = designableObj;
                dc = designableObject.GetOnPageDesigner();
                // Each on-page control synchronizes itself before it is added to Controls.
                dc.SynchronizeToControl();
                this.Controls.Add(dc);
            }
		}
		void SynchronizeToReportPage()
		{
            Debug.Assert(page != null, "page != null");
            if (page == null)
            {
                return;
            }
            
		}
		#endregion
	}
}
