using System;

namespace Renlabex.Omega.Pastoral.Controls
{
	/// <summary>A share of a schedule bounded by surname, compared in capitals.</summary>
	public class Surname : SettingControl
	{
		public Surname()
		{
			txtValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
		}
	}
}
