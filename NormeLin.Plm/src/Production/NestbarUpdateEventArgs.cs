/*
 * Holds one nestbar row, set once by the constructor and exposed through a read-only property.
 */
using System.Windows.Forms;


namespace NormeLin.Plm.Production
{
    public class NestbarUpdateEventArgs
    {
        Plm.NestBar.NestBar_Row _nestbarRow = null;
        public Plm.NestBar.NestBar_Row NestbarRow { get { return _nestbarRow; } }

        /// <param name="nestbarRow"></param>
        public NestbarUpdateEventArgs(Plm.NestBar.NestBar_Row nestbarRow)
        {
            // No null check is made, so a null row is stored and returned as is.
            this._nestbarRow = nestbarRow;
        }

    }
}
