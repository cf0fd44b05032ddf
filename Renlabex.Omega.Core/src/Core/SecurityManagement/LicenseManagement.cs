/*
 * Turns a dashed hex license string into bytes, decrypts them with Rijndael, and parses the
 * 15-character plaintext into a LicenseInformation that becomes the current license. It also
 * tracks logged-on users by code, with last-seen times, to enforce the concurrent-user limit. The
 * constructor loads the license stored under the licenseCode app setting and ignores it if
 * invalid. UserPing refreshes a user's time and LogOffUser removes the user. HasFreeUsers drops
 * entries older than six minutes before comparing the count with the license limit. InstallLicense
 * validates a code, saves it to settings and, for demo licenses, records an expiry setting once.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using Renlabex.Omega.Controls.Core.SecurityManagement;
using System.Collections;
using System.Collections.Generic;

namespace Renlabex.Omega.Core.SecurityManagement
{
    public class LicenseManagement
    {
        /// <summary>
        /// Static, so the demo flag of the last successfully parsed license is shared by all
        /// instances through IsDemo.
        /// </summary>
        static bool isDemo = false;
        LicenseInformation currentLicense;
        /// <summary>
        /// Maps a user code to the last time UserPing saw that user.
        /// </summary>
        Dictionary<String, DateTime> usersLoggedOn = new Dictionary<string, DateTime>();

        public LicenseManagement()
        {
            System.Configuration.Configuration conf = SettingManager.Conf;

            if (conf.AppSettings.Settings["licenseCode"] != null)
            {
                try
                {
                    ReadLicense(conf.AppSettings.Settings["licenseCode"].Value);
                }
                catch (LicenseInvalidException)
                {
                }
            }
        }

        public static bool IsDemo
        {
            get { return LicenseManagement.isDemo; }
        }

        /// <summary>
        /// reads the license code as a string
        /// </summary>
        public void ReadLicense(string license)
        {
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                // Dashes only separate groups. Removing them leaves pairs of hex digits: "0A1B-2C"
                // becomes "0A1B2C", giving bytes 0x0A, 0x1B and 0x2C.
                license = license.Replace("-", "");

                if (string.IsNullOrEmpty(license))
                    throw new LicenseInvalidException();

                // convert string to array of bytes
                byte[] encrypted = new byte[license.Length / 2];

                int i = 0;

                // Stops before the last character, so an odd trailing digit is ignored and the
                // loop fills exactly Length/2 bytes.
                for (; i < license.Length - 1; i += 2)
                {
                    string value = license.Substring(i, 2);
                    encrypted[i / 2] = byte.Parse(value, System.Globalization.NumberStyles.HexNumber);
                }

                string VKEY = "IV_PLACEHOLDER__";
                string KEY = "KEY_PLACEHOLDER_KEY_PLACEHOLDER_";

                RijndaelManaged cryptoProvider = new RijndaelManaged();
                ICryptoTransform decryptor = cryptoProvider.CreateDecryptor(encoding.GetBytes(KEY), encoding.GetBytes(VKEY));
                MemoryStream input = new MemoryStream();

                CryptoStream stream = new CryptoStream(input, decryptor, CryptoStreamMode.Write);
                stream.Write(encrypted, 0, encrypted.Length);
                // FlushFinalBlock processes the final block and strips padding. Bad input surfaces
                // here as a CryptographicException, which the outer catch converts.
                stream.FlushFinalBlock();

                string licenseCode = encoding.GetString(input.ToArray());

                // Fixed layout: 0-4 installation ID, 5-6 product, 7-8 version, 9-11 concurrent
                // users, 12-13 max connections, 14 demo flag ("1" means demo).
                if (licenseCode.Length != 15)
                {
                    throw new LicenseInvalidException();
                }

                LicenseInformation information = new LicenseInformation();
                information.LicenseCode = licenseCode;
                information.InstallationID = licenseCode.Substring(0, 5).Trim();
                information.Product = licenseCode.Substring(5, 2).Trim();
                information.Version = licenseCode.Substring(7, 2).Trim();

                try
                {
                    information.ConcurrentUsers = int.Parse(licenseCode.Substring(9, 3).Trim());
                }
                catch (FormatException)
                {
                    throw new LicenseInvalidException();
                }

                int connections = 0; 
                
                try
                {
                    connections = int.Parse(licenseCode.Substring(12, 2).Trim());
                }
                catch (FormatException)
                {
                    throw new LicenseInvalidException();
                }

                // A zero connection count is rejected, but a zero concurrent-user count is
                // accepted.
                if (connections == 0)
                    throw new LicenseInvalidException();

                information.MaxConnections = connections;
                information.IsDemo = (licenseCode.Substring(14, 1) == "1" ? true : false);
                // The static flag and currentLicense change only after every field has parsed, so
                // a failed read leaves the previous license in place.
                isDemo = information.IsDemo;


                currentLicense = information;
            }
            catch (CryptographicException)
            {
                throw new LicenseInvalidException();
            }
            catch (FormatException)
            {
                throw new LicenseInvalidException();
            }
            catch (IndexOutOfRangeException)
            {
                throw new LicenseInvalidException();
            }
        }

        public LicenseInformation CurrentLicense
        {
            get { return currentLicense; }
        }

        /// <summary>
        /// Adds or refreshes the user's timestamp. Any exception raised while doing so is
        /// swallowed.
        /// </summary>
        internal void UserPing(SecurityUser user)
        {
            try
            {
                if (!usersLoggedOn.ContainsKey(user.Code))
                {
                    usersLoggedOn.Add(user.Code, DateTime.Now);
                }
                else
                {
                    usersLoggedOn[user.Code] = DateTime.Now;
                }
            }
            catch (Exception)
            { 
            }
        }

        internal void LogOffUser(SecurityUser user)
        {
            if (usersLoggedOn.ContainsKey(user.Code))
                usersLoggedOn.Remove(user.Code);
        }

        internal bool HasFreeUsers()
        {
            // Without a license no user slot is free.
            if (currentLicense == null)
                return false;
            else{
                PurgeStaleUsers();
                // Example: with a limit of 5 and five recent entries this returns false. Once one
                // entry is older than six minutes it is purged, and the result becomes true.
                return currentLicense.ConcurrentUsers > usersLoggedOn.Count;
            }
        }

        /// <summary>
        /// Makes PurgeStaleUsers return at once if it is entered again while already running.
        /// </summary>
        bool purging = false;

        private void PurgeStaleUsers()
        {
            if (purging)
                return;

            purging = true;

            // Keys are collected first and removed in a second pass because a Dictionary cannot be
            // modified while it is being enumerated.
            ArrayList moveables = new ArrayList();
            
            foreach (KeyValuePair<String, DateTime> item in usersLoggedOn)
            {
                // An entry is stale when its last ping is more than six minutes before now.
                if (item.Value < DateTime.Now.AddMinutes(-6))
                {
                    moveables.Add(item.Key);
                }
            }

            foreach (String item in moveables)
            {
                usersLoggedOn.Remove(item);
            }

            purging = false;
        }

        public int InstallLicense(string licenseCode)
        {
            try
            {
                ReadLicense(licenseCode);
            }
            catch (LicenseInvalidException)
            {
                // An invalid code returns 0. Otherwise the method returns the licensed
                // concurrent-user count.
                return 0;
            }

            if (currentLicense != null)
            {
                // save current license
                SettingManager.Conf.AppSettings.Settings.Remove("licenseCode");
                SettingManager.Conf.AppSettings.Settings.Add("licenseCode", licenseCode);
                SettingManager.SaveSettings();

                if (currentLicense.IsDemo)
                {
                    string expirationDate = SettingManager.ReturnDbSetting("expires", "");
                
                    // The expiry is written only when none exists, so installing a demo license
                    // again does not push the date further out.
                    if (expirationDate == "")
                    {
                        // no expiry date found yet, set it to 60 days from now
                        SettingManager.SetDbSetting("expires", DateTime.Now.AddDays(60).ToShortDateString());
                    }
                }
            }

            return currentLicense.ConcurrentUsers;
        }
    }

}
