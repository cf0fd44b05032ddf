using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlabex.Controls.IconList;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// A page of the Options dialog (frmApplicationConfig), which finds every subclass by
	/// reflection, lists the permitted ones by Priority and docks the chosen one.
	/// </summary>
	public class ConfigurationTool : UserControl
	{
		private string title = "";
		private string description = "";
		private int priority = 0;
		private string securityCode = "";

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Place in the tool list; lower comes first.
		/// </summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public string SecurityCode
		{
			get { return securityCode; }
			set { securityCode = value; }
		}

		/// <summary>
		/// The entry shown for this tool in the tool list; its Reference is the tool.
		/// </summary>
		public virtual SmallIconListItem SmallIconListItem
		{
			get
			{
				SmallIconListItem item = new SmallIconListItem();
				item.Title = title;
				item.Description = description;
				item.Reference = this;
				return item;
			}
		}

		/// <summary>
		/// True when the tool has no security code or the current user holds it.
		/// </summary>
		public virtual bool Permitted
		{
			get
			{
				if (string.IsNullOrEmpty(securityCode))
					return true;
				return SecurityManager.TestPrivilege(securityCode, CurrentUser).Code == "1000";
			}
		}
	}

	/// <summary>
	/// Orders configuration tools by Priority.
	/// </summary>
	public class ConfigurationToolComparer : IComparer<ConfigurationTool>
	{
		public int Compare(ConfigurationTool x, ConfigurationTool y)
		{
			return x.Priority.CompareTo(y.Priority);
		}
	}
}
