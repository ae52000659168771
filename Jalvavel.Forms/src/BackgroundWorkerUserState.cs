/*
 * Holds a text message, a flag and an optional DotNetBar progress bar colour as one object, set
 * through the constructor and then readable or changeable through plain properties.
 */
using DevComponents.DotNetBar;

namespace Jalvavel.Forms
{
    public class BackgroundWorkerUserState
    {
        #region Fields
        private bool tradUserState;
        /// <summary>
        /// Starts as an empty string, but the constructor overwrites it with whatever is passed,
        /// null included.
        /// </summary>
        private string userState = string.Empty;
        private eProgressBarItemColor? stateColor;
        #endregion

        #region Properties
        public bool TradUserState
        {
            get { return tradUserState; }
            set { tradUserState = value; }
        }

        public string UserState
        {
            get { return userState; }
            set { userState = value; }
        }

        public eProgressBarItemColor? StateColor
        {
            get { return stateColor; }
            set { stateColor = value; }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Only the message is required; the flag defaults to true and the colour to null, which
        /// means no colour was given.
        /// </summary>
        public BackgroundWorkerUserState(string userState, bool tradUserState = true, eProgressBarItemColor? stateColor = null)
        {
            this.userState = userState;
            this.tradUserState = tradUserState;
            this.stateColor = stateColor;
        }
        #endregion
    }
}
