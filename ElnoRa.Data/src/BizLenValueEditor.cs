/*
 * Wraps a measurement text box and three small buttons (select all, clear, delete) in a control
 * pinned to 70x70. Each button click passes through a private handler that re-raises a public
 * event, with the button itself as sender. The measurement properties keep no state here: they
 * read and write straight through to TexteBoxMesure. Only the delete button's visibility flag is
 * stored locally. The constructor must run InitializeComponent before anything that touches the
 * buttons.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data
{
    [System.ComponentModel.Designer(typeof(BizLenValueEditorDesigner))]
    [System.Drawing.ToolboxBitmap(typeof(DevComponents.DotNetBar.ButtonX))]
    public partial class BizLenValueEditor : ValvoNia.UI.SpUserControl
    {
        /// <summary>
        /// Shared by every instance. InitializeSize pins Size, MinimumSize and MaximumSize to it,
        /// so a layout that asks for 100x40 is held back at 70x70.
        /// </summary>
        public static readonly Size EditorDefaultSize = new Size(70, 70);

        #region Constructeurs

        public BizLenValueEditor()
        {
            // SupportsTransparentBackColor must be enabled before BackColor is set to Transparent
            // below, because WinForms throws an ArgumentException otherwise.
            DoubleBuffered = true;
            //active le double buffering
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            InitializeComponent();
            // Must come after InitializeComponent, since ButtonDelete is null until then. It
            // applies the field's initial true value to the button.
            UpdateCheckboxSelectionState();
            //Taille par défaut
            InitializeSize();
        }

        #endregion

        #region Events

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools")]
        [System.ComponentModel.Description("Clic sur le bouton supprimer")]
        public event
            System.EventHandler DeleteButtonClick;

        private void OnDeleteButtonClick(
            object sender,
            EventArgs e)
        {
            // With no subscribers the click is silently dropped. Handlers receive ButtonDelete,
            // not this control, as sender.
            if (DeleteButtonClick != null)
            {
                DeleteButtonClick(
                    sender,
                    e);
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools")]
        [System.ComponentModel.Description("Clic sur le bouton sélectionner tout")]
        public event
            System.EventHandler CheckAllButtonClick;

        private void OnCheckAllButtonClick(
            object sender,
            EventArgs e)
        {
            if (CheckAllButtonClick != null)
            {
                // The sender passed on is ButtonSelectAll, so handlers that need the editor must
                // reach it another way.
                CheckAllButtonClick(
                    sender,
                    e);
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools")]
        [System.ComponentModel.Description("Clic sur le bouton désélectionner tout")]
        public event
            System.EventHandler UncheckAllButtonClick;

        private void OnUncheckAllButtonClick(
            object sender,
            EventArgs e)
        {
            if (UncheckAllButtonClick != null)
            {
                UncheckAllButtonClick(
                    sender,
                    e);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter applies a change at once, so hiding the button at runtime needs no extra
        /// refresh call.
        /// </summary>
        private bool _ShowDeleteButton = true;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools")]
        [System.ComponentModel.Description("Affiche le bouton Supprimer."), System.ComponentModel.DefaultValue(true)]
        public bool ShowDeleteButton
        {
            get { return _ShowDeleteButton; }
            set
            {
                _ShowDeleteButton = value;
                UpdateCheckboxSelectionState();
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools"),
         System.ComponentModel.Description("Type de mesure à afficher"),
         System.ComponentModel.DefaultValue(ValvoNia.Base.Enums.MeasurementType.Length)]
        public ValvoNia.Base.Enums.MeasurementType TypeMesure
        {
            // DefaultValue attributes only steer designer serialization. The actual starting value
            // is whatever TexteBoxMesure holds.
            get { return TexteBoxMesure.SP_Type; }
            set { TexteBoxMesure.SP_Type = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools"),
         System.ComponentModel.Description("Unite metrique ou imperial"),
         System.ComponentModel.DefaultValue(Unite.Metrique)]
        public Unite Unite
        {
            get { return TexteBoxMesure.SP_Unite; }
            set { TexteBoxMesure.SP_Unite = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools"),
         System.ComponentModel.Description("Unite metrique:0 ou imperial:1"),
         System.ComponentModel.DefaultValue(0), System.ComponentModel.Bindable(true)]
        public int UniteObject
        {
            get { return TexteBoxMesure.SP_UniteObject; }
            set { TexteBoxMesure.SP_UniteObject = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Fabrikam-Tools"),
         System.ComponentModel.Description("Valeur à afficher"),
         System.ComponentModel.DefaultValue(0.0), System.ComponentModel.Bindable(true)]
        public double Value
        {
            // Marked Bindable together with UniteObject, so data binding reads and writes the text
            // box's value directly.
            get { return TexteBoxMesure.SP_Val; }
            set { TexteBoxMesure.SP_Val = value; }
        }

        #endregion

        #region Methods

        private void UpdateCheckboxSelectionState()
        {
            // Despite the name, this only toggles the delete button. The select and clear buttons
            // always stay visible.
            ButtonDelete.Visible = _ShowDeleteButton;
        }

        private void InitializeSize()
        {
            Size = EditorDefaultSize;
            MaximumSize = EditorDefaultSize;
            MinimumSize = EditorDefaultSize;
        }

        /// <summary>
        /// Dispose the components of the Usercontrol
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(
            bool disposing)
        {
            if (disposing)
            {
                // The designer never assigns components, so this stays null and the check keeps
                // Dispose from throwing. The child controls are disposed by base.Dispose.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
