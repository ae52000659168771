/*
 * Event data pairing a data property name, fixed at construction and exposed without a setter,
 * with a ReadOnly flag that handlers may set; the flag starts false until a handler changes it.
 */
using System;

namespace ElnoRa
{
    public class NewRowReadOnlyCellStateEventArgs : EventArgs
    {
        #region Fields

        private bool readOnly;

        private string dataPropertyName;

        #endregion Fields


        #region Properties

        /// <summary>
        /// Writable so that each handler can set it and the raiser can read the final value once
        /// the handlers have run.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
            }
        }

        public string DataPropertyName
        {
            get
            {
                return dataPropertyName;
            }
        }

        #endregion Properties

        public NewRowReadOnlyCellStateEventArgs(string dataPropertyName)
        {
            this.dataPropertyName = dataPropertyName;
        }
    }
}
