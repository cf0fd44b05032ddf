/*
 * Serializable result of an update query: availability, version, release date and a communication
 * error flag.
 */
using System;

namespace Renlabex.Omega.Core.General
{
    [Serializable]
    public struct UpdateInfo 
	{
		public bool isUpdateAvailable;
		public string versionNumber;
		public DateTime dateReleased;
        public bool communicationError;
 	}
}
