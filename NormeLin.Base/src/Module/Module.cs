/*
 * Immutable pair of a module ID and a module name, both set once by the constructor and read back
 * only through get-only properties.
 */
namespace NormeLin.Base.Module
{
    public class Module
    {
        private int iModule_ID;
        private string sModule_NAM;
        public int MOD_ID
        {
            get
            {
                return iModule_ID;
            }
        }
        public string MOD_NAM
        {
            get
            {
                return sModule_NAM;
            }
        }
        public Module(int iModId, string sModNam)
        {
            iModule_ID = iModId;
            sModule_NAM = sModNam;
        }
    }
}
