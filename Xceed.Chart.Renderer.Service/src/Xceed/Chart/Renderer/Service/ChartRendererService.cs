/*
 * A Windows service that hosts a chart renderer manager, plus the installer that registers it. On
 * start the service loads the manager's settings from XML and starts it. On the first start in the
 * process it also creates an HTTP channel on the manager's port and registers a singleton remoting
 * type. On stop it only stops the manager, and disposing the service disposes the manager. The
 * installer defaults to LocalSystem with manual start, and just before installation it applies any
 * account, username, password and startuptype parameters given to the installer.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Permissions;

using Xceed.Chart.Server;
using Xceed.Chart.Server.Service;

namespace Xceed.Chart.Renderer.Service
{
	[ServiceProcessDescription("The Xceed Chart for ASP.NET Renderer Service controls the chart rendering.")]
	public class ChartRendererService : ServiceBase
	{
		/// <summary>
		/// Created in the constructor and never reassigned here, so Dispose and the start and stop
		/// handlers can call it without a null check.
		/// </summary>
		protected ChartRendererServiceManager m_Manager;
		protected HttpChannel m_HttpChannel;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public ChartRendererService()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Manager = new ChartRendererServiceManager();
			
			// This name must match the ServiceName given to the ServiceInstaller below, or the
			// installed service and the running service will not line up.
			this.ServiceName = "Xceed.Chart.Renderer.Service";
		}

		// The main entry point for the process
		static void Main()
		{
			System.ServiceProcess.ServiceBase[] ServicesToRun;
	
			// More than one user Service may run within the same process. To add
			// another service to this process, change the following line to
			// create a second service object.
			ServicesToRun = new System.ServiceProcess.ServiceBase[] { new ChartRendererService() };

			System.ServiceProcess.ServiceBase.Run(ServicesToRun);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ServiceName = "Xceed.Chart.Renderer.Service";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}

				m_Manager.Dispose();
			}

			base.Dispose( disposing );
		}
		/// <summary>
		/// Set things in motion so your service can do its work.
		/// </summary>
		protected override void OnStart(string[] args)
		{
			// Settings are loaded before Start and before Port is read for the channel, so both
			// see the XML values.
			m_Manager.InitFromXML();
			m_Manager.Start();
			
			// The null check means the channel and the well-known type are set up only once per
			// process. After a stop and restart, the first port stays in use even if the XML now
			// gives another one.
			if(m_HttpChannel == null)
			{
				m_HttpChannel = new HttpChannel(m_Manager.Port);
				RemotingConfiguration.RegisterWellKnownServiceType(
					typeof(ChartRendererServiceManagerRC),
					"ChartRendererServiceManagerRC",
					WellKnownObjectMode.Singleton);
			}
		}
 
		/// <summary>
		/// Stop this service.
		/// </summary>
		protected override void OnStop()
		{
			// Only the manager is stopped; the HTTP channel and the remoting registration stay in
			// place for a later OnStart.
			m_Manager.Stop();
		}
	}

	[ServiceProcessDescription("The Xceed Chart for ASP.NET Renderer Service controls the chart rendering.")]
	[RunInstaller(true)]
	public class ChartRendererServiceInstaller : System.Configuration.Install.Installer
	{
		private ServiceInstaller m_ServiceInstaller;
		private ServiceProcessInstaller m_ProcessInstaller;

		public ChartRendererServiceInstaller()
		{
			// Instantiate installers for process and services.
			m_ProcessInstaller = new ServiceProcessInstaller();
			m_ServiceInstaller = new ServiceInstaller();
            
			// The services run under the system account.
			m_ProcessInstaller.Account = ServiceAccount.LocalSystem;
			// These defaults hold unless OnBeforeInstall overrides them from the installer
			// parameters.
			m_ServiceInstaller.StartType = ServiceStartMode.Manual;
            
			// This must be identical to the ServiceBase name
			// set in the constructor of ChartRendererService
            
			m_ServiceInstaller.ServiceName = "Xceed.Chart.Renderer.Service";
			m_ServiceInstaller.DisplayName = "Xceed Chart for ASP.NET Renderer Service";
            
			// Add installers to collection.
            
			Installers.Add(m_ServiceInstaller);
			Installers.Add(m_ProcessInstaller);
        }

		/// <summary>
		/// Returns an empty string instead of failing when the key is absent. A missing key makes
		/// ToString throw, and the catch maps that failure, or any other, to empty.
		/// </summary>
		public string GetContextParameter(string key)
		{
			string sValue = string.Empty;
			try
			{
				sValue = Context.Parameters[key].ToString();
			}catch
			{
				sValue = string.Empty;
			}
			return sValue;
		}

		protected override void OnBeforeInstall(System.Collections.IDictionary savedState)
		{
			base.OnBeforeInstall(savedState);
            
			// Set only when a user account is chosen, so the username and password are copied only
			// in that case.
			bool bUser = false;
			string sAccount = GetContextParameter("account");
            string sUserName = GetContextParameter("username");
            string sPassword = GetContextParameter("password");
            string sStartup = GetContextParameter("startuptype");
            
            //ProcessInstaller
            if (sAccount.Length > 0 || sUserName.Length > 0)
            {
                // A username with no account implies a user account. For example, username=svc
                // alone selects ServiceAccount.User.
                if (sAccount.Length == 0)
                    sAccount = "user";
                // Matching ignores case. Any value that is not recognised falls to User, so a
                // misspelled "localsytem" installs under User with whatever username and password
                // were given.
                switch (sAccount.ToLower())
                {
                    case "user":
                        m_ProcessInstaller.Account = System.ServiceProcess.ServiceAccount.User;
                        bUser = true;
                        break;
                    case "localsystem":
                        m_ProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
                        break;
                    case "localservice":
                        m_ProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalService;
                        break;
                    case "networkservice":
                        m_ProcessInstaller.Account = System.ServiceProcess.ServiceAccount.NetworkService;
                        break;
                    default:
                        m_ProcessInstaller.Account = System.ServiceProcess.ServiceAccount.User;
                        bUser = true;
                        break;
                }
                // Built-in accounts take no credentials, so any username or password supplied with
                // them is ignored.
                if (bUser)
                {
                    m_ProcessInstaller.Username = sUserName;
                    m_ProcessInstaller.Password = sPassword;
                }
            }

            //ServiceInstaller
            if (sStartup.Length > 0)
            {
                // An unrecognised startup type matches no case, so the Manual default from the
                // constructor stays.
                switch (sStartup.ToLower())
                {
                    case "automatic":
                        m_ServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
                        break;
                    case "manual":
                        m_ServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Manual;
                        break;
                    case "disabled":
                        m_ServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Disabled;
                        break;
                }
            }
        }
    }
}
