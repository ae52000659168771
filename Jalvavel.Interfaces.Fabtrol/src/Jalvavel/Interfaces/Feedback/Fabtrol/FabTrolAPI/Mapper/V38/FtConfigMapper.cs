/*
 * Wraps one ftadcapi38 FtConfig COM object, which the constructor creates from a CLSID, and
 * forwards every IFtConfig call to it unchanged. The FtConfig property hands out that raw object
 * so that a worker mapper's CreateAssociation can pass it to its own COM worker.
 */
using comFtConfigProject = ftadcapi38;
using sc = System.Collections;
using sr = System.Runtime.InteropServices;


namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.V38
{
    public class FtConfigMapper : IFtConfig
    {
        #region Fields

        /// <summary>
        /// Assigned once in the constructor and never replaced, so Login, Logout and the status
        /// queries on this mapper all reach the same COM instance.
        /// </summary>
        private comFtConfigProject.FtConfig ftConfig_;

        #endregion

        #region Constructors

        public FtConfigMapper()
        {
            object o = null;
            // Activator.CreateInstance throws COMException when nothing is registered under the
            // CLSID. The cast below throws InvalidCastException if the object lacks the FtConfig
            // interface. In either case no mapper is built, so later methods need no null check.
            o = System.Activator.CreateInstance(sr.Marshal.GetTypeFromCLSID(new System.Guid(m.jw(38252))));
            this.ftConfig_ = (comFtConfigProject.FtConfig)o;
        }

        
        #endregion

        #region Method

        

        public object FtConfig
        {
            // Returns the same COM instance on every read. A worker mapper passes this object
            // straight into its own COM CreateAssociation.
            get { return ftConfig_; }
        }

        public bool GetSystemIsLoggedIn()
        {
            return this.ftConfig_.GetSystemIsLoggedIn();
        }

        public int GetSystemLoginErrorCode()
        {
            return this.ftConfig_.GetSystemLoginErrorCode();
        }

        public string GetSystemLoginErrorDescription()
        {
            return this.ftConfig_.GetSystemLoginErrorDescription();
        }

        public bool Login(string userName, string password)
        {
            return this.ftConfig_.Login(userName, password);
        }

        public void Logout()
        {
            this.ftConfig_.Logout();
        }

        public void SetFabTrolLocation(string fabTrolFolder)
        {
            this.ftConfig_.SetFabTrolLocation(fabTrolFolder);
        }

        #endregion
    }
}
