using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Remoting;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Core.SecurityManagement;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core.Server;

using Renlabex.Omega.Controls.Core.Configuration;

namespace Renlabex.Omega.Controls.Core.Server
{
	using static Renlabex.Omega.Core.Managers;
    public class InstanceFactory
    {
        public void StartInstances()
        {
            List<InstanceSettings> instances = InstanceSettings.GetAllInstanceSettings;
            foreach (InstanceSettings setting in instances)
            {
                if (setting.Serve)
                {
                }
            }
        }


    }
}
