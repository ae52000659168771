/*
 * Carries the data for a notification raised before a cell's value changes: the target XlsCell,
 * the pending string, and a cancel flag. The cell is fixed by the constructor, while Cancel and
 * NewValue have setters, so a handler can ask to stop the change or put in a different value.
 */
using System;

namespace ValvoNia.Base.Xls
{
    //------------------------------------------------------------------------------------------
    /// <summary>
    /// Excel içindeki belirli bir hücredeki verinin değişmek üzere olduğunu
    /// bildiren mesajı taşıyan sınıf.
    /// </summary>
    public class XlsCellValueChangingEventArgs : EventArgs
    {
        #region Fields ......................................................................

        private XlsCell xlsCell;

        /// <summary>
        /// Starts false because the constructor never sets it; a handler sets it to true to ask
        /// that the change not be made.
        /// </summary>
        private bool cancel;

        private string newValue;

        #endregion Fields ......................................................................

        //--------------------------------------------------------------------------------------
        #region Constructors, Destructors ...................................................

        public XlsCellValueChangingEventArgs(XlsCell xlsCell, string newValue)
        {
            this.xlsCell = xlsCell;
            this.newValue = newValue;
        }

        #endregion Constructors, Destructors ...................................................

        //--------------------------------------------------------------------------------------
        #region Properties ..................................................................

        /// <summary>
        /// Verisi değiştirilen XlsCell nesnesi.
        /// </summary>
        public XlsCell XlsCell
        {
            get => xlsCell;
        }

        /// <summary>
        /// Cell değerinin değiştirilmesi iptal edilecekse true setlenir.
        /// </summary>
        public bool Cancel
        {
            get => cancel;
            set => cancel = value;
        }

        /// <summary>
        /// Hücreye yazılacak yeni değer.
        /// </summary>
        public string NewValue
        {
            get => newValue;
            // Unlike in XlsCellValueChangedEventArgs, this value is writable, so a handler can
            // replace the value waiting to be written.
            set => newValue = value;
        }

        #endregion Properties ..................................................................
    }
}
