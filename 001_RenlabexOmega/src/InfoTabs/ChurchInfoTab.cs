using System;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.InfoTabs
{
	/// <summary>
	/// An edit tab of a church record whose changes may also apply to the rest of the family
	/// (the tab says so through HasFamilyChanges). Abstract, so that the record wizard's search
	/// for InfoTab types finds only the real tabs.
	/// </summary>
	public abstract class ChurchInfoTab : InfoTab
	{
		private bool hasFamilyChanges = false;

		/// <summary>True when saving this tab also changes the other family members.</summary>
		public bool HasFamilyChanges
		{
			get { return hasFamilyChanges; }
			set { hasFamilyChanges = value; }
		}

		/// <summary>
		/// Carries the tab's changes to the family. The tabs do this as they save, so by default
		/// this only records that no family changes remain outstanding.
		/// </summary>
		public virtual void MakeFamilyChanges()
		{
			hasFamilyChanges = false;
		}
	}
}
