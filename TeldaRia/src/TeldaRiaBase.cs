/*
 * Abstract base for a hosted service that checks its environment before it runs and then fires a
 * scheduled task. The checks are the database connection, the used module, the database version,
 * protection and the recurring schedule. Each check caches its result in an internal flag, and
 * CanRun combines four of those flags. Initialize runs every check in a fixed order and stops at
 * the first failure. SetConfiguration reruns only the checks that changed parameters affect.
 * GetDiagnostic retries only the checks whose flag is false and reports each result. Parameters
 * are read from and written to an XML file under the user's application data folder, and derived
 * classes supply the module name, the protection rule and the real configuration and task methods.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.ScheduleTimer;
using ValvoNia.Base.ScheduleTimer.ScheduledItems;
using ValvoNia.Single;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Param;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;

namespace TeldaRia
{
    /// <summary>
    /// Service base class
    /// </summary>
    [ServiceKnownType(typeof(StatusApplicationProcessInfo[]))]
    public abstract class TeldaRiaBase : SolveVanServiceBase
    {
        // Session unique ID
        private readonly Guid _sessionGuid = Guid.NewGuid();

        /// <summary>
        /// Created on first use by IsRecurringTasksOK and then reused; every call to that method
        /// stops it and rebuilds its job list, and StopRecurTimer stops it and detaches the handler
        /// without discarding the instance.
        /// </summary>
        private ScheduleTimer _recurentTimer;

        /// <summary>
        /// Module name
        /// </summary>
        protected abstract string ModuleName { get; }

        /// <summary>
        /// Service can run (parameters set and state ok)
        /// </summary>
        public virtual bool CanRun
        {
            get
            {
                // Only four of the five flags are combined here; recurrenceOK is left out, so
                // CanRun can be true while the schedule check has failed. Each flag changes only
                // when its own Is...OK method runs.
                return dbConnectionOK && 
                       dbVersionOK &&
                       protectionOK &&                       
                       usedModuleOK;
            }
        }

        /// <summary>
        /// These start as false (the bool default) and keep the result of the last run of their
        /// check. GetDiagnostic relies on this and retests only the flags that are still false.
        /// </summary>
        internal bool dbConnectionOK;
        internal bool dbVersionOK;
        internal bool protectionOK;       
        internal bool recurrenceOK;
        internal bool usedModuleOK;

        /// <summary>
        /// Return TRUE if schedule is used
        /// </summary>
        public abstract bool CanUseRecurrence { get;  }
        /// <summary>
        /// Return TRUE is protection is needed
        /// </summary>
        public abstract bool NeedProtection { get; }

        /// <summary>
        /// Service TCP port
        /// </summary>
        protected int port;

        /// <summary>
        /// Service guid
        /// </summary>
        public Guid Guid
        {
            // The value is generated once when the instance is created, so it identifies this
            // running instance and changes on every restart.
            get { return _sessionGuid; }
        }

        /// <summary>
        /// IP Address
        /// </summary>
        protected string ip = string.Empty;

        /// <summary>
        /// List of processes
        /// </summary>
        protected List<ApplicationProcess> serviceProcesses = new List<ApplicationProcess>();


        /// <summary>
        /// New service object
        /// </summary>
        public TeldaRiaBase():base()
        {
            // This reads the abstract ModuleName from the base constructor, so the derived
            // override runs before the derived constructor body. An override must not depend on
            // fields that the derived constructor sets.
            Variables.ModuleName = ModuleName;
        }

        /// <summary>
        /// Get module identity.
        /// </summary>
        public virtual ServiceIdentity GetIdentity()
        {
            Log.WriteLog(LogEventType.Information,"[SSB]GetIdentity()");
            // The identity pairs the per-instance session guid, as a string, with the host machine
            // name.
            return new ServiceIdentity()
            {
                Guid = _sessionGuid.ToString(),
                ServerName = Environment.MachineName               
            };
        }

        /// <summary>
        /// New value for service parameters
        /// </summary>
        protected BaseServiceParams parameters;

        /// <summary>
        /// Service parameters
        /// </summary>
        public BaseServiceParams Parameters
        {
            // Null until LoadConfiguration<P> or this setter assigns it, while SetConfiguration,
            // GetDiagnostic and every check dereference it, so configuration must be loaded before
            // any of them is called.
            get { return parameters; }
            set { parameters = value; }
        }

        /// <summary>
        /// Init service configuration
        /// </summary>
        public virtual int LoadConfiguration()
        {
            Log.WriteLog(LogEventType.Information, "[SSB]LoadConfiguration()");
            // The base version only logs and throws. The protected generic LoadConfiguration<P>
            // below is there for an override to call with its own parameter type.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Write service configuration
        /// </summary>
        public virtual bool WriteConfiguration()
        {
            Log.WriteLog(LogEventType.Information, "[SSB]WriteConfiguration()");
            // SetConfiguration calls this after it applies new values, so a derived class must
            // override it for SetConfiguration to get past that point.
            throw new NotImplementedException();
        }


        /// <summary>
        /// Get service parameters
        /// </summary>                
        public virtual object GetConfiguration()
        {
            Log.WriteLog(LogEventType.Information, "[SSB]WriteConfiguration()");
            // Returns the instance the service itself uses, not a copy, so a caller that changes
            // its properties changes the live parameters.
            return parameters;
        }

        /// <summary>
        /// Set service parameters
        /// </summary>
        /// <param name="config">The configuration.</param>
        public virtual bool SetConfiguration(object config)
        {
            Log.WriteLog(LogEventType.Information, "[SSB]SetConfiguration()");

            // Only a config whose runtime type is exactly the same as the current parameters is
            // accepted; any other type, including a base or derived parameter class, returns false
            // and changes nothing.
            if (parameters.GetType() == config.GetType())
            {
                // Each change flag is computed by comparing the incoming values with the current
                // ones, so this has to happen before parameters.Set overwrites them, or no change
                // would ever be detected.
                bool dbParamChanged = false;
                bool protectionChanged = false;
                bool recurrenceChanged = false;

                var svcParams = (config as BaseServiceParams);

                // Database server, name, user and password are compared in their stored form,
                // before IsDbConnectionOK decrypts them, and a difference in any one of them
                // reruns the connection, module, version and protection checks.
                if (((config as BaseServiceParams).DbName != this.parameters.DbName)) dbParamChanged = true;
                if (svcParams.DbServer != this.parameters.DbServer) dbParamChanged = true;
                if (svcParams.UserName != this.parameters.UserName || svcParams.PassWord != this.parameters.PassWord) dbParamChanged = true;

                if (svcParams.ProtectionKeyServer != this.parameters.ProtectionKeyServer) protectionChanged = true;
                // Equal returns false when the recurrence type, interval or week description
                // differs, and any such difference rebuilds the timer further down.
                if (!Equal(svcParams, this.parameters)) recurrenceChanged = true;

                // The new values go into the existing parameters object and the reference is not
                // replaced, so any holder of that reference sees the change.
                this.parameters.Set(config);

                //New parameters available
                //Log parameters
                parameters.Log();
                //Write configuration file
                WriteConfiguration();

                Log.WriteLog(LogEventType.Information, "New service configuration");

                // The checks run in dependency order. The connection is tested first, and the
                // flags it and the next checks set decide whether the later checks are attempted
                // at all.
                if (dbParamChanged)
                {
                    //Test connection                    
                    Log.WriteLog(LogEventType.Information, "Testing Sql Connection after configuration parameters change");

                    if (IsDbConnectionOK())
                        Log.WriteLog(LogEventType.Information, "OK");
                    else
                        Log.WriteLog(LogEventType.Error, "Error");
                }

                if (dbParamChanged)
                {
                    // When the new connection fails, the module check is skipped and usedModuleOK
                    // keeps whatever value it had before the change.
                    if (dbConnectionOK)
                    {
                        //Test module
                        Log.WriteLog(LogEventType.Information, "Testing database module after configuration parameters change");
                        if (IsUsedModuleOK())
                            Log.WriteLog(LogEventType.Information, "OK");
                        else
                            Log.WriteLog(LogEventType.Error, "Error");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Error, "Database connection is not OK. Can not check UsedModule setting");
                    }
                }

                if (dbParamChanged)
                {
                    // IsDbVersionOK reads VERSION through Param_Factory, which IsDbConnectionOK
                    // initializes, so the version test is only attempted after a successful
                    // connection.
                    if (dbConnectionOK)
                    {
                        //Test database version
                        Log.WriteLog(LogEventType.Information, "Testing software version after configuration parameters change");
                        if (IsDbVersionOK())
                            Log.WriteLog(LogEventType.Information, "OK");
                        else
                            Log.WriteLog(LogEventType.Error, "Error");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Error, "Database connection is not OK. Can not check DB version");
                    }
                }

                // Protection is rechecked when either the database settings or the protection key
                // server changed, and only when both the connection and the version are OK.
                // Initialize, by contrast, checks protection before the version.
                if (dbParamChanged || protectionChanged)
                {
                    if (dbConnectionOK)
                    {
                        if (dbVersionOK)
                        {
                            //Test protection key server
                            Log.WriteLog(LogEventType.Information, "Testing licencing after configuration parameters change");
                            if (IsProtectionOK())
                                Log.WriteLog(LogEventType.Information, "OK");
                            else
                                Log.WriteLog(LogEventType.Error, "Error");
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Error, "Database version is not OK. Can not check licensing state");
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Error, "Database connection is not ok. Can not check licensing state");
                    }
                }

                //Test recurring service               
                if (recurrenceChanged)
                {
                    Log.WriteLog(LogEventType.Information, "Testing recurrence services after configuration parameters change");
                    if (IsRecurringTasksOK())
                        Log.WriteLog(LogEventType.Information, "OK");
                    else
                        Log.WriteLog(LogEventType.Error, "Error");
                }

                // Returns true whenever the types matched, whatever the checks above found. The
                // outcome of the checks lies in the flags, CanRun and GetDiagnostic.
                return true;
                
            }
            else
                return false;
        }

        /// <summary>
        /// Get service diagnostic.
        /// </summary>        
        public virtual ServiceDiagnostics GetDiagnostic()
        {
            // Each check is rerun only when its flag is false. A failure of the connection,
            // version, protection or recurrence check ends the report at that item, while a
            // missing module is reported and the report goes on. For example, with the connection
            // OK, no module and the version OK, the report holds OK, Error, OK and then continues
            // with protection.
            ServiceDiagnostics diag = new ServiceDiagnostics();
            Log.WriteLog(LogEventType.Information, "[ISSB]GetDiagnostic()");

            //Check database connection state            
            if (!dbConnectionOK)
                IsDbConnectionOK();

            if (dbConnectionOK)
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "Connection ok"));
            else
            {
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, "Database connection error"));
                return diag;
            }

            //Check current module in use
            if (!usedModuleOK)
                IsUsedModuleOK();

            if (usedModuleOK)
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "Used module ok"));
            else
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, "No used module"));


            //Check database version
            if (!dbVersionOK)
                IsDbVersionOK();

            //Check database software version
            if (dbVersionOK)
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "Software version ok"));
            else
            {
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, "Software version does not match service version"));
                return diag;
            }

            //Check Jalvavel licensing
            if (!protectionOK) IsProtectionOK(diag);

            if (protectionOK)
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "Protection ok"));
            else
            {
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, "Protection error (Jalvavel license server not reachable)"));
                return diag;
            }

            if (!recurrenceOK) IsRecurringTasksOK();

            if (recurrenceOK)
            {
                // This branch only turns the current parameters into text and does not look at the
                // timer itself.
                if (Parameters.RecurrenceType == RecurrenceType.Disable)
                {
                    diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "No recurring service set"));
                }
                else
                {
                    if (this.Parameters.RecurrenceType == RecurrenceType.Minutes)
                    {
                        // An interval of zero or less is reported as no recurring service, which
                        // matches IsRecurringTasksOK leaving the timer stopped in that case.
                        if (Parameters.RecurrenceInterval > 0)
                        {
                            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, string.Format("Recurring service each {0} minutes", this.Parameters.RecurrenceInterval)));
                        }
                        else
                        {
                            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK,"No recurring service set"));
                        }
                    }
                    else if (this.Parameters.RecurrenceType == RecurrenceType.Weeks)
                    {
                        // Selected days are joined in Monday to Sunday order, with a comma added
                        // before every day but the first. For example, Monday and Friday give
                        // "Mon., Fri.", and one selected day gives no comma.
                        string wDescr = string.Empty;
                        if (this.parameters.WeekRecurrenceDescription.Monday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Mon.";
                        }
                        if (this.parameters.WeekRecurrenceDescription.Tuesday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Tue.";
                        }
                        if (this.parameters.WeekRecurrenceDescription.Wednesday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Wed.";
                        }
                        if (this.parameters.WeekRecurrenceDescription.Thursday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Thu.";
                        }
                        if (this.parameters.WeekRecurrenceDescription.Friday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Fri.";
                        }
                        if (this.parameters.WeekRecurrenceDescription.Saturday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Sat.";
                        }
                        if (this.parameters.WeekRecurrenceDescription.Sunday)
                        {
                            if (wDescr != string.Empty) wDescr += ", ";
                            wDescr += "Sun.";
                        }
                        // With no day selected the report says no recurring service, the same case
                        // in which IsRecurringTasksOK adds no job and leaves the timer stopped.
                        if (wDescr == string.Empty)
                            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "No recurring service set"));
                        else
                            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, string.Format("Recurring service : {0} at {1}:{2}",
                                                wDescr, parameters.WeekRecurrenceDescription.Hour, parameters.WeekRecurrenceDescription.Minute)));                        
                    }
                }
            }
            else
            {
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, "Recurring service description error"));
                return diag;
            }

            return diag;
        }

        /// <summary>
        /// Read log
        /// </summary>
        /// <param name="startDate">date, time from which log is read</param>
        /// <returns></returns>
        public virtual string GetLog(DateTime startDate)
        {
            Log.WriteLog(LogEventType.Information, "[DSS]GetLog()");
            // The base version logs and throws, so a derived service must override it to serve log
            // requests.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Perform recurring task.
        /// </summary>        
        public virtual void PerformReccuringTask()
        {
            Log.WriteLog(LogEventType.Information, "[SSB]PerformReccuringTask()");
            // OnRecurentTimerClock calls this on every scheduled tick, so a derived class that
            // enables recurrence must override it, because the base version throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Ask service if it can close
        /// </summary>
        /// <returns>Service can close state</returns>
        public virtual bool QueryStop()
        {
            Log.WriteLog(LogEventType.Information, "[DSS]QueryStop()");
            // The base version always allows the stop. Overrides can refuse by returning false.
            return true;
        }

        public virtual string GetParamFileFullPath
        {
            get
            {
                // The path is built from the roaming application data folder, the fixed sub-path
                // sigep2\Parameters and the application name. For example, an AppName of "Svc"
                // gives <AppData>\sigep2\Parameters\Svc.xml. The folder is not created here.
                return Path.Combine(
                          Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"sigep2\Parameters"),
                          Variables.AppName + ".xml");

            }
        }

        /// <summary>
        /// Load service parameters file
        /// </summary>
        /// <typeparam name="P">derivate parameter
        /// </typeparam>
        /// <returns>Recurrence interval (0 if no recurring service set)</returns>
        protected int LoadConfiguration<P>() where P : BaseServiceParams, new()
        {
            // Any failure, such as a missing file or XML that does not match P, is logged and
            // replaced by a default P, so parameters is never null after this method. The return
            // value is RecurrenceInterval whatever the recurrence type is.
            try
            {
                var x = new XmlSerializer(typeof(P));

                // FileMode.Open makes a missing file throw, which sends control to the defaulting
                // path below instead of creating the file.
                using (TextReader tr = new StreamReader(new FileStream(GetParamFileFullPath, FileMode.Open)))
                {
                    parameters = (BaseServiceParams)((P)x.Deserialize(tr));
                }

            }
            catch (Exception ex)
            {
                parameters = null;
                Log.WriteLog(ex);
            }

            if (parameters == null)
            {
                Log.WriteLog(LogEventType.Warning, "Service parameters defaulted");
                // Given the new() constraint, this builds the same default object as new P().
                parameters = Activator.CreateInstance<P>();
            }

            return parameters.RecurrenceInterval;

        }

        /// <summary>
        /// Write service configuration
        /// </summary>
        /// <typeparam name="P"></typeparam>
        /// <returns></returns>
        protected bool WriteConfiguration<P>() where P : BaseServiceParams
        {
            try
            {
                // XmlWriter.Create with a path creates or overwrites the file, so each write
                // replaces the whole previous configuration.
                XmlWriter file = XmlWriter.Create(GetParamFileFullPath);
                XmlSerializer xml = new
                XmlSerializer(typeof(P));
                // The object is serialized as P, so the file has the shape that
                // LoadConfiguration<P> expects to read back with the same type.
                xml.Serialize(file, parameters as P, null);
                file.Flush();
                file.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                // Failures are logged and reported as false, and nothing is thrown to the caller.
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Testing database connection
        /// </summary>
        /// <returns>TRUE if connection is ok</returns>
        private bool IsDbConnectionOK()
        {
            // The connection is rebuilt from the current parameters. The shared default connection
            // is closed, the alternate server, database, user and password are set on it, and a
            // round trip to the server is tried. Any exception in the try block clears
            // dbConnectionOK.
            Log.WriteLog(LogEventType.Information, $"EnumService Test if database connection is ok");

            ConnexionManager.Default.CloseConnexion();

            (ConnexionManager.Default as ConnectionMsSql).AltServerName = Parameters.DbServer;
            (ConnexionManager.Default as ConnectionMsSql).AltDbName = Parameters.DbName;
            // User name and password are decrypted into local copies passed by ref, so the strings
            // held in Parameters stay in their stored form and the change comparison in
            // SetConfiguration keeps working.
            string userName = Parameters.UserName;
            ValvoNia.Single.Tools.Decrypt(InputKind.Base64, ref userName);
            (ConnexionManager.Default as ConnectionMsSql).AltUserName = userName;
            string userPass = Parameters.PassWord;
            ValvoNia.Single.Tools.Decrypt(InputKind.Base64, ref userPass);
            (ConnexionManager.Default as ConnectionMsSql).AltUserPwd = userPass;

            try
            {
                ConnectionMsSql tmp = (ConnexionManager.Default as ConnectionMsSql);
                if (tmp != null)
                {                    
                    // Both the connection guid request and the version query reach the server, so
                    // an unreachable server throws here and ends in the catch block.
                    var connGuid = tmp.GetConnectionGuid();                    

                    Variables.SQLVersion = tmp.GetCommand($"SELECT @@VERSION").Connection.ServerVersion;

                    var dbSource = new DataBaseSourceModule();
                    // Further setup runs only after the server has answered. A database source
                    // module is installed and the parameter factory is initialized, and the
                    // version check and protection setup read their values through that factory.
                    ModuleManager.Manager.SetSourceModule(dbSource);

                    Param_Factory.InitParam(true);

                    // This reads PROTECTIONSERVER through Param_Factory, so it has to run after
                    // InitParam.
                    SetProtectionIfNecessary();

                    dbConnectionOK = true;

                    Log.WriteLog(LogEventType.Information, "SQL Connection is Ok");
                    
                    return true;
                }
                else
                {
                    dbConnectionOK = false;
                    Log.WriteLog(LogEventType.Information, "SQL Connection is not available");
                    return false;
                }
            }
            catch (Exception ex)
            {
                dbConnectionOK = false;
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// IsDbVersionOK services and database versions equal
        /// </summary>
        private bool IsDbVersionOK()
        {
            // Version client : version du service
            Variables.VersionApplication = PackageVersion.GetVersion("",true);
            // The service side of the comparison comes from the package version, the beta number
            // and the public name, which are all stored in Variables.
            Variables.IsBeta = PackageVersion.IsBeta("");
            Variables.BetaVersion = PackageVersion.GetBetaVersion("");
            Variables.PublicPackageVersionName = PackageVersion.GetPublicName("");

            // Version serveur : version de la base
            string v_stVersionServeur = Param_Factory.ValeurParam("VERSION", "").ToString().Trim();
            // The database side comes from the VERSION and VERSIONBETA parameters, read through
            // the factory set up by IsDbConnectionOK.
            int v_iBeta = Convert.ToInt32(Param_Factory.ValeurParam("VERSIONBETA", 0));

            if ((v_stVersionServeur != new Version(Variables.VersionApplication.Major, Variables.VersionApplication.Minor, Variables.VersionApplication.Build).ToString() ||
                v_iBeta != Variables.BetaVersion)
                )
            {
                // Versions différentes
                if (v_iBeta > 0 || Variables.BetaVersion > 0)
                    Log.WriteLog(LogEventType.Error, "SERVICE : version=" + Variables.VersionApplication.ToString() + 
                                ":" + Variables.BetaVersion.ToString() +
                                ", DB : version=" + v_stVersionServeur +
                                ":" + v_iBeta.ToString());
                else
                    Log.WriteLog(LogEventType.Error, "SERVICE : version=" + Variables.VersionApplication.ToString() +
                                ", DB : version=" + v_stVersionServeur);
                dbVersionOK = false;
                return dbVersionOK;
            }
            else
            {
                // Versions identiques
                Log.WriteLog(LogEventType.Information, "Identical version : " + v_stVersionServeur +
                            (v_iBeta > 0 || Variables.BetaVersion > 0 ? ":" + v_iBeta.ToString() : ""));
                dbVersionOK = true;
                return dbVersionOK;
            }
        }


        /// <summary>
        /// Set protection if necessary
        /// </summary>
        private void SetProtectionIfNecessary()
        {
            // Only the exact trimmed value "1" turns on the protection server, and any other
            // value, including the empty default, turns it off. The variable is set at process
            // level, so other code in the same process sees it.
            if (Param_Factory.ValeurParam("PROTECTIONSERVER", "").ToString().Trim() == "1")
            {
                //Use Jalvavel license
                Environment.SetEnvironmentVariable("SP", "1");
                Log.WriteLog(LogEventType.Information, "Protection server used");
            }
            else
            {
                //No protection server
                Environment.SetEnvironmentVariable("SP", "");
                Log.WriteLog(LogEventType.Information, "No protection server used");
            }
        }

        /// <summary>
        /// Testing module
        /// </summary>
        /// <returns>true if the module is ok</returns>
        private bool IsUsedModuleOK()
        {
            // A fresh database source module replaces the one that IsDbConnectionOK installed, and
            // an empty module list is turned into an exception so that it follows the same failure
            // path as any other error.
            Log.WriteLog(LogEventType.Information, "load SOLVEVAN module");

            try
            {
                var dbSource = new DataBaseSourceModule();
                ModuleManager.Manager.SetSourceModule(dbSource);
                if (dbSource.GetModuleList().Count == 0) throw new ApplicationException("No used module");

                usedModuleOK = true;
                Log.WriteLog(LogEventType.Information, "SOLVEVAN module loaded");
                return true;
            }
            catch (Exception ex)
            {
                usedModuleOK = false;
                Log.WriteLog(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Check protection
        /// </summary>
        /// <param name="svcDiag">if provided then detailled items are added</param>
        /// <returns></returns>
        private bool IsProtectionOK(ServiceDiagnostics svcDiag=null)
        {
            // The assignment sets protectionOK and returns the same value. When no protection is
            // needed the check always passes.
            if (NeedProtection)
            {
                //Protection required
                return protectionOK = SpecificProtectionReset(svcDiag);
            }
            else
            {
                //No protection required
                return protectionOK = true;
            }
        }

        /// <summary>
        /// Specific protection process
        /// </summary>
        /// <param name="svcDiag">if provided detailed items are added</param>
        /// <returns></returns>
        protected virtual bool SpecificProtectionReset(ServiceDiagnostics svcDiag)
        {
            //No protection
            return true;
        }

        /// <summary>
        /// Set recurrence from service parameter
        /// </summary>
        private bool IsRecurringTasksOK()
        {
            // The Elapsed handler is detached before it is attached, so calling this again does
            // not add a second handler and a handler removed by StopRecurTimer is restored.
            if (_recurentTimer == null)
            {
                _recurentTimer = new ScheduleTimer();
            }
            // The Elapsed handler is detached before it is attached, so calling this again does
            // not add a second handler, and a handler removed by StopRecurTimer is restored.
            _recurentTimer.Elapsed -= OnRecurentTimerClock;
            _recurentTimer.Elapsed += OnRecurentTimerClock;

            // The timer is stopped and its jobs cleared before the new schedule is added, so no
            // job from an earlier configuration survives a change.
            _recurentTimer.Stop();

            _recurentTimer.ClearJobs();

            switch (Parameters.RecurrenceType)
            {
                case RecurrenceType.Disable:
                    break;
                case RecurrenceType.Minutes:
                    // An interval of zero or less leaves the timer stopped with no jobs. An
                    // interval of 15 adds one SimpleInterval of 15 minutes and starts the timer.
                    if (Parameters.RecurrenceInterval > 0)
                    {
                        var simpleInterval = new SimpleInterval(TimeSpan.FromMinutes(Parameters.RecurrenceInterval));
                        _recurentTimer.AddEvent(simpleInterval);

                        _recurentTimer.Start();
                    }

                    break;
                case RecurrenceType.Weeks:
                    // The set makes each selected day appear once, and each day gets one weekly
                    // job at the same hour and minute. For example, Tuesday and Thursday at 8:30
                    // give two jobs.
                    HashSet<DayOfWeek> daysOfWeek = new HashSet<DayOfWeek>();

                    if (Parameters.WeekRecurrenceDescription.Monday)
                        daysOfWeek.Add(DayOfWeek.Monday);

                    if (Parameters.WeekRecurrenceDescription.Tuesday)
                        daysOfWeek.Add(DayOfWeek.Tuesday);

                    if (Parameters.WeekRecurrenceDescription.Wednesday)
                        daysOfWeek.Add(DayOfWeek.Wednesday);

                    if (Parameters.WeekRecurrenceDescription.Thursday)
                        daysOfWeek.Add(DayOfWeek.Thursday);

                    if (Parameters.WeekRecurrenceDescription.Friday)
                        daysOfWeek.Add(DayOfWeek.Friday);

                    if (Parameters.WeekRecurrenceDescription.Saturday)
                        daysOfWeek.Add(DayOfWeek.Saturday);

                    if (Parameters.WeekRecurrenceDescription.Sunday)
                        daysOfWeek.Add(DayOfWeek.Sunday);

                    foreach (var day in daysOfWeek)
                    {
                        var weeklyScheduledTime = new WeeklyScheduledTime(day, Parameters.WeekRecurrenceDescription.Hour, Parameters.WeekRecurrenceDescription.Minute);
                        _recurentTimer.AddEvent(weeklyScheduledTime);
                    }

                    // With no day selected the timer stays stopped, matching the "No recurring
                    // service set" text in GetDiagnostic.
                    if (daysOfWeek.Count > 0)
                    {
                        _recurentTimer.Start();
                        Log.WriteLog(LogEventType.Debug, "Recurring time set and not null");
                    }
                    break;
                default:
                    break;
            }
            // The method always reports success, for Disable, for unknown types and when the timer
            // was left stopped, so recurrenceOK only shows that the schedule was rebuilt.
            recurrenceOK = true;
            return true;
        }

        private void OnRecurentTimerClock(object sender, ScheduledEventArgs e)
        {
            Log.WriteLog(LogEventType.Debug,"RecurrentService is called");
            // Each scheduled event ends in the overridable task method, with a debug log line
            // written before the call.
            this.PerformReccuringTask();
        }
       
        /// <summary>
        /// Initialize service
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="portNumber">TCP port</param>
        public virtual bool Initialize(string ipAddress, int portNumber)
        {

            // The checks run in the order connection, protection, module, version and recurrence,
            // and the first failure returns false. The flags of the checks that were never reached
            // keep their earlier values, which are false on a first call.
            ip = ipAddress;
            port = portNumber;

            //Initialize database connection
            if (!IsDbConnectionOK())
            {
                Log.WriteLog(LogEventType.Error, "Database connection error");
                return false;
            }

            if (!IsProtectionOK())
            {
                Log.WriteLog(LogEventType.Error, "Protection error");
                return false;
            }

            if (!IsUsedModuleOK())
            {
                Log.WriteLog(LogEventType.Error, "Used module error");
                return false;
            }

            if (!IsDbVersionOK())
            {
                Log.WriteLog(LogEventType.Error, "Database version error");
                return false;
            }

            if (!IsRecurringTasksOK())
            {
                Log.WriteLog(LogEventType.Error, "Recurrence error");
                return false;
            }

            Log.WriteLog(LogEventType.Information, "OK");
            return true;
        }

        /// <summary>
        /// Stop recurring timer
        /// </summary>
        public virtual void StopRecurTimer()
        {
            // Stopping and detaching the handler while keeping the instance lets a later
            // IsRecurringTasksOK reattach it and restart it with a new schedule.
            if (_recurentTimer != null)
            {
                _recurentTimer.Stop();
                _recurentTimer.Elapsed -= OnRecurentTimerClock;
            }
        }

        /// <summary>
        /// Test recurrence parameter equality
        /// </summary>
        /// <param name="initValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private static bool Equal(BaseServiceParams initValue, BaseServiceParams newValue)
        {
            if (initValue == null)
            {
                throw new ArgumentNullException(nameof(initValue));
            }

            if (newValue == null)
            {
                throw new ArgumentNullException(nameof(newValue));
            }

            // Two parameter sets are equal here only when the recurrence type, the interval and
            // the week description all match. A difference in any one of them returns false.
            if (initValue.RecurrenceType == newValue.RecurrenceType)
            {
                if (initValue.RecurrenceInterval == newValue.RecurrenceInterval)
                {
                    return initValue.WeekRecurrenceDescription == newValue.WeekRecurrenceDescription;
                }

                return false;
            }
            return false;
        }
    }
}
