/*
 * Carries the data for a notification raised after a cell's value has changed: the affected
 * XlsCell and the string that was written to it. Both are set only by the constructor and exposed
 * read-only, so handlers can inspect the change but can't alter it.
 */
using System;

namespace ValvoNia.Base.Xls
{
    //------------------------------------------------------------------------------------------
    /// <summary>
    /// Excel içindeki belirli bir hücredeki verinin değiştiğini
    /// bildiren mesajı taşıyan sınıf.
    /// </summary>
    public class XlsCellValueChangedEventArgs : EventArgs
    {
        #region Fields ......................................................................

        private XlsCell xlsCell;

        private string newValue;

        #endregion Fields ......................................................................

        //--------------------------------------------------------------------------------------
        #region Constructors, Destructors ...................................................

        public XlsCellValueChangedEventArgs(XlsCell xlsCell, string newValue)
        {
            // Nothing is checked here, so a null cell or value reaches handlers as given.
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
        /// Hücreye yazılan yeni değer.
        /// </summary>
        public string NewValue
        {
            get => newValue;
        }

        #endregion Properties ..................................................................
    }
}
