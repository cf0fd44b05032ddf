/*
 * Displays one LabelItem as a bordered box showing the item's text, with a small delete image
 * anchored at the top right. Painting depends on hover state: mouse enter, mouse leave and focus
 * loss all invalidate the control, and OnPaint decides whether to highlight it. Clicking the
 * delete image raises ItemDeleteClicked with this control as sender.
 */
namespace Renlabex.Reports.Output.Labels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using global::Renlabex.Reports.Properties;
    public class LabelItemButton : UserControl
    {
        private EventHandler itemDeleteClicked;
        private IContainer components = null;
        private LabelItem labelItem;
        private PictureBox cmdDeleteItem;
        public LabelItemButton()
        {
            this.InitializeComponent();
        }
        public event EventHandler ItemDeleteClicked
        {
            // The Synchronized attribute serializes subscribe and unsubscribe calls on this
            // instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.itemDeleteClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.itemDeleteClicked -= value;
            }
        }
        public LabelItem LabelItem
        {
            get
            {
                return this.labelItem;
            }
            set
            {
                this.labelItem = value;
            }
        }
        public LabelItemButton(LabelItem labelItem)
        {
            this.labelItem = labelItem;
            this.InitializeComponent();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // With no item assigned, even the background is left unpainted.
            if (this.labelItem == null)
                return;
            e.Graphics.Clear(Color.Gainsboro);
            string aText = this.labelItem.ToString();
            // The highlight applies only while the owning form is active. ClientRectangle is
            // converted to screen coordinates because Cursor.Position is in screen coordinates.
            if (this.TopLevelControl != null && object.Equals(Form.ActiveForm, this.TopLevelControl) && this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position))
            {
                e.Graphics.Clear(Color.WhiteSmoke);
            }
            // The text is inset 2 pixels on each side, so the default 214x32 control gives a
            // 210x28 text area.
            e.Graphics.DrawString(aText, this.Font, new SolidBrush(this.ForeColor), new Rectangle(2, 2, this.Width - 4, this.Height - 4));
            // Subtracting 1 keeps the right and bottom border lines inside the client area.
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Gray), 1f), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Invalidate();
        }
        private void cmdDeleteItem_Click(object sender, EventArgs e)
        {
            if (this.itemDeleteClicked != null)
            {
                // Passing this control as sender, not the picture box, lets handlers read its
                // LabelItem.
                this.itemDeleteClicked(this, e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.cmdDeleteItem = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDeleteItem)).BeginInit();
            this.SuspendLayout();
            this.cmdDeleteItem.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdDeleteItem.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdDeleteItem.Image = global::Renlabex.Reports.Properties.Resources.delete2_16_plain;
            this.cmdDeleteItem.Location = new System.Drawing.Point(201, 2);
            this.cmdDeleteItem.Name = "cmdDeleteItem";
            this.cmdDeleteItem.Size = new System.Drawing.Size(10, 10);
            this.cmdDeleteItem.SizeMode = ((PictureBoxSizeMode)(PictureBoxSizeMode.StretchImage));
            this.cmdDeleteItem.TabIndex = 0;
            this.cmdDeleteItem.TabStop = false;
            this.cmdDeleteItem.Click += new System.EventHandler(this.cmdDeleteItem_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = ((AutoScaleMode)(AutoScaleMode.Font));
            this.Controls.Add(this.cmdDeleteItem);
            this.DoubleBuffered = true;
            this.Name = "LabelItemButton";
            this.Size = new System.Drawing.Size(214, 32);
            ((System.ComponentModel.ISupportInitialize)(this.cmdDeleteItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
