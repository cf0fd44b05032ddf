/*
 * Models an update step between two versions, set from version strings and parsed into
 * System.Version. Subclasses override Process to do the work. The class is also its own IComparer,
 * so a collection of scripts can be sorted by target version.
 */
using System;
using System.Collections;

namespace Renlabex.Omega.Controls.Core.General
{
    /// <summary>
    /// Summary description for Update.
    /// </summary>
    public abstract class UpdateScript : IComparer
    {
        private Version from;
        private Version to;

        public string From
        {
            get
            {
                return from.ToString();
            }
            set
            {
                // Parsing happens here, so a string that is not two to four numeric parts throws
                // on assignment rather than later during comparison.
                from = new Version(value);
            }
        }

        public Version FromVersion
        {
            get
            {
                return from;
            }
        }

        public Version ToVersion
        {
            get
            {
                return to;
            }
        }

        public string To
        {
            get
            {
                return to.ToString();
            }
            set
            {
                to = new Version(value);
            }
        }

        public virtual bool Process()
        {
            return true;
        }

        #region IComparer Members

        /// <summary>
        /// Orders by ToVersion only, and FromVersion plays no part. Version compares each part
        /// numerically, so "1.10" sorts after "1.2".
        /// </summary>
        public int Compare(object x, object y)
        {
            UpdateScript xScript = x as UpdateScript;
            UpdateScript yScript = y as UpdateScript;
            if (xScript.ToVersion > yScript.ToVersion)
            {
                return 1;
            }
            else
                if (xScript.ToVersion < yScript.ToVersion)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
        }

        #endregion
    }
}
