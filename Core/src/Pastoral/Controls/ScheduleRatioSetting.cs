/*
 * A user control that shows one staff member's name beside a panel that hosts at most one editor
 * control for the chosen ratio type. Setting RatioSettings looks up the staff name by StaffID, and
 * setting RatioType swaps the hosted editor (District or Surname) and seeds it from the current
 * ratioSettings. Edits flow back when the editor raises SettingChanged: the value is written into
 * the matching field of ratioSettings, and this control re-raises its own SettingChanged.
 * RatioSettings has to be assigned before RatioType, because the type setter reads ratioSettings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Renlabex.Omega.Pastoral.Controls
{
	using static Renlabex.Omega.Core.Managers;
	public class ScheduleRatioSetting : UserControl
	{
		#region Events
		/// <summary>
		/// Backing delegate for SettingChanged. The add and remove accessors are synchronized, so
		/// handlers attached or removed from different threads are not lost.
		/// </summary>
		private EventHandler m_SettingChanged;
		public event EventHandler SettingChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_SettingChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_SettingChanged -= value; }
		}
		#endregion

		#region Member Variables
		ScheduleRatio ratioSettings;
		/// <summary>
		/// Starts as Even, so a first assignment of Even returns early, and no editor is created
		/// for it.
		/// </summary>
		ScheduleRatioType ratioType = ScheduleRatioType.Even;
		#endregion

		#region Controls
		private Label lblStaff;
		private Panel pnlRatioSetting;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructor
		public ScheduleRatioSetting()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblStaff = new System.Windows.Forms.Label();
			this.pnlRatioSetting = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// lblStaff
			// 
			this.lblStaff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.lblStaff.Location = new System.Drawing.Point(3, 8);
			this.lblStaff.Name = "lblStaff";
			this.lblStaff.Size = new System.Drawing.Size(162, 17);
			this.lblStaff.TabIndex = 0;
			this.lblStaff.Text = "label1";
			// 
			// pnlRatioSetting
			// 
			this.pnlRatioSetting.Location = new System.Drawing.Point(171, 0);
			this.pnlRatioSetting.Name = "pnlRatioSetting";
			this.pnlRatioSetting.Size = new System.Drawing.Size(156, 28);
			this.pnlRatioSetting.TabIndex = 1;
			// 
			// ScheduleRatioSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlRatioSetting);
			this.Controls.Add(this.lblStaff);
			this.Name = "ScheduleRatioSetting";
			this.Size = new System.Drawing.Size(332, 31);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets or sets the ratio used to generate the control
		/// </summary>
		public ScheduleRatio RatioSettings
		{
			get { return ratioSettings; }
			set
			{
				ratioSettings = value;
				// The name comes from a single database lookup keyed on StaffID and is shown in
				// lblStaff.
				string name = DataManager.ReturnValue(
					"SELECT pastoral_staff_name FROM tblPastoralStaff WHERE pastoral_staff_id = " +
					ratioSettings.StaffID
					).ToString();
				lblStaff.Text = name;
			}
		}

		public ScheduleRatioType RatioType
		{
			get{return ratioType;}
			set 
			{
				// Re-assigning the current type returns here, so the existing editor and its
				// entered value are kept instead of being rebuilt.
				if (ratioType == value)
					return;
				ratioType = value;
				// Clearing keeps the panel to at most one child, which SettingControl,
				// UpdateFromSettings and StartingValue rely on when they read index 0.
				pnlRatioSetting.Controls.Clear();
				SettingControl ratioSettingControl = null;
				switch (ratioType)
				{
					case ScheduleRatioType.District:
						ratioSettingControl = new District();
						ratioSettingControl.SettingValue = ratioSettings.District;
						break;
					case ScheduleRatioType.Surname:
						ratioSettingControl = new Surname();
						ratioSettingControl.SettingValue = ratioSettings.Surname;
						break;
				}
				// Types with no case above, such as Even, leave the panel empty.
				if (ratioSettingControl != null)
				{
					ratioSettingControl.Owner = this;
					ratioSettingControl.SettingChanged += ratioSettingControl_SettingChanged;
					ratioSettingControl.Dock = DockStyle.Fill;
					pnlRatioSetting.Controls.Add(ratioSettingControl);
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the setting control that has been loaded
		/// </summary>
		internal SettingControl SettingControl
		{
			get
			{
				// Returns null while no editor is loaded, for example under Even.
				if (pnlRatioSetting.Controls.Count < 1)
					return null;
				return pnlRatioSetting.Controls[0] as SettingControl;
			}
		}

		/// <summary>
		/// Updates the setting control from the settings
		/// </summary>
		public void UpdateFromSettings()
		{
			// Pushes the values held in ratioSettings back into the loaded editor, and does
			// nothing when none is loaded.
			if (pnlRatioSetting.Controls.Count == 0)
				return;
			SettingControl setting = pnlRatioSetting.Controls[0] as SettingControl;
			switch (RatioType)
			{
				case ScheduleRatioType.Surname:
					setting.SettingValue = RatioSettings.Surname;
					break;
				case ScheduleRatioType.District:
					setting.SettingValue = RatioSettings.District;
					break;
			}
		}

		void ratioSettingControl_SettingChanged(object sender, EventArgs e)
		{
			Debug.Assert(sender != null, "sender != null");
			SettingControl setting = sender as SettingControl;
			switch (RatioType)
			{
				case ScheduleRatioType.Surname:
					// Copies the editor's value into the ratioSettings field that matches the
					// current type, keeping the two in step.
					ratioSettings.Surname = setting.SettingValue;
					break;
				case ScheduleRatioType.District:
					ratioSettings.District = setting.SettingValue;
					break;
			}
			// Re-raised with the editor as sender rather than this control.
			if (m_SettingChanged != null)
				m_SettingChanged(sender, e);
		}

		/// <summary>
		/// Write-only; with no editor loaded the value is dropped.
		/// </summary>
		public string StartingValue
		{
			set
			{
				if (pnlRatioSetting.Controls.Count == 0)
					return;
				SettingControl setting = pnlRatioSetting.Controls[0] as SettingControl;
				setting.StartingValue = value;
			}
		}
	}
}
