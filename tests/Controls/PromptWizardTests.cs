/*
 * Checks the Prompt message box and the WizardForm step logic with no user present. Answer hooks
 * Application.Idle: while the code under test waits on a prompt, it records the first visible
 * prompt's title and clicks its button with the wanted DialogResult. ThreeStepWizard subclasses
 * WizardForm to gate its first step, record its moves and count its saves. It also exposes the
 * button handlers, so the test can step forward and back and then finish.
 */
using System;
using System.Windows.Forms;
using Renlabex.Controls;
using Xunit;

namespace Omega.Tests.Controls
{
	public class PromptWizardTests
	{
		/// <summary>
		/// Runs act; each Prompt it opens is answered by pressing the button for answer. Returns the titles of the prompts seen
		/// </summary>
		static string Answer(DialogResult answer, Action act)
		{
			string seen = "";
			// Handles at most one prompt per idle pass, then returns.
			EventHandler idle = delegate {
				foreach (Form f in Application.OpenForms) {
					if (!(f is Prompt) || !f.Visible) continue;
					seen += f.Text + ";";
					foreach (Control b in f.Controls)
						if (b is Button && ((Button)b).DialogResult == answer) ((Button)b).PerformClick();
					return;
				}
			};
			Application.Idle += idle;
			// The handler is removed even when act throws, so it cannot answer prompts opened by
			// later tests.
			try { act(); } finally { Application.Idle -= idle; }
			return seen;
		}

		[Fact]
		public void PromptReturnsTheButtonPressed()
		{
			DialogResult r = DialogResult.None;
			Assert.Equal("Confirm Deletion;", Answer(DialogResult.No, delegate { r = Prompt.YesNo("Delete it?", "Confirm Deletion"); }));
			Assert.Equal(DialogResult.No, r);
			Answer(DialogResult.Cancel, delegate { r = Prompt.YesNoCancel("Save changes?", "Save"); });
			Assert.Equal(DialogResult.Cancel, r);
			Answer(DialogResult.OK, delegate { r = Prompt.Alert("Sorry, the name is blank.", "Blank Name"); });
			Assert.Equal(DialogResult.OK, r);
			using (Prompt p = new Prompt("Sure?", "Check", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) {
				Assert.Equal(DialogResult.OK, ((Button)p.AcceptButton).DialogResult);
				Assert.Equal(DialogResult.Cancel, ((Button)p.CancelButton).DialogResult);
			}
		}

		class ThreeStepWizard : WizardForm
		{
			public bool NameGiven;
			public int Saves;
			/// <summary>
			/// -1 marks that MoveNextTab has not run yet.
			/// </summary>
			public int MovedTo = -1;
			public ThreeStepWizard()
			{
				WizardTitle = "Test Wizard";
				HideTabs = true;
				foreach (string caption in new string[] { "Name", "Details", "Confirm" }) {
					TabPage page = new TabPage(caption);
					page.Tag = "Step " + caption;
					tbControl.TabPages.Add(page);
				}
			}
			protected override WizardFormValidation ValidateStep(int from, int to)
			{
				// Only the move from the first step to the second is checked, and only until
				// NameGiven is set; every other move goes to the base validation.
				if (from == 0 && to == 1 && !NameGiven) return new WizardFormValidation(false, "You must give a name");
				return base.ValidateStep(from, to);
			}
			public override void MoveNextTab()
			{
				// Records the step at call time. The test sees 1 here after the first Next, so
				// currentStep has already moved when this runs.
				MovedTo = currentStep;
			}
			public override bool Save()
			{
				Saves++;
				return true;
			}
			public int Step { get { return currentStep; } }
			public void Next() { cmdNext_Click(this, EventArgs.Empty); }
			public void Back() { cmdBack_Click(this, EventArgs.Empty); }
			public void Finish() { cmdFinish_Click(this, EventArgs.Empty); }
		}

		[Fact]
		public void WizardValidatesEachStepAndSavesOnFinish()
		{
			ThreeStepWizard w = new ThreeStepWizard();
			w.Show();
			Assert.True(w.TabPagesBuilt);
			Assert.Equal(0, w.Step);
			Assert.False(w.ButtonStatuses.Back);
			Assert.True(w.ButtonStatuses.Next);
			Assert.False(w.ButtonStatuses.Finish);
			// a step that doesn't validate keeps the wizard where it is and tells the user
			Assert.Equal("Test Wizard;", Answer(DialogResult.OK, delegate { w.Next(); }));
			Assert.Equal(0, w.Step);
			Assert.Equal(-1, w.MovedTo);
			w.NameGiven = true;
			w.Next();
			Assert.Equal(1, w.MovedTo);
			Assert.Equal(1, w.Step);
			Assert.True(w.ButtonStatuses.Back);
			w.Back();
			Assert.Equal(0, w.Step);
			w.Next();
			// With the name given, two Nexts from step 0 reach the last step, where Finish is
			// enabled in place of Next.
			w.Next();
			Assert.Equal(2, w.Step);
			Assert.False(w.ButtonStatuses.Next);
			Assert.True(w.ButtonStatuses.Finish);
			w.Finish();
			// Finish calls Save once and closes the wizard with DialogResult.OK.
			Assert.Equal(1, w.Saves);
			Assert.Equal(DialogResult.OK, w.DialogResult);
		}
	}
}
