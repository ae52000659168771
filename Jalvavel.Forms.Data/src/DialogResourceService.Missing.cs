// The dialog texts of NormeLin.Remoting, a library of another version that no part holds; the PLM main window's lock
// dialog (SpFormRibbonDroitManager.LockFonction_ActionAsking) reads one for its unexpected-case error. Its text did not
// come with the commit, so reading it throws.
using System;

namespace NormeLin.Remoting.Resources
{
    internal static class DialogResourceService
    {
        public static string UNEXPECTEDLOCKERRORMESSAGE
        {
            get { throw new NotImplementedException("NormeLin.Remoting's DialogResourceService.UNEXPECTEDLOCKERRORMESSAGE did not come with the commit."); }
        }
    }
}
