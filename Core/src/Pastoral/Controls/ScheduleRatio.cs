/*
 * Holds one staff entry's in-use flag, ratio, surname and district as plain values.
 */
namespace Renlabex.Omega.Pastoral.Controls
{
	public class ScheduleRatio
	{
		private bool inUse = true;
		private string staffId = "";
		private string ratio = "";
		/// <summary>
		/// Unset entries start with surname "Z" and district "999" rather than empty strings.
		/// </summary>
		private string surname = "Z", district = "999";

		public ScheduleRatio()
		{
		}

		public bool InUse
		{
			get { return inUse; }
			set { inUse = value; }
		}

		public string StaffID
		{
			get { return staffId; }
			set { staffId = value; }
		}

		public string Ratio
		{
			get { return ratio; }
			set { ratio = value; }
		}

		public string Surname
		{
			get { return surname; }
			set { surname = value; }
		}

		public string District
		{
			get { return district; }
			set { district = value; }
		}
	}
}
