using System;

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using TeldaRia.mDNS;

using System.ServiceProcess;
using Tools=ValvoNia.Base.Tools;
using Core = ValvoNia;

namespace TeldaRia
{
  public class BaseServiceApp<T, I, P>
    : ServiceBase,IServiceApp
    where T: TeldaRiaBase, new()
    where P: BaseServiceParams, new()
  {
    #region Members ///////////////////////////////////////////////////////////
    /// <summary>
    /// Service instance
    /// </summary>
    private T service=null;

    /// <summary>
    /// WCF service host
    /// </summary>
    private ServiceHost serviceHost=null;
    /// <summary>
    /// WCF endpoint for service interface
    /// </summary>
    private ServiceEndpoint serviceEndpoint=null;
    /// <summary>
    /// WCF endpoint for the derived service interface
    /// </summary>
    private ServiceEndpoint interfaceEndpoint=null;

    /// <summary>
    /// Service end point description for mDNS
    /// </summary>
    private string mdnsDescription="http://+:8038/Jalvavel/mDNS";

    /// <summary>
    /// Port number of service
    /// </summary>
    private int servicePort=8001;

    /// <summary>
    /// IP address of service
    /// </summary>
    private string serviceAddress="";

    /// <summary>
    /// Container for components
    /// </summary>
    private System.ComponentModel.IContainer components=null;
    #endregion

    #region Construction //////////////////////////////////////////////////////
    /// <summary>
    /// A null address means the machine name is used at start. Any other address is kept as its
    /// string form.
    /// </summary>
    public BaseServiceApp(int portNumber, ValvoNia.Base.Tools.IPAddress ipAddress)
    {
      //record the ip address to be used depending on null or empty ipaddress
      if(ipAddress==null)
      {
        serviceAddress=string.Empty;
      }
      else
      {
        // The address is stored as text because it is only ever put into the base URI and passed
        // to Initialize.
        serviceAddress=ipAddress.ToString();
      }

      //record the service port number
      servicePort=portNumber;

      //call the service designer initialization procedure
      InitializeComponent();

      //set the name of this service
      this.ServiceName=Core.Base.Variables.AppName;

      //register exception handling
      System.AppDomain.CurrentDomain.UnhandledException+=Tools.CurrentDomainUnhandledException;
    }
    #endregion

    #region Event handlers ////////////////////////////////////////////////////
    protected override void OnStart(string[] args)
    {
      // All of the start work runs inside the service control manager's start call, so a slow
      // configuration load delays the reported start.
      DoStart();
    }

    protected override void OnStop()
    {
      // The configuration is written by the service itself before the host closes, so it has to
      // happen while the endpoint is still open.
      DoStop();
    }
    #endregion
   
    #region Private methods ///////////////////////////////////////////////////
    /// <summary>
    /// Starts the service
    /// </summary>
    public void DoStart()
    {
      //record the log
      Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "Service application starting...");

      //initialise the thread pool
      Core.Base.Threading.ThreadPool.Initialize();

      //set the configuration file names referenced
      Core.Base.Variables.PackageName="valvonia";

      // These values must be set before the host is created, because the service reads the package
      // and version settings.
      Core.Base.Variables.RabbitMQRootConfigName="valvonia";

      // The version information is read once per start and kept in the shared variables for the
      // whole process.
      Core.Base.Variables.VersionApplication=Core.Base.PackageVersion.GetVersion("", true);
      Core.Base.Variables.IsBeta=Core.Base.PackageVersion.IsBeta();
      Core.Base.Variables.BetaVersion=Core.Base.PackageVersion.GetBetaVersion();
      Core.Base.Variables.PublicPackageVersionName=Core.Base.PackageVersion.GetPublicName();

      //set description of this app
      Core.Base.Variables.ExecutionMode=Core.Base.Enums.ExecutionMode.Service;

      //set the address depending on machine name to be used if necessary
      if(serviceAddress.Length==0)
        serviceAddress=System.Environment.MachineName;

      //construct the service URI
      System.Uri baseURI=new Uri(string.Format("http://{0}:{1}/{3}", serviceAddress, servicePort, mdnsDescription, Core.Base.Variables.AppName));

      //record the log of service direction
      Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Service received from: "+baseURI.ToString());

      // Any failure while building, opening or querying the host ends the service with a distinct
      // exit code: -1 for communication, -2 for timeout and -3 for anything else.
      try
      {
        //create the service instance
        service=new T();

        //record the service type
        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, string.Format("Service initialised as...{0}", service.Guid.ToString()));

        //create a service host
        serviceHost=new ServiceHost(service, baseURI);

        //create a http binding
        WSHttpBinding wsHttpBinding=new WSHttpBinding();

        //create a basic binding with streamed responses
        BasicHttpBinding basicHttpBinding=new BasicHttpBinding();
        // Only replies are streamed. Requests on the mDNS0 endpoint stay buffered.
        basicHttpBinding.TransferMode=TransferMode.StreamedResponse;

        #region Custom endpoint
        //create an endpoint for the base service interface
        serviceEndpoint=serviceHost.AddServiceEndpoint(typeof(SolveVanServiceBase), wsHttpBinding, "CE0");

        //add the custom behavior to suppress wsdl on the endpoint
        serviceEndpoint.Behaviors.Add(new WsdlHideBehavior());
        #endregion

        //create an endpoint for the derived service interface
        interfaceEndpoint=serviceHost.AddServiceEndpoint(typeof(I), basicHttpBinding, "mDNS0");
        
        //add a service discovery behaviour
        serviceHost.Description.Behaviors.Add(new System.ServiceModel.Discovery.ServiceDiscoveryBehavior());

        #region Discovery endpoint
        //create an endpoint to announce the service by udp multicast discovery
        UdpDiscoveryEndpoint udpDiscoveryEndpoint=new UdpDiscoveryEndpoint();
        // Together with ServiceDiscoveryBehavior, this lets clients find the endpoints by UDP
        // multicast without knowing the machine address.
        serviceHost.AddServiceEndpoint(udpDiscoveryEndpoint);
        #endregion

        //record the multicast group
        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug,  "Service is located at..." +udpDiscoveryEndpoint.MulticastAddress.AbsoluteUri.ToString());

