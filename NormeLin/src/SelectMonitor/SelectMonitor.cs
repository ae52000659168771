namespace NormeLin.SelectMonitor
{
    using System;
    using System.Diagnostics;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Times a single SELECT on one table; Filter is the key under which SelectMonitorManager
    /// aggregates its stats.
    /// </summary>
    public class SelectMonitor
    {
        #region Members

        /// <summary>
        /// La table de la BD sur laquelle on fait un select
        /// </summary>
        private SOLVEVAN_Table table;

        /// <summary>
        /// Le filtre ou select qui est appelé
        /// </summary>
        private String cmd_select_with_filter_sql;

        /// <summary>
        /// Chronomètre interne
        /// </summary>
        private Stopwatch stopwatch;

        #endregion Members

        #region Properties

        public String Filter => this.cmd_select_with_filter_sql;

        /// <summary>
        /// Reports whole milliseconds from the stopwatch widened to Double, so sub-millisecond
        /// calls read as 0.
        /// </summary>
        public Double ElapsedMilliseconds => this.stopwatch.ElapsedMilliseconds;

        #endregion Properties


        #region Constructors

        /// <summary>
        /// Both arguments are required; a null table or filter throws before any state is set.
        /// </summary>
        public SelectMonitor(SOLVEVAN_Table table, String filter)
        {
            if (filter == null)
                throw new ArgumentNullException(nameof(filter));
            if (table == null)
                throw new ArgumentNullException(nameof(table));


            this.table = table;
            // The key is built from the trimmed table name and the trimmed, upper-cased filter,
            // e.g. table "Clients " and filter " id=1" give [Clients] "ID=1". Filters differing
            // only in case or outer spaces share one entry.
            this.cmd_select_with_filter_sql = String.Format("[{0}] \"{1}\"", table.TableName.Trim(), filter.Trim().ToUpper());

            // On construit une chaîne unique pour le filtre.
            // Pour l'instant on se limite à mettre tout en majuscules, à trimmer
            // les espaces des bouts de chaînes et à supprimer les espaces.
            filter = Regex.Replace(filter, @"\s+", String.Empty)
                    .Replace("||", string.Empty)
                    .Replace("[", String.Empty);

            // Chrono interne
            this.stopwatch = new Stopwatch();
        }

        #endregion Constructors

        #region Methods

        public void Start()
        {
            this.stopwatch.Start();
        }

        public void Stop()
        {
            this.stopwatch.Stop();
        }

        #endregion Methods
    }
}
