using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Which wizard buttons are enabled
	/// </summary>
	public class ButtonStatuses
	{
		public bool Next;
		public bool Finish;
		public bool Cancel;
		public bool Back;
	}

	/// <summary>
	/// Base form of the wizards. Each page of tbControl is a step; the page's Tag is the step's caption, shown under
	/// WizardTitle in the header panel1. Next asks ValidateStep(from, to), moves on and then calls MoveNextTab;
	/// Finish validates the last step and calls Save, closing with OK when it succeeds.
	/// </summary>
	public class WizardForm : Form
	{
		/// <summary>
		/// Outcome of a step validation: when not Valid, Message is shown and the wizard stays on the step
		/// </summary>
		public class WizardFormValidation
		{
			public bool Valid;
			public string Message;
			public WizardFormValidation(bool Valid, string Message)
			{
				this.Valid = Valid;
				this.Message = Message;
			}
		}

		/// <summary>
		/// Icon every wizard takes (set once by the program)
		/// </summary>
		public static Icon StandardIcon;

		protected Panel panel1;
		protected TabControl tbControl;
		protected Button cmdBack;
		protected Button cmdNext;
		protected Button cmdFinish;
		protected Button cmdCancel;
		protected Button cmdAdvanced;
		private Panel pnlButtons;
		private Label lblTitle;
		private Label lblStep;
		private PictureBox picIcon;
		/// <summary>
		/// Index of the page the wizard is on
		/// </summary>
		protected int currentStep = 0;
		private string wizardTitle = "";
		private bool hideTabs = false;
		private bool hasAdvancedOptions = false;
		private bool showAdvanced = false;
		private bool tabPagesBuilt = false;

		public WizardForm()
		{
			panel1 = new Panel();
			tbControl = new TabControl();
			pnlButtons = new Panel();
			lblTitle = new Label();
			lblStep = new Label();
			picIcon = new PictureBox();
			cmdBack = new Button();
			cmdNext = new Button();
			cmdFinish = new Button();
			cmdCancel = new Button();
			cmdAdvanced = new Button();
			SuspendLayout();
			panel1.Dock = DockStyle.Top;
			panel1.Height = 64;
			panel1.BackColor = Color.White;
			lblTitle.AutoSize = true;
			lblTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			lblTitle.Location = new Point(12, 10);
			lblStep.AutoSize = true;
			lblStep.Location = new Point(14, 38);
			picIcon.Size = new Size(48, 48);
			picIcon.Location = new Point(panel1.Width - 56, 8);
			picIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			panel1.Controls.Add(lblTitle);
			panel1.Controls.Add(lblStep);
			panel1.Controls.Add(picIcon);
			// Placed below the header too, for wizards that undock it
			tbControl.Location = new Point(0, 64);
			tbControl.Dock = DockStyle.Fill;
			tbControl.Selecting += new TabControlCancelEventHandler(tbControl_Selecting);
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 35;
			AddButton(cmdCancel, "Cancel", 1, new EventHandler(cmdCancel_Click));
			AddButton(cmdFinish, "Finish", 2, new EventHandler(cmdFinish_Click));
			AddButton(cmdNext, "Next >", 3, new EventHandler(cmdNext_Click));
			AddButton(cmdBack, "< Back", 4, new EventHandler(cmdBack_Click));
			cmdAdvanced.Text = "Advanced >>";
			cmdAdvanced.Size = new Size(90, 23);
			cmdAdvanced.Location = new Point(8, 6);
			cmdAdvanced.Visible = false;
			cmdAdvanced.Click += new EventHandler(cmdAdvanced_Click);
			pnlButtons.Controls.Add(cmdAdvanced);
			Controls.Add(tbControl);
			Controls.Add(panel1);
			Controls.Add(pnlButtons);
			CancelButton = cmdCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			if (StandardIcon != null) Icon = StandardIcon;
			ResumeLayout(false);
		}
		/// <summary>
		/// Places a button at the given slot from the right of the button bar
		/// </summary>
		private void AddButton(Button b, string text, int slot, EventHandler click)
		{
			b.Text = text;
			b.Size = new Size(75, 23);
			b.Location = new Point(pnlButtons.Width - slot * 81, 6);
			b.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			b.Click += click;
			pnlButtons.Controls.Add(b);
		}

		#region Properties
		public string WizardTitle { get { return wizardTitle; } set { wizardTitle = value; lblTitle.Text = value; } }
		public Image WizardIcon { get { return picIcon.Image; } set { picIcon.Image = value; } }
		/// <summary>
		/// Hides the page tabs, so the steps are only reached through the buttons
		/// </summary>
		public bool HideTabs {
			get { return hideTabs; }
			set {
				hideTabs = value;
				tbControl.Appearance = value ? TabAppearance.FlatButtons : TabAppearance.Normal;
				tbControl.SizeMode = value ? TabSizeMode.Fixed : TabSizeMode.Normal;
				tbControl.ItemSize = value ? new Size(0, 1) : Size.Empty;
			}
		}
		/// <summary>
		/// Shows the Advanced button, which toggles ShowAdvanced
		/// </summary>
		public bool HasAdvancedOptions { get { return hasAdvancedOptions; } set { hasAdvancedOptions = value; cmdAdvanced.Visible = value; } }
		public bool ShowAdvanced {
			get { return showAdvanced; }
			set {
				showAdvanced = value;
				cmdAdvanced.Text = value ? "<< Basic" : "Advanced >>";
				OnToggleAdvanced();
			}
		}
		/// <summary>
		/// True once the form is loaded and its steps set up
		/// </summary>
		public bool TabPagesBuilt { get { return tabPagesBuilt; } }
		/// <summary>
		/// Buttons enabled on the current step: Back after the first step, Next before the last, Finish on the last
		/// </summary>
		public virtual ButtonStatuses ButtonStatuses {
			get {
				ButtonStatuses s = new ButtonStatuses();
				int last = tbControl.TabPages.Count - 1;
				s.Cancel = true;
				s.Back = currentStep > 0;
				s.Next = currentStep < last;
				s.Finish = currentStep == last;
				return s;
			}
		}
		#endregion

		#region Steps
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			tabPagesBuilt = true;
			OnTabPagesBuilt();
			ChangeStep(currentStep < tbControl.TabPages.Count ? currentStep : 0, false);
		}
		/// <summary>
		/// Called once the steps are set up; a wizard may add or remove pages here
		/// </summary>
		protected virtual void OnTabPagesBuilt()
		{
			UpdateButtonStatuses();
		}
		/// <summary>
		/// Called when ShowAdvanced changes, for the wizard to show or hide its advanced controls
		/// </summary>
		protected virtual void OnToggleAdvanced()
		{
			PerformLayout();
		}
		/// <summary>
		/// Checks a move from step 'from' to step 'to' (to is the page count when finishing). The base only refuses steps that don't exist
		/// </summary>
		protected virtual WizardFormValidation ValidateStep(int from, int to)
		{
			bool valid = to >= 0 && to <= tbControl.TabPages.Count;
			return new WizardFormValidation(valid, valid ? "" : "Sorry, there is no step " + (to + 1) + " in this wizard.");
		}
		/// <summary>
		/// Called when the user has moved on to the next step, with currentStep already on it, so that the wizard
		/// fills that page. The base commits the pages' pending edits (their controls' validation)
		/// </summary>
		public virtual void MoveNextTab()
		{
			ValidateChildren();
		}
		/// <summary>
		/// Saves what the wizard collected. Called by Finish; the wizard closes when it returns true
		/// </summary>
		public virtual bool Save()
		{
			return ValidateChildren();
		}
		/// <summary>
		/// Shows the given step, after checking the move with ValidateStep when Validate is set
		/// </summary>
		protected void ChangeStep(int Step, bool Validate)
		{
			if (Validate && !IsValid(currentStep, Step)) return;
			currentStep = Step;
			tbControl.SelectedIndex = Step;
			lblStep.Text = tbControl.TabPages[Step].Tag == null ? "" : tbControl.TabPages[Step].Tag.ToString();
			UpdateButtonStatuses();
		}
		private bool IsValid(int from, int to)
		{
			WizardFormValidation v = ValidateStep(from, to);
			if (!v.Valid) Prompt.Alert(v.Message, wizardTitle);
			return v.Valid;
		}
		public void UpdateButtonStatuses()
		{
			ButtonStatuses s = ButtonStatuses;
			cmdBack.Enabled = s.Back;
			cmdNext.Enabled = s.Next;
			cmdFinish.Enabled = s.Finish;
			cmdCancel.Enabled = s.Cancel;
			AcceptButton = s.Finish ? cmdFinish : cmdNext;
		}
		protected void RemoveTabPage(int Index)
		{
			tbControl.TabPages.RemoveAt(Index);
			if (currentStep >= tbControl.TabPages.Count) currentStep = tbControl.TabPages.Count - 1;
			UpdateButtonStatuses();
		}
		protected void InsertTabPage(TabPage Page, int Index)
		{
			tbControl.TabPages.Insert(Index, Page);
			UpdateButtonStatuses();
		}
		private void tbControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// The pages are only changed through the wizard's buttons
			e.Cancel = e.TabPageIndex != currentStep;
		}
		#endregion

		#region Buttons
		protected void cmdNext_Click(object sender, EventArgs e)
		{
			if (!IsValid(currentStep, currentStep + 1)) return;
			ChangeStep(currentStep + 1, false);
			MoveNextTab();
		}
		protected void cmdBack_Click(object sender, EventArgs e)
		{
			ChangeStep(currentStep - 1, false);
		}
		protected void cmdFinish_Click(object sender, EventArgs e)
		{
			if (!IsValid(currentStep, currentStep + 1)) return;
			if (!Save()) return;
			DialogResult = DialogResult.OK;
			Close();
		}
		protected void cmdCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void cmdAdvanced_Click(object sender, EventArgs e)
		{
			ShowAdvanced = !ShowAdvanced;
		}
		#endregion
	}
}
