/*
 * Serializable snapshot of a remote update: whether it is running, percent done and current step.
 */
using System;

namespace Renlabex.Omega.Core.General
{
    [Serializable]
	public struct RemoteUpdateStatus 
	{
        public bool inProgress;
        public int percentComplete;
        public string currentAction;
	}
}
