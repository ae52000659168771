/*
 * Mutable holder for import progress: the current fabrication job name, a nesting scope number
 * starting at 0, and the current Nesting_Row. The class only stores values; its callers read and
 * update them as an import proceeds.
 */
using NormeLin.Plm.Nesting;

namespace Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel
{
    internal class ImportState
    {
        private string fabjobName;
        private int nestingScope = 0;
        private Nesting_Row nestingRow;

        public string FabjobName
        {
            get
            {
                return this.fabjobName;
            }

            set
            {
                this.fabjobName = value;
            }
        }

        public int NestingScope
        {
            get
            {
                return this.nestingScope;
            }

            set
            {
                this.nestingScope = value;
            }
        }

        public Nesting_Row NestingRow
        {
            get { return this.nestingRow; }
            set { this.nestingRow = value; }
        }
    }
}
