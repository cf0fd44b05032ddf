/*
 * Builds and hosts the managers for one instance, either in a client's process or as the network
 * server. StartInstance creates them in a fixed order, keeps them in public static fields and in
 * per-instance fields behind the properties, and pushes the setting, relationship and log managers
 * into Managers. Only in a server executable does it open a TCP remoting channel and publish four
 * managers under the names that the client's Managers getters connect to. Stop withdraws those
 * objects and the channel, and a ReloadModules event rebuilds the metadata.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.ServiceProcess;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Collections;
using System.Reflection;
using System.IO;

namespace Renlabex.Omega.Server
{
	/// <summary>
	/// Contains all manager objects for the server. Is able to be used locally or over a network connection.
	/// </summary>
	public class Server : MarshalByRefObject
	{
		public static RelationshipManager relationshipManager;

		public static LogManager logManager;

		public static ModuleInventory moduleInventory;

		public static SettingManager settingManager;

		public static ServerCommunication serverCommunication;

		public static BackupManager backupManager;
		
		private RelationshipManager p_relationshipManager;
		
		/// <summary>
		/// Gets the relationship manager
		/// </summary>
		public RelationshipManager RelationshipManager
		{
			get { return p_relationshipManager; }
		}

		private LogManager p_logManager;

		/// <summary>
		/// Gets the log manager
		/// </summary>
		public LogManager LogManager
		{
			get { return p_logManager; }
		}

		private Renlabex.Omega.Core.ModuleInventory p_moduleInventory;

		/// <summary>
		/// Gets the module inventory
		/// </summary>
		public ModuleInventory ModuleInventory
		{
			get { return p_moduleInventory; }
		}

		private SettingManager p_settingManager;

		/// <summary>
		/// Gets the setting manager
		/// </summary>
		public SettingManager SettingManager
		{
			get { return p_settingManager; }
		}

		private ServerCommunication p_serverCommunication;
		
		/// <summary>
		/// Gets the server communication
		/// </summary>
		public ServerCommunication ServerCommunication
		{
			get { return p_serverCommunication; }
		}

		private BackupManager p_backupManager;
	
		/// <summary>
		/// Gets the backup manager
		/// </summary>
		public BackupManager BackupManager
		{
			get { 
				return p_backupManager; 
			}
		}

		private System.Runtime.Remoting.Channels.Tcp.TcpChannel channel;
		
		private ArrayList refs = new ArrayList();
		private string instanceName = "";
		
		/// <summary>
		/// Constructs a new instance of the Server class
		/// </summary>
		public Server()
		{
		}
		
		private static Server currentInstance;

		/// <summary>
		/// Returns the currently active instance of the server.
		/// </summary>
		public static Server CurrentInstance
		{
			get { return currentInstance; }
		}

		private ReplicationManager replicationManager;

		private System.Threading.Thread replThread;

		/// <summary>
		/// Starts the server for the specified instance name.
		/// </summary>
		/// <param name="instanceName">The name of the instance to open.</param>
		public void StartInstance(string instanceName)
		{
			this.instanceName = instanceName;
			// Later calls replace the static managers and CurrentInstance, so the most recently
			// started instance is the one they refer to.
			currentInstance = this;
			settingManager = new SettingManager();
			settingManager.InstanceName = instanceName;
			moduleInventory = new ModuleInventory();
			moduleInventory.ReadInventory();
			moduleInventory.MergeModulesXML();
			
			// Managers.SettingManager is assigned before the other managers are built, so it is
			// already in place while they are constructed.
			Managers.SettingManager = settingManager;

			try
			{
				serverCommunication = new ServerCommunication();
			}
			catch (Renlabex.Omega.Controls.Core.SecurityManagement.LicenseInvalidException lx)
			{
				throw lx;
			}
			// we need to know when somebody has installed something
			// so we can reload our metadata.
			serverCommunication.ReloadModules += new EventHandler(serverCommunication_ReloadModules);
			
			relationshipManager = new RelationshipManager();
			// With an empty inventory the table structure is not loaded, and because the field is
			// assigned into Managers below, that getter's own loading never runs.
			if (moduleInventory.Node.Nodes.Count > 0)			
				relationshipManager.LoadTableStructure();
			
			logManager = new LogManager();

			// initiate core managers.
			Renlabex.Omega.Core.Managers.RelationshipManager = relationshipManager;
			Renlabex.Omega.Core.Managers.LogManager = logManager;

			// Runs after Managers has received the relationship and log managers.
			Renlabex.Omega.Core.DataManager.ConsolidateStructure();
			backupManager = new BackupManager();
			backupManager.InvokeBackupSchedulers();

			// set local variables.
			this.p_relationshipManager = relationshipManager;
			this.p_logManager = logManager;
			this.p_moduleInventory = moduleInventory;
			this.p_settingManager = settingManager;
			this.p_serverCommunication = serverCommunication;
			this.p_backupManager = backupManager;

			// True only for the server executables named in Managers.IsServer; an in-process
			// server for a client skips the channel and publishing.
			if (Managers.IsServer)
			{
                // its clients open the served database file themselves: hand out its path in full
                Renlabex.Omega.Controls.Core.Configuration.InstanceSettings served = Renlabex.Omega.Controls.Core.Configuration.InstanceSettings.GetInstanceSettings(instanceName);
                // Path.GetFullPath resolves a relative path against the server process's current
                // directory; an empty path is left unchanged.
                if (served.DbPath != "")
                    served.DbPath = Path.GetFullPath(served.DbPath);
                // setup the class for remoting.
				string configFile = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) + "\\server.config";
				if (File.Exists(configFile))
					RemotingConfiguration.Configure(configFile, false);
            
                // Any parse failure keeps the default: "4801" gives 4801, while an empty or null
                // setting throws inside the try and leaves 4800.
                int port = 4800;
                try
                {
                    port = int.Parse(p_settingManager.CurrentSettings.ServerPort);
                }
                catch (Exception)
                {
                }
                System.Collections.IDictionary props = new System.Collections.Hashtable();
                props["port"] = port;
                // the served instance's omegaServer setting names the address it listens on
                if (!string.IsNullOrEmpty(p_settingManager.CurrentSettings.OmegaServer))
                    props["bindTo"] = p_settingManager.CurrentSettings.OmegaServer;
                props["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider clientProvider = null;
                System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverProvider
                    = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
                serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(
                    props,
                    clientProvider,
                    serverProvider);
                ChannelServices.RegisterChannel(channel, false);
                // The names are the URI suffixes that clients append; the returned ObjRefs are
                // kept in refs until Stop clears it.
                refs.Add(RemotingServices.Marshal(this.SettingManager, "ISettingManager"));
                refs.Add(RemotingServices.Marshal(this.RelationshipManager, "IRelationshipManager"));
                refs.Add(RemotingServices.Marshal(this.LogManager, "ILogManager"));
                refs.Add(RemotingServices.Marshal(this.ServerCommunication, "IServerCommunication"));
			}
            // Replication starts on its own thread in both modes, so StartInstance returns without
            // waiting for ReplicationManager.Start.
            replThread = new Thread(new ThreadStart(StartReplication));
            replThread.Start();
        }

        private void StartReplication()
        {
            replicationManager = new ReplicationManager();
            replicationManager.Start();
        }

		/// <summary>
		/// Stops the currently running instance of the server.
		/// </summary>
		public void Stop()
		{
			// Disconnecting stops further remote calls to the four published objects before the
			// channel stops listening and is unregistered, which frees its port for another start.
			RemotingServices.Disconnect(this.SettingManager);
			RemotingServices.Disconnect(this.RelationshipManager);
			RemotingServices.Disconnect(this.LogManager);
			RemotingServices.Disconnect(this.ServerCommunication);			
			
			refs = null;
			refs = new System.Collections.ArrayList();
			channel.StopListening(null);
			ChannelServices.UnregisterChannel(channel);
			channel = null;
			GC.Collect();
		}

		/// <summary>
		/// Lifetime of this server object
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			// A null lease makes the object live until disconnected, so remoting never releases it
			// after an idle period.
			return null;
		}

		private void serverCommunication_ReloadModules(object sender, EventArgs e)
		{
			// Repeats the startup order: read and merge the inventory, then load the table
			// structure, then consolidate the data structure.
			ModuleInventory.ReadInventory();
			ModuleInventory.MergeModulesXML();
			relationshipManager.LoadTableStructure();
			Renlabex.Omega.Core.DataManager.ConsolidateStructure();
		}
	}
}
