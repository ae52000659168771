/*
 * Pairs a HistoDataState with a message, both plain settable properties.
 */
#region Imports
#endregion
#region Imports
#endregion

namespace NormeLin
{
    public class HistoData
    {
        private HistoDataState _state;

        public HistoDataState State
        {
            get{ return _state;}
            set{ _state = value;}
        }


        /// <summary>
        /// Starts empty, so readers see null only if it is set to null.
        /// </summary>
        private string _message = string.Empty;
        public string Message
        {
            get{ return _message;}
            set{ _message = value;}
        }


    }
}
