using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.ServiceProcess;
using Renlabex.Omega.Core.Interfaces;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using Renlabex.Omega.Server;
using Renlabex.Omega.Controls.Core;
using Renlabex.Omega.Controls.Core.SecurityManagement;

namespace Renlabex.Omega.Core
{		
	/// <summary>
	/// Provides centralized access to key managers running in the application.
	/// </summary>
	public class Managers
	{
		private static ModuleInventory moduleInventory = null;
		private static string omegaServer;
		private static string serverPort;
		private static bool clientIsStandalone = false;

		public static SecurityUser CurrentUser = null;
		private static Dictionary<string, string> clientPreferences = new Dictionary<string, string>();
		private static Dictionary<string, string> applicationData = new Dictionary<string, string>();
		
		private static Renlabex.Omega.Server.Server standaloneServer;
		public static bool ClientIsStandalone
		{
			get
			{
				return Managers.clientIsStandalone;
			}
			set
			{
				Managers.clientIsStandalone = value;
			}
		}

		public static Dictionary<string, string> ApplicationData
		{
			get
			{
				return Managers.applicationData;
			}
		}

		public static Dictionary<string, string> ClientPreferences
		{
			get
			{
				return Managers.clientPreferences;
			}
		}

		/// <summary>
		/// Gets the connection status.
		/// </summary>
		public static bool Connected
		{
			get
			{
				return (settingManager == null) ? false : true;
			}
		}

		/// <summary>
		/// This method should be called before setting the SettingManager after the server connection
		/// is established.  It attempts to communicate with the server and if it can't it will open
		/// any Omega Server services available on the local machine attempting to establish communication
		/// in a timely manner.  
		/// </summary>
		private static void TestServerAvailable()
		{
			try
			{
				TcpClient client = new TcpClient(Managers.omegaServer, int.Parse(Managers.serverPort));
			}
			catch (SocketException se)
			{
				bool foundWinService = false;
				// error as there is no time... lets start the service.
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
					// now open omw service
					ServiceController[] services = ServiceController.GetServices();
					foreach (ServiceController service in services)
					{
						if (service.ServiceName == "Omega Service")
						{
							foundWinService = true;
							break;
						}
					}
				}
				if (!foundWinService)
				{
					// start task bar driver
					string server = (Path.GetDirectoryName(Application.ExecutablePath) + @"\..\Server\OmegaServerTaskBarDriver.exe").Replace('\\', Path.DirectorySeparatorChar);
					
					if (File.Exists(server))
					{
						Process.Start(server);
						for (int i = 0; i < 15; i++)
						{
							Thread.Sleep(3000);
							try
							{
								TcpClient newClient = new TcpClient(Managers.omegaServer, int.Parse(Managers.serverPort));
								return;
							}
							catch (SocketException)
							{
							}
						}
						// we waited 45 seconds. just let it throw.
						throw new ServerNotAvailableException("The server was not running, TaskBarDriver was started but failed to come up.");
					}
					else
						throw new ServerNotAvailableException("Server is not currently running and the Task Bar Driver could not be found.");
				}
				else
				{
					// this shouldnt take long but we shouldnt wait more than 15 secs.
					// start the windows service.
					ServiceController service = new ServiceController("Omega Service");
					service.Start();
					
					Thread.Sleep(15000);
						try
						{
							TcpClient newClient = new TcpClient(Managers.omegaServer, int.Parse(Managers.serverPort));
						}
						catch (SocketException)
						{
							throw new ServerNotAvailableException("The server was not running, the service was started but failed to come up.");
						}
				}
			}
		}

