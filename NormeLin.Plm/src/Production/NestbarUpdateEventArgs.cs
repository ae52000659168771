using System.Windows.Forms;


namespace NormeLin.Plm.Production
{
    public class NestbarUpdateEventArgs
    {
        Plm.NestBar.NestBar_Row dtw = null;
        public Plm.NestBar.NestBar_Row NestbarRow { get { return dtw; } }

        /// <param name="nestbarRow"></param>
        public NestbarUpdateEventArgs(Plm.NestBar.NestBar_Row nestbarRow)
        {
            this.dtw = nestbarRow;
        }

    }
}
