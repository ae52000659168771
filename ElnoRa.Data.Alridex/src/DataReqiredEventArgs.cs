/*
 * Carries a table and a connection, plus six string-keyed dictionaries for loaded views, indexes,
 * progress types, superpose flags, check-sub-row flags and progress display infos. Each dictionary
 * property returns the stored instance itself, so entries a receiver adds are visible to whoever
 * holds the same arguments object. Only the constructor sets the table and the connection. Every
 * dictionary starts empty for each new instance.
 */
using ValvoNia.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;

namespace ElnoRa.Data.Alridex
{
    public class DataReqiredEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and exposed read-only, so it stays the same list for the
        /// life of the instance.
        /// </summary>
        IList _table;
        /// <summary>
        /// The constructor assigns fresh empty dictionaries to this and the fields below, so these
        /// initializers do not change the starting state.
        /// </summary>
        Dictionary<string, LoadView> _data = new Dictionary<string, LoadView> { };
        Dictionary<string, string> _indexes = new Dictionary<string, string> { };
        Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType> _progressesTypes =
            new Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType> { };
        Dictionary<string, bool> _Superposes = new Dictionary<string, bool> { };
        Dictionary<string, bool> _CheckSubRows = new Dictionary<string, bool> { };
        Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressMonitorDisplayInfo> _displays =
            new Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressMonitorDisplayInfo> { };
        ConnectionFlavorBase _connection;

        public IList Table
        {
            get
            {
                return _table;
            }
        }

        /// <summary>
        /// Callers read and add entries through this live reference; no copy is made.
        /// </summary>
        public Dictionary<string, LoadView> Data
        {
            get
            {
                return _data;
            }
        }


        public Dictionary<string, string> Index
        {
            get
            {
                return _indexes;
            }
        }

        public Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType> ProgressType
        {
            get
            {
                return _progressesTypes;
            }
        }

        public Dictionary<string, bool> Superpose
        {
            get
            {
                return _Superposes;
            }
        }

        public Dictionary<string, bool> CheckSubRow
        {
            get
            {
                return _CheckSubRows;
            }
        }


        public Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressMonitorDisplayInfo> DisplayInfos
        {
            get
            {
                return _displays;
            }
        }

        /// <summary>
        /// The private setter means the connection is fixed once the constructor has run.
        /// </summary>
        public ConnectionFlavorBase Connection { get => _connection; private set => _connection = value; }

        /// <summary>
        /// Both arguments are stored as given, with no null check.
        /// </summary>
        public DataReqiredEventArgs(IList table,
            ConnectionFlavorBase Connection)
        {
            _data = new Dictionary<string, LoadView> { };
            _table = table;
            _progressesTypes =
             new Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType> { };
            _displays =
            new Dictionary<string, Jalvavel.Processes.Plm.ProgressMonitor.ProgressMonitorDisplayInfo> { };
            _indexes = new Dictionary<string, string> { };
            _CheckSubRows = new Dictionary<string, bool> { };
            _Superposes = new Dictionary<string, bool> { };
            // The parameter shares the property's name, so "this." is required to assign the
            // property rather than the parameter itself.
            this.Connection = Connection;
        }

    }
}
