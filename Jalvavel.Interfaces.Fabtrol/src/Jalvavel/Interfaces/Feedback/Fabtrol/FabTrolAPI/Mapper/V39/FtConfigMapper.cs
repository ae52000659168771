/*
 * Does for ftadcapi39 what the V38 config mapper does for ftadcapi38. The constructor creates one
 * COM FtConfig from a CLSID, every IFtConfig method forwards to it, and the FtConfig property
 * exposes the raw object for a worker's CreateAssociation.
 */
using fac = ftadcapi39;
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.V39
{
    public class FtConfigMapper : IFtConfig
    {
        #region Members

        /// <summary>
        /// Only the constructor assigns this field, so login state changes made through this mapper
        /// all land on one COM instance.
        /// </summary>
        fac.FtConfig io;

        #endregion Members

        #region Constructor (1)

        public FtConfigMapper()
        {
            // A hard cast is used, so a wrong interface throws InvalidCastException instead of
            // leaving io null; an unregistered CLSID throws COMException from CreateInstance.
            io = (fac.FtConfig)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(m.jw(35967))));
        }

        #endregion Constructor (1)

        #region Properties (1)

        public object FtConfig
        {
            get
            {
                // Unlike the Fake mapper, this returns the same live COM object on every read.
                return io;
            }
        }

        #endregion Properties (1)

        #region Methods (6)

        public bool GetSystemIsLoggedIn()
        {
            return io.GetSystemIsLoggedIn();
        }

        public int GetSystemLoginErrorCode()
        {
            return io.GetSystemLoginErrorCode();
        }

        public string GetSystemLoginErrorDescription()
        {
            return io.GetSystemLoginErrorDescription();
        }

        public bool Login(string userName, string password)
        {
            // Credentials go to COM unchanged, and the bool result is its answer alone.
            return io.Login(userName, password);
        }

        public void Logout()
        {
            io.Logout();
        }

        public void SetFabTrolLocation(string fabTrolFolder)
        {
            io.SetFabTrolLocation(fabTrolFolder);
        }

        #endregion Methods (6)

    }
}
