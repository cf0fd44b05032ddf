/*
 * Holds a four-part file version and the file's name, read by FromFile from a file's version
 * resource, and orders versions part by part. CompareTo checks major, then minor, build and
 * revision, returning at the first part that differs.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Renlabex.Omega.Core.General
{
    [Serializable]
    public class VersionDetail : IComparable
    {
        public int major;
        public int minor;
        public int build;
        public int revision;
        public string assemblyName = "";

        public VersionDetail() { }
        public static VersionDetail FromFile(string filePath)
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(filePath);
            VersionDetail versionDetail = new VersionDetail();
            versionDetail.assemblyName = Path.GetFileName(fvi.FileName);
            versionDetail.major = fvi.FileMajorPart;
            versionDetail.minor = fvi.FileMinorPart;
            versionDetail.build = fvi.FileBuildPart;
            // The revision comes from the file's private part.
            versionDetail.revision = fvi.FilePrivatePart;
            return versionDetail;
        }

        public int CompareTo(object obj)
        {
            // A null argument also throws here, because null is never a VersionDetail.
            if (!(obj is VersionDetail))
                throw new ArgumentException();
            VersionDetail compareVersion = obj as VersionDetail;
            if (major < compareVersion.major) return -1;
            if (major > compareVersion.major) return 1;
            if (minor < compareVersion.minor) return -1;
            if (minor > compareVersion.minor) return 1;
            if (build < compareVersion.build) return -1;
            if (build > compareVersion.build) return 1;
            if (revision < compareVersion.revision) return -1;
            if (revision > compareVersion.revision) return 1;
            return 0;
        }
    }
}
