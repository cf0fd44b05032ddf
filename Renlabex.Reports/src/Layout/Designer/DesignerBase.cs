using System.Drawing;
using System.Windows.Forms;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Designer.DesignerControls;

namespace Renlabex.Reports.Layout.Designer
{
	/// <summary>
	/// Hands out the controls that edit one report object: its frame on the page, its position
	/// along each axis, and a property panel.
	/// </summary>
	public class DesignerBase
	{
		protected ObjectBase reportObject;

		public DesignerBase(ObjectBase reportObject)
		{
			this.reportObject = reportObject;
		}

		public virtual DesignerControl GetOnPageDesigner()
		{
			return new SizeMove(reportObject);
		}

		public virtual DesignerControl GetHorizontalDesigner()
		{
			return new AxisDesigner(reportObject, true);
		}

		public virtual DesignerControl GetVerticalDesigner()
		{
			return new AxisDesigner(reportObject, false);
		}

		public virtual DesignerControl GetInterfaceDesigner()
		{
			return new PropertyDesigner(reportObject);
		}
	}

	/// <summary>
	/// The designer of text objects.
	/// </summary>
	public class TextObjectDesigner : DesignerBase
	{
		public TextObjectDesigner(ObjectBase reportObject) : base(reportObject)
		{
		}
	}

	/// <summary>
	/// Raises ObjectClicked when the user clicks a report object in a view.
	/// </summary>
	public class UserInterfaceCommunication
	{
		private ObjectBase lastClicked;

		public event System.EventHandler ObjectClicked;

		public ObjectBase LastClicked { get { return lastClicked; } }

		public void OnObjectClicked(ObjectBase reportObject)
		{
			lastClicked = reportObject;
			if (ObjectClicked != null) ObjectClicked(this, new System.EventArgs());
		}
	}
}

namespace Renlabex.Reports.Layout.Designer.DesignerControls
{
	/// <summary>
	/// A control standing for a report object: it takes the object's bounds and writes its own
	/// bounds back.
	/// </summary>
	public class DesignerControl : Control
	{
		protected ObjectBase reportObject;

		public DesignerControl(ObjectBase reportObject)
		{
			this.reportObject = reportObject;
		}

		public virtual void SynchronizeToControl()
		{
			SetBounds((int)reportObject.X, (int)reportObject.Y, (int)reportObject.Width, (int)reportObject.Height);
		}

		public virtual void SynchronizeToReportObject()
		{
			reportObject.X = Left;
			reportObject.Y = Top;
			reportObject.Width = Width;
			reportObject.Height = Height;
		}
	}

	/// <summary>
	/// A bar on a ruler showing the object's extent along one axis.
	/// </summary>
	public class AxisDesigner : DesignerControl
	{
		private bool horizontal;

		public AxisDesigner(ObjectBase reportObject, bool horizontal) : base(reportObject)
		{
			this.horizontal = horizontal;
			BackColor = SystemColors.Highlight;
		}

		public override void SynchronizeToControl()
		{
			if (horizontal)
				SetBounds((int)reportObject.X, 0, (int)reportObject.Width, 6);
			else
				SetBounds(0, (int)reportObject.Y, 6, (int)reportObject.Height);
		}

		public override void SynchronizeToReportObject()
		{
			if (horizontal) { reportObject.X = Left; reportObject.Width = Width; }
			else { reportObject.Y = Top; reportObject.Height = Height; }
		}
	}

	/// <summary>
	/// Lists the object's properties for editing.
	/// </summary>
	public class PropertyDesigner : DesignerControl
	{
		private PropertyGrid grid = new PropertyGrid();

		public PropertyDesigner(ObjectBase reportObject) : base(reportObject)
		{
			grid.Dock = DockStyle.Fill;
			Controls.Add(grid);
		}

		public override void SynchronizeToControl()
		{
			grid.SelectedObject = reportObject;
		}

		public override void SynchronizeToReportObject()
		{
			grid.Refresh();
		}
	}
}
