/*
 * Event arguments that carry one SpVersion in a settable property, which stays null until the
 * sender assigns it before raising the event.
 */
using Jalvavel.Update.Db;
using System;
namespace Jalvavel.Forms.Update
{
    public class SpVersionEventArgs : EventArgs
    {
        #region public and private fields

        SpVersion m__Version = null;

        #endregion

        #region public properties

        public SpVersion Version
        {
            get
            {
                return m__Version;
            }
            set
            {
                m__Version = value;
            }
        }
        #endregion
    }

}
