/*
 * Carries a database command to event handlers; the command is set only when the object is built,
 * while handlers may set ResultDataTable to pass a result back.
 */
using NormeLin;
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin
{
    public class ExecCommandEventArgs : EventArgs
    {
        public DbCommand Command
        {
            get;
            private set;
        }

        public SP_DataTable ResultDataTable
        {
            get;
            set;
        }


        public ExecCommandEventArgs(DbCommand command)
        {
            Command = command;
        }
    }

}
