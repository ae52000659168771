/*
 * Points an MS SQL connection at a database chosen by the caller: the name given to the
 * constructor is what the GetDataBaseName override returns.
 */
using ValvoNia.Base;
using NormeLin;
namespace Jalvavel.Interfaces.Feedback.Python.Import
{
    public class CustomConnection : ConnectionMsSql
    {
        string _dataBaseName =  null;
        public CustomConnection(string dataBaseName) : base() {
            _dataBaseName = dataBaseName;
        }

        protected override string GetDataBaseName() {
            return _dataBaseName;
        }
    }
}
