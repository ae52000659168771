/*
 * Detects the FabTrol version installed in a folder, allows one live instance per process through
 * a static field, and manages a login session. The constructor picks the Fake version when a
 * FAKE.txt marker exists, otherwise reads the 3.8 or 3.9 version from ftmrp.exe. It then registers
 * itself as the single instance and takes a config mapper from a per-version static cache. Login
 * authenticates through that config and creates the FabTrolWorker exposed by Worker. Logout and
 * Dispose tear the session down, and Dispose clears the singleton so a new instance can be built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Directory = System.IO.Directory;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI
{
    public class FabTrolInstance : IDisposable
    {
        #region Const

        /// <summary>
        /// The name of exe fab trol.
        /// </summary>
        public const string FabTrolExe = "ftmrp.exe";

        public const string SpTestFile = "SpTest.txt";

        #endregion Const

        #region Private Variable

        private FtVersion _version;

        /// <summary>
        /// Shared by all instances, so after Dispose and a new construction with the same version,
        /// the same config object is reused.
        /// </summary>
        private static Dictionary<FtVersion, IFtConfig> _ftMapperConfigs =
            new Dictionary<FtVersion, IFtConfig>();

        /// <summary>
        /// Set by the constructor and cleared only in Dispose; while set, constructing another
        /// instance throws.
        /// </summary>
        private static FabTrolInstance _instance = null;
        private string _fabTrolFolder = null;
        private FabTrolWorker _worker = null;

        #endregion Private Variable

        #region Public Property

        public FtVersion Version
        {
            get { return _version; }
        }

        public FabTrolWorker Worker
        {
            get { return _worker; }
        }

        internal IFtConfig FtConfig { get { return _ftMapperConfig; } }
        #endregion Public Property

        #region Private Property

        /// <summary>
        /// Becomes null in Dispose, which is how Login and Logout detect use after disposal.
        /// </summary>
        private IFtConfig _ftMapperConfig = null;

        #endregion Private Property

        #region Public Function

        /// <summary>
        /// True only between a successful Login and the next Logout; it reflects the worker field,
        /// not the mapper's own session state.
        /// </summary>
        public bool LoggedIn
        {
            get { return _worker != null; }
        }

        #endregion Public Function

        #region Constructor&Destructor

        /// <summary>
        /// Throws ArgumentNullException, DirectoryNotFoundException, FileNotFoundException or
        /// FileLoadException before the singleton check, so a second instance is rejected only once
        /// its folder passes the file checks.
        /// </summary>
        public FabTrolInstance(string fabTrolFolder)
        {
            if (fabTrolFolder == null)
            {
                throw new ArgumentNullException("fabTrolFolder");
            }

            else if (!Directory.Exists(fabTrolFolder))
            {
                throw new DirectoryNotFoundException("fabTrolFolder");
            }

            string fakeConfigFile = Path.Combine(fabTrolFolder, "FAKE.txt");
            string fabTrolConfigPath = Path.Combine(fabTrolFolder, FabTrolExe);

            FtVersion? version = null;

            // The FAKE.txt marker wins even when ftmrp.exe is also present.
            if (File.Exists(fakeConfigFile))
            {
                version = FtVersion.Fake;
            }

            else if (File.Exists(fabTrolConfigPath))
            {
                // The version comes from the exe's file version resource, e.g. 3.9.x.y gives V39,
                // while 3.7 or 4.0 leaves version null and leads to the FileLoadException below.
                FileVersionInfo fileVersion
                    = FileVersionInfo.GetVersionInfo(fabTrolConfigPath);

                //version majeure FabTrol.
                if (fileVersion.FileMajorPart == 3)
                {
                    //version 3.8
                    if (fileVersion.FileMinorPart == 8)
                    {
                        version = FtVersion.V38;
                    }

                    //version 3.9
                    else if (fileVersion.FileMinorPart == 9)
                    {
                        version = FtVersion.V39;
                    }
                }
            }
            else
            {
                throw new FileNotFoundException("Aucun fichier Fab Trol trouver");
            }

            if (!version.HasValue)
            {
                throw new FileLoadException(Traduction.TradWord(501));
            }
            else Log.WriteLog(LogEventType.Information, $"Initialize FabTrol Version : {version}");

            #region Singletion

            // A constructor that throws here never assigns _instance, so the instance already
            // registered stays in place.
            if (_instance == null)
            {
                _instance = this;
            }
            else throw new InvalidOperationException(Traduction.TradWord(502));

            #endregion Singletion

            _fabTrolFolder = fabTrolFolder;
            _version = version.Value;
            // Because the config comes from the static cache, SetFabTrolLocation sets the folder
            // on an object shared with any earlier instance of the same version.
            _ftMapperConfig = GetFtConfig(_version);
            _ftMapperConfig.SetFabTrolLocation(_fabTrolFolder);
            Log.WriteLog(LogEventType.Information, Traduction.TradWord(503));
        }

        /// <summary>
        /// Must be called after construction and before Dispose. A second call while logged in
        /// throws FabTrolLoginException with code -1000. A rejected login throws with the code and
        /// description the config reports.
        /// </summary>
        public void Login(string userName, string password)
        {
            Log.WriteLog(LogEventType.Information, "Connexion à FabTrol pour l'utilisateur : " + userName);
            if (_ftMapperConfig == null)
            {
                throw new ObjectDisposedException(Traduction.TradWord(634));
            }

            if (_worker == null)
            {
                if (_ftMapperConfig.Login(userName, password))
                {
                    Log.WriteLog(LogEventType.Information, Traduction.TradWord(635));
                    // The worker exists only after the config accepts the credentials, which is
                    // what makes LoggedIn true.
                    _worker = new FabTrolWorker(this);
                    Log.WriteLog(LogEventType.Information, Traduction.TradWord(585));
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, Traduction.TradWord(636));
                    Log.WriteLog(LogEventType.Information, $"Raison du problème : {_ftMapperConfig.GetSystemLoginErrorDescription()}");
                    throw new FabTrolLoginException(_ftMapperConfig.GetSystemLoginErrorCode(),
                        _ftMapperConfig.GetSystemLoginErrorDescription());
                }
            }
            else
            {
                throw new FabTrolLoginException(-1000, Traduction.TradWord(586));
            }
        }

        /// <summary>
        /// Throws code -2000 when not logged in; config.Logout runs only if the config still
        /// reports a session, but the worker is disposed and cleared either way.
        /// </summary>
        public void Logout()
        {
            Log.WriteLog(LogEventType.Information, Traduction.TradWord(771));
            if (_ftMapperConfig == null)
            {
                throw new ObjectDisposedException(Traduction.TradWord(670));
            }

            if (_worker != null)
            {
                if (_ftMapperConfig.GetSystemIsLoggedIn())
                {
                    Log.WriteLog(LogEventType.Information, Traduction.TradWord(763));
                    Log.WriteLog(LogEventType.Information, "Déconnexion de FabTrol en cours...");
                    _ftMapperConfig.Logout();
                    Log.WriteLog(LogEventType.Information, Traduction.TradWord(831));
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, Traduction.TradWord(757));
                }

                Log.WriteLog(LogEventType.Information, Traduction.TradWord(756));
                _worker.Dispose();
                _worker = null;
                Log.WriteLog(LogEventType.Information, Traduction.TradWord(586));
            }
            else
            {
                throw new FabTrolLoginException(-2000, Traduction.TradWord(670));
            }
        }

        #endregion Constructor&Destructor

        #region IDisposable

        /// <summary>
        /// An exception from Logout still propagates, but finally always clears the folder, config
        /// and singleton; after that, Login and Logout throw ObjectDisposedException, and a
        /// repeated Dispose only clears again.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (LoggedIn)
                {
                    Logout();
                }
            }
            finally
            {
                _fabTrolFolder = null;
                _ftMapperConfig = null;
                _instance = null;
                Log.WriteLog(LogEventType.Information, Traduction.TradWord(587));
            }
        }

        #endregion IDisposable

        #region Static Function

        /// <summary>
        /// The first request for a version creates the config through the FtVersion extension and
        /// stores it; later requests return the stored object.
        /// </summary>
        private static IFtConfig GetFtConfig(FtVersion version)
        {
            if (_ftMapperConfigs.ContainsKey(version))
            {
                return _ftMapperConfigs[version];
            }

            IFtConfig mapperConfig = version.GetFtConfig();
            _ftMapperConfigs.Add(version, mapperConfig);
            return mapperConfig;
        }

        #endregion Static Function
    }
}
