/*
 * Event data pairing an SP_UserControlForm with a string value; the constructor sets both, and
 * both stay writable through public setters.
 */
using System;
using ElnoRa.Data.Properties;

namespace ElnoRa.Data
{
    public class UserControlBeforeOpenEventArgs : EventArgs
    {
        private SP_UserControlForm _userControlForm;
        private string _sValue;


        public SP_UserControlForm UserControlForm
        {
            get { return _userControlForm; }
            set { _userControlForm = value; }
        }

        public string sValue
        {
            get { return _sValue; }
            set { _sValue = value; ; }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe UserControlBeforeOpenEventArgs.
        /// </summary>
        public UserControlBeforeOpenEventArgs(SP_UserControlForm frm, string sValue)
        {
            // The fields are assigned directly without checks, so a null form or value is stored
            // as given.
            _userControlForm = frm;
            _sValue = sValue;
        }
    }
}
