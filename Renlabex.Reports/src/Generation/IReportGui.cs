namespace Renlabex.Reports.Generation
{
	/// <summary>
	/// Settings objects that have a user interface: move values between the controls and the
	/// serializable settings.
	/// </summary>
	public interface IReportGui
	{
		void SynchronizeToSettings();
		void SynchronizeToControls();
	}
}
