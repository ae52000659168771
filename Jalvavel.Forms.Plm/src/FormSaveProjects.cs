/*
 * Gives the export dialog a public constructor; the controls come from the companion partial file.
 */
using System.Windows.Forms;
using Ionic.Zip;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Edition;
using Jalvavel.Fnc;
using Jalvavel.Forms.Base;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm
{
    public partial class FormSaveProjects : FormBase
    {
       
        #region Constructors

        public FormSaveProjects()
        {
            // Must run first so the control fields are set before anything uses them.
            InitializeComponent();
        }
        #endregion
    }
}