		/// <summary>
		/// static constructor
		/// </summary>
		static Managers()
		{
			stringLookup = null;
			shortcutManager = null;
			if (!Managers.IsServer)
			{
				if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @"\..\standalone.inf"))
					clientIsStandalone = true;
			}

		}

		/// <summary>
		/// Determines if the current executable is the server
		/// </summary>
		public static bool IsServer
		{
			get
			{
				switch (Path.GetFileName(Application.ExecutablePath).ToLower())
				{
					case "omegaservice.exe":
					case "omegaservertaskbardriver.exe":
					case "omegaserverdriver.exe":
					case "omegaservice.vshost.exe":
					case "omegaservertaskbardriver.vshost.exe":
					case "omegaserverdriver.vshost.exe":						
						return true;
					default:
						return false;
				}
			}
		}
		
		/// <summary>
		/// Initializes the communication and remoting to the server for the client application
		/// </summary>
		public static void InitializeClient()
		{
			Debug.Assert(Renlabex.Omega.Core.SettingManager.Ready, "InitializeClient: The setting manager is not ready. Ensure it has both an application and an instance set before calling this method.");
			Debug.Assert(!IsServer, "InitializeClient: A server should not be calling this method.");

			if (IsServer)
				return;

			//set these to null so they are recreated appropriately when they are accessed.
			dataManager = null;
			settingManager = null;
			serverCommunication = null;
			
			//Create client channel 
			if (Renlabex.Omega.Core.SettingManager.CurrentSettings.DbSource == "OmegaServer")
			{
				// we only need to do this in the case of communicating to the network server.
				// otherwise the standaloneserver class instantiates the classes itself.
				BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
				BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
				serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
				IDictionary props = new System.Collections.Hashtable();
				props["port"] = 0;
				string uniqueChannelName = Guid.NewGuid().ToString();
				props["name"] = uniqueChannelName;
				props["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

				System.Runtime.Remoting.Channels.Tcp.TcpChannel channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(props, clientProvider, serverProvider);
				ChannelServices.RegisterChannel(channel, false);
				
				omegaServer = Renlabex.Omega.Core.SettingManager.CurrentSettings.OmegaServer; 			
				serverPort = Renlabex.Omega.Core.SettingManager.CurrentSettings.ServerPort;

				if (string.IsNullOrEmpty(serverPort))
				{
					serverPort = "4800";
				}			
				
				TestServerAvailable();
			}
			else
			{
				// run standalone tcpserver for any communication done on this machine.
				standaloneServer = new Renlabex.Omega.Server.Server();
				try
				{
					standaloneServer.StartInstance(Renlabex.Omega.Core.SettingManager.InstanceName);
				}
				catch (LicenseInvalidException)
				{
				}
			}
		}

		/// <summary>
		/// Gets an instance of the StringLookup.
		/// </summary>
		public static Renlabex.Omega.Core.General.StringLookup StringLookup
		{
			get
			{
				if (stringLookup == null)
				{
					stringLookup = new Renlabex.Omega.Core.General.StringLookup();
				}
				return stringLookup;
			}
		}
		private static Renlabex.Omega.Core.General.StringLookup stringLookup;
		
		/// <summary>
		/// Gets an instance of the ShortcutManager.
		/// </summary>
		public static ShortcutManager ShortcutManager
		{
			get
			{
				if (shortcutManager == null)
				{
					shortcutManager = new ShortcutManager();
				}
				return shortcutManager;
			}
		}
		private static ShortcutManager shortcutManager;
		
		/// <summary>
		/// Gets an instance of the module inventory.
		/// </summary>
		public static ModuleInventory ModuleInventory
		{
			get
			{
				if (moduleInventory == null)
				{
					moduleInventory = new ModuleInventory();
					moduleInventory.ReadInventory();
					moduleInventory.MergeModulesXML();
				}
				return moduleInventory;
			}
		}
		private static IDataManager dataManager;
		
		/// <summary>
		/// Gets an instance of the data manager
		/// </summary>
		public static IDataManager DataManager
		{
			get
			{
				if (dataManager == null)
				{
					dataManager = Renlabex.Omega.Core.DataManager.CreateManager();
				} 
				
				return dataManager;
			}
			set
			{				
				dataManager = value;
			}
		}

		private static Renlabex.Omega.Core.ModuleManager moduleManager;

		/// <summary>
		/// Gets an instance of the module manager
		/// </summary>
		/// <value></value>
		public static Renlabex.Omega.Core.ModuleManager ModuleManager
		{
			get
			{
				if (moduleManager == null)
				{
					moduleManager = new ModuleManager();
				}
				return moduleManager;
			}
			set
			{
				moduleManager = value;
			}
		}
		private static ISecurityManager securityManager;

		/// <summary>
		/// Gets an instance of the security manager
		/// </summary>
		/// <value></value>
		public static ISecurityManager SecurityManager
		{
			get
			{
				if (securityManager == null)
				{
					securityManager = new SecurityManager();
				}
				return securityManager;
			}
			set
			{
				securityManager = value;
			}
		}
		private static ISettingManager settingManager = null;

		/// <summary>
		/// Gets an instance of the setting manager.
		/// </summary>
		public static ISettingManager SettingManager
		{
			get
			{
				if (settingManager == null)
				{
					if (Renlabex.Omega.Core.SettingManager.CurrentSettings.DbSource != "OmegaServer")
					{
						settingManager = standaloneServer.SettingManager;
					}
					else
					{
						Type requestedType = typeof(Renlabex.Omega.Core.Interfaces.ISettingManager);
						MarshalByRefObject remote =
													(MarshalByRefObject)RemotingServices
														.Connect(requestedType,
															 "tcp://" + omegaServer
															 + ":" + serverPort
															 + "/" + "ISettingManager");
						settingManager = remote as ISettingManager;
					}
				}
				return settingManager;
			}
			set
			{
				settingManager = value;
			}
		}
		private static ILogManager logManager = null;

		/// <summary>
		/// Gets an instance of the log manager.
		/// </summary>
		public static ILogManager LogManager
		{			
			get
			{
				if (logManager == null)
				{
					logManager = new Renlabex.Omega.Server.LogManager();
				}
				return logManager;
			}
			set
			{
				logManager = value;
			}
		}
		private static IServerCommunication serverCommunication = null;

		/// <summary>
		/// Gets the server communications object.
		/// </summary>
		public static IServerCommunication ServerCommunication
		{
			get
			{
				if (serverCommunication == null)
				{
					if (!Renlabex.Omega.Core.SettingManager.Ready)
					{
						return null;
					}
					else
					{
						if (Renlabex.Omega.Core.SettingManager.CurrentSettings.DbSource != "OmegaServer")
						{
							serverCommunication = standaloneServer.ServerCommunication;
						}
						else
						{
							Type requestedType = typeof(Renlabex.Omega.Core.Interfaces.IServerCommunication);
							MarshalByRefObject remote =
								(MarshalByRefObject)RemotingServices
								.Connect(requestedType,
												 "tcp://" + omegaServer
												 + ":" + serverPort
												 + "/" + "IServerCommunication");
							serverCommunication = remote as IServerCommunication;
						}
					}
				}
				return serverCommunication;
			}
		}
		private static IRelationshipManager relationshipManager = null;

		/// <summary>
		/// Gets the Relationship Manager
		/// </summary>
		public static IRelationshipManager RelationshipManager
		{
			get
			{
				if (relationshipManager == null)
				{
					Renlabex.Omega.Server.RelationshipManager relMan = new Renlabex.Omega.Server.RelationshipManager();
					relMan.LoadTableStructure();
                    relationshipManager = relMan;
				}
				return relationshipManager;
			}
			set
			{
				relationshipManager = value;
			}
		}

		private static IControlManager controlManager;

		/// <summary>
		/// Gets Control Manager
		/// </summary>
		/// <value></value>
		public static IControlManager ControlManager
		{
			get { return controlManager; }
			set { controlManager = value; }
		}
	}
}
