/*
 * Holds one integer, set in the constructor and read-only through NbOccur, and does not derive
 * from EventArgs.
 */
namespace ElnoRa.Data.Alridex.Production
{
    public class StartDisplayWsEventArgs
    {
        public int NbOccur { get { return mNbOccur; } }
        private int mNbOccur;
        public StartDisplayWsEventArgs(int nb)
        {
            mNbOccur = nb;
        }
    }
}
