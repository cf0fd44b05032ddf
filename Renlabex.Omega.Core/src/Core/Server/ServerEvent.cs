/*
 * Wraps a parameterless notification event in a remotable object; Callback raises it for all
 * subscribers, or does nothing when none are attached.
 */
using System;

using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Core.Server
{
    [Serializable]
    public class ServerEvent : MarshalByRefObject
    {
        public event NotificationHandler ServerEventRaised;
        
        public ServerEvent() { }

        public void Callback()
        {
            if (ServerEventRaised != null)
                ServerEventRaised();
        }
    }
}
