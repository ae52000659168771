/*
 * Passes a database name chosen by the caller at construction to the ConnectionMsSql base through
 * the GetDataBaseName override.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    public class CustomConnection : ConnectionMsSql
    {
        private string dataBaseName;

        public CustomConnection(string dataBaseName)
        {
            this.dataBaseName = dataBaseName;
        }

        protected override string GetDataBaseName()
        {
            return dataBaseName;
        }
    }
}
