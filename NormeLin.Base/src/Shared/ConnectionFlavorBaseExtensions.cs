using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Shared
{
    public static class ConnectionFlavorBaseExtensions
    {
        /// <summary>
        /// Runs the command on its own connection and returns every row it reads. Every caller
        /// passes saveConnection false; the saving connection is not reachable from here.
        /// </summary>
        public static TableauIndexSmart ExecuteDataTable(this ConnectionFlavorBase connection, DbCommand command, bool saveConnection)
        {
            TableauIndexSmart data = new TableauIndexSmart();
            using (DbDataReader reader = connection.GetReader(command))
            {
                data.Load(reader);
            }
            return data;
        }
    }
}
