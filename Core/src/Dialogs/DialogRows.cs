using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	/// <summary>
	/// Lays out this module's plain dialogs: one labelled control a row, top to bottom, with OK and
	/// Cancel at the foot. A null label lets the control span the row.
	/// </summary>
	internal static class DialogRows
	{
		public static Button Build(Form form, string title, int width, params object[] rows)
		{
			form.Text = title;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = form.MinimizeBox = false;
			form.StartPosition = FormStartPosition.CenterParent;
			int top = 12;
			for (int i = 0; i + 1 < rows.Length; i += 2)
			{
				Control c = (Control)rows[i + 1];
				int left = rows[i] == null ? 12 : 130;
				if (rows[i] != null) form.Controls.Add(new Label { Text = (string)rows[i], Location = new Point(12, top + 3), AutoSize = true });
				c.Location = new Point(left, top);
				if (!(c is CheckBox)) c.Width = width - left - 12;
				form.Controls.Add(c);
				top += c.Height + 8;
			}
			Button ok = new Button { Text = "OK", Location = new Point(width - 174, top + 4) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(width - 87, top + 4) };
			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			form.ClientSize = new Size(width, top + 40);
			return ok;
		}

		/// <summary>A drop-down list filled from a query's value and display columns.</summary>
		public static ComboBox List(System.Data.DataTable data, string valueMember, string displayMember)
		{
			ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			c.DisplayMember = displayMember;
			c.ValueMember = valueMember;
			c.DataSource = data;
			return c;
		}

		/// <summary>A read-only list showing the rows of a query, one column a field.</summary>
		public static DataGridView Grid(int height)
		{
			return new DataGridView { Height = height, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
		}
	}
}
