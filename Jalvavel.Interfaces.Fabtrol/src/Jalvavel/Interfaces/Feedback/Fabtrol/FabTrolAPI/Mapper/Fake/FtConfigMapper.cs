/*
 * Implements IFtConfig with no COM object behind it. Login ignores its credentials, always returns
 * true and sets the single flag that GetSystemIsLoggedIn reports, and Logout clears that flag. The
 * error queries always give code 0 and an empty description.
 */
namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.Fake
{
    public class FtConfigMapper : IFtConfig
    {
        #region Fields

        /// <summary>
        /// Starts false, so GetSystemIsLoggedIn reports false until Login is called.
        /// </summary>
        private bool _isLoggedIn = false;
        private string _fabTrolLocation = string.Empty;

        #endregion

        #region Constructors

        public FtConfigMapper()
        {
        }

        #endregion

        #region Method


        public object FtConfig
        {
            // Each read builds a new, empty object, so two reads are never the same reference, and
            // a worker's CreateAssociation gets an object that holds nothing.
            get { return new object(); }
        }


        public bool GetSystemIsLoggedIn()
        {
            return _isLoggedIn;
        }

        public int GetSystemLoginErrorCode()
        {
            return 0;
        }

        public string GetSystemLoginErrorDescription()
        {
            return string.Empty;
        }

        public bool Login(string userName, string password)
        {
            _isLoggedIn = true;
            return true;
        }

        public void Logout()
        {
            _isLoggedIn = false;
        }

        public void SetFabTrolLocation(string fabTrolFolder)
        {
            _fabTrolLocation = fabTrolFolder;

        }

        #endregion
}
}
