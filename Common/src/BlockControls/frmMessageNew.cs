/*
 * Shows a borderless dialog for logging a message to a chosen user, and defines a plain class
 * holding one message's fields. The form's constructor fills the type and recipient lists from two
 * database queries. Each list shows a name column and returns a code column as its value. Pressing
 * OK copies the selected codes, the typed body, the current user's code and the local time into a
 * new tblMessage record, saves it and closes the dialog. Cancel only closes.
 */
using Renlabex.Omega.Core;

namespace Renlabex.Omega.BlockControls

{
	using static Renlabex.Omega.Core.Managers;
    using Renlabex.Omega.Controls;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmMessageNew : Form
    {
        private Button cmdOK;
        private Button cmdCancel;
        private ComboBox message_type;
        private Label label2;
        private Label label4;
        private ComboBox user_code;
        private TextBox message_body;
        private ScreenPanel screenPanel1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public frmMessageNew()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Only types flagged as allowed are offered, sorted by name. DisplayMember and
            // ValueMember are set before DataSource, so the binding uses these columns from the
            // start.
            DataTable dt = DataManager.Query("SELECT message_type, message_type_name FROM tblMessageType WHERE message_allowed = 1 ORDER BY message_type_name");
            message_type.DisplayMember = "message_type_name";
            message_type.ValueMember = "message_type";
            message_type.DataSource = dt;

            // Every user is listed, sorted by name. SelectedValue later yields the user_code of
            // the chosen row, not the displayed name.
            dt = DataManager.Query("SELECT user_code, user_name FROM tblUser ORDER BY user_name");
            user_code.DisplayMember = "user_name";
            user_code.ValueMember = "user_code";
            user_code.DataSource = dt;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.message_body = new TextBox();
            this.user_code = new ComboBox();
            this.message_type = new ComboBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.screenPanel1 = new ScreenPanel();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.cmdOK.FlatStyle = FlatStyle.Popup;
            this.cmdOK.Image = Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new Point(54, 234);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(80, 24);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "    OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.FlatStyle = FlatStyle.Popup;
            this.cmdCancel.Image = Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new Point(140, 234);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(88, 24);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "    Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // message_body
            // 
            this.message_body.Anchor = (((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.message_body.BorderStyle = BorderStyle.FixedSingle;
            this.message_body.Location = new Point(13, 136);
            this.message_body.Multiline = true;
            this.message_body.Name = "message_body";
            this.message_body.Size = new Size(215, 86);
            this.message_body.TabIndex = 2;
            // 
            // user_code
            // 
            this.user_code.Location = new Point(13, 104);
            this.user_code.Name = "user_code";
            this.user_code.Size = new Size(216, 21);
            this.user_code.TabIndex = 1;
            // 
            // message_type
            // 
            this.message_type.Location = new Point(13, 56);
            this.message_type.Name = "message_type";
            this.message_type.Size = new Size(216, 21);
            this.message_type.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(13, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(104, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "Type:";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new Point(13, 87);
            this.label4.Name = "label4";
            this.label4.Size = new Size(200, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Who is the message for:";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // screenPanel1
            // 
            this.screenPanel1.BackColor = Color.WhiteSmoke;
            this.screenPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.screenPanel1.Controls.Add(this.cmdOK);
            this.screenPanel1.Controls.Add(this.message_body);
            this.screenPanel1.Controls.Add(this.cmdCancel);
            this.screenPanel1.Controls.Add(this.user_code);
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Controls.Add(this.message_type);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Dock = DockStyle.Fill;
            this.screenPanel1.Icon = Properties.Resources.mail_new_shadow_24;
            this.screenPanel1.Location = new Point(0, 0);
            this.screenPanel1.Name = "screenPanel1";
            this.screenPanel1.ScreenName = "Log a Message";
            this.screenPanel1.Size = new Size(246, 272);
            this.screenPanel1.TabIndex = 8;
            // 
            // frmMessageNew
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(246, 272);
            this.Controls.Add(this.screenPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmMessageNew";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmMessageNew";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The table is looked up by name each time OK is pressed, before the selections are
            // checked.
            Table t = RelationshipManager.Tables["tblMessage"];
            // Both lists must have a selection. An empty query leaves SelectedValue null; the
            // dialog then stays open and nothing is saved.
            if (message_type.SelectedValue == null || user_code.SelectedValue == null)
                return;
            // The assignments below all go through CurrentRow, so NewRecord has to run first to
            // start the row they fill. Save then writes that row.
            t.NewRecord();
            t.CurrentRow["message_type"] = message_type.SelectedValue.ToString();
            t.CurrentRow["user_code"] = user_code.SelectedValue.ToString();
            t.CurrentRow["message_body"] = message_body.Text;
            // The sender is always the logged-in user rather than a choice on the form, and the
            // time is local, taken when OK is pressed.
            t.CurrentRow["user_code_from"] = CurrentUser.Code;
            t.CurrentRow["message_time"] = DateTime.Now;
            t.Save();
            // Close runs only after Save returns. If Save throws, the exception leaves the handler
            // and the dialog stays open.
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

	/// <summary>
	/// Holds one message's fields. Nothing in the class reads or writes the database, and each
	/// settable property stores exactly what is assigned.
	/// </summary>
	public class Message
	{
		#region Public Methods
		private String s_messageID;
		private String s_messageType;
		private String s_messageTypeName;
		private String s_userCode;
		private String s_userCodeFrom;
		private String s_userCodeFromName;
		private String s_messageBody;
		private DateTime d_messageTime;

			/// <summary>
			/// Message ID
			/// </summary>
		public String MessageID
		{
			get{return s_messageID;}
			set{s_messageID = value;}
		}
			/// <summary>
			/// Message Type
			/// </summary>
		public String MessageType
		{
			get{return s_messageType;}
			set{s_messageType = value;}
		}
			/// <summary>
			/// Message Type Name
			/// </summary>
		public String MessageTypeName
		{
			get{return s_messageTypeName;}
			set{s_messageTypeName = value;}
		}
			/// <summary>
			/// User Code
			/// </summary>
		public String UserCode
		{
			get{return s_userCode;}
			set{s_userCode = value;}
		}
			/// <summary>
			/// User Code From
			/// </summary>
		public String UserCodeFrom
		{
			get{return s_userCodeFrom;}
			set{s_userCodeFrom = value;}
		}
			/// <summary>
			/// User Code From Name
			/// </summary>
		public String UserCodeFromName
		{
			get{return s_userCodeFromName;}
			set{s_userCodeFromName = value;}
		}
			/// <summary>
			/// Message Body Short
			/// </summary>
		public String MessageBodyShort
		{
			get
			{
				// A body over 40 characters is cut to its first 40 plus three dots, so a
				// 50-character body shows as 43 characters. A body of 40 or fewer characters comes
				// back whole.
				if (s_messageBody.Length > 40)
					return s_messageBody.Substring(0, 40) + "...";
			    return s_messageBody;
			}
		}
			/// <summary>
			/// Message Body
			/// </summary>
		public String MessageBody
		{
			get{return s_messageBody;}
			set{s_messageBody = value;}
		}
			/// <summary>
			/// Message Time
			/// </summary>
		public DateTime MessageTime
		{
			get{return d_messageTime;}
			set{d_messageTime = value;}
		}

     		/// <summary>
		///Constructor.
		/// </summary>
		public Message()
		{
		}	
     		/// <summary>
		///Constructor.
		/// </summary>
		/// <param name="MessageID">MessageID.</param>
		public Message(String MessageID)
		{
		}	

		#endregion
	}
}
