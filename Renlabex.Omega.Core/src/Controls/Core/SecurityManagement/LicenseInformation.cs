using System;

namespace Renlabex.Omega.Controls.Core.SecurityManagement
{
    /// <summary>
    /// Serializable so an instance can be passed by value, for example across the .NET Remoting
    /// boundary the application uses.
    /// </summary>
    [Serializable()]
    public class LicenseInformation
    {
        #region Member variables

        private string licenseCode;
        private string product;
        private string version;
        private int concurrentUsers;
        private string installationId;
        private bool isDemo;
        /// <summary>
        /// Starts at one, so a license that never sets MaxConnections still allows a single
        /// connection. The other counts start at zero.
        /// </summary>
        private int maxConnections = 1;

        #endregion

        #region Properties

        /// <summary>
        /// The number of concurrent connections supported by this license
        /// </summary>
        public int MaxConnections
        {
            get { return maxConnections; }
            set { maxConnections = value; }
        }

        /// <summary>
        /// The license code for the purchased license
        /// </summary>
        public string LicenseCode
        {
            get { return licenseCode; }
            set { licenseCode = value; }
        }

        /// <summary>
        /// The product or sku name
        /// </summary>
        public string Product
        {
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// The software version (e.g. 2.0)
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// The number of concurrent users restriction
        /// </summary>
        public int ConcurrentUsers
        {
            get { return concurrentUsers; }
            set { concurrentUsers = value; }
        }

        /// <summary>
        /// The Installation ID
        /// </summary>
        public string InstallationID
        {
            get { return installationId; }
            set { installationId = value; }
        }

        /// <summary>
        /// Whether the license is a demonstration license
        /// </summary>
        public bool IsDemo
        {
            get { return isDemo; }
            set { isDemo = value; }
        }

        #endregion
    }
}
