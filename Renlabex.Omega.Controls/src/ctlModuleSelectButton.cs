/*
 * Draws a module navigation tile by hand. OnPaint picks ImageOn while the pointer is over the tile
 * or it is selected, and ImageOff otherwise; it fades the idle image, optionally turns it grey,
 * and then writes LabelText underneath. Mouse enter and leave go through rollOn and rollOff to
 * flip OverImage. A click goes through SelectMe, which raises NavigationButtonSelected with
 * ModuleName and then marks this tile selected while clearing its sibling tiles. Setting Disabled
 * blocks hover and selection and switches greyscale along with it.
 */
using Renlabex.Omega.Controls.Properties;
using System;
using System.Drawing.Drawing2D;

namespace Renlabex.Omega.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// DefaultEvent makes the designer wire a NavigationButtonSelected handler on double-click.
    /// </summary>
    [DefaultEvent("NavigationButtonSelected")]
    public class ctlModuleSelectButton : System.Windows.Forms.UserControl
    {
        #region Member Variables

        /// <summary>
        /// Passed as the second argument of NavigationButtonSelected when this button is chosen.
        /// </summary>
        public String ModuleName;
        private NavigationButtonSelectedHandler navigationButtonSelected;
        private System.Drawing.Image imageOn;
        private System.Drawing.Image imageOff;
        private System.String labelText;

        #endregion

        #region Events

        /// <summary>
        /// Explicit accessors store handlers in navigationButtonSelected, so SelectMe can test it
        /// for null and invoke it directly.
        /// </summary>
        public event NavigationButtonSelectedHandler NavigationButtonSelected
        {
            add
            {
                navigationButtonSelected += value;
            }
            remove
            {
                navigationButtonSelected -= value;
            }
        }

        #endregion

        #region Constructors

        public ctlModuleSelectButton()
        {
            // Double buffering avoids flicker from the repaints that every hover and selection
            // change triggers through Invalidate.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        #endregion

        #region Dispose Override

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// There is no getter. SelectMe and sibling buttons set this through Selected, and OnPaint
        /// uses it together with overImage to choose ImageOn.
        /// </summary>
        private System.Boolean selected = false;

        private System.Drawing.Color selectedColor = Color.Transparent;

        /// -------------------------------------------------------------------
        /// <summary>
        /// Sets whether to show the selected look.
        /// </summary>
        /// -------------------------------------------------------------------
        public bool Selected
        {
            set
            {
                selected = value; this.Invalidate();
            }
        }

        private System.Boolean greyScale = false;

        private bool disabled = false;

        /// -------------------------------------------------------------------
        /// <summary>
        /// Gets or sets whether to show greyscale version.
        /// </summary>
        /// -------------------------------------------------------------------
        public bool GreyScale
        {
            get
            {
                return greyScale;
            }
            set
            {
                greyScale = value;
                this.Invalidate();
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the button image for the selected state.
        /// </summary>
        /// -------------------------------------------------------------------
        public System.Drawing.Image ImageOn
        {
            get
            {
                return imageOn;
            }
            // The image setters do not call Invalidate, so a new image shows only at the next
            // repaint.
            set
            {
                imageOn = value;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the button image for the unselected state.
        /// </summary>
        /// -------------------------------------------------------------------
        public System.Drawing.Image ImageOff
        {
            get
            {
                return imageOff;
            }
            set
            {
                imageOff = value;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the text on the button.
        /// </summary>
        /// -------------------------------------------------------------------
        public string LabelText
        {
            get
            {
                return labelText;
            }
            set
            {
                labelText = value;
            }
        }
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctlModuleSelectButton
            //             
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ctlModuleSelectButton";
            this.Size = new System.Drawing.Size(65, 56);
            this.Click += new System.EventHandler(this.ctlModuleSelectButton_Click);
            this.MouseEnter += new System.EventHandler(this.ctlModuleSelectButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ctlModuleSelectButton_MouseLeave);
            this.ResumeLayout(false);

        }

        #endregion

        #region Roll Over Events

        private void ctlModuleSelectButton_MouseEnter(object sender, System.EventArgs e)
        {
            rollOn();
        }

        private void ctlModuleSelectButton_MouseLeave(object sender, System.EventArgs e)
        {
            rollOff();
        }

        private void iconPic_MouseEnter(object sender, System.EventArgs e)
        {
            rollOn();
        }

        private void iconPic_MouseLeave(object sender, System.EventArgs e)
        {
            rollOff();
        }

        private void label1_MouseEnter(object sender, System.EventArgs e)
        {
            rollOn();
        }

        private void label1_MouseLeave(object sender, System.EventArgs e)
        {
            rollOff();
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Roll on function.
        /// </summary>
        /// -------------------------------------------------------------------
        private void rollOn()
        {
            // A disabled button ignores hover, so neither the cursor nor the image changes.
            if (disabled)
                return;

            this.Cursor = Cursors.Hand;
            OverImage = true;
        }

        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                selectedColor = value;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Gets or sets whether to show an enabled or disabled look. Setting this 
        /// true will also set greyscale true
        /// </summary>
        /// -------------------------------------------------------------------
        public bool Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                // GreyScale is set first, and its Invalidate triggers the repaint. Clearing
                // Disabled also clears GreyScale, so a greyscale look set separately is lost.
                GreyScale = value;
                disabled = value;
            }
        }

        /// <summary>
        /// When true, OnPaint never fades the image, and SelectMe raises the event without marking
        /// this or any sibling as selected.
        /// </summary>
        private bool alwaysBold = false;

        public bool AlwaysBold
        {
            get { return alwaysBold; }
            set { alwaysBold = value; }
        }

        private bool overImage = false;
        protected override void OnPaint(PaintEventArgs e)
        {
            // Both images must be set before the first paint, since img is used without a null
            // check.
            Image img = (overImage || selected) ? imageOn : imageOff;

            // The text uses this Tahoma font rather than the control's Font set in
            // InitializeComponent.
            Font font = new Font("Tahoma", 7.25f, FontStyle.Bold);

            // Integer division centres the image horizontally: at the 65-pixel designer width, a
            // 32-pixel image gives (65 - 32) / 2 = 16.
            int x_img = (this.Width - img.Width) / 2;
            int y_img = 8;

            // Only an idle button is faded. Hovering, being selected or AlwaysBold draws the image
            // at full strength.
            if (!overImage && !selected && !alwaysBold)
            {
                // draw the regular image faded, in greyscale if set

                float[][] matrixItems;

                if (greyScale)
                {
                    // Each output red, green and blue is the mean of the three input channels, and
                    // alpha is scaled by 0.6. For example, pixel (90, 120, 150, 255) becomes (120,
                    // 120, 120, 153).
                    matrixItems = new float[][] {
                    new float[] {1f / 3, 1f / 3, 1f / 3, 0, 0},
                    new float[] {1f / 3, 1f / 3, 1f / 3, 0, 0},
                    new float[] {1f / 3, 1f / 3, 1f / 3, 0, 0},
                    new float[] {0, 0, 0, .6f, 0}, 
                    new float[] {0, 0, 0, 0, 1} 
                };
                }
                else
                {
                    // This matrix is the identity on colour, so only alpha is scaled by 0.6, and a
                    // fully opaque pixel lets 40 percent of the background show through.
                    matrixItems = new float[][] {
                    new float[] {1, 0, 0, 0, 0},
                    new float[] {0, 1, 0, 0, 0},
                    new float[] {0, 0, 1, 0, 0},
                    new float[] {0, 0, 0, 0.6f, 0}, 
                    new float[] {0, 0, 0, 0, 1} 
                };
                }


                System.Drawing.Imaging.ColorMatrix colorMatrix = new
                   System.Drawing.Imaging.ColorMatrix(matrixItems);

                System.Drawing.Imaging.ImageAttributes imageAttributes =
                   new System.Drawing.Imaging.ImageAttributes();

                // ColorAdjustType.Bitmap applies the matrix to the bitmap drawn by the DrawImage
                // call below.
                imageAttributes.SetColorMatrix(colorMatrix,
                   System.Drawing.Imaging.ColorMatrixFlag.Default,
                   System.Drawing.Imaging.ColorAdjustType.Bitmap);

                e.Graphics.DrawImage(img, new Rectangle(x_img, y_img, img.Width, img.Height),
                   0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttributes);
            }
            else
            {
                e.Graphics.DrawImage(img, x_img, y_img, img.Width, img.Height);
            }

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // draw text
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            format.Alignment = StringAlignment.Center;

            // The text is centred in the strip from y = 46 to the bottom, which is 10 pixels tall
            // at the designer height of 56.
            e.Graphics.DrawString(LabelText, font, new SolidBrush(ForeColor),
               new RectangleF(0, 46, Width, Height - 46), format);
        }

        public bool OverImage
        {
            get { return overImage; }
            set
            {
                // Invalidate makes the image switch between ImageOn and ImageOff as soon as the
                // hover state changes.
                overImage = value; this.Invalidate();
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Roll off function.
        /// </summary>
        /// -------------------------------------------------------------------
        private void rollOff()
        {
            if (disabled)
                return;

            OverImage = false;

            this.Cursor = Cursors.Hand;
        }

        private void iconPic_Click(object sender, System.EventArgs e)
        {
            SelectMe();
        }


        /// -------------------------------------------------------------------
        /// <summary>
        /// Selects the module.
        /// </summary>
        /// -------------------------------------------------------------------
        private void SelectMe()
        {
            if (disabled)
                return;

            // Handlers run before any selection state changes, and they still run when AlwaysBold
            // is set.
            if (navigationButtonSelected != null)
                navigationButtonSelected(this, ModuleName);

            if (alwaysBold)
                return;

            // Marking this button and clearing the others gives radio-like behaviour within one
            // parent. Only ctlModuleSelectButton siblings in the same Parent.Controls are cleared,
            // and a parent is required because Parent is read without a null check.
            Selected = true;

            // uncheck other modules
            foreach (Control c in this.Parent.Controls)
            {
                if (c == this)
                {
                    continue;
                }
                else if (c is ctlModuleSelectButton)
                {
                    (c as ctlModuleSelectButton).Selected = false;
                }
            }
        }

        #endregion

        #region Click Events

        private void label1_Click(object sender, System.EventArgs e)
        {
            SelectMe();
        }

        private void ctlModuleSelectButton_Click(object sender, System.EventArgs e)
        {
            SelectMe();
        }

        #endregion
    }
}
