using Jalvavel.DorviLia.Loader;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.DorviLia
{
    /// <seealso cref="Jalvavel.Solrozo.Base.Applications.DatabaseManagerApplication" />
    internal class DatabaseManagerApplication : Jalvavel.Solrozo.Base.Applications.DatabaseManagerApplication
    {
        /// <summary>
        /// The BM
        /// </summary>
        private DorviLiaRemoting bm;
        /// <summary>
        /// Gets the name of the executable.
        /// </summary>
        /// <value>
        /// The name of the executable.
        /// </value>
        public override string ExeName { get { return "global.exe"; } }

        /// <summary>
        /// Both this class and the document viewer report the DorviLia version, so either one
        /// resolves to the same product.
        /// </summary>
        public override ValvoNia.Base.Enums.ActcutVersion Version { get { return ValvoNia.Base.Enums.ActcutVersion.SolrozoCam; } }
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name { get { return "DorviLia"; } }

        /// <summary>
        /// Gets the B m.
        /// </summary>
        /// <value>
        /// The B m.
        /// </value>
        private DorviLiaRemoting BM
        {
            get
            {
                // The remoting instance is fetched once, on first use, and cached. Later changes
                // to DorviLiaBase.DorviLiaRemoting are not seen by this instance.
                if (this.bm == null)
                    this.bm = DorviLiaBase.DorviLiaRemoting;
                return this.bm;
            }
        }

        /// <summary>
        /// Checks the configuration.
        /// </summary>
        /// <param name="fixError">if set to <c>true</c> [fix error].</param>
        public override bool CheckConfiguration(bool fixError)
        {
            // Delegates entirely to the remoting layer. With fixError true, the check may also
            // repair what it finds.
            return BM.CheckGlobalConfiguration(fixError);
        }

        /// <summary>
        /// Gets the database list.
        /// </summary>
        public override Dictionary<int, string> GetDatabaseList(string cnxConfig)
        {
            // A null, empty or whitespace connection string gives null, not an empty dictionary,
            // so callers must check for null.
            if (string.IsNullOrWhiteSpace(cnxConfig) == false)
            {
                // A separate remoting object is built for this connection string. It shadows the
                // cached field, so the shared BM instance is left untouched.
                DorviLiaRemoting bm = DorviLiaBase.TestCnxString(cnxConfig, true, false);
                // A null Context means the connection string could not be used, and the method
                // falls through to return null.
                if (bm.Context != null)
                    return bm.GetDatabaseList();
            }
            return null;
        }

        /// <summary>
        /// Gets the user list.
        /// </summary>
        /// <param name="database">The database.</param>
        public override Dictionary<int, string> GetUserList(string cnxConfig, string database)
        {
            if (string.IsNullOrWhiteSpace(cnxConfig) == false)
            {
                // This works like GetDatabaseList. The database name is passed through unchecked,
                // only once the connection gives a Context.
                DorviLiaRemoting bm = DorviLiaBase.TestCnxString(cnxConfig, true, false);
                if (bm.Context != null)
                    return bm.GetUserList(database);
            }
            return null;
        }

        /// <summary>
        /// Checks the wpm ini configuration.
        /// </summary>
        /// <param name="fixError">if set to <c>true</c> [fix error].</param>
        /// <param name="isSpEnv">if set to <c>true</c> [is sp env].</param>
        /// <param name="configValues">The config values.</param>
        public override bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            return BM.CheckWpmIniConfiguration(fixError, isSpEnv, configValues);
        }
    }
}