        //create a metadata behavior
        ServiceMetadataBehavior smb=serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
        // The metadata behavior is reused if the host description already has one, because adding
        // a second one would make Open fail.
        if(smb==null)
        {
          smb=new ServiceMetadataBehavior();
          serviceHost.Description.Behaviors.Add(smb);
        }

        //enable http get requests for service description query
        smb.HttpGetEnabled=true;

        // set the policy version for the WSDL exporter.
        smb.MetadataExporter.PolicyVersion=PolicyVersion.Policy12;

        //add a well-known endpoint for metadata exchange to enable client service reference retrieval
        serviceHost.AddServiceEndpoint(
          ServiceMetadataBehavior.MexContractName,
          MetadataExchangeBindings.CreateMexHttpBinding(),
          "mex");

        //get the service debug behavioural behaviour
        ServiceDebugBehavior debugBehaviour=serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
        // The debug behavior is reused for the same reason. ServiceHost adds one by default, so it
        // is usually found here.
        if(debugBehaviour==null)
        {
          debugBehaviour=new ServiceDebugBehavior();
          serviceHost.Description.Behaviors.Add(debugBehaviour);
        }

        //keep exception details out of the faults returned to clients
        debugBehaviour.IncludeExceptionDetailInFaults=false;

        //enable the help pages
        debugBehaviour.HttpHelpPageEnabled=true;
        // This applies only to an https base address, and the host here is created with an http
        // one.
        debugBehaviour.HttpsHelpPageEnabled=true;

        //open the host
        serviceHost.Open();

