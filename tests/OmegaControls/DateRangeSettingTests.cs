using System;
using Omega.Tests.OmegaCore;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.OmegaControls
{
	/// <summary>
	/// The date range of the report screens, as their queries take it: on or after StartDate and
	/// on or before EndDate.
	/// </summary>
	public class DateRangeSettingTests : IClassFixture<ManifestFixture>
	{
		public DateRangeSettingTests(ManifestFixture fixture)
		{
			// As the client starts (the licence check stops the in-process server early).
			if (!Managers.Connected) Managers.InitializeClient();
		}

		[Fact]
		public void ADayPresetTakesRecordsLaterThatDay()
		{
			DateTime day = new DateTime(2026, 3, 1);
			using (DateRangeSetting setting = new DateRangeSetting())
			{
				setting.DateValues = new DateRangeValues { dateType = "Single Date", fromDate = day };
				Assert.Equal(day, setting.StartDate);
				Assert.True(setting.EndDate >= day.AddHours(14.5) && setting.EndDate < day.AddDays(1));

				setting.DateValues = new DateRangeValues { dateType = "Today" };
				Assert.True(setting.EndDate >= DateTime.Today.AddHours(14.5) && setting.EndDate < DateTime.Today.AddDays(1));
			}
		}
	}
}
