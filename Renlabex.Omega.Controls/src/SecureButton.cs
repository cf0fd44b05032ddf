/*
 * A button that checks a privilege through SecurityManager before letting a click through. When
 * SecurityFunction is empty it acts as a plain button; otherwise the current user's result decides
 * whether Click is raised or DeniedMessage is shown.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    public class SecureButton : System.Windows.Forms.Button
    {
        private System.ComponentModel.Container components = null;

        public SecureButton() 
        {
            InitializeComponent();
        }

        // allows the user to select the security function if there is one
        private String security_function;

        /// <summary>
        /// Being browsable in the Accessibility category lets the function be set in the designer.
        /// </summary>
        [System.ComponentModel.Category( "Accessibility" )]
        [System.ComponentModel.Browsable( true )]
        public String SecurityFunction
        {
            get
            {
                return security_function;
            }
            set
            {
                security_function = value;
            }
        }

        // message to display if no access to button
        private string denied_message = "You do not have sufficient privileges to access this function.";

        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Category( "Accessibility" )]
        public string DeniedMessage
        {
            get
            {
                return denied_message;
            }
            set
            {
                denied_message = value;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
        {
            base.OnPaint( pe );
        }

        protected override void OnClick( System.EventArgs e )
        {
            // A null or empty function means no privilege is required.
            if ( security_function == null || security_function == "" )
            {
                base.OnClick( e );
                return;
            }

            // Only a result Code of "1000" lets the click through. Any other code shows
            // DeniedMessage and skips base.OnClick, so Click handlers never run.
            if ( SecurityManager.TestPrivilege( security_function, SecurityManager.CurrentUser ).Code != "1000" )
            {
                MessageBox.Show( denied_message, "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else
            {
                // base.OnClick raises Click and applies any DialogResult set on the button to its
                // form.
                base.OnClick( e );
                return;
            }
        }
    }

}
