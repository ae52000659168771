/*
 * Main window code-behind: the constructor builds the designer's controls and layout, and a plain
 * flag is exposed through a property with no side effects.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using DevComponents.DotNetBar.Layout;
using DevComponents.DotNetBar.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using ElnoRa;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public partial class FormMain : Jalvavel.Forms.Base.WA.WaFormMetroAppBase
    {
        /// <summary>
        /// Backing field for DecodingBarCode; false until a caller sets it.
        /// </summary>
        private bool decodingBarCode;

        #region Properties

        public bool DecodingBarCode
        {
            get { return decodingBarCode; }
            set { decodingBarCode = value; }
        }

        #endregion

        #region Constructors

        public FormMain()
        {
            // Creates every designer control, so fields such as tbOperator stay null until this
            // runs.
            InitializeComponent();
        }

        #endregion

    }
}
