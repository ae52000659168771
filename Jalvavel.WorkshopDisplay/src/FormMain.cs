/*
 * Main window of the display, an Office2007Form whose constructor only builds the docked panel
 * layout, progress bar and item viewer.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;

using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;

using static System.Environment;


namespace Jalvavel.WorkshopDisplay
{
    public partial class FormMain : Office2007Form
    {
        #region CONSTRACTOR
        public FormMain()
        {
            // Must run before any other code touches the controls, since it creates every one of
            // them.
            InitializeComponent();
        }
        #endregion
    }
}
