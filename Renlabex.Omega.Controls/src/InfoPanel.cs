/*
 * A base panel control that paints a framed box with a teal gradient title strip, an optional icon
 * and a faded background image, and carries two small buttons at its top-right corner. The toggle
 * button switches the panel between its preferred height and a 31-pixel collapsed strip, and saves
 * that state as a per-user setting. The edit button checks an administration privilege and the
 * inactive flag, then signals the module manager with SelectedTab. Subclasses override
 * SelectedTab, SupportedRecordTypes, New, Save and LoadRecord, whose base versions do nothing or
 * return fixed values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	public class InfoPanel : UserControl
	{
		private ImageButton cmdToggleState;
		private ImageButton cmdEdit;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// An empty code makes IsPermitted return true without any privilege lookup.
		/// </summary>
		private string securityCode = "";
		private Denominations denominations = Denominations.All;
		private int row = 0;
		private int column = 0;
		private bool hideEdit = false;
		private bool enablePanel = true;
		private int priority = 0;
		/// <summary>
		/// The height used whenever the panel is expanded.
		/// </summary>
		private int preferredHeight = 150;
		private string title;
		private Image iconImage;
		private bool inactiveRecord = false;
		private bool expanded = true;
		private int lastHeight = 0;

		public InfoPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With user painting, double buffering and AllPaintingInWmPaint, OnPaint draws the
			// whole surface in one pass, with no separate background erase.
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			DoubleBuffered = true;

			expanded = true;
			Resize += new EventHandler(InfoPanel_Resize);

			// SelectedTab is virtual and is read here in the base constructor, so a subclass
			// override runs before the subclass constructor body. The base value "None" hides the
			// edit button.
			if(SelectedTab == "None") cmdEdit.Visible = false;
			else cmdEdit.Visible = true;
		}

		private void InfoPanel_Resize(object sender, EventArgs e)
		{
			// Keeps the toggle 4 px from the right edge and the edit button 4 px left of it. For
			// example, at width 300 the toggle sits at 280 and the edit button at 260.
			cmdToggleState.Left = Width - cmdToggleState.Width - 4;
			cmdEdit.Left = cmdToggleState.Left - cmdEdit.Width - 4;
			Invalidate();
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
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InfoPanel));
			cmdToggleState = new ImageButton();
			cmdEdit = new ImageButton();
			SuspendLayout();
			// 
			// cmdToggleState
			// 
			cmdToggleState.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdToggleState.BackColor = Color.Transparent;
			cmdToggleState.BorderColor = Color.Transparent;
			cmdToggleState.ButtonText = "";
			cmdToggleState.ImageOff = Renlabex.Omega.Controls.Properties.Resources.nav_up_yellow_s;
			cmdToggleState.ImageOn = Renlabex.Omega.Controls.Properties.Resources.nav_up_yellow_p;
			cmdToggleState.Location = new Point(131, 12);
			cmdToggleState.Name = "cmdToggleState";
			cmdToggleState.RollOverBackColor = Color.Transparent;
			cmdToggleState.RollBorderColor = Color.Transparent;
			cmdToggleState.Size = new Size(16, 16);
			cmdToggleState.TabIndex = 0;
			cmdToggleState.Tooltip = "";
			cmdToggleState.Click += new EventHandler(cmdToggleState_Click);
			// 
			// cmdEdit
			// 
			cmdEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdEdit.BackColor = Color.Transparent;
			cmdEdit.BorderColor = Color.Transparent;
			cmdEdit.ButtonText = "";
			cmdEdit.ImageOff = (Image)resources.GetObject("cmdEdit.ImageOff");
			cmdEdit.ImageOn = (Image)resources.GetObject("cmdEdit.ImageOn");
			cmdEdit.Location = new Point(109, 12);
			cmdEdit.Name = "cmdEdit";
			cmdEdit.RollOverBackColor = Color.Transparent;
			cmdEdit.RollBorderColor = Color.Transparent;
			cmdEdit.Size = new Size(16, 16);
			cmdEdit.TabIndex = 1;
			cmdEdit.Tooltip = "Click to edit";
			cmdEdit.Click += new EventHandler(cmdEdit_Click);
			// 
			// InfoPanel
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			Controls.Add(cmdEdit);
			Controls.Add(cmdToggleState);
			Name = "InfoPanel";
			ResumeLayout(false);
		}
		#endregion

		public string SecurityCode 
		{
			get { return securityCode; }
			set { securityCode = value; }
		}
		public bool IsPermitted 
		{
			get 
			{
				// Any result code other than "1000" from TestPrivilege counts as denied.
				if(securityCode == "") return true;
				else if(SecurityManager.TestPrivilege(securityCode,SecurityManager.CurrentUser).Code != "1000") return false;
                else return true;
			}
        }

		public Denominations Denominations 
		{
			get { return denominations; }
			set { denominations = value; }
		}
		public int Row 
		{
			get { return row; }
			set { row = value; }
		}
		public int Column 
		{
			get { return column; }
			set { column = value; }
		}
		public virtual string SelectedTab
		{
			get { return "None"; }
		}

		public bool HideEdit 
		{
			get { return hideEdit; }
			set
			{
				hideEdit = value;
				// Hiding edit also hides the collapse toggle.
				cmdEdit.Visible = !hideEdit;
				cmdToggleState.Visible = !hideEdit;
			}
		}
		public virtual void New()
		{
		}
		public virtual void Save(string recordID)
		{
		}
		public virtual void LoadRecord(string recordID)
		{
		}
        /// <summary>
        /// The base version ignores the DataRow and calls the one-argument overload, so a subclass
        /// that overrides only that overload still loads.
        /// </summary>
        public virtual void LoadRecord(string recordID, DataRow data)
		{
			LoadRecord(recordID);
		}
		public bool EnablePanel 
		{
			get { return enablePanel; }
			set { enablePanel = value; }
		}
		public int Priority 
		{
			get { return priority; }
			set { priority = value; }
		}
		public int PreferredHeight 
		{
			get { return preferredHeight; }
			set 
			{ 
				preferredHeight = value;
				// While collapsed, the value is only stored; it takes effect on the next expand.
				if(expanded) Height = preferredHeight;
			}
		}
		public virtual string[] SupportedRecordTypes
		{
			get { return new string[] {"1","2","3"}; }
		}
		public string Title 
		{
			get { return title; }
			set { title = value; }
		}
		public Image IconImage 
		{
			get { return iconImage; }
			set { iconImage = value; Invalidate(); }
		}
		public bool InactiveRecord 
		{
			set { inactiveRecord = value; }
		}
		public bool Expanded 
		{
			get { return expanded; }
			set 
			{ 
				expanded = value;
				if(expanded)
				{
					Height = preferredHeight;
					cmdToggleState.ImageOff = Renlabex.Omega.Controls.Properties.Resources.nav_up_yellow_s;
					cmdToggleState.ImageOn = Renlabex.Omega.Controls.Properties.Resources.nav_up_yellow_p;
				}
				else
				{
					lastHeight = Height;
					// 31 px keeps the title strip visible, since OnPaint draws it from y 8 to y
					// 30.
					Height = 31;
					cmdToggleState.ImageOff = Renlabex.Omega.Controls.Properties.Resources.nav_down_yellow_s;
					cmdToggleState.ImageOn = Renlabex.Omega.Controls.Properties.Resources.nav_down_yellow_p;
				}
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// The frame is inset 8 px at the top and left. Width - 9 keeps the right edge inside
			// the client area; at width 300 it spans x 8 to 299.
			Rectangle rcl = new Rectangle(8,8,Width - 9,Height - 9);
			e.Graphics.FillRectangle(new SolidBrush(Color.WhiteSmoke),ClientRectangle);
			e.Graphics.FillRectangle(new SolidBrush(BackColor),rcl);
			if(BackgroundImage != null)
			{
				// The clip is saved so the image and its fading overlays stay inside the frame,
				// then restored afterwards.
				RectangleF preClip = e.Graphics.ClipBounds;
				e.Graphics.SetClip(new Rectangle(8,8,Width - 9,Height - 9));
				e.Graphics.DrawImage(BackgroundImage,Width - BackgroundImage.Width,22,BackgroundImage.Width,BackgroundImage.Height);
				// A 200-alpha wash of BackColor mutes the image. The gradient below then fades it
				// further, from transparent at the top-right into BackColor toward the lower left.
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(200,BackColor.R,BackColor.G,BackColor.B)),rcl);
				LinearGradientBrush lgb = new LinearGradientBrush(new Point(Width,22),new Point(Width - BackgroundImage.Width,150),Color.Transparent,BackColor);				
				e.Graphics.FillRectangle(lgb,ClientRectangle);
				e.Graphics.SetClip(preClip);
			}
			Color left = Color.FromArgb(3,173,190);
			Color right = Color.FromArgb(2,118,139);
			LinearGradientBrush brush = new LinearGradientBrush(new Point(8,8),new Point(8,30),right,left);
			// The title strip is 22 px tall, running from y 8 to y 30.
			e.Graphics.FillRectangle(brush,new Rectangle(8,8,Width,22));
			e.Graphics.DrawLine(new Pen(new SolidBrush(Color.DarkGray),1),new Point(8,30),new Point(Width,30));
			e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.DarkGray),1),new Rectangle(8,8,Width - 9,Height - 9));		
			int delta = 0;
			if(iconImage != null)
			{
				// The icon sits at the control's corner, overlapping the frame, and the title
				// shifts right by 26 px.
				e.Graphics.DrawImage(iconImage,0,0,24,24);
				delta += 26;
			}
			// Drawing the title in black one pixel down and right, then in white, gives it a drop
			// shadow.
			e.Graphics.DrawString(title,new Font("Arial",10.5F,FontStyle.Bold),new SolidBrush(Color.Black),new PointF(delta + 1,12));
			e.Graphics.DrawString(title,new Font("Arial",10.5F,FontStyle.Bold),new SolidBrush(Color.White),new PointF(delta,11));
		}

		private void cmdToggleState_Click(object sender, EventArgs e)
		{
			Expanded = !expanded;
			// The key uses the runtime type name, so each subclass keeps its own state; the value
			// is the bool's string form.
			SettingManager.SetUserDbSetting(GetType().Name + "InfoPanel",expanded.ToString());
		}

		private void cmdEdit_Click(object sender, EventArgs e)
		{
			// Editing checks the "Membership\Administration" privilege, not the panel's own
			// SecurityCode.
			if (SecurityManager.TestPrivilege("Membership\\Administration", SecurityManager.CurrentUser).Code != "1000")
			{
				Prompt.Alert("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied");
				return;
			}

			if(inactiveRecord)
			{
				Prompt.Alert("Sorry, you cannot edit this record as he/she is inactive.","Edit Record");
				return;
			}
			// Editing is requested through a module signal carrying SelectedTab.
			ModuleManager.Signal("LoadEditWizardSelectedTab",SelectedTab);
		}
    }
}
