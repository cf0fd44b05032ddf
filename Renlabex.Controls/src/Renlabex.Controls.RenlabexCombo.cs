/*
 * Implements a combo box that draws its own border, arrow and text, and shows a borderless TextBox
 * only while it has focus, with a ListBox hosted in a RenlabexPopupForm as the dropdown. Typing in
 * the edit box filters the bound DataTable on the display column with a LIKE query and rebinds the
 * list to a copy holding only the matching rows, completing the text when exactly one row matches.
 * The fields text, selectedText and selectedValue are shared by the edit box handlers, the list
 * handlers and the SelectedValue setter. The flags allowKeyUp, allowListSelect and allowAutoShow
 * decide which handler acts on a given key or mouse event. The popup is built when the control
 * gets a parent, so ShowList, HideList and key handling need a parent first.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Renlabex.Controls
{
	/// <summary>
	/// selectedFromList is true for a pick from the list or a single-match completion, and false
	/// when the value comes through the SelectedValue setter.
	/// </summary>
	public delegate void RenlabexComboItemSelectedHandler(object selectedItem, bool selectedFromList);
	
	public class RenlabexCombo : System.Windows.Forms.UserControl
	{
		private Color borderColor = SystemColors.ControlDark;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Captured in the constructor. Its height stays fixed while Resize and SizeChanged update
		/// only its width, and it frames the borders and the arrow box height.
		/// </summary>
		private System.Drawing.Rectangle InitialRectangle;
		private RenlabexControlStyle controlStyle;
		private DataTable dataSource;
		private ListBox lstItems = null;
		private TextBox txtText = null;
		private RenlabexPopupForm lstForm;
		/// <summary>
		/// Set true when a list row is selected and false once a printable key is typed; the
		/// SelectedValue setter leaves it unchanged.
		/// </summary>
		public bool ItemInList = false;
		/// <summary>
		/// The text painted in the control; the edit box, list selection and SelectedValue all
		/// write it.
		/// </summary>
		private string text;
		private string selectedText;
		private object selectedValue;
		/// <summary>
		/// False only while Backspace was the last key down in the edit box, which stops
		/// single-match completion.
		/// </summary>
		private bool allowAutoSelect = true;
		/// <summary>
		/// True while a mouse button is down on the list or while Enter or Tab commits a row; only
		/// then does a selection change close the list and raise ItemSelected.
		/// </summary>
		private bool allowListSelect = false;
		/// <summary>
		/// Set by KeyDown in the edit box or list and cleared by the edit box KeyUp and
		/// ProcessDialogKey, so filtering runs once per key press that started here.
		/// </summary>
		private bool allowKeyUp = false;
		/// <summary>
		/// Checked by OnGotFocus before opening the popup. The list handlers clear it while they
		/// run and set it back to true afterwards.
		/// </summary>
		private bool allowAutoShow = true;		

		public RenlabexControlStyle ControlStyle
		{
			get { return controlStyle; }
			set { controlStyle = value; Refresh(); }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Refresh(); }
		}

		/// <summary>
		/// A null value is stored, but the list stays bound to its previous table; filtering in
		/// txtText_KeyUp returns early while dataSource is null.
		/// </summary>
		public DataTable DataSource
		{
			get { return dataSource; }
			set 
			{ 
				dataSource = value; 
				if (value != null)
					lstItems.DataSource = value;
			}
		}

		/// <summary>
		/// DisplayMember and ValueMember live on the inner ListBox. The filter query and the row
		/// lookups read the column names from there, so they must name columns of the bound table.
		/// </summary>
		public string DisplayMember 
		{
			get { return lstItems.DisplayMember; } 
			set { lstItems.DisplayMember = value; } 
		}

		public string ValueMember
		{
			get { return lstItems.ValueMember; } 
			set { lstItems.ValueMember = value; } 
		}

		/// <summary>
		/// Shadows the base Text. The value is kept in a field and painted by RenlabexCombo_Paint,
		/// and setting it does not update the edit box.
		/// </summary>
		public override string Text 
		{
			get { return text; } 
			set { text = value; } 
		}

		public string SelectedText
		{
			get { return selectedText;	}
		}

		/// <summary>
		/// Rows match when ToString of the ValueMember column equals ToString of value, so 5 and
		/// "5" find the same row. If no row matches, nothing changes and ItemSelected is not
		/// raised.
		/// </summary>
		public object SelectedValue
		{
			get { return selectedValue;	}
			set 
			{
				if (value == null)
				{
					this.Text = "";
					this.selectedValue = null;
					txtText.Text = "";
				}
				else
				{
					// Rebinding to the full table removes any filtering left from typing, so the
					// search covers every row.
					lstItems.DataSource = dataSource;
					foreach (object item in lstItems.Items)
					{
						DataRowView row = item as DataRowView;
						if (row[this.ValueMember].ToString() == value.ToString())
						{
							lstItems.SelectedIndex = lstItems.Items.IndexOf(item);
							this.selectedText = row[this.DisplayMember].ToString();
							txtText.Text = row[this.DisplayMember].ToString();
							this.selectedValue = value;
							text = this.selectedText;
							if(ItemSelected != null)
								ItemSelected(value, false);
							
							Refresh();
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Works on the rows currently bound, which after typing may be a filtered subset. It
		/// returns without change when nothing is selected and clears the highlight when no row
		/// matches.
		/// </summary>
		private void SelectItemInList()
		{
			if (selectedValue == null) return;
			foreach (object item in lstItems.Items)
			{
				DataRowView row = item as DataRowView;
				if (row[this.ValueMember].ToString() == selectedValue.ToString())
				{
					lstItems.SelectedIndex = lstItems.Items.IndexOf(item);
					return;
				}
			}
			lstItems.SelectedIndex = -1;
		}
		public event RenlabexComboItemSelectedHandler ItemSelected; 
		/// <summary>
		/// Raised on Tab or Shift+Tab through ProcessDialogKey, and on Enter or Tab in the list.
		/// </summary>
		public event System.EventHandler TabReturnPressed;
		/// <summary>
		/// Raised by txtText_KeyUp once per handled key, not on every change to the text.
		/// </summary>
		public event System.EventHandler TextChanged;

		public RenlabexCombo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// At this point the client area is the 150 by 20 set in InitializeComponent, so the
			// border height comes from that size.
			InitialRectangle = ClientRectangle;
			SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			lstItems = new ListBox();
			 
			lstItems.BorderStyle = BorderStyle.FixedSingle;
			lstItems.Width = this.Width;
			lstItems.Top = InitialRectangle.Height;
			lstItems.Height = 1;
			lstItems.TabStop = false;

			txtText = new TextBox();
			txtText.BorderStyle = BorderStyle.None;
			txtText.Location = new Point(2,2);
			// With the starting width of 150 the edit box is 128 wide, which leaves 22 pixels at
			// the right for the arrow box. The right anchor lets it grow with the control.
			txtText.Width = this.Width - 22;
			// Hidden until OnGotFocus; the control paints its text itself while the box is hidden.
			txtText.Visible = false;
			txtText.Height = 18;
			txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyUp);
			txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyDown);
			txtText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtText_KeyPress);

			txtText.AcceptsReturn = true;
			txtText.AcceptsTab = true;
			txtText.TabStop = false;

			lstItems.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;

			lstItems.SelectedIndexChanged += new System.EventHandler(lstItems_SelectedIndexChanged);
			lstItems.MouseDown += new System.Windows.Forms.MouseEventHandler(lstItems_MouseDown);	
			lstItems.MouseUp += new System.Windows.Forms.MouseEventHandler(lstItems_MouseUp);	

			txtText.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;

			this.ParentChanged += new System.EventHandler(this.RenlabexCombo_ParentChanged);
			this.EnabledChanged += new EventHandler(RenlabexCombo_EnabledChanged);
		}

		/// <summary>
		/// Arms the list KeyUp, so Enter or Tab commits a row only after a KeyDown has arrived in
		/// the list or the edit box.
		/// </summary>
		private void lstItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			allowKeyUp = true;
		}

		private void lstItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			allowAutoShow = false;
			// Enter or Tab commits a row as a mouse pick does: the list
			// hides, ItemSelected is raised and the text is copied into the edit box.
			if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) && allowKeyUp)
			{
				HideList();
				if (lstItems.SelectedIndex != -1)
				{
					this.allowListSelect = true;
					lstItems_SelectedIndexChanged(sender, e);
					this.allowListSelect = false;				
				}
				if (TabReturnPressed != null)
					TabReturnPressed(this, new EventArgs());
			}
			// On Up and Down the handler runs again with allowListSelect false, so
			// only the value and text are tracked and the list is not closed.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				lstItems_SelectedIndexChanged(sender, e);
			}
			allowAutoShow = true;
		}

		private void lstItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			allowListSelect = true;
		}

		private void lstItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.allowListSelect = false;
		}

		/// <summary>
		/// Wired to both SelectedIndexChanged and SelectedValueChanged, so it can run twice for one
		/// change. The text fields are copied even when nothing is selected.
		/// </summary>
		private void lstItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			selectedText = lstItems.Text;
			text = lstItems.Text;
			if (lstItems.SelectedIndex == -1) return;
			if (lstItems.DisplayMember == null) return;
			allowAutoShow = false;
			selectedValue = lstItems.SelectedValue;
			ItemInList = true;
			// Only a mouse pick or an Enter/Tab commit closes the list and pushes the text into
			// the edit box. Arrow key browsing only tracks the value.
			if (this.allowListSelect)
			{
				HideList();			
				if (ItemSelected != null)
					ItemSelected(lstItems.SelectedValue, true);
				txtText.Text = lstItems.Text;
			}
			allowAutoShow = true;
		}

		/// <summary>
		/// Any printable character clears the selected value, since typed text no longer stands for
		/// a list row.
		/// </summary>
		private void txtText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Console.WriteLine("txtText_KeyPress");
			if (Char.IsControl(e.KeyChar) || !allowKeyUp) return;
			ItemInList = false;
			selectedValue = null;
			selectedText = lstItems.Text;

			// Deletes the selected text in the textbox as soon 
			// as any new character is entered.  This creates an 
			// overwrite character in the selection is greater
			// than 0;
			TextBox txtBox = sender as TextBox;
			if (txtBox.SelectedText.Length > 0)
				txtBox.SelectedText = "";
		}

		private void txtText_KeyDown(object sender, KeyEventArgs e)
		{			
			allowKeyUp = true;
			// Auto-complete is turned off for Backspace, or else deleting a character
			// would at once refill the full match.
			if (e.KeyCode == Keys.Back)
				allowAutoSelect = false;
			else allowAutoSelect = true;

			// Down opens the list if needed, moves focus into it and highlights the
			// first row. Handled stops the caret from moving.
			if (e.KeyCode == Keys.Down)
			{
				if (!lstForm.Visible)
				{
					ShowList();					
				}
				lstItems.Focus();
				
				if (lstItems.Items.Count > 0)
				{					
					lstItems.SelectedIndex = 0;		
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Escapes text for a LIKE pattern in a DataColumn expression. The characters *, %, [ and ]
		/// are each wrapped in brackets, and single quotes are doubled. For example, 50%' becomes
		/// 50[%]''.
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c == '*' || c == '%' || c == '[' || c == ']')
					sb.Append('[').Append(c).Append(']');
				else if (c == '\'')
					sb.Append("''");
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		private void txtText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Console.WriteLine("txtText_KeyUp");
			if (!allowKeyUp) return;
			allowKeyUp = false;

			//Send the TextChanged event
			if (TextChanged != null)
				TextChanged(this, new EventArgs());

			if (lstItems.DisplayMember == "") return;
			if (dataSource == null) return;

			//Get a reference to the textbox that fired the event
			TextBox box = sender as TextBox;

			//Fill the listbox with the matching data
			DataRow[] rows;
			// An empty box lists every row; otherwise the list shows rows whose display column
			// contains the text anywhere. Typing ab with DisplayMember Name gives the filter Name
			// LIKE '%ab%'.
			if (box.Text == "")
				rows = dataSource.Select();
			else
				rows = dataSource.Select(lstItems.DisplayMember + " LIKE '%" + EscapeLikeValue(box.Text) + "%'");

			// Clone copies only the schema and ImportRow copies each matching row, so the list is
			// bound to a separate table and edits to it don't reach dataSource.
			DataTable tbl = dataSource.Clone();
			tbl.Rows.Clear();
			foreach(DataRow row in rows)
			{
				tbl.ImportRow(row);
			}

			lstItems.SuspendLayout();
			lstItems.DataSource = tbl;
			// Clears any row selected by the rebinding, so nothing counts as picked while the user
			// is typing.
			lstItems.SelectedIndex = -1;
			lstItems.ResumeLayout(true);

			this.selectedValue = null;
			this.selectedText = "";
			// Rebinding ran the index handler, which put the list's text over the typed text.
			this.text = box.Text;

			//Puts the matched text in the textbox
			//If only 1 item is returned			
			if (tbl.Rows.Count == 1 && allowAutoSelect)
			{
				// With one match and no Backspace, the row is selected and the text completed.
				// Typing app with the match Apple passes the case-insensitive prefix check. The
				// box then shows Apple with the caret at 3 and "le" selected, so the next key
				// typed replaces the completion through txtText_KeyPress.
				lstItems.SelectedIndex = 0;
				this.selectedValue = lstItems.SelectedValue;
				this.selectedText = lstItems.Text;
				string val = tbl.Rows[0][lstItems.DisplayMember].ToString();
				// The match may contain the typed text anywhere, so this checks that it starts
				// with it. A match in the middle of a word still sets selectedValue but leaves the
				// box text as typed.
				if (String.Compare(val.Substring(0, box.Text.Length), box.Text, true) == 0)
				{
					int pos = box.SelectionStart;
					box.Text = val;
					box.SelectionStart = pos;
					box.SelectionLength = box.Text.Length - box.SelectionStart;
					if (ItemSelected != null)
						ItemSelected(lstItems.SelectedValue, true);
				}
			}
		}

		/// <summary>
		/// Takes Tab and Shift+Tab before the edit box sees them. The list closes, TabReturnPressed
		/// fires, and focus moves forward or back through the form's controls, including nested
		/// ones, wrapping at the end.
		/// </summary>
		protected override bool ProcessDialogKey(Keys Key)
		{
			Console.WriteLine("ProcessDialogKey");
			if (Key == Keys.Tab)
			{
				HideList();

				//Allows button, combobox and textbox navigation
				if (TabReturnPressed != null)
					TabReturnPressed(this, new EventArgs());
				Form frm = TopLevelControl as Form;
				frm.SelectNextControl(this, true, false, true, true);
				allowKeyUp = false;
				return true;
			}
			else if (Key == (Keys.Tab | Keys.Shift))
			{
				HideList();
				if (TabReturnPressed != null)
					TabReturnPressed(this, new EventArgs());
				Form frm = TopLevelControl as Form;
				frm.SelectNextControl(this, false, false, true, true);
				allowKeyUp = false;
				return true;
			}
			else return base.ProcessDialogKey(Key);
		}

		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps the painted text in step with the edit box, so it still shows after focus
			// leaves and the box hides.
			text = txtText.Text;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "RenlabexCombo";
			this.Size = new System.Drawing.Size(150, 20);
			this.LocationChanged += new System.EventHandler(this.RenlabexCombo_LocationChanged);
			this.Resize += new System.EventHandler(RenlabexCombo_Resize);
			this.SizeChanged += new EventHandler(RenlabexCombo_SizeChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RenlabexCombo_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.RenlabexCombo_Paint);
			this.Leave += new System.EventHandler(this.RenlabexCombo_Leave);
			this.ParentChanged += new EventHandler(RenlabexCombo_ParentChanged);
		}
		#endregion

		#region Paint
		/// <summary>
		/// The control draws everything itself: the background, the border chosen by controlStyle,
		/// and the text clipped to a strip ending 22 pixels from the right so it stays clear of the
		/// arrow box.
		/// </summary>
		private void RenlabexCombo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gfx = e.Graphics;
			gfx.FillRectangle(new SolidBrush(BackColor), this.ClientRectangle);

			switch (controlStyle)
			{
				case RenlabexControlStyle.Border2D:
					DrawBorder2D(gfx);
					break;
				case RenlabexControlStyle.Border3DThin:
					DrawBorder3DThin(gfx);
					break;
				case RenlabexControlStyle.Border3DThick:
					DrawBorder3DThick(gfx);
					break;
				default:
					DrawBorderNone(gfx);
					break;
			}

			gfx.DrawString(text, this.Font, new SolidBrush(this.ForeColor),
				new Rectangle(0, 2, Width - 22, 16), StringFormat.GenericDefault);            
		}

		/// <summary>
		/// Draws a downward triangle 7 pixels wide and 4 high. At width 150 with offset 0 its top
		/// edge runs from x 139 to 146 at y 8; the offsets -1 and -2 follow the arrow box as it
		/// moves left with thicker 3D borders.
		/// </summary>
		private void DrawArrow(Graphics e, int xOffset)
		{
			int xPos = this.Width - 11 + xOffset;
			int yPos = 8;
			e.FillPolygon(new SolidBrush(this.ForeColor), new Point[] 
				{new Point(xPos, yPos),
					new Point(xPos+7, yPos),
					new Point(xPos+3, yPos+4)});
		}

		private void DrawBorder2D(Graphics e)
		{
			ControlPaint.DrawBorder(e, InitialRectangle, borderColor, ButtonBorderStyle.Solid);
			// ArrowRect is recomputed on each paint and is also used for hit-testing in
			// RenlabexCombo_MouseUp, so a click on the arrow only works after the first paint.
			ArrowRect = new Rectangle(Width - 16, 0, 16, InitialRectangle.Height);
			e.FillRectangle(new SolidBrush(SystemColors.Control), ArrowRect);
			ControlPaint.DrawBorder(e, ArrowRect, borderColor, ButtonBorderStyle.Solid);
			DrawArrow(e, 0);
		}

		private void DrawBorder3DThin(Graphics e)
		{
			ControlPaint.DrawBorder3D(e, InitialRectangle, Border3DStyle.SunkenInner);
			// The arrow box is inset by one pixel here and by two in the thick style, so it sits
			// inside the sunken border.
			ArrowRect = new Rectangle(Width - 17, 1, 16, InitialRectangle.Height - 2);
			e.FillRectangle(new SolidBrush(SystemColors.Control), ArrowRect);
			ControlPaint.DrawBorder3D(e, ArrowRect, Border3DStyle.RaisedInner);
			DrawArrow(e, -1);
		}

		private void DrawBorder3DThick(Graphics e)
		{
			ControlPaint.DrawBorder3D(e, InitialRectangle, Border3DStyle.Sunken);
			ArrowRect = new Rectangle(Width - 18, 2, 16, InitialRectangle.Height - 4);
			e.FillRectangle(new SolidBrush(SystemColors.Control), ArrowRect);
			ControlPaint.DrawBorder3D(e, ArrowRect, Border3DStyle.Raised);
			DrawArrow(e, -2);
		}

		private void DrawBorderNone(Graphics e)
		{
			ArrowRect = new Rectangle(Width - 16, 0, 16, InitialRectangle.Height);
			e.FillRectangle(new SolidBrush(SystemColors.Control), ArrowRect);
			ControlPaint.DrawBorder(e, ArrowRect, borderColor, ButtonBorderStyle.Solid);
			DrawArrow(e, 0);
		}
		#endregion

		public bool AllowAutoShow
		{
			get { return allowAutoShow; }
			set { allowAutoShow = value; }
		}

		/// <summary>
		/// Replaces the painted text with the live edit box, copying text into it only if it was
		/// hidden. It then opens the list if allowed and focuses the box with all text selected, so
		/// typing replaces it.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			if (!txtText.Visible)
			{
				txtText.Text = text;
				txtText.Visible = true;
			}
			if (allowAutoShow)
			{
				ShowList();
			}			

			txtText.Focus();
			txtText.SelectionStart = 0;
			txtText.SelectionLength = txtText.Text.Length;
		}

		public void ShowList()
		{
			//Select the correct item in the list
			SelectItemInList();
						
			//Show the dropdown
			lstForm.Location = PointToScreen(new Point(0, this.Height));

			lstForm.ShowPopup(TopLevelControl as Form);
		}

		public void HideList()
		{
			lstForm.HidePopup();
		}

		private void RenlabexCombo_Leave(object sender, System.EventArgs e)
		{
			// Once the box is hidden, the Paint handler shows the stored text again.
			txtText.Visible = false;
		}

		private void RenlabexCombo_Resize(object sender, System.EventArgs e)
		{
			Control ctl = sender as Control;
			// Only the width is tracked, and the popup follows the control's width. SizeChanged
			// does the same work.
			InitialRectangle.Width = ctl.Width;
			if (lstForm != null)
				lstForm.Width = ctl.Width;
			Refresh();
		}

		#region Handle Arrow click events
		private Rectangle ArrowRect;
		private Color tempColor;
		/// <summary>
		/// Opens the list only on a release inside the arrow box; a click elsewhere on the control
		/// does nothing here.
		/// </summary>
		private void RenlabexCombo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pnt = new Point(e.X, e.Y);

			//handle arrow img click
			if (ArrowRect.Contains(pnt))
			{
				ShowList();
			}
		}
		#endregion

		private void RenlabexCombo_LocationChanged(object sender, System.EventArgs e)
		{
			if (lstForm == null) return;
			if (lstForm.Visible)
			{
				// Keeps an open popup attached below the control when the control's location
				// changes.
				lstForm.Location = PointToScreen(new Point(0, this.Height));
			}
		}

		/// <summary>
		/// A new popup is built each time the parent changes, and the handlers are re-attached to the
		/// reused ListBox only once. Because the same handler is registered both here and in
		/// InitializeComponent, this runs twice per change.
		/// </summary>
		private void RenlabexCombo_ParentChanged(object sender, EventArgs e)
		{
			lstForm = new RenlabexPopupForm();
			lstForm.Controls.Add(lstItems);
			// The list is first sized from a height of 158, then the popup takes the list's final
			// height, which the ListBox may round to whole rows.
			lstForm.Height = 158;
			lstItems.Size = lstForm.Size;
			lstItems.Location = new Point(0, 0);
			lstItems.KeyUp -= new System.Windows.Forms.KeyEventHandler(lstItems_KeyUp);
			lstItems.KeyUp += new System.Windows.Forms.KeyEventHandler(lstItems_KeyUp);
			lstItems.KeyDown -= new System.Windows.Forms.KeyEventHandler(lstItems_KeyDown);
			lstItems.KeyDown += new System.Windows.Forms.KeyEventHandler(lstItems_KeyDown);
			lstItems.SelectedValueChanged -= new System.EventHandler(lstItems_SelectedIndexChanged);
			lstItems.SelectedValueChanged += new System.EventHandler(lstItems_SelectedIndexChanged);

			lstForm.Height = lstItems.Height;
			lstForm.Width = this.Width;
			lstForm.PopupClosed +=new EventHandler(lstForm_PopupClosed);

			Controls.Add(txtText);
		}

		private void RenlabexCombo_SizeChanged(object sender, EventArgs e)
		{
			Control ctl = sender as Control;
			InitialRectangle.Width = ctl.Width;
			if (lstForm != null)
				lstForm.Width = ctl.Width;
			Refresh();
		}

		private void lstForm_PopupClosed(object sender, EventArgs e)
		{
		}

		private void RenlabexCombo_EnabledChanged(object sender, EventArgs e)
		{
			// Saves the back colour and shows the system control colour while disabled, then
			// restores the saved colour when enabled again.
			if (!Enabled)
			{
				tempColor = BackColor;
				BackColor = SystemColors.Control;
			}
			else
			{
				BackColor = tempColor;
			}
		}
	}
}
