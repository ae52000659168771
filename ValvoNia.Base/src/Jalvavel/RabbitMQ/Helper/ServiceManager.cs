/*
 * Probes, starts and reconfigures a local RabbitMQ broker on Windows. ServerIsActive and Activate
 * first try an AMQP connection with the caller's credentials and, on success, turn the open
 * connection into a dictionary of server facts. When Activate cannot connect, it reads the Erlang
 * service entry in the 64-bit registry to find the RabbitMQ install directory. It then runs the
 * sbin batch tools in a fixed order to install the service, enable the management plugin, create
 * vhosts, create the user and grant rights, and finally reconnects. Reset uses the same directory
 * lookup to stop, remove and reinstall the Windows service. Every tool runs through StartAPShell,
 * which counts a run as a success only when it exits with code 0 within 30 seconds, and every
 * connection is closed and disposed synchronously after use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using RabbitMQ.Client.Exceptions;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using RabbitMQ.Client;

namespace Jalvavel.RabbitMQ.Helper
{
    public static partial class ServiceManager
    {
        /// <summary>
        /// Chemin d'accès à la clé de registre
        /// </summary>
        private const string erlSrvFilepath = @"SOFTWARE\Ericsson\Erlang\ErlSrv\1.1\RabbitMQ";
        /// <summary>
        /// Nom de la clé de service
        /// </summary>
        private const string serviceRegistryKeyName = @"InternalServiceName";
        /// <summary>
        /// Nom de la clé de valeur des arguments d'appels
        /// </summary>
        private const string argsRegistryKeyValue = @"Args";
        /// <summary>
        /// Nom de la clé de valeur de l'environment RabbitMQ
        /// </summary>
        private const string envRegistryKeyValue = @"Env";
        /// <summary>
        /// Préfixe du répertoire d'installation du serveur RabbitMQ
        /// </summary>
        private const string folderManifest = "rabbitmq_server-";

        /// <summary>
        /// Teste si un serveur Rabbit est en fonctionnement ou non
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> ServerIsActive(string appName, string serverName, string userName, string passWord)
        {
            // Stays empty when the broker cannot be reached, so a result with Count 0 is how a
            // caller tells an unreachable server from a running one.
            Dictionary<string, string> result = new Dictionary<string, string>();
            // OpenConnection catches every exception and returns null, so no try block is needed
            // here.
            IConnection connection = CreateConnectionFactory(appName, serverName, userName, passWord);
            if (connection != null)
            {
                result = GetInfosServer(connection);
                // The connection is only used to read server properties, so it is closed
                // synchronously and disposed at once and no AMQP session outlives the check.
                connection.CloseAsync().GetAwaiter().GetResult();
                connection.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Procéde à l'activation / installation Rabbit
        /// </summary>
        /// <param name="appVHosts">Liste des V hosts rabbit</param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <param name="onProgressChanged"></param>
        /// <param name="onLog"></param>
        /// <returns></returns>
        public static Dictionary<string, string> Activate(List<string> appVHosts, string serverName, string userName, string passWord, Action<int, string, object> onProgressChanged, Action<LogEventType, string, string> onLog)
        {
            // Both callbacks are invoked unconditionally from the first step, so onProgressChanged
            // and onLog must not be null.
            Dictionary<string, string> resultServerInfos = new Dictionary<string, string>();
            IConnection connection = null;

            #region Démarage du service
            onProgressChanged(5, "Vérification de la configuration", "");
            onLog(LogEventType.Info, "Vérification du serveur RabbitMQ", "Tentative de connexion au serveur");
            // First() throws on an empty list, so at least one vhost is required, and the first
            // entry is the vhost used by every connection in this method.
            connection = CreateConnectionFactory(appVHosts.First(), serverName, userName, passWord);
            // Only a failed first connection triggers the service setup. A broker that already
            // accepts these credentials is left as it is and goes straight to the server info
            // below.
            if (connection == null)
            {
                onProgressChanged(15, "Démarrage du service...", null);
                onLog(LogEventType.Info, "Recherche du service Erlang Windows", "Lecture de la base de registre");
                onProgressChanged(20, "Démarrage en cours...", null);
                onLog(LogEventType.Info, "Démarrage du service Erlang Windows", "Service en cours de lancement/démarrage");
                // isServiceInstalled returns true whenever the registry names a service, even if
                // the directory it found does not exist, which is why the directory is tested
                // separately next. When it returns false nothing more is tried, the connection
                // stays null and the failure branch below reports it.
                if (isServiceInstalled(out var rabbitMqServerDir)) //On démarre le service
                {
                    if (string.IsNullOrEmpty(rabbitMqServerDir))
                    {
                        onProgressChanged(90, "Erreur sur la découverte du service", null);
                        onLog(LogEventType.Error, "Une erreur est survenue au démarage du service\r\n" +
                                                  "Vérifiez que le service pilote de Windows pour Erlang est diponible sur la machine\r\n" +
                                                  "Vérifiez que RabbitMQ a bien été installé.",
                                                  "Il se peut que le service RabbitMQ soit arrêté.");
                    }
                    else
                        connection = createRabbitMQServices(appVHosts, serverName, userName, passWord, rabbitMqServerDir, onProgressChanged, onLog);
                }
            }

            #endregion

            #region Configuration et test du service

            // A non-null connection comes either from the first attempt or from the reconnection
            // at the end of createRabbitMQServices.
            if (connection != null)
            {
                // Read before closing, because GetInfosServer fills the dictionary only while the
                // connection is open.
                resultServerInfos = GetInfosServer(connection);
                connection.CloseAsync().GetAwaiter().GetResult();
                connection.Dispose();
                onProgressChanged(95, "Serveur Rabbit démarré", null);
                onLog(LogEventType.Info, "Le serveur Rabbit est démarré", "Il se peut que le service rabbit soit arrêté.");
            }
            else
            {
                // On failure resultServerInfos keeps its empty dictionary, which is the same empty
                // result that ServerIsActive gives for an unreachable broker.
                onProgressChanged(95, "Impossible de démarrer le serveur Rabbit", null);
                onLog(LogEventType.Error, "Le serveur reste statiquement arrêté. Impossible de le démarrer", "Il se peut que le service rabbit soit arrêté.");
            }
            #endregion

            return resultServerInfos;
        }

        /// <summary>
        /// Resetting rabbitMQ server
        /// </summary>
        /// <param name="appVHosts"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <param name="onProgressChanged"></param>
        /// <param name="onLog"></param>
        /// <returns></returns>
        public static bool Reset(List<string> appVHosts, string serverName, string userName, string passWord, Action<int, string, object> onProgressChanged, Action<LogEventType, string, string> onLog)
        {
            // The stages form a chain of stop, then remove, then install, and each runs only if
            // the previous one succeeded. isReady ends true only when all three batch calls exit
            // with code 0, and any earlier failure leaves it false and skips the rest.
            bool isReady = false;
            string rabbitMqServerDir;
            onProgressChanged(20, "Recherche du service", null);
            onLog(LogEventType.Info, "Arrêt du service rabbit", "Arrêt du service");
            // The out parameter is always assigned, so rabbitMqServerDir is defined at the final
            // check even when this test fails.
            if (isServiceInstalled(out rabbitMqServerDir))
            {
                if (string.IsNullOrEmpty(rabbitMqServerDir))
                {
                    onProgressChanged(50, "Erreur sur la découverte du service", null);
                    onLog(LogEventType.Error, "Une erreur est survenue à l'arrêt du service rabbit", "Le service est déjà arrêté.");
                }
                else
                {
                    onProgressChanged(40, "Configurations : Arrêt du service", null);
                    onLog(LogEventType.Info, "Arrêt du service : Arrêt du service Windows", "Appel du service erlang rabbitmq-service...");
                    isReady = stopservice(rabbitMqServerDir);
                    onProgressChanged(55, "Configurations : Arrêt des configurations", null);

                    if (isReady)
                    {
                        onProgressChanged(60, "Configurations : Déassociation des noms", null);
                        onLog(LogEventType.Info, "Arrêt du service : Déassociation des noms", "Appel du service erlang de v. node");
                        isReady = uninstallservice(rabbitMqServerDir);
                        onProgressChanged(75, "Configurations : Arrêt des configurations", null);
                    }

                    if (isReady)
                    {
                        onProgressChanged(80, "Configurations : Déclaration de l'environment", null);
                        onLog(LogEventType.Info, "Arrêt du service : Arrêt des services", "Appel des Services erlang node");
                        // The service is reinstalled right after its removal, so a successful
                        // reset leaves a freshly registered service rather than none.
                        isReady = installservice(rabbitMqServerDir);
                        onProgressChanged(95, "Configurations : Arrêt des configurations", null);
                    }
                }
            }
            // The final message depends only on whether a directory was found, not on isReady, so
            // the return value is what tells the caller whether all three stages succeeded.
            if (string.IsNullOrEmpty(rabbitMqServerDir))
            {
                onProgressChanged(100, "Erreur lors du démarrage du service", null);
                onLog(LogEventType.Error, "Erreur sur le démarrage du service", "Le service reste arrêté.");
            }
            else
            {
                onProgressChanged(100, "Le service est arrêté", null);
                onLog(LogEventType.Info, "Le service erlang rabbit est statiquement arrêté.", "Le service reste arrêté.");
            }

            return isReady;
        }

        /// <summary>
        /// Ouvre une connexion sur le vHost de l'application
        /// </summary>
        /// <param name="appVHost"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        private static IConnection CreateConnectionFactory(string appVHost, string serverName, string userName, string passWord)
        {
            // The argument order differs from OpenConnection: the vhost comes first here and last
            // there.
            return OpenConnection(serverName, userName, passWord, appVHost);
        }

        /// <summary>
        /// Ouvre une connexion locale avec le compte par défaut sur le vHost /
        /// </summary>
        /// <returns></returns>
        private static IConnection CreateConnectionFactory()
        {
            // RabbitMQ's built-in guest account accepts only loopback connections by default, so
            // this overload works only against a broker on the same machine.
            // createRabbitMQServices uses it to check that a newly installed broker answers before
            // the application user exists.
            string serverName = "localhost";
            string userName = "guest";
            string passwd = "guest";
            string vHost = "/";
            return OpenConnection(serverName, userName, passwd, vHost);

        }

        /// <summary>
        /// Ouvre une connexion avec un Vhost spécifié
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <param name="vHost"></param>
        /// <returns></returns>
        private static IConnection OpenConnection(string hostName, string userName, string passWord, string vHost)
        {
            // No port is set, so the client's default AMQP port is used.
            var factory = new ConnectionFactory
            {
                UserName = userName,
                Password = passWord,
                VirtualHost = vHost,
                HostName = hostName
            };
            // Stays null on any failure, so callers treat null as a broker that cannot be reached
            // with these settings and never see the exception.
            IConnection connection = null;
            try
            {
                // The async client call is blocked on, so these public methods stay synchronous
                // and the calling thread waits for the whole handshake.
                connection = factory.CreateConnectionAsync().GetAwaiter().GetResult();
            }
            catch (BrokerUnreachableException brokerException)
            {
                Log.WriteLog(LogEventType.Fatal, "Le server RabbitMQ n'est pas accessible.", "", "");
                Log.WriteLog(brokerException, "", "", false);
                // The exception is passed on after logging, and the method still returns null
                // afterwards.
                HandleBrokerUnreachableException(brokerException);
            }
            catch (Exception ex)
            {
                // Any other failure, such as refused credentials or an unknown vhost, is only
                // logged.
                Log.WriteLog(ex, "", "", false);
            }

            return connection;
        }

        /// <summary>
        /// On récupère le chemin d'accès au l'exécutable rabbit
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        private static bool isServiceInstalled(out string dir)
        {
            string arguments;
            int start_index;
            int end_index;
            string results;

            // dir starts empty and is set only when the resolved path exists on disk, while the
            // return value depends only on serviceName.
            dir = string.Empty;

            string serviceName = string.Empty;

            // Only the 64-bit registry view is read. On a 32-bit OS nothing is opened, serviceName
            // stays empty and the method returns false.
            if (Environment.Is64BitOperatingSystem)
            {
                var software_key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                                                           RegistryView.Registry64);
                //1 On récupère les clé d'installation de rabbitMQ
                try
                {
                    // The key is opened read-only. A missing key gives null and skips the whole
                    // block, so the method returns false.
                    using (RegistryKey rabbitKey = software_key.OpenSubKey(erlSrvFilepath, false))
                    if (rabbitKey != null)
                    {
                        serviceName = rabbitKey.GetValue(serviceRegistryKeyName).ToString();
                        arguments = rabbitKey.GetValue(argsRegistryKeyValue).ToString();
                        // end_index is the position just after the "-rootdir" token, and
                        // start_index is nine characters before the first "id=" after it. For
                        // example, with "-rootdir" at index 4 and "id=" at index 40, end_index is
                        // 12, start_index is 31, and the 19 characters from index 12 to 30 are
                        // taken.
                        end_index = arguments.IndexOf("-rootdir") + "-rootdir".Length;         //début du path
                        start_index = arguments.IndexOf("id=", end_index) - "-rootdir".Length - 1; //fin du path
                        results = "";

                        // When "id=" is absent, IndexOf gives -1, so start_index is -10 and cannot
                        // exceed end_index, which is at least 7. The path is then read from the
                        // Env value instead.
                        if (start_index > end_index)
                        {
                            results = arguments.Substring(end_index, start_index - end_index);
                        }
                        else if (!ReadServerDirFromEnv(rabbitKey, out results))
                        {
                            // The Env reader returns false when the value is missing or
                            // unreadable, or when a matching entry has no usable "=".
                            return false;
                        }

                        // ReadServerDirFromEnv can succeed with an empty directory when no entry
                        // matches, and this check turns that case into false as well.
                        if (string.IsNullOrEmpty(results))
                            return false;

                        try
                        {
                            // FileInfo resolves a relative path against the current directory. Any
                            // forward slashes are then turned into backslashes, so the later
                            // Path.Combine calls build Windows paths. A path with invalid
                            // characters throws here and ends in the catch below.
                            results = new FileInfo(results).FullName.Replace(@"/", @"\");
                            // A path that does not exist leaves dir empty while the method can
                            // still return true, which is why callers test dir themselves.
                            if (System.IO.Directory.Exists(results))
                                dir = results;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                }
                finally
                {
                    // The base key is disposed even when an early return leaves the try block.
                    if (software_key != null)
                        software_key.Dispose();
                }
            }
            // True means only that the registry names a service, and dir may still be empty.
            return !string.IsNullOrEmpty(serviceName);
        }

        /// <summary>
        /// Lit le répertoire du serveur dans les variables d'environment du service
        /// </summary>
        /// <param name="rabbitKey"></param>
        /// <param name="directory"></param>
        /// <returns></returns>
        private static bool ReadServerDirFromEnv(RegistryKey rabbitKey, out string directory)
        {
            // Assigned first so that every exit, including the catch, leaves a defined value.
            directory = string.Empty;

            try
            {
                // A missing Env value gives null, and a value of another registry type fails the
                // cast. Both throw here and end in the catch returning false.
                string[] envArguments = (string[])rabbitKey.GetValue(envRegistryKeyValue);

                for (int i = 0; i < envArguments.Length; i++)
                {
                    string envVariable = envArguments[i];

                    // The match is a case-sensitive substring test, so only entries with that
                    // exact spelling count, and the first match ends the loop.
                    if (!envVariable.Contains("HOMEpath"))
                        continue;

                    int index = envVariable.IndexOf("=");
                    // An entry with no "=", or with "=" as its first character, stops the search
                    // with false instead of moving on to the next entry.
                    if (index <= 0)
                        return false;

                    // Everything after the first "=" is kept. For example, "X_HOMEpath=C:\rmq"
                    // gives "C:/rmq", and isServiceInstalled later turns the slashes back.
                    string substring = envVariable.Substring(index + 1);
                    directory = substring.Replace("\\", "/");
                    break;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Also reached when no entry matched, with directory still empty.
            return true;
        }

        /// <summary>
        /// On instancie les sercices RabbitMQ
        /// </summary>
        /// <param name="appVHosts"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <param name="rabbitMqServerDir"></param>
        /// <param name="onProgressChanged"></param>
        /// <param name="onLog"></param>
        /// <returns></returns>
        private static IConnection createRabbitMQServices(List<string> appVHosts, string serverName, string userName, string passWord, string rabbitMqServerDir, Action<int, string, object> onProgressChanged, Action<LogEventType, string, string> onLog)
        {
            // Each later step runs only while isServicesRunning is true, and only the install,
            // plugin and vhost results update it. The user, tag and permission calls run once
            // vhost creation has succeeded, and their return values are not assigned.
            bool isServicesRunning = false;
            onProgressChanged(25, "Démarrage...", null);
            onLog(LogEventType.Info, "Lancement du service : Installation du service", "Appel du service erlang rabbitmq-service...");
            // The install result is kept, but the default connection below is tried either way. A
            // failed install with a reachable broker skips every later step and ends in the
            // failure message.
            isServicesRunning = installservice(rabbitMqServerDir);
            onProgressChanged(30, "Configurations : Lancement des services", null);
            onProgressChanged(35, "Configurations : Connexion au serveur", null);
            onLog(LogEventType.Info, "Lancement du service : Connexion au serveur", "Connexion avec le compte par défaut...");
            // Confirms that the broker answers at all before any rabbitmqctl call, and a null here
            // skips straight to the failure message.
            var defaultConnection = CreateConnectionFactory();
            if (defaultConnection != null)
            {
                onProgressChanged(40, "Configurations : Lancement des services", null);
                // Only reachability matters here, so this connection is closed at once.
                defaultConnection.CloseAsync().GetAwaiter().GetResult();
                defaultConnection.Dispose();

                if (isServicesRunning)
                {
                    onProgressChanged(45, "Configuration de HTTP", null);
                    onLog(LogEventType.Info, "Lancement du service : Configuration de HTTP", "Activation du plugin de management...");
                    isServicesRunning = enableHTTPpluginCapacities(rabbitMqServerDir);
                }

                if (isServicesRunning)
                {
                    onProgressChanged(50, "Création des virtual hosts", null);
                    onLog(LogEventType.Info, "Lancement du service : Création des virtual hosts", "Appel de rabbitmqctl add_vhost...");
                    // Every vhost in the list is attempted, and an empty list returns false, which
                    // stops the chain.
                    isServicesRunning = createVHost(rabbitMqServerDir, appVHosts);
                }

                if (isServicesRunning)
                {
                    onProgressChanged(60, "Création de l'utilisateur", null);
                    onLog(LogEventType.Info, "Lancement du service : Création de l'utilisateur", "Appel de rabbitmqctl add_user...");
                    createUser(rabbitMqServerDir, userName, passWord);
                }

                if (isServicesRunning)
                {
                    onProgressChanged(70, "Droits de l'utilisateur", null);
                    onLog(LogEventType.Info, "Lancement du service : Droits de l'utilisateur", "Appel de rabbitmqctl set_user_tags...");
                    // rabbitmqctl set_user_tags replaces the user's existing tags, and
                    // "administrator" gives full access to the management plugin enabled above.
                    setUserTags(rabbitMqServerDir, userName, "administrator");
                }

                if (isServicesRunning)
                {
                    onProgressChanged(80, "Droits sur les virtual hosts", null);
                    onLog(LogEventType.Info, "Lancement du service : Droits sur les virtual hosts", "Appel de rabbitmqctl set_permissions...");
                    setUserPermissions(rabbitMqServerDir, appVHosts, userName);
                }

                if (isServicesRunning)
                {
                    onProgressChanged(90, "Serveur configuré", null);
                    onLog(LogEventType.Info, "Lancement du service : Serveur configuré", "Configuration du serveur RabbitMQ");
                    // The final connection uses the application credentials on the first vhost. If
                    // the user or its rights were not set up, the connection fails and null is
                    // returned.
                    return CreateConnectionFactory(appVHosts.First(), serverName, userName, passWord);
                }
            }

            // Reached when the default connection failed or a gating step returned false.
            onProgressChanged(90, "Configuration du serveur impossible", null);
            onLog(LogEventType.Info, "Lancement du service : Configuration du serveur impossible", "Configuration du serveur RabbitMQ");
            return null;

        }

        /// <summary>
        /// Installe le service Windows
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <returns></returns>
        private static bool installservice(string rabbitInstallDir)
        {
            // Calls rabbitmq-service.bat with "install", so rabbitInstallDir must be the install
            // root that holds sbin.
            return StartAPShell(new ProcessStartInfo
            {
                Arguments = "install",
                FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmq-service.bat")
            });
        }

        /// <summary>
        /// Arrête le service erlang rabbitMQ Windows
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <returns></returns>
        private static bool stopservice(string rabbitInstallDir)
        {
            return StartAPShell(new ProcessStartInfo
            {
                Arguments = "stop",
                FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmq-service.bat")
            });
        }

        /// <summary>
        /// Désinstalle le  service erlang rabbitMQ Windows
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <returns></returns>
        private static bool uninstallservice(string rabbitInstallDir)
        {
            // Reset calls this removal only after a successful stop.
            return StartAPShell(new ProcessStartInfo
            {
                Arguments = "remove",
                FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmq-service.bat")
            });
        }

        /// <summary>
        /// Active les capacités HTTP
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <returns></returns>
        private static bool enableHTTPpluginCapacities(string rabbitInstallDir)
        {
            // Uses the plugin tool rather than rabbitmqctl and blocks until it exits or times out.
            return StartAPShell(new ProcessStartInfo()
            {
                Arguments = "enable rabbitmq_management",
                FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmq-plugins.bat")
            });
        }

        /// <summary>
        /// Crée les virtual hosts
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <param name="vhosts"></param>
        /// <returns></returns>
        private static bool createVHost(string rabbitInstallDir, List<string> vhosts)
        {
            // A null or empty list counts as failure, which stops createRabbitMQServices before
            // any user is created.
            if (vhosts == null
             || vhosts.Count == 0)
            {
                return false;
            }

            // The &= keeps the loop going after a failure. With three vhosts where the second
            // fails, result goes true, false, false, and the third is still created.
            bool result = true;
            foreach (string vhost in vhosts)
            {
                var createVhost = new ProcessStartInfo
                {
                    Arguments = "add_vhost " + QuoteArgument(vhost),
                    FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmqctl.bat")
                };
                result &= StartAPShell(createVhost);
            }
            return result;
        }

        /// <summary>
        /// Crée l'utilisateur
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        private static bool createUser(string rabbitInstallDir, string userName, string passWord)
        {
            // Empty credentials are rejected before any process starts.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(passWord))
                return false;

            // Both values are quoted, so a name or password with spaces reaches rabbitmqctl as a
            // single argument each.
            return StartAPShell(new ProcessStartInfo
            {
                Arguments = string.Format("add_user {0} {1}", QuoteArgument(userName), QuoteArgument(passWord)),
                FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmqctl.bat")
            });
        }

        /// <summary>
        /// Associe des tags à l'utilisateur
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <param name="userName"></param>
        /// <param name="tags"></param>
        /// <returns></returns>
        private static bool setUserTags(string rabbitInstallDir, string userName, string tags)
        {
            // An empty user or tag string returns false without starting a process.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(tags))
                return false;

            return StartAPShell(new ProcessStartInfo
            {
                Arguments = string.Format("set_user_tags {0} {1}", QuoteArgument(userName), QuoteArgument(tags)),
                FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmqctl.bat")
            });
        }

        /// <summary>
        /// Donne à l'utilisateur tous les droits sur les virtual hosts
        /// </summary>
        /// <param name="rabbitInstallDir"></param>
        /// <param name="vhosts"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        private static bool setUserPermissions(string rabbitInstallDir, List<string> vhosts, string userName)
        {
            // A missing list or user name returns false without starting any process.
            if (vhosts == null
             || vhosts.Count == 0
             || string.IsNullOrEmpty(userName))
            {
                return false;
            }

            // Same accumulation as createVHost: every vhost is tried, and one failure makes the
            // whole result false.
            bool result = true;
            foreach (string vhost in vhosts)
            {
                // The three ".*" patterns are the configure, write and read expressions, so the
                // user gets full rights on each vhost named with -p.
                var setUserPermissions = new ProcessStartInfo
                {
                    Arguments = $"set_permissions -p {QuoteArgument(vhost)} {QuoteArgument(userName)} .* .* .*",

                    FileName = Path.Combine(rabbitInstallDir, @"sbin\rabbitmqctl.bat")
                };
                result &= StartAPShell(setUserPermissions);
            }
            return result;
        }

        /// <summary>
        /// Encadre une valeur de guillemets pour la ligne de commande
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Null becomes an empty quoted argument, and each embedded double quote is doubled, so
            // ab"c becomes "ab""c".
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Rebouche aux action shell
        /// </summary>
        /// <param name="processStartInfo"></param>
        /// <returns></returns>
        private static bool StartAPShell(ProcessStartInfo processStartInfo)
        {
            // The settings below are written to the same ProcessStartInfo object the Process
            // holds, so they take effect when Start runs.
            using (var process = new Process
            {
                StartInfo = processStartInfo
            })
            {
                processStartInfo.CreateNoWindow = true;
                // Redirecting the streams requires UseShellExecute to be false, otherwise Start
                // throws.
                processStartInfo.UseShellExecute = false;
                processStartInfo.RedirectStandardError = true;
                processStartInfo.RedirectStandardOutput = true;
                processStartInfo.Verb = "runas";

                try
                {
                    process.Start();
                    // Reading both streams asynchronously keeps the child from blocking on a full
                    // pipe buffer while WaitForExit waits.
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // Each tool call gets at most 30000 ms (30 s). A call that times out counts as a
                    // failure, and the process is stopped here.
                    if (!process.WaitForExit(30000))
                    {
                        process.Kill();
                        return false;
                    }
                }
                catch (Exception)
                {
                    // A missing batch file or any other start failure returns false, the same as a
                    // non-zero exit.
                    return false;
                }

                // Only exit code 0 counts as success. Redirected output is read but discarded, so the exit
                // code is the only result.
                return process.ExitCode == 0;
            }
        }

        /// <summary>
        /// Obtient l'hôte du service RabbitMQ et les propriétés du serveur
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetInfosServer(IConnection connection)
        {
            // Returned empty for a null or closed connection.
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (connection != null && connection.IsOpen)
            {
                // Entries are added with Add, so each key can appear only once. The optional ones
                // go through AddPluginInfoIfExist and are skipped when absent.
                result.Add("Hote rabbitmq", connection.Endpoint.HostName);
                AddPluginInfoIfExist(result, connection.ServerProperties, "platform");
                AddPluginInfoIfExist(result, connection.ServerProperties, "product");
                AddPluginInfoIfExist(result, connection.ServerProperties, "version");

                // The same value from Traduction.TradWord fills both "Version" and "VHost des
                // apps". "Version" differs in case from the optional "version" key, so both fit in
                // the default case-sensitive dictionary.
                var serverVersion = Traduction.TradWord("???");
                result.Add("Version", serverVersion);
                result.Add("VHost des apps", serverVersion);
            }

            return result;
        }

        /// <summary>
        /// Obtient les infos plugins
        /// </summary>
        /// <param name="resultList"></param>
        /// <param name="properties"></param>
        /// <param name="propertyName"></param>
        private static void AddPluginInfoIfExist(Dictionary<string, string> resultList, IDictionary<string, object> properties, string propertyName)
        {
            // A missing property, or one that is not a byte array, gives null and adds no entry.
            string value = GetPropertyValueFromProperties(properties, propertyName);
            if (!string.IsNullOrEmpty(value))
            {
                resultList.Add(propertyName, value);
            }
        }

        /// <summary>
        /// Retourne la valeur d'une propriété de la liste
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private static string GetPropertyValueFromProperties(IDictionary<string, object> properties, string propertyName)
        {
            // The RabbitMQ .NET client delivers server property strings as byte arrays, so only
            // byte[] values are decoded and any other type yields null.
            if (properties.TryGetValue(propertyName, out object value) && value is byte[] bytes)
            {
                // Encoding.Default is UTF-8 on .NET Core and later, and the system ANSI code page
                // on .NET Framework.
                return Encoding.Default.GetString(bytes);
            }
            return null;
        }
    }
}
