/*
 * Starts one server for each configured instance marked to serve, and keeps every started server
 * in a list held by the factory. Nothing in the loop checks that list, so a second StartInstances
 * call starts another server for each serving instance.
 */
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
        /// <summary>
        /// The servers started, one for each instance set to serve.
        /// </summary>
        private List<Renlabex.Omega.Server.Server> servers = new List<Renlabex.Omega.Server.Server>();

        public void StartInstances()
        {
            List<InstanceSettings> instances = InstanceSettings.GetAllInstanceSettings;
            foreach (InstanceSettings setting in instances)
            {
                // Instances with Serve false are skipped and get no server.
                if (setting.Serve)
                {
                    Renlabex.Omega.Server.Server server = new Renlabex.Omega.Server.Server();
                    server.StartInstance(setting.Name);
                    servers.Add(server);
                }
            }
        }


    }
}
