using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	public class InfoTab : System.Windows.Forms.UserControl
	{
		private string title;
		private string description;
		private Image iconImage;
		private System.ComponentModel.IContainer components = null;
		private int priority = 0;						//for use by containers
		/// <summary>
		/// Defaults to All, so the tab belongs to every context until a container narrows it.
		/// </summary>
		private Denominations denominations = Denominations.All;	//for use by containers
		/// <summary>
		/// The empty default leaves the tab permitted until a code is assigned.
		/// </summary>
		private string securityCode = "";

		public InfoTab()
		{
			InitializeComponent();

		}
		/// <summary>
		/// Overridable or virtual method that implements some loading and should 
		/// stop before recieveing the actual id representing their record.
		/// To be implemented in derived class.
		/// </summary>
		public virtual void New(){}
		/// <summary>
		/// Overridable or virtual method that implements some loading and should 
		/// stop before recieveing the actual id representing their record.
		/// To be implemented in derived class.
		/// </summary>
		/// <param name="noFamily">If a tab has a group records function then introduced</param>
		public virtual void New(bool noFamily){}
		/// <summary>
		/// overridable or virtual method that implements the saving method.
		/// To be implemented in derived class.
		/// </summary>
		public virtual void Save(){}
		/// <summary>
		/// Overridable or virtual method that implements loading of the derived
		/// class by id and is expected to model correctly.
		/// To be implemented in derived class.
		/// </summary>
		/// <param name="recordID">String being the tabs unique id.</param>
		public virtual void LoadRecord(string recordID){}
		/// <summary>
		/// Overridable or virtual method expected to enforce design mode 
		/// formatting (ie. Label setting and enabling/disabling of controls)
		/// </summary>
		public virtual void ModelRecord(string recordID){}
		/// <summary>
		/// Integer representing the index of the tab control placement
		/// </summary>
		public int Priority
		{
			get{return priority;}
			set{priority = value;}
		}
		/// <summary>
		/// Enumerator used for referesh purposes and to determine which tabs
		/// to load based on the context of where they reside in relation
		/// to a control.
		/// </summary>
		public Denominations Denominations
		{
			get{return denominations;}
			set{denominations = value;}
		}
		/// <summary>
		/// Found in derived classes, to be set in designer. This is exclusively used for utility tabs
		/// at this moment and subsequently saves in the database the security code associated with
		/// each tab
		/// </summary>
		public string SecurityCode
		{
			get{return securityCode;}
			set{securityCode = value;}
		}
		/// <summary>
		/// When called returns true if no security code is found or if
		/// the current instatiated user object has the privilage required.
		/// The first three letters are unique, this determines who gets
		/// what privileges and should be respected.
		/// </summary>
		public bool IsPermitted
		{
			get
			{
				// Only an empty string skips the check, so a tab with no code is shown to
				// everyone. A null code set through SecurityCode still goes to the privilege test.
				if(securityCode == "")
					return true;

				//If anythinbg but 1000 then access is denied for sure
				if( SecurityManager.TestPrivilege(securityCode, SecurityManager.CurrentUser).Code != "1000" )
					return false;

				return true;

			}
		}
		/// <summary>
		/// Make sure overridden if only some of the record types are supported so
		/// that when tabs are added they cannot throw a null reference exception 
		/// because a tabs table returns 0 records.
		/// </summary>
		public virtual string[] SupportedRecordTypes
		{
			// Builds a new array on each call, so a caller that changes it does not affect other
			// callers. The default claims all three types.
			get{return new string[]{"1", "2", "3"};}
		}
		/// <summary>
		/// Sets or gets the title of each tab
		/// </summary>
		public string Title
		{
			set{title = value;}
			get{return title;}
		}
		/// <summary>
		/// Sets or gets the description of each tab suitable for help.
		/// </summary>
		public string Description
		{
			set{description = value;}
			get{return description;}
		}
		/// <summary>
		/// Image to be displayed on the tab itself.
		/// </summary>
		public Image IconImage
		{
			set
			{
				iconImage = value;
				// Repaints the control so the new icon is picked up.
				this.Invalidate();
			}
			get{return iconImage;}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			// Base disposal runs after the designer container has been released.
			base.Dispose( disposing );
		}
		/// <summary>
		/// Base is not called, so no default painting happens and Paint handlers attached to this
		/// control are not raised.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

		}
	}
}
