/*
 * Shows one label row as a bordered strip, with one button per row item and add-field and
 * delete-row buttons at the right edge. LayoutItems rebuilds the child controls from
 * row.LabelItems whenever the row changes or the control is resized, giving every item an equal
 * share of the width. Item buttons are cached per item, so each button's handlers are attached
 * once, and cache entries are dropped when their item is deleted or replaced. Items are added or
 * edited through AddLabelItemDialog, while removing the whole row is left to whoever handles
 * DeleteRow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Reports.Properties;

namespace Renlabex.Reports.Output.Labels
{
	public class LabelItemContainer : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private Renlabex.Controls.ImageButton cmdAddField;
		private Renlabex.Controls.ImageButton cmdDeleteRow;
		private LabelRow row;
		/// <summary>
		/// Lets a button survive relayouts with its handlers attached, so entries must be removed
		/// when their item leaves the row.
		/// </summary>
		private Dictionary<LabelItem, LabelItemButton> buttons = new Dictionary<LabelItem,LabelItemButton>();
		/// <summary>
		/// Pixels kept free at the right for the two command buttons; they are also subtracted from
		/// the width shared among items.
		/// </summary>
		private const int reservedWidth = 40;
		private const int padding = 4;
		 
		public LabelItemContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		public event System.EventHandler DeleteRow;
		
		public LabelRow Row
		{
			get
			{
				return row;
			}
			
			set
			{
				row = value;
			}
		}
		
		/// <summary>
		/// LayoutItems runs after InitializeComponent because it positions cmdAddField and
		/// cmdDeleteRow, which exist only once that call has run.
		/// </summary>
		public LabelItemContainer(LabelRow row)
		{
			this.row = row;
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			LayoutItems();

		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.cmdDeleteRow = new Renlabex.Controls.ImageButton();
			this.cmdAddField = new Renlabex.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// cmdDeleteRow
			// 
			this.cmdDeleteRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDeleteRow.BackColor = System.Drawing.Color.Transparent;
			this.cmdDeleteRow.BorderColor = System.Drawing.Color.Transparent;
			this.cmdDeleteRow.ButtonText = "";
			this.cmdDeleteRow.ImageOff = Resources.delete_16_shadow;
			this.cmdDeleteRow.ImageOn = Resources.delete_16_plain;
			this.cmdDeleteRow.Location = new System.Drawing.Point(457, 13);
			this.cmdDeleteRow.Name = "cmdDeleteRow";
			this.cmdDeleteRow.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdDeleteRow.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdDeleteRow.Size = new System.Drawing.Size(16, 16);
			this.cmdDeleteRow.TabIndex = 0;
			this.cmdDeleteRow.Tooltip = "";
			this.cmdDeleteRow.Click += new System.EventHandler(this.cmdDeleteRow_Click);
			// 
			// cmdAddField
			// 
			this.cmdAddField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAddField.BackColor = System.Drawing.Color.Transparent;
			this.cmdAddField.BorderColor = System.Drawing.Color.Transparent;
			this.cmdAddField.ButtonText = "";
			this.cmdAddField.ImageOff = Resources.data_add_16_shadow;
			this.cmdAddField.ImageOn = Resources.data_add_16_plain;
			this.cmdAddField.Location = new System.Drawing.Point(435, 13);
			this.cmdAddField.Name = "cmdAddField";
			this.cmdAddField.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdAddField.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdAddField.Size = new System.Drawing.Size(16, 16);
			this.cmdAddField.TabIndex = 0;
			this.cmdAddField.Tooltip = "";
			this.cmdAddField.Click += new System.EventHandler(this.cmdAddField_Click);
			// 
			// LabelItemContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmdDeleteRow);
			this.Controls.Add(this.cmdAddField);
			this.Name = "LabelItemContainer";
			this.Size = new System.Drawing.Size(494, 41);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Appends to the row's own list, so the row object sees the change, then relays out. In
		/// release builds a null item is simply ignored.
		/// </summary>
		internal void AddItem(LabelItem newItem)
		{
			System.Diagnostics.Debug.Assert(newItem != null, "newItem != null");
			System.Diagnostics.Debug.Assert(row != null, "row != null");
			if(newItem == null) return;
			
			row.LabelItems.Add(newItem);
			LayoutItems();
		}
		
		private void LayoutItems()
		{
			// The parameterless constructor leaves row null, so layout waits until a row is
			// supplied.
			if(row == null) return;
			
			// This also removes the two command buttons, which is why they are added back at the
			// end.
			this.Controls.Clear();
			
			float totalWidthUnits = 0;
			foreach(LabelItem item in row.LabelItems)
			{
				// The value is written back to each item object, so any earlier per-item width is
				// lost.
				item.Width = 10; // Force all widths to be equal
			}
			
			foreach(LabelItem item in row.LabelItems)
			{
				totalWidthUnits += item.Width;
			}
			
			int left = 0;
			foreach(LabelItem item in row.LabelItems)
			{
				// With width 494 and three items there are 30 units in total, so each item gets
				// (int)(10/30 * 446) = 148 pixels. Buttons then sit at 4, 152 and 300, each 144
				// wide. An empty row skips this loop, so no division by zero occurs.
				int pixelWidth = (int) (item.Width / totalWidthUnits * (this.Width - 8 - reservedWidth));
				LabelItemButton button;
				if(buttons.ContainsKey(item))
					button = buttons[item];
				else
				{
					button = new LabelItemButton(item);
					buttons.Add(item, button);
					button.Click += new EventHandler(this.button_Click);
					button.ItemDeleteClicked += new EventHandler(this.button_ItemDeleteClicked);
				}
		
				button.Left = padding + left;
				button.Width = pixelWidth - padding;
				button.Top = padding;
				button.Height = this.Height - 2 * padding;
			
				left += pixelWidth;
			
				this.Controls.Add(button);
			}
			
			// With width 494, cmdAddField lands at 450 and cmdDeleteRow at 470.
			cmdAddField.Left			= this.Width		- padding - reservedWidth;
			cmdAddField.Top				= padding;
			cmdDeleteRow.Left			= this.Width		- padding - 5 * padding;
			cmdDeleteRow.Top			= padding;
			
			this.Controls.Add(cmdDeleteRow);
			this.Controls.Add(cmdAddField);

			// Keeps the designer preview in step after every relayout.
			if(LabelDesigner.DesigningInstance != null)
				LabelDesigner.DesigningInstance.UpdatePreview();
		}
		
		private void button_ItemDeleteClicked(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.Assert(sender != null, "sender != null");
			System.Diagnostics.Debug.Assert(sender is LabelItemButton, "sender is LabelItemButton");
			LabelItemButton button = sender as LabelItemButton;
			
			// Drops both the cached button and the row entry, so the next layout neither shows nor
			// reuses the item.
			buttons.Remove(button.LabelItem);
			row.LabelItems.Remove(button.LabelItem);
			LayoutItems();
		}
		
		private void button_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.Assert(sender != null, "sender != null");
			System.Diagnostics.Debug.Assert(sender is LabelItemButton, "sender is LabelItemButton");
			// If the dialog returns a different object, the old item is replaced by it. The new
			// object is appended at the end of the row, not put back in the old position. If the
			// same object comes back, only a relayout is done.
			AddLabelItemDialog addDialog = new AddLabelItemDialog(this);
			addDialog.LabelItem = (sender as LabelItemButton).LabelItem;
			if(addDialog.ShowDialog() == DialogResult.OK)
			{
				LabelItem newItem = addDialog.LabelItem;
				if(newItem != (sender as LabelItemButton).LabelItem)
				{
					row.LabelItems.Remove((sender as LabelItemButton).LabelItem);
					buttons.Remove((sender as LabelItemButton).LabelItem);
					row.LabelItems.Add(newItem);
				}
				LayoutItems();
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// Subtracting 1 keeps the right and bottom border lines inside the control's area.
			e.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
		}
		
		protected override void OnResize(System.EventArgs e)
		{
			// Resizing re-spreads the item widths and moves the command buttons to the new right
			// edge.
			LayoutItems();
		}
		
		private void cmdDeleteRow_Click(object sender, System.EventArgs e)
		{
			// Sends this container as the sender. The row itself is not removed here.
			if(DeleteRow != null) DeleteRow(this, new EventArgs());
		}
		
		private void cmdAddField_Click(object sender, System.EventArgs e)
		{
			// On OK the new item goes to the end of the row. Cancelling leaves the row unchanged.
			AddLabelItemDialog addDialog = new AddLabelItemDialog(this);
			if(addDialog.ShowDialog() == DialogResult.OK)
			{
				row.LabelItems.Add(addDialog.LabelItem);
				LayoutItems();
			}
		}
	}
}
