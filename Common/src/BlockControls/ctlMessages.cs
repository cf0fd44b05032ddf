/*
 * Builds and lays out the current user's unread message tiles. LoadMessages queries every message
 * with its sender name and type name and keeps only the unread ones addressed to the current user.
 * It adds a ctlMessage tile for each of these to both messageControls and Controls, and
 * ctlMessages_Resize then stacks the tiles and sets the block's height. The list is rebuilt after
 * the new-message dialog closes and whenever a tile raises ReloadMessages.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Messages block: one ctlMessage tile per unread message to the current user, newest first,
	/// with a button to send a new message.
	/// </summary>
	public class ctlMessages : Renlabex.Omega.Controls.BlockControl
	{
		/// <summary>
		/// Holds only the message tiles, so a rebuild can remove them without touching the
		/// new-message button.
		/// </summary>
		private ArrayList messageControls = new ArrayList();
		private Renlabex.Controls.ImageButton cmdNewMessage = new Renlabex.Controls.ImageButton();

		public ctlMessages()
		{
			cmdNewMessage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdNewMessage.BackColor = System.Drawing.Color.Transparent;
			cmdNewMessage.BorderColor = System.Drawing.Color.Transparent;
			cmdNewMessage.RollOverBackColor = System.Drawing.Color.Transparent;
			cmdNewMessage.RollBorderColor = System.Drawing.Color.Transparent;
			cmdNewMessage.ButtonText = "";
			cmdNewMessage.ImageOff = Renlabex.Omega.Properties.Resources.mail_new_plain_16;
			cmdNewMessage.ImageOn = Renlabex.Omega.Properties.Resources.mail_new_plain_16;
			cmdNewMessage.Location = new System.Drawing.Point(200, 11);
			cmdNewMessage.Size = new System.Drawing.Size(16, 16);
			cmdNewMessage.Tooltip = "Press to Send a New Message";
			cmdNewMessage.Click += new EventHandler(cmdNewMessage_Click);
			Controls.Add(cmdNewMessage);
			Icon = Renlabex.Omega.Properties.Resources.mail_into_shadow_24;
			Name = "ctlMessages";
			Size = new System.Drawing.Size(224, 264);
			Title = "Messages";

			LoadMessages();
			Resize += new EventHandler(ctlMessages_Resize);
		}

		/// <summary>
		/// Rebuilds the tiles from tblMessage; read messages and messages to other users are
		/// skipped.
		/// </summary>
		public void LoadMessages()
		{
			// The old tiles are taken out of Controls before the list is cleared; otherwise each
			// reload would leave the previous tiles on the block.
			foreach (Control c in messageControls)
				Controls.Remove(c);
			messageControls.Clear();

			DataTable dt = DataManager.Query("SELECT tblMessage.*, tblUser.user_name, tblMessageType.message_type_name FROM (tblMessage LEFT JOIN tblUser ON tblMessage.user_code_from = tblUser.user_code) LEFT JOIN tblMessageType ON tblMessage.message_type = tblMessageType.message_type ORDER BY message_time DESC");
			foreach (DataRow dr in dt.Rows)
			{
				// A null message_read counts as unread.
				if (dr["user_code"].ToString() != CurrentUser.Code || (dr["message_read"] != DBNull.Value && Convert.ToBoolean(dr["message_read"])))
					continue;
				Message message = new Message();
				message.MessageID = dr["message_id"].ToString();
				message.MessageType = dr["message_type"].ToString();
				message.MessageTypeName = dr["message_type_name"].ToString();
				message.UserCode = dr["user_code"].ToString();
				message.UserCodeFrom = dr["user_code_from"].ToString();
				// The LEFT JOIN leaves user_name null when the sender has no tblUser row, so the
				// sender's code is shown instead.
				message.UserCodeFromName = dr["user_name"] == DBNull.Value ? message.UserCodeFrom : dr["user_name"].ToString();
				message.MessageBody = dr["message_body"].ToString();
				if (dr["message_time"] != DBNull.Value)
					message.MessageTime = Convert.ToDateTime(dr["message_time"]);

				ctlMessage cm = new ctlMessage();
				cm.Message = message;
				// A tile that raises ReloadMessages makes the whole list rebuild from the table.
				cm.ReloadMessages += new EventHandler(message_ReloadMessages);
				messageControls.Add(cm);
				Controls.Add(cm);
			}
			// Adding tiles does not resize the block, so the layout is run directly.
			ctlMessages_Resize(this, EventArgs.Empty);
		}

		/// <summary>
		/// Stacks the tiles below the header from y = 40 and fits the block's height to them.
		/// </summary>
		private void ctlMessages_Resize(object sender, EventArgs e)
		{
			// Example: three tiles of heights 30, 40 and 50 get tops 40, 70 and 110, so next ends
			// at 160 and the block's height becomes 170.
			int next = 40;
			foreach (ctlMessage cm in messageControls)
			{
				cm.Left = 4;
				cm.Width = Width - 8;
				cm.Height = cm.MeasureHeight();
				cm.Top = next;
				next += cm.Height;
			}
			// Setting Height raises Resize again. This check lets that second pass see the height
			// already right and stop, so heightChanged runs only on a real change.
			if (Height != next + 10)
			{
				Height = next + 10;
				heightChanged();
			}
		}

		private void cmdNewMessage_Click(object sender, EventArgs e)
		{
			new frmMessageNew().ShowDialog();
			LoadMessages();
		}

		private void message_ReloadMessages(object sender, EventArgs e)
		{
			LoadMessages();
		}
	}
}
