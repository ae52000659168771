/*
 * Subclass of ConnectionMsSql that returns the database name given at construction from its
 * GetDataBaseName override.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    public class CustomConnection : ConnectionMsSql
    {
        string dataBaseName;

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
