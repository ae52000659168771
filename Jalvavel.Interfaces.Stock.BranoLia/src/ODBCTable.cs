/*
 * Generic Table of T rows that also records a server name given at construction, with or without
 * an existing SP_DataTable.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public class ODBCTable<T>:Table<T> where T:Row
    {
         string odbc_Server_Name;

        public ODBCTable(SP_DataTable dTable, string serverName) : base(dTable)
        {
            odbc_Server_Name = serverName;
        }

        public ODBCTable(string serverName) : base()
        {
            odbc_Server_Name = serverName;
        }    
    }
}
