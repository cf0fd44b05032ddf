using System;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.InfoTabs
{
	/// <summary>
	/// Base of the church edition's record-edit tabs. It is abstract so that the edit form, which
	/// builds every InfoTab subclass it finds, builds only the real tabs.
	/// </summary>
	public abstract class ChurchInfoTab : InfoTab
	{
		private bool hasFamilyChanges = false;

		/// <summary>
		/// Set on tabs whose changes are also made to the other members of the record's family.
		/// </summary>
		public bool HasFamilyChanges
		{
			get { return hasFamilyChanges; }
			set { hasFamilyChanges = value; }
		}

		/// <summary>
		/// Makes this tab's changes to the family: the tabs that have family changes make them in
		/// Save, so by default this saves the tab when it has any.
		/// </summary>
		public virtual void MakeFamilyChanges()
		{
			if (hasFamilyChanges)
				Save();
		}
	}
}
