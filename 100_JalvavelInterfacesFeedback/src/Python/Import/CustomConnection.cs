using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Connection;
using NormeLin.Base.Factory;
using NormeLin.TypedDs.Base;
using NormeLin.TypedDs.Base.ClassMap;
using NormeLin.TypedDs.Base.DB;
using NormeLin.TypedDs.Base.Enums;
using NormeLin.TypedDs.Base.Utils;
using NormeLin.TypedDs.Path;
namespace Jalvavel.Interfaces.Feedback.Python.Import
{
    /// <summary>
    /// SQL Server connection that targets the named raw-record database instead of the default one.
    /// </summary>
    public class CustomConnection : ConnectionMsSql
    {
        string _dataBaseName =  null;
        public CustomConnection(string dataBaseName) : base() {
            _dataBaseName = dataBaseName;
        }

        /// <summary>
        /// The base connection takes the database name from this override.
        /// </summary>
        protected override string GetDataBaseName() {
            return _dataBaseName;
        }
    }
}