        // The configuration calls below go through a client channel to the host's own CE0
        // endpoint, so the host has to be open before them.
        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "Service host opened, requesting service params...");

        #region Determine any service params
        // This stays null when the configuration returned is not a BaseServiceParams, and then
        // nothing is reported for it.
        BaseServiceParams var=null;

        //create a channel factory for the service endpoint
        ChannelFactory<SolveVanServiceBase> cf=new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding() { SendTimeout=new TimeSpan(0,5,0)  }, serviceEndpoint.Address);

        //create a channel with the given endpoint description
        SolveVanServiceBase svc=cf.CreateChannel();

        //load the configuration of the remote service
        svc.LoadConfiguration();

        //request the individual service params
        var=svc.GetConfiguration() as BaseServiceParams;

        // This runs only when the remote end returned BaseServiceParams or a type derived from it.
        if(var!=null)
          //call default report
          var.Log();
        #endregion

        //initialise the service instance
        service.Initialize(serviceAddress, servicePort);

        //define a function to call diagnostics for recording in the log
        Func<bool> PerformDiags=delegate()
        {
          //create a value to determine overal go / no-go status; assume ok
          bool retVal=false;

          //obtain service diagnostics status
          ServiceDiagnostics diags=svc.GetDiagnostic();

          //log the overal status of the service
          foreach (TeldaRia.ServiceDiagnostic diag in diags.Items)
          {
            // Each item is logged at the level that matches its status. Items with any other
            // status are skipped and not logged.
            switch(diag.Status)
            {
              case ServiceDiagnosticStatus.OK:
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, diag.Message);
                break;

              case ServiceDiagnosticStatus.Warning:
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Warning, diag.Message);
                break;

              case ServiceDiagnosticStatus.Error:
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, diag.Message);
                break;

              default:
                break;
            }
          }

          //record the overal status of the service
          switch(diags.OveralStatus)
          {
            case ServiceDiagnosticStatus.OK:
              Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Service ready!");
              break;

            case ServiceDiagnosticStatus.Warning:
              Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "Service not ready, could not start all services!");
              break;

            case ServiceDiagnosticStatus.Error:
              Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, "Service not ready, could not start services!");

              //set required result
              retVal=true;
              // Only an overall Error asks the caller to schedule a recheck. Warning and unknown
              // statuses are logged once and never retried.
              break;

            default:
              break;
          }

          //return whether the service is in error
          return retVal;

        };

        //define a function to call diagnostics in the log every nn seconds
        Action<object, System.Timers.ElapsedEventArgs> TimedPerformDiags=delegate(object sender, System.Timers.ElapsedEventArgs e)
        {
          // The sender is the timer itself because this handler is attached only to the one
          // created below. With AutoReset off, each check runs once per five-minute interval
          // (300000 ms) and two checks never overlap.
          System.Timers.Timer timer=(System.Timers.Timer)sender;

          //stop the timer
          timer.Stop();

          // PerformDiags returns true only while the overall status is Error, so the timer is
          // disposed as soon as the service reports OK or Warning and restarted only while it is
          // still in error.
          if(!PerformDiags())
          {
            //dispose the timer
            timer.Dispose();
            // Returning here skips the restart, so this timer never fires again and diagnostics
            // stop being logged until the next start.
            return;
          }

          //re-start the timer
          timer.Start();
        };

        //perform diagnostics immediately
        if(PerformDiags())
        {
          //set a 5 minute timer to repeat the diagnostics while the service is in error
          System.Timers.Timer timerExitOnError=new System.Timers.Timer()
          {
            AutoReset=false, //the event handler restarts the timer itself
            Interval=5*60*1000
          };

          //add the timer event handler
          timerExitOnError.Elapsed+=new System.Timers.ElapsedEventHandler(TimedPerformDiags);

          //start the timer
          timerExitOnError.Start();
        }
      }
      catch(CommunicationException cex)
      {
        Core.Base.Log.WriteLog(cex);

        //force exit of service
        ExitCode=-1;
        // Stop() runs OnStop, and DoStop uses service and serviceEndpoint. If the failure came
        // before those were set, DoStop can throw.
        Stop();
      }
      catch(System.TimeoutException tex)
      {
        Core.Base.Log.WriteLog(tex);

        //force exit of service
        ExitCode=-2;
        // This exits the same way as a communication failure, but with exit code -2.
        Stop();
      }
      catch(Exception ex)
      {
        Core.Base.Log.WriteLog(ex);

        //force exit of service
        ExitCode=-3;
        // This catches everything not handled above and records exit code -3.
        Stop();
      }
    }

    /// <summary>
    /// Stops the service
    /// </summary>
    public void DoStop()
    {
      // Only timeouts are handled here, and in that case the host is aborted instead of closed.
      // Any other exception leaves this method.
      try
      {
        // The recurring timer is stopped first so no task runs while the configuration is being
        // written.
        service.StopRecurTimer();

        #region Signal service to write configuration
        //create a channel factory for the service endpoint
        ChannelFactory<SolveVanServiceBase> cf=new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding(), serviceEndpoint.Address);

        //create a channel with the given endpoint description
        SolveVanServiceBase channel=cf.CreateChannel();

        //instruct service to query that it can stop
        channel.QueryStop();

        //instruct service to write configuration
        channel.WriteConfiguration();
        #endregion

        //logging
        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "Closing service host...");

        //close service host
        serviceHost.Close();

        //logging
        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "Service stopped!");
      }
      catch(System.TimeoutException tex)
      {
        Core.Base.Log.WriteLog(tex);

        // Abort tears the host down at once without waiting for calls in progress. This keeps a
        // stalled close from blocking the stop.
        serviceHost.Abort();
      }
    }


    /// <summary>
    /// Calls the same method on the service on the remote end; this just allows
    /// the service to start the recurring task another time if it requires it
    /// (e.g. in the case it encountered errors the first time and reset the timer)
    /// </summary>
    public void TryRecurringTask()
    {
      //create a channel factory for the service endpoint
      ChannelFactory<SolveVanServiceBase> cf=new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding(), serviceEndpoint.Address);

      //create a channel with the given endpoint description
      SolveVanServiceBase channel=cf.CreateChannel();

      //try starting the recuring task - the service will decide if this happens or not
      channel.PerformReccuringTask();
    }

    /// <summary>
    /// Dispose for the service
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released, and only when disposing is true.
      if(disposing)
      {
        if(components != null)
          components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion


    #region Component Designer generated code ////////////////////////////////
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components=new System.ComponentModel.Container();
      this.ServiceName="RadioCountDownSvc";
    }
    #endregion
  }
}
