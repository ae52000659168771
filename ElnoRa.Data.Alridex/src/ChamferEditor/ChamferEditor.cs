/*
 * Shows a ChamferValue as read-only text in a drop-down box whose popup holds a ChamferPanelEditor
 * for editing it. The Value setter stores the result of Copy on the assigned object, moves its
 * PropertyChanged subscription to that instance, rewrites Text and raises PropertyChanged. Opening
 * the popup hands the panel a copy of the current value. Closing it validates the panel and copies
 * the panel's value back, or sets null when the panel holds no value or an Unknown chamfer type.
 * The clear button sets Value to null, and validation fails while the value is null or Unknown.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam3D;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.ChamferEditor
{
    /// <summary>
    /// Editeur de chanfrein.
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class ChamferEditor : SpTextBoxDropDown, INotifyPropertyChanged
    {
        #region Propriétés

        #region Value

        /// <summary>
        /// Instance returned by Copy in the setter; only the Value setter assigns it, and its
        /// PropertyChanged feeds SetText.
        /// </summary>
        ChamferValue _Value;
        /// <summary>
        /// Modification.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Valeur.")]
        [Browsable(true)]
        [Bindable(true)]
        public ChamferValue Value
        {
            get { return _Value; }
            set
            {
                // Assigning the value already stored does nothing, so no copy is made and no event
                // is raised.
                if (_Value != value)
                {
                    ChamferValue v = null;

                    if (value != null)
                    {
                        v = value.Copy();
                    }

                    if (_Value != null)
                    {
                        // The handler is detached from the replaced instance so its later changes
                        // no longer rewrite this editor's text.
                        _Value.PropertyChanged -= _Operation_PropertyChanged;
                    }

                    _Value = v;

                    if (_Value != null)
                    {
                        _Value.PropertyChanged += _Operation_PropertyChanged;
                    }

                    // Text is updated before PropertyChanged fires, so listeners that read Text
                    // see the new value.
                    SetText();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// In-place changes to the stored value only rewrite Text; the editor's own PropertyChanged
        /// is not raised, so bindings are not told about them.
        /// </summary>
        void _Operation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetText();
        }

        #endregion

        #region ReadOnly

        /// <summary>
        /// While this flag is set, the clear button and the popup leave the value unchanged. Typing
        /// is always blocked by base.ReadOnly, which the constructor sets.
        /// </summary>
        bool _ReadOnly;
        /// <summary>
        /// Obtient ou définit si le controle est en lecture seul ou non.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Indique si le contrôle est en lecture seul.")]
        [Browsable(true)]
        [Bindable(true)]
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                if (_ReadOnly != value)
                {
                    _ReadOnly = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region DefaultUnit

        Unite _DefaultUnit;
        /// <summary>
        /// Obtient ou définit l'unité par défaut.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Unité par défaut.")]
        [Browsable(true)]
        [Bindable(true)]
        public Unite DefaultUnit
        {
            get
            {
                return _DefaultUnit;
            }
            set
            {
                // Unite.Null is refused with an exception before the equality check, so it can
                // never become the default unit.
                if (value == Unite.Null)
                    throw new ArgumentOutOfRangeException("BadValue");

                if (_DefaultUnit != value)
                {
                    _DefaultUnit = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region DropDownControl
        /// <summary>
        /// Obtient le control dans le popup
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control DropDownControl
        {
            get
            {
                return base.DropDownControl;
            }
        }
        #endregion

        #region ButtonClear
        /// <summary>
        /// Obtient le bouton clear
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonClear
        {
            get { return base.ButtonClear; }
        }
        #endregion

        #region ButtonCustom
        /// <summary>
        /// Obtient le bouton Custom
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonCustom
        {
            get { return base.ButtonCustom; }
        }
        #endregion

        #region ButtonCustom2
        /// <summary>
        /// Obtient le bouton Custom2
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonCustom2
        {
            get { return base.ButtonCustom2; }
        }
        #endregion

        #region ShowDelete
        /// <summary>
        /// Its setter raises no PropertyChanged, unlike Value, ReadOnly and DefaultUnit.
        /// </summary>
        bool _ShowDelete = true;
        /// <summary>
        /// Affiche supprimer ou non
        /// </summary>
        [Category("SelbeRel")]
        [Description("Affiche le choix Delete")]
        [Browsable(true)]
        [Bindable(true)]
        public bool ShowDelete
        {
            get { return _ShowDelete; }
            set
            {
                _ShowDelete = value;
            }
        }
        #endregion

        #region ShowNull
        /// <summary>
        /// Its setter raises no PropertyChanged either.
        /// </summary>
        bool _ShowNull = true;
        /// <summary>
        /// Affiche le Null ou non
        /// </summary>
        [Category("SelbeRel")]
        [Description("Affiche le choix Null")]
        [Browsable(true)]
        [Bindable(true)]
        public bool ShowNull
        {
            get { return _ShowNull; }
            set
            {
                _ShowNull = value;
            }
        }
        #endregion

        #region IsClosed
        bool _IsClosed;
        /// <summary>
        /// Sert à dire si l'editeur existe pas
        /// </summary>
        public bool IsClosed
        {
            get { return _IsClosed; }
            set { _IsClosed = value; }
        }
        #endregion

        #endregion

        #region Events

        #region PropertyChanged

        /// <summary>
        /// Indique le changement de valeur d'une propriété.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #endregion

        #region Fields
        /// <summary>
        /// Created once in the constructor and reused for every popup; it also serves as the popup
        /// content.
        /// </summary>
        ChamferPanelEditor editorPanel;
        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ChamferEditor()
            : base()
        {
            // The panel receives this editor as its owner before it is wired in as the drop-down
            // content.
            editorPanel = new ChamferPanelEditor(this);

            PopupShowing += new EventHandler(ChamferEditor_PopupShowing);
            // The public DropDownControl has only a getter, so the popup content can only be set
            // through base, as here.
            base.DropDownControl = editorPanel;
            ButtonClear.Visible = true;

            editorPanel.DoTrad();
            Controls.Add(editorPanel);
            PopupClose += new EventHandler(ChamferEditor_PopupClose);
            ButtonClearClick += new CancelEventHandler(ChamferEditor_ButtonClearClick);
            // Typing is blocked, so Value changes only through the popup, the clear button or
            // code.
            base.ReadOnly = true;
        }

        /// <summary>
        /// The event is cancelled when the editor is read-only or already empty; otherwise Value is
        /// set to null.
        /// </summary>
        void ChamferEditor_ButtonClearClick(object sender, CancelEventArgs e)
        {
            if (_ReadOnly)
            {
                e.Cancel = true;
                return;
            }

            if (Value != null)
            {
                Value = null;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reads through the Value getter; a null value shows as an empty text.
        /// </summary>
        void SetText()
        {
            if (Value != null)
            {
                Text = Value.GetStringValue();
            }
            else
            {
                Text = string.Empty;
            }
        }
        #endregion

        #region Event handling
        /// <summary>
        /// The outside-click reset runs before the read-only check, so it happens even when nothing
        /// is written back.
        /// </summary>
        void ChamferEditor_PopupClose(object sender, EventArgs e)
        {
            editorPanel.ResetOnOutsideClick();
            if (_ReadOnly)
            {
                return;
            }

            // The panel is validated before its value is read.
            editorPanel.Validate();

            // An Unknown chamfer type counts as no chamfer: if the user closes the popup with the
            // type left Unknown, Value becomes null even when it held a value before.
            if (editorPanel.Value != null && editorPanel.Value.ChamferType != ChamferModificationType.Unknown)
            {
                Value = editorPanel.Value.Copy();
            }
            else
            {
                Value = null;
            }
        }

        /// <summary>
        /// Runs whether or not the editor is read-only; the panel gets what Copy returns, not the
        /// stored instance, and nothing reaches Value until the popup closes.
        /// </summary>
        void ChamferEditor_PopupShowing(object sender, EventArgs e)
        {
            if (_Value != null)
            {
                editorPanel.Value = _Value.Copy();
            }
            else
            {
                editorPanel.Value = null;
            }
        }
        #endregion

        #region Function
        /// <summary>
        /// CallerMemberName fills in the caller's name, so a call from the Value setter raises
        /// PropertyChanged for "Value".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets Cancel before base.OnValidating, so Validating subscribers see the failure already
        /// set and can still change it; a cancelled validation keeps focus here under the default
        /// AutoValidate mode.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if ((Value == null) || (Value.ChamferType == ChamferModificationType.Unknown))
            {
                e.Cancel = true;
            }
            base.OnValidating(e);
        }
        #endregion
    }
}
