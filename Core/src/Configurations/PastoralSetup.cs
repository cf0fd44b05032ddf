/*
 * Builds a settings page with two bound lists and four buttons: pastoral types at the top and
 * visiting frequencies at the bottom, each list with a create button and an edit button beside it.
 * Every button opens a modal editor and then reloads its own list from the database, so the list
 * shows whatever the editor saved. The edit buttons pass the selected row's id, taken from the
 * list's ValueMember, to the editor. The constructor sets each list's DisplayMember and
 * ValueMember before the load methods assign a DataSource.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Settings page for pastoral care: the pastoral types (tblPastoralType, edited in
	/// frmPastoralSetup) in the top list and the visiting frequencies (tblPastoralFrequency, edited
	/// in frmPastoralFrequency) in the bottom list.
	/// </summary>
	public class PastoralSetup : Renlabex.Omega.Controls.ConfigurationTool
	{
		private ListBox lstTypes = new ListBox();
		private ListBox lstFrequencies = new ListBox();

		public PastoralSetup()
		{
			Name = "PastoralSetup";
			Title = "Pastoral Setup";
			Description = "Setup pastoral types and visiting frequencies.";
			Priority = 35;
			SecurityCode = "Pastoral\\Setup";
			Size = new Size(453, 275);

			// Each list is 129 high, so the top list spans 3 to 132 and the bottom one spans 143
			// to 272, inside the page height of 275. Anchoring one list to the top and the other
			// to the bottom keeps each next to its own edge as the page resizes.
			AddList(lstTypes, "lstTypes", 3, "pastoral_type_name", "pastoral_type_id", AnchorStyles.Top);
			AddList(lstFrequencies, "lstFrequencies", 143, "frequency_type_name", "frequency_id", AnchorStyles.Bottom);
			// Buttons sit at x 302, just right of the lists, which end at 3 + 293 = 296. Their
			// width of 151 reaches the page width of 453, and each edit button sits 34 below its
			// create button.
			AddButton("cmdAddType", "Create Pastoral Type...", 3, AnchorStyles.Top, cmdAddType_Click);
			AddButton("cmdEditType", "Edit Pastoral Type...", 37, AnchorStyles.Top, cmdEditType_Click);
			AddButton("cmdAddFrequency", "Create Frequency...", 143, AnchorStyles.Bottom, cmdAddFrequency_Click);
			AddButton("cmdEditFrequency", "Edit Frequency...", 177, AnchorStyles.Bottom, cmdEditFrequency_Click);

			LoadTypes();
			LoadFrequencies();
		}

		public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem
		{
			get
			{
				Renlabex.Controls.IconList.SmallIconListItem newItem = base.SmallIconListItem;
				newItem.Image = (Image)Renlabex.Omega.Properties.Resources.pastoral_shadow_24;
				return newItem;
			}
		}

		private void AddList(ListBox list, string name, int top, string display, string value, AnchorStyles anchor)
		{
			list.Name = name;
			list.SetBounds(3, top, 293, 129);
			// Adding Left and Right to the anchor makes the list stretch with the page's width.
			list.Anchor = anchor | AnchorStyles.Left | AnchorStyles.Right;
			list.DisplayMember = display;
			list.ValueMember = value;
			Controls.Add(list);
		}

		/// <summary>
		/// The Right anchor keeps every button against the right edge as the lists widen.
		/// </summary>
		private void AddButton(string name, string text, int top, AnchorStyles anchor, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.FlatStyle = FlatStyle.Popup;
			button.SetBounds(302, top, 151, 28);
			button.Anchor = anchor | AnchorStyles.Right;
			button.Click += click;
			Controls.Add(button);
		}

		private void LoadTypes()
		{
			lstTypes.DataSource = DataManager.Query("SELECT pastoral_type_id, pastoral_type_name FROM tblPastoralType ORDER BY pastoral_type_name");
		}

		private void LoadFrequencies()
		{
			// Rows are sorted by the year, months, weeks and days columns in that order.
			lstFrequencies.DataSource = DataManager.Query("SELECT frequency_id, frequency_type_name FROM tblPastoralFrequency ORDER BY frequency_type_year, frequency_type_months, frequency_type_weeks, frequency_type_days");
		}

		private void cmdAddType_Click(object sender, EventArgs e)
		{
			new frmPastoralSetup().ShowDialog();
			// The list is reloaded whatever the dialog returns, since DialogResult is not checked.
			LoadTypes();
		}

		private void cmdEditType_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected or the list is empty, and SelectedValue
			// would then be null.
			if (lstTypes.SelectedIndex == -1)
			{
				Prompt.Alert("Please select a pastoral type to edit.", "Edit Pastoral Type");
				return;
			}

			// SelectedValue holds the pastoral_type_id because that is the list's ValueMember.
			new frmPastoralSetup(lstTypes.SelectedValue.ToString()).ShowDialog();
			LoadTypes();
		}

		private void cmdAddFrequency_Click(object sender, EventArgs e)
		{
			new frmPastoralFrequency().ShowDialog();
			LoadFrequencies();
		}

		private void cmdEditFrequency_Click(object sender, EventArgs e)
		{
			if (lstFrequencies.SelectedIndex == -1)
			{
				Prompt.Alert("Please select a frequency to edit.", "Edit Frequency");
				return;
			}

			// SelectedValue holds the frequency_id, which is the ValueMember of the frequencies
			// list.
			new frmPastoralFrequency(lstFrequencies.SelectedValue.ToString()).ShowDialog();
			LoadFrequencies();
		}
	}
}
