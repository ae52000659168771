/*
 * Declares a configuration abstraction that sets a folder location, logs in and out, reports login
 * state and error code or text, and exposes an untyped FtConfig object.
 */
namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper
{
    public interface IFtConfig
    {
        object FtConfig { get; }
        bool GetSystemIsLoggedIn();
        void SetFabTrolLocation(string fabTrolFolder);
        int GetSystemLoginErrorCode();
        string GetSystemLoginErrorDescription();
        /// <summary>
        /// Logout returns nothing here, while both COM Iftconfig interfaces return bool from Logout
        /// and SetFabTrolLocation.
        /// </summary>
        void Logout();
        bool Login(string userName, string password);
    }
}
