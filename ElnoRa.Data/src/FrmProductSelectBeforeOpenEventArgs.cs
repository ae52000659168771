/*
 * Event data holding one FormProductSelect reference; the constructor stores it through the
 * property setter, and any handler holding these arguments can read or replace it.
 */
using System;
using ElnoRa.Data.Properties;

namespace ElnoRa.Data
{
    public class FrmProductSelectBeforeOpenEventArgs : EventArgs
    {
        private FormProductSelect _FrmProductSelect;

        public FormProductSelect FrmProductSelect
        {
            get { return _FrmProductSelect; }
            set { _FrmProductSelect = value; }
        }

        public FrmProductSelectBeforeOpenEventArgs(FormProductSelect frmProductSelect)
        {
            FrmProductSelect = frmProductSelect;
        }
    }
}
