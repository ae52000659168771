/*
 * Defines a fixed list of Windows service entries and a bindable wrapper for each one that passes
 * its work to a ServiceAppManager, which is created on first use. Start/stop and install/uninstall
 * run on background tasks. While Working stays true, a polling task posts property-change
 * notifications every 100 ms to the SynchronizationContext captured from the caller. When the task
 * ends, Working is cleared through that context and final notifications are posted. Config reads
 * and writes instead run on the caller's thread and swallow failures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using TeldaRia;
using TeldaRia.ServiceContracts;

namespace TeldaRia
{
    public class ServicesDescriptionList : List<ServicesDescription>
    {      
        /// <summary>
        /// Name constants for the backend executable, plus a file-existence check for it.
        /// </summary>
        public static class GarteViaService
        {
            public const string ExeName = "GarteVia.Service.exe";
            public const string ShortName = "GarteVia.Service";
            public const string MainFolder = "GarteVia";
            /// <summary>
            /// Looks for the backend executable in a sibling "GarteVia" folder next to the
            /// executable folder; false when that folder or its parent is unknown.
            /// </summary>
            public static bool Exist()
            {
                // For example, an executable folder of C:\App\bin has the parent C:\App, so the
                // check looks for C:\App\GarteVia\GarteVia.Service.exe.
                string mainFolder=null;
                if (!string.IsNullOrWhiteSpace(Variables.ExecutableFolder))
                {
                    var parent=System.IO.Directory.GetParent(Variables.ExecutableFolder);
                    if (parent != null)
                    {
                        mainFolder = parent.FullName;
                    }
                }
                return !string.IsNullOrWhiteSpace(mainFolder) && System.IO.File.Exists(System.IO.Path.Combine(mainFolder, "GarteVia", ExeName));
            }
        }

        /// <summary>
        /// Only name constants; no existence check is provided for this executable.
        /// </summary>
        public static class SpCncService
        {
			public const string ExeName = "Jalvavel.CncService.exe";
			public const string ShortName = "Jalvavel.CncService";
		}

        /// <summary>
        /// Adds nine entries in a fixed order. Only the last one gets custonServiceArgs, so only it
        /// reports CustomInstall, and only when a function is passed. The first entry has an empty
        /// exe name. The sixth is non-public and sets UseScToStartStop.
        /// </summary>
        public ServicesDescriptionList(Func<string> custonServiceArgs=null)
        {
            Add(new ServicesDescription("", "SyncTubeDocsService"));
            Add(new ServicesDescription("Service2.exe", "Service2"));
            Add(new ServicesDescription("Service3.exe", "Service3"));
            Add(new ServicesDescription("Service4.exe", "Service4"));
            Add(new ServicesDescription("Service5.exe", "Service5"));
            Add(new ServicesDescription("Service6.exe", "Service6", false, true));
            Add(new ServicesDescription("Service7.exe", "Service7"));
            Add(new ServicesDescription("Service8.exe", "Service8"));
            Add(new ServicesDescription("Service9.exe", "Service9", true, false, custonServiceArgs));
        }
    }

    public class ServicesDescription : INotifyPropertyChanged
    {
        
        private string exeName="";
        public string ExeName
        {
            get { return exeName; }
            set
            {
                exeName = value;
                OnPropertyChanged("ExeName");    
            }
        }
        
        private string shortName = "";
        public string ShortName
        {
            get { return shortName; }
            set
            {
                shortName = value; 
                OnPropertyChanged("ShortName");    
            }
        }

        /// <summary>
        /// The manager is built once, on first access, from the ExeName, ShortName and
        /// UseScToStartStop values of that moment. Changing those properties later does not reach
        /// an existing manager. Because of the null-coalescing creation, the getter never yields
        /// null.
        /// </summary>
        private ServiceAppManager serviceAppManager;
        private ServiceAppManager ServiceAppManager
        {
            get { return serviceAppManager = serviceAppManager ?? new ServiceAppManager(ExeName, ShortName, UseScToStartStop); }
        }

        /// <summary>
        /// True while a background operation or config call runs. The polling loops run on this
        /// flag, so clearing it is what ends them.
        /// </summary>
        private bool working;
        public bool Working
        {
            get { return working; }
            set
            {
                working = value;
                OnPropertyChanged("Working");
            }
        }

        /// <summary>
        /// Supplies extra install arguments and is called on the captured context. Its presence
        /// alone makes CustomInstall true.
        /// </summary>
        private Func<string> cunstomInstallFunc;

        /// <summary>
        /// Set from the constructor, where it defaults to true, and not read elsewhere in this
        /// class.
        /// </summary>
        private bool pub;
        public bool Public
        {
            get { return pub; }
            set { pub = value; }
        }

        private bool useScToStartStop;

        public bool UseScToStartStop
        {
            get { return useScToStartStop; }
            set { useScToStartStop = value; }
        }

        public bool IsExeDeployed
        {
            get { return ServiceAppManager != null && ServiceAppManager.IsExeDeployed; }
        }

        public bool IsInstalledInWindows
        {
            get { return ServiceAppManager != null && ServiceAppManager.IsInstalledInWindows; }
        }

	    public bool CustomInstall
	    {
			get { return cunstomInstallFunc != null; }
		}

        public bool Running
        {
            get { return ServiceAppManager != null && ServiceAppManager.Running; }
            set
            {
                bool newValue = value;
                // Work starts only when the requested state differs from the manager's current
                // one. Setting the same value does nothing and raises nothing.
                if (ServiceAppManager != null && newValue != ServiceAppManager.Running)
                {
                    // Every notification and the reset of Working are posted to this context
                    // without a null check. The setter must therefore be called on a thread where
                    // SynchronizationContext.Current is set.
                    var context = SynchronizationContext.Current;
                    Working = true;
                    var task = new Task(() =>
                        {
                            // Reports Running every 100 ms so bound views can follow the state
                            // while the manager starts or stops the service.
                            var refreshTask = new Task(() =>
                                {
                                    while (Working)
                                    {
                                        context.Post(new SendOrPostCallback((e) => OnPropertyChanged("Running")), null);
                                        Thread.Sleep(100);
                                    }
                                });
                            refreshTask.Start();
                            try
                            {
                                Log.WriteLog(LogEventType.Information, "Running service");
                                // This blocks the worker task. A failure is logged and swallowed,
                                // and views just keep seeing the unchanged state.
                                ServiceAppManager.Running = newValue;
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(LogEventType.Information, "Can not run service");
                                Log.WriteLog(e);
                            }
                            // Working is cleared on the context thread, which stops the polling
                            // loop. Waiting for that loop first ensures the last Running
                            // notification is posted after every poll.
                            context.Post(new SendOrPostCallback((e) => { Working = false; }), null);
                            Task.WaitAll(refreshTask);
                            context.Post(new SendOrPostCallback((e) => OnPropertyChanged("Running")), null);
                        });
                    task.Start();
                }
                
            }
        }
        
        public ServiceStartMode? StartMode
        {
            get
            {
                return ServiceAppManager != null ? ServiceAppManager.StartMode : default(ServiceStartMode?);
            }
            set
            {
                if (ServiceAppManager != null)
                {
                    ServiceAppManager.StartMode = value;
                    OnPropertyChanged("StartMode");
                }
            }
        }
        
               
        public IPAddress IPAddress
        {
            get { return ServiceAppManager != null ? ServiceAppManager.IPAddress : null; }
            set
            {
                // The change is raised only when the value differs from the manager's. PortNumber,
                // Trace and StartMode raise it on every set.
                if (ServiceAppManager != null && ServiceAppManager.IPAddress != value)
                {
                    ServiceAppManager.IPAddress = value;
                    OnPropertyChanged("IPAddress");
                }
            }
        }

        public int? PortNumber
        {
            get { return ServiceAppManager != null ? ServiceAppManager.PortNumber : default(int?); }
            set
            {
                if (ServiceAppManager != null)
                {   
                    ServiceAppManager.PortNumber = value;           
                    OnPropertyChanged("PortNumber");
                }
            }
        }   

        public bool Trace
        {
            get { return ServiceAppManager != null && ServiceAppManager.Trace; }
            set
            {
                if (ServiceAppManager != null)
                {
                    ServiceAppManager.Trace = value;
                    OnPropertyChanged("Trace");
                }
            }
        }
                
        /// <summary>
        /// By default an entry is public, is started and stopped without sc, and has no custom
        /// install. These assignments run before any handler can subscribe, so their change events
        /// reach no one.
        /// </summary>
        public ServicesDescription(string exe, string shrt, bool pub = true,
	        bool useScToStartStop = false, Func<string> customInstall = null)
        {
            ExeName = exe;
            ShortName = shrt;
            UseScToStartStop = useScToStartStop;
            this.cunstomInstallFunc = customInstall;
            Public = pub;
        }
        
        #region INotifyPropertyChanged Members
        
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// A single toggle: it installs when the service is not registered in Windows and
        /// uninstalls otherwise. It does nothing when the exe is not deployed.
        /// </summary>
        public void InstallUninstall(bool customInstall = false)
        {
            if (IsExeDeployed)
            {
                var context = SynchronizationContext.Current;
                string customInstallArgs = null;
                // Custom arguments are requested only when installing, when a function exists and
                // when the caller asks for it. Send runs the function synchronously on the context
                // thread. An OperationCanceledException reaching this thread ends the call before
                // Working is set or any task starts.
                if (!IsInstalledInWindows  && cunstomInstallFunc != null)
                {
                    if (customInstall)
                    {
                        try
                        {
                            context.Send(new SendOrPostCallback((e) => { customInstallArgs = cunstomInstallFunc(); }), null);
                        }
                        catch (OperationCanceledException)
                        {
                            return;
                        }
                    }
                }
                Working = true;
                var task = new Task(() =>
                {
                    var refreshTask = new Task(() =>
                    {
                        while (Working)
                        {
                            context.Post(new SendOrPostCallback((e) => OnPropertyChanged("IsInstalledInWindows")), null);
                            Thread.Sleep(100);
                        }
                    });
                    refreshTask.Start();
                    try
                    {
                        // The installed state is read again here on the worker. True means install
                        // and false means uninstall, passing null arguments unless the function
                        // supplied some.
                        ServiceAppManager.Install(!IsInstalledInWindows, customInstallArgs);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e);
                    }
                    context.Post(new SendOrPostCallback((e) => { Working = false; }), null);
                    Task.WaitAll(refreshTask);
                    // A final refresh of every property an install or uninstall can change.
                    // IPAddress is not included.
                    context.Post(new SendOrPostCallback((e) =>
                    {
                        OnPropertyChanged("IsInstalledInWindows");
                        OnPropertyChanged("Running");
                        OnPropertyChanged("StartMode");
                        OnPropertyChanged("PortNumber");
                        OnPropertyChanged("Trace");
                    }), null);
                });
                task.Start();
            }
        }

        /// <summary>
        /// Only refreshes the manager. No change events are raised.
        /// </summary>
        public void ForceRefresh()
        {
            ServiceAppManager.Refresh();
        }

        /// <summary>
        /// Runs on the caller's thread and swallows any exception from the manager. Only the two
        /// Working notifications are raised; PortNumber, StartMode and Trace are not announced.
        /// </summary>
        public void SetConfig(int portNumber, ServiceStartMode serviceStartMode, bool trace)
        {
            Working = true; 
            try
            {
                ServiceAppManager.SetConfig(portNumber, serviceStartMode, trace);
            }
            catch{}
            Working = false;
        }  

		/// <summary>
		/// Returns null when the manager throws, because the exception is swallowed.
		/// </summary>
		public ServiceExeParams GetConfig()
		{
			ServiceExeParams result = null;
			Working = true;
			try
			{
				result = ServiceAppManager.GetConfig();				
			}
			catch{}
			Working = false;
			return result;
		}
    }
}
