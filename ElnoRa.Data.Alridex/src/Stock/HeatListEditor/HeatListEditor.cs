/*
 * Drop-down text box for picking a list of heats: the stored HeatValueList is shown as its
 * ToString text, and editing happens in a HeatListPanelEditor popup. When the popup opens, the
 * stored heats are turned into a fresh HeatViewModelList for the panel. When it closes with OK,
 * the panel's view models are turned back into HeatValue items and assigned to Value. Every Value
 * change rewrites Text and then raises PropertyChanged, which, with DefaultBindingProperty,
 * supports data binding. The editor's own ReadOnly flag blocks the clear button and popup commits,
 * while the base text box is always read-only.
 */
using DevComponents.Editors;
using ElnoRa.Data.Alridex.Stock.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor
{
    /// <summary>
    /// Contrôle utilisé pour sélectionner des coulée.
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class HeatListEditor : SpTextBoxDropDown, INotifyPropertyChanged
    {
        // champs :
        HeatValueList heatsValue;
        HeatListPanelEditor HeatListEditorPanel;
        /// <summary>
        /// Editor-level read-only flag checked by the clear-button and popup-close handlers; it is
        /// separate from base.ReadOnly, which the constructor sets to true.
        /// </summary>
        bool _readOnly;

        // PROPRIÉTÉS :

        /// <summary>
        /// Valeur
        /// </summary>
        [Category("SelbeRel"),
            Description("Valeur."),
            Browsable(true),
            Bindable(true)]
        public HeatValueList Value
        {
            get
            {
                return heatsValue;
            }
            set
            {
                if (heatsValue != value)
                {
                    // A null value stays null; otherwise a new HeatValueList is built from it, so
                    // heatsValue never refers to the caller's instance.
                    HeatValueList a = null;

                    if(value != null)
                    {

                        a = new HeatValueList(value);
                    }

                    heatsValue = a;
                    // Text is refreshed before listeners are notified, so a PropertyChanged
                    // handler reading Text already sees the new list.
                    OnHeatsIdsListChanged();
                    OnPropertyChanged("Value");
                }
            }
        }


        /// <summary>
        /// Read only
        /// </summary>
        [Category("SelbeRel"),
            Description("Indique si le contrôle est en lecture seul."),
            Browsable(true),
            Bindable(true)]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                if (_readOnly != value)
                {
                    _readOnly = value;
                    OnPropertyChanged("ReadOnly");
                }
            }
        }

        /// <summary>
        /// Contrôle donné par le drop down
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control DropDownControl
        {
            get
            {
                return base.DropDownControl;
            }
        }

        /// <summary>
        /// Bouton clear System.Windows.Forms.TextBox.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputButtonSettings ButtonClear
        {
            get
            {
                return base.ButtonClear;
            }
        }

        /// <summary>
        /// Bouton personnalisé 1.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputButtonSettings ButtonCustom
        {
            get
            {
                return base.ButtonCustom;
            }
        }

        /// <summary>
        /// Bouton personnalisé 2.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputButtonSettings ButtonCustom2
        {
            get
            {
                return base.ButtonCustom2;
            }
        }
        #region évenement


        /// <summary>
        /// Event utilisé pour informer les classes dépendantes de changement.
        /// </summary>
        [Category("SelbeRel"),
            Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        // CONSTRUCTEUR :

        /// <summary>
        /// Constructeur.
        /// </summary>
        public HeatListEditor()
        {
            // The panel receives this editor, is added as a child control and only becomes the
            // drop-down content at the end of the constructor.
            HeatListEditorPanel = new HeatListPanelEditor(this);
            this.PopupClose += HeatListEditor_PopupClose;
            this.PopupShowing += HeatListEditor_PopupShowing;
            this.Controls.Add(HeatListEditorPanel);
            this.ButtonClearClick += HeatListEditor_ButtonClearClick;
            // The user cannot type into the text box, so Text changes only come from Value.
            base.ReadOnly = true;
            this.ButtonClear.Visible = true;
            this.HeatListEditorPanel.DoTrad();
            base.DropDownControl = HeatListEditorPanel;
        }

        #region METHODES
        /// <summary>
        /// Cancels the clear when the editor is read-only or already empty; otherwise setting Value
        /// to null empties Text and raises PropertyChanged.
        /// </summary>
        private void HeatListEditor_ButtonClearClick(object sender, CancelEventArgs e)
        {
            if (this._readOnly)
            {
                e.Cancel = true;
                return;
            }

            if (this.Value != null)
            {
                this.Value = null;
            }
            else
            {

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Actualise l'affichage du contrôle
        /// </summary>
        void OnHeatsIdsListChanged()
        {

            // A null list shows empty text; otherwise the text comes from HeatValueList.ToString.
            if(this.Value != null)
            {
                this.Text = this.Value.ToString();
            }
            else
            {

                this.Text = String.Empty;
            }
        }

        /// <summary>
        /// Évènement 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HeatListEditor_Value_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            OnHeatsIdsListChanged();
        }

        /// <summary>
        /// Évènement 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HeatListEditor_PopupClose(object sender, EventArgs e)
        {
            if (this._readOnly)
            {
                return;
            }

            // The panel is validated before its DialogResult and Value are read.
            this.HeatListEditorPanel.Validate();

            // Any result other than OK leaves Value untouched, discarding the edits made in the
            // popup.
            if (this.HeatListEditorPanel.DialogResult == DialogResult.OK)
            {

                if (this.HeatListEditorPanel.Value != null)
                {
                    HeatViewModelList vms = this.HeatListEditorPanel.Value;

                    // Only Number and CheckNumber carry over into each new HeatValue; other
                    // view-model data such as TrackingId is not kept.
                    this.Value = new HeatValueList(vms.Select(vm => new HeatValue { Number = vm.Number, CheckNumber = vm.CheckNumber }));
                }
                else if (Value != null)
                {


                    // An OK with no panel list clears a non-empty Value; when Value is already
                    // null nothing is set, so no PropertyChanged is raised.
                    this.Value = null;
                }
            }
        }

        void HeatListEditor_PopupShowing(object sender, EventArgs e)
        {

            // The panel always gets new view models built from the stored heats, or an empty list,
            // so popup edits reach Value only through PopupClose.
            if (heatsValue != null)
            {
                this.HeatListEditorPanel.Value = HeatViewModelList.ToViewModelObjectList(heatsValue.Select(heatVal => new ZalneBex.Stock.HeatDto { Number = heatVal.Number, CheckNumber = heatVal.CheckNumber }));
            }
            else
            {

                this.HeatListEditorPanel.Value = new HeatViewModelList();
            }

        }

        /// <summary>
        /// Raises PropertyChanged with the given name; CallerMemberName fills in the caller's name
        /// when it is omitted.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region surcharge
        protected override void OnValidating(CancelEventArgs e)
        {
            // An empty editor sets Cancel before the base call raises Validating, so handlers see
            // it already cancelled and WinForms keeps focus here unless a handler resets it.
            if (Value == null)
            {

                e.Cancel = true;
            }

            base.OnValidating(e);
        }
        #endregion
    }
}
