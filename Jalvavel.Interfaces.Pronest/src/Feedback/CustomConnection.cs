/*
 * An MS SQL connection whose database name is set once, at construction, and returned unchanged
 * whenever the base class asks for it.
 */
using ValvoNia.Base;
using NormeLin;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Pronest.Feedback
{
    public class CustomConnection : ConnectionMsSql
    {
        public CustomConnection(string dataBaseName) => this.m_dataBaseName = dataBaseName;

        protected override string GetDataBaseName() => this.m_dataBaseName;

        private string m_dataBaseName;
    }
}
