/*
 * Shows the stored license code, concurrent-user count and product name, and lets the user install
 * a new code. On load the code is read from the app settings, and the count comes from the server
 * connection when one exists, otherwise from the local license. Installing goes through the server
 * or the local license management, and a nonzero returned count marks success and sets
 * NewLicenseInstalled.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core.SecurityManagement;

namespace Renlabex.Omega
{
	public partial class frmLicense : OmegaBaseForm
	{
		/// <summary>
		/// Set to true only after a successful install in cmdInstall_Click and read through
		/// NewLicenseInstalled.
		/// </summary>
		private bool newLicenseInstalled;

		public frmLicense()
		{
			InitializeComponent();
			this.Load += new EventHandler(frmLicense_Load);
		}

		private void frmLicense_Load(object sender, EventArgs e)
		{
			string licenseCode = "";

			// The settings indexer gives null for an absent key, so this check keeps licenseCode
			// as "" instead of reading Value from a missing entry.
			if (SettingManager.Conf.AppSettings.Settings["licenseCode"] != null)
			{
				licenseCode = SettingManager.Conf.AppSettings.Settings["licenseCode"].Value;
			}

			// Determine if there is a license installed
			if (string.IsNullOrEmpty(licenseCode))
			{
				this.lblConcurrent.Text = "No License Installed";
				this.lblLicense.Text = "No License Installed";
			}
			else
			{
				lblLicense.Text = licenseCode;

				IServerCommunication comm = Managers.ServerCommunication;
				LicenseManagement lm = new LicenseManagement();

				if (comm == null)
				{
					// Try locally
					if (lm.CurrentLicense == null)
					{
						lblConcurrent.Text = "License Invalid!";
					}
					else
					{
						lblConcurrent.Text = lm.CurrentLicense.ConcurrentUsers.ToString();
						DetermineProduct(lm.CurrentLicense.Product);
					}
				}
				else
				{
					// Display
					lblConcurrent.Text = Managers.ServerCommunication.ConcurrentUsers.ToString();
					DetermineProduct(lm.CurrentLicense.Product);
				}
			}
		}

		private void DetermineProduct(string code)
		{
			// Matching ignores case: "CA" lowers to "ca" and shows the Church Edition + Accounts
			// name, while any unlisted code shows "Unknown".
			switch (code.ToLower())
			{
				case "oa":
					this.lblProduct.Text = "Omega Accounts";
					break;
				case "ca":
					this.lblProduct.Text = "Omega Church Edition + Accounts";
					break;
				case "cn":
					this.lblProduct.Text = "Omega Church Edition - No Accounts";
					break;
				case "cy":
					this.lblProduct.Text = "Omega Charity Edition";
					break;
				default:
					this.lblProduct.Text = "Unknown";
					break;
			}
		}

		public bool NewLicenseInstalled
		{
			get
			{
				return newLicenseInstalled;
			}
			set
			{
				newLicenseInstalled = value;
			}
		}

		private void cmdInstall_Click(object sender, EventArgs e)
		{
			IServerCommunication comm = Managers.ServerCommunication;
			int concurrent = 0;
			LicenseManagement lm = new LicenseManagement();

			if (comm == null)
			{
				concurrent = lm.InstallLicense(this.txtLicense.Text);
			}
			else
			{
				concurrent = Managers.ServerCommunication.InstallLicense(this.txtLicense.Text);
			}
			
			// A returned count of zero counts as a rejected code, and the displayed license
			// details stay as they were so the user can retype.
			if (concurrent == 0)
			{
				MessageBox.Show("This license is invalid. Please check your typing and try again.", "License Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			else
			{
				this.DetermineProduct(lm.CurrentLicense.Product);
				this.lblConcurrent.Text = concurrent.ToString();
				this.lblLicense.Text = this.txtLicense.Text;
				// The box is cleared only after lblLicense has copied its text.
				this.txtLicense.Text = "";

				newLicenseInstalled = true;
			}
		}
	}
}
