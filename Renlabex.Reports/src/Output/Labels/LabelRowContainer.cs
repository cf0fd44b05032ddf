/*
 * Builds the row editors from LabelSettings.LabelRows. It gives one LabelItemContainer per row,
 * stacked with a 4-pixel gap, and then the add button under them. Setting the settings, adding a
 * row and deleting a row all rebuild every child control. After each rebuild, the label designer
 * being used (if any) is asked to refresh its preview. A small control to edit a text value is
 * also declared here.
 */
using System;
using System.Windows.Forms;
using Renlabex.Reports.Generation.Gui;

namespace Renlabex.Reports.Output.Labels
{
	/// <summary>
	/// Lists the rows of a label, one LabelItemContainer each, with a button to add a row.
	/// </summary>
	public class LabelRowContainer : Panel
	{
		private LabelsOutputSettings labelSettings;
		private ClickToAddButton clickToAdd = new ClickToAddButton();

		public LabelRowContainer()
		{
			clickToAdd.ButtonText = "Click to add a row";
			clickToAdd.ImageOn = Renlabex.Reports.Properties.Resources.add2;
			clickToAdd.ImageOff = Renlabex.Reports.Properties.Resources.add2_shadow_16;
			clickToAdd.Click += new EventHandler(clickToAdd_Click);
		}

		public LabelsOutputSettings LabelSettings
		{
			get { return labelSettings; }
			set { labelSettings = value; LayoutRows(); }
		}

		private void LayoutRows()
		{
			// Clearing first keeps the add button and the earlier containers from appearing twice.
			// With no settings the panel stays empty, without even the add button.
			Controls.Clear();
			if (labelSettings == null) return;
			int top = 0;
			foreach (LabelRow row in labelSettings.LabelRows)
			{
				LabelItemContainer container = new LabelItemContainer(row);
				// The width comes from the panel at build time. The anchor then keeps each row
				// stretched when the panel is resized.
				container.SetBounds(0, top, ClientSize.Width, container.Height);
				container.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				container.DeleteRow += new EventHandler(container_DeleteRow);
				Controls.Add(container);
				top += container.Height + 4;
			}
			clickToAdd.SetBounds(0, top, ClientSize.Width, 30);
			clickToAdd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(clickToAdd);
			if (LabelDesigner.DesigningInstance != null)
				LabelDesigner.DesigningInstance.UpdatePreview();
		}

		private void container_DeleteRow(object sender, EventArgs e)
		{
			// The row is removed through the container that raised the event, then every control
			// is rebuilt to close the gap.
			labelSettings.LabelRows.Remove(((LabelItemContainer)sender).Row);
			LayoutRows();
		}

		private void clickToAdd_Click(object sender, EventArgs e)
		{
			// Adds an empty row at the end and rebuilds, so the new row's editor appears just
			// above the button.
			labelSettings.LabelRows.Add(new LabelRow());
			LayoutRows();
		}
	}

	/// <summary>
	/// Edits the text of a fixed-text label item.
	/// </summary>
	public class LabelItemTextDesigner : UserControl
	{
		private TextBox txtText = new TextBox();

		public LabelItemTextDesigner()
		{
			Label label = new Label();
			label.Text = "Text:";
			label.SetBounds(3, 6, 40, 20);
			txtText.SetBounds(46, 3, 200, 20);
			txtText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(label);
			Controls.Add(txtText);
			Size = new System.Drawing.Size(250, 28);
		}

		public string TextValue { get { return txtText.Text; } set { txtText.Text = value; } }
	}
}
