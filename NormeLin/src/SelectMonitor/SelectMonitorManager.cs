namespace NormeLin.SelectMonitor
{
    using System;
    using System.Collections.Concurrent;

    /// <summary>
    /// Classe permettant de gérer la liste des appels à des requêtes SELECT avec durée,
    /// afin de pouvoir optimiser par la suite le code E-Bridge.
    /// </summary>
    public class SelectMonitorManager
    {
        #region Static Members

        /// <summary>
        /// Dictionnaire des statistiques (nombre d'appels et durée totale) par filtre
        /// </summary>
        static private ConcurrentDictionary<String, SelectMonitorStat> collection = new ConcurrentDictionary<String, SelectMonitorStat>();

        #endregion Static Members

        #region Static Properties

        /// <summary>
        /// Shared by every manager instance and thread, keyed by SelectMonitor.Filter.
        /// </summary>
        static public ConcurrentDictionary<String, SelectMonitorStat> Collection => collection;

        /// <summary>
        /// Constant false: Start always returns null and Stop records nothing, so callers must
        /// accept a null monitor.
        /// </summary>
        static public Boolean Enabled => false;

        #endregion Static Properties

        #region Members
        /// <summary>
        /// La table de la BD sur laquelle on fait un select
        /// </summary>
        private SOLVEVAN_Table table;

        #endregion Members

        #region Constructors

        /// <summary>
        /// The table is captured once and passed to every monitor this manager starts.
        /// </summary>
        public SelectMonitorManager(SOLVEVAN_Table table)
        {
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            this.table = table;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Called on every SELECT; with monitoring off it costs only the Enabled check.
        /// </summary>
        public SelectMonitor Start(String filter)
        {
            // Nous passons par ici systématiquement.
            if (Enabled)
            {
                if (this.table == null)
                    throw new ArgumentNullException(nameof(table));

                SelectMonitor monitor = new SelectMonitor(this.table, filter);
                monitor.Start();
                return monitor;
            }
            return null;
        }

        /// <summary>
        /// Stops the monitor and adds its duration to the shared stat for its filter key.
        /// </summary>
        public void Stop(SelectMonitor monitor)
        {
            if (Enabled)
            {
                if (monitor == null)
                    throw new ArgumentNullException(nameof(monitor));

                if (monitor != null)
                {
                    monitor.Stop();
                    // GetOrAdd keeps the first stat stored for a key, so concurrent first calls
                    // still land on one instance.
                    Collection.GetOrAdd(monitor.Filter, new SelectMonitorStat()).AddDuration(monitor.ElapsedMilliseconds);
                }

            }
        }

        #endregion Methods
    }
}
