/*
 * A dialog, built entirely in code, that names a filter group and edits the filters in it. The
 * first constructor makes a new group named "Group " plus the given number and passes it to the
 * second constructor. The second places the group's own FilterList control on the form, beside a
 * name box and OK and Cancel buttons. The typed name reaches the group only when Group is read,
 * and reading it also drops blank entries from the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Generation.Filters
{
	/// <summary>
	/// Names a filter group and edits the filters in it.
	/// </summary>
	public class frmGroupEdit : Form
	{
		private FilterListSettings group;
		private TextBox txtName = new TextBox();

		/// <summary>A new group, named "Group n" to start with.</summary>
		public frmGroupEdit(GenerationSettings generationSettings, string number)
			: this(NewGroup(generationSettings, number))
		{
		}

		public frmGroupEdit(FilterListSettings group)
		{
			this.group = group;
			Text = "Filter Group";
			ClientSize = new Size(560, 420);
			Label lblName = new Label();
			lblName.Text = "Group name:";
			lblName.SetBounds(12, 15, 80, 20);
			txtName.SetBounds(96, 12, 452, 20);
			txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtName.Text = group.GroupName;
			group.FilterList.SetBounds(12, 40, 536, 340);
			group.FilterList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Button cmdOK = new Button(), cmdCancel = new Button();
			cmdOK.Text = "OK";
			cmdCancel.Text = "Cancel";
			cmdOK.SetBounds(392, 388, 75, 23);
			cmdCancel.SetBounds(473, 388, 75, 23);
			cmdOK.Anchor = cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cmdOK.DialogResult = DialogResult.OK;
			cmdCancel.DialogResult = DialogResult.Cancel;
			// The group's FilterList control itself is added here, so the form becomes its parent
			// for as long as the dialog holds it.
			Controls.AddRange(new Control[] { lblName, txtName, group.FilterList, cmdOK, cmdCancel });
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
		}

		private static FilterListSettings NewGroup(GenerationSettings generationSettings, string number)
		{
			FilterListSettings group = new FilterListSettings(generationSettings);
			group.GroupName = "Group " + number;
			return group;
		}

		/// <summary>The group's filters, with the name typed.</summary>
		public FilterListSettings Group
		{
			get
			{
				group.GroupName = txtName.Text;
				group.FilterList.RemoveBlanks();
				return group;
			}
		}
	}
}
