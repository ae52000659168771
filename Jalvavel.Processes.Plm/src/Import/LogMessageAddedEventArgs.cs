/*
 * Event-argument classes that each carry one payload: a log message, a contract-project table or a
 * profile-unit selection list. Each constructor stores its argument in a private field that only a
 * getter exposes, so the payload cannot be replaced after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Processes.Plm.Import
{
    public class LogMessageAddedEventArgs : EventArgs
    {
        /// <summary>
        /// The empty default is always overwritten by the constructor, so a null argument leaves
        /// LogMessage null.
        /// </summary>
        private string _logMessage=string.Empty;
        public string LogMessage
        {
            get { return _logMessage; }
        }

        public LogMessageAddedEventArgs(string logMessage)
        {            
            _logMessage = logMessage;
        }
    }

    public class DrawingDispatchingEventArgs : EventArgs
    {
        private DataTable _ContractProjectTable;
        public DataTable ContractProjectTable
        {
            get { return _ContractProjectTable; }
        }

        public DrawingDispatchingEventArgs(DataTable contractProjectTable)
        {
            // Only the reference is kept, so handlers share and can modify the caller's DataTable.
            _ContractProjectTable = contractProjectTable;
        }
        
    }
    public class SelectProfileUnitEventArgs : EventArgs
    {
        private ImportManager.SelectProfileUnitList _List;
        public ImportManager.SelectProfileUnitList List
        {
            get { return _List; }
        }

        public SelectProfileUnitEventArgs(ImportManager.SelectProfileUnitList list)
        {
            _List = list;
        }

    }





}
