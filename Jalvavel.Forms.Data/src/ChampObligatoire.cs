/*
 * Keeps a list of controls that must be filled in, restyles each one as mandatory when it is
 * registered, and checks them on demand. Add stores the control and lets ChangeStyle save its
 * colors in _originalColors before painting it or setting its MandatoryField flag. Remove and
 * Clear run ChangeStyle in reverse and then drop the saved entries. Verify walks the list in
 * registration order, decides per control type whether a value is present, and writes a translated
 * error onto the ErrorProvider, which must be assigned before Verify is called. Plain TextBoxes
 * are also restyled when their ReadOnly state changes.
 */
using ElnoRa.Data;
using ElnoRa.SelectTextBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Base;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using Core = ValvoNia;
using Controls = ElnoRa;

namespace Jalvavel.Forms.Data
{
    public class ChampObligatoire
    {
        #region Fields
        /// <summary>
        /// Registered controls in the order they were added. Add keeps this list free of
        /// duplicates, and Verify and Clear walk it in this order.
        /// </summary>
        private List<System.Windows.Forms.Control> _bradavanControl;
        private Controls.ErrorProvider _errorProvider;
        /// <summary>
        /// Colors saved by ChangeStyle on Add, keyed by control, and read back on removal.
        /// ChangeStyle fills it with Dictionary.Add, so a control must not be styled for Add twice
        /// without being removed first; the Contains check in Add ensures this.
        /// </summary>
        private Dictionary<System.Windows.Forms.Control, Fond_Ecriture> _originalColors;
        /// <summary>
        /// For each exact control type, the value that counts as empty in Verify. GetVoidValue
        /// looks up ctrl.GetType(), so a subclass of a listed type falls back to the default 0.
        /// </summary>
        private Dictionary<Type, object> _dicVoidValues;

        /// <summary>
        /// Verify dereferences this whenever clear is true or a control fails, so it has to be set
        /// before Verify runs.
        /// </summary>
        public Controls.ErrorProvider ErrorProvider
        {
            get { return _errorProvider; }
            set { _errorProvider = value; }
        }
        public int Count
        {
            get { return this._bradavanControl.Count; }
        }
        /// <summary>
        /// Callers can change the empty value per type through this dictionary. Verify unboxes each
        /// entry with an (int) cast, so a value that is not a boxed int throws, and Verify's catch
        /// turns that into an error on the first registered control.
        /// </summary>
        public Dictionary<Type, object> VoidValues
        {
            get { return this._dicVoidValues; }
        }

        #endregion

        #region Constructors
        public ChampObligatoire()
        {
            this._bradavanControl = new List<System.Windows.Forms.Control>();
            // Both measure boxes and integer inputs start with 0 as their empty value, so a field
            // left at 0 fails Verify.
            this._dicVoidValues = new Dictionary<Type, object>
            {
                { typeof(Controls.TexteBoxMesure), 0 },
                { typeof(IntegerInput), 0}
            };
            this._originalColors = new Dictionary<System.Windows.Forms.Control, Fond_Ecriture>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Vérfiie les controles obligatoire
        /// </summary>
        /// <param name="clear">Clear l'erreur provider</param>
        public void Verify(bool clear)
        {
            // v and res are reassigned for every control; res true means the control passes.
            object v = null;
            bool res = false;
            // With clear false, ClearError is skipped and whatever the provider already holds is
            // left as it is.
            if (clear)
                _errorProvider.ClearError();

            try
            {
                foreach (System.Windows.Forms.Control ctrl in this._bradavanControl)
                {
                    // Branches are tested in order, so a control matching several types is judged
                    // only by the first. Example: a TexteBoxMesure whose SP_Val is 0 equals the
                    // void value 0, res becomes false and the control gets the error.
                    if (ctrl is Controls.TexteBoxMesure) //Cas particulier des TexteBoxMesure
                    {
                        v = this.GetVoidValue(ctrl.GetType(), 0);
                        res = ((Controls.TexteBoxMesure)ctrl).SP_Val != (int)v;
                    }
                    else if (ctrl is IntegerInput) //Cas particulier des NumericSPTextBox
                    {
                        v = this.GetVoidValue(ctrl.GetType(), 0);
                        res = ((IntegerInput)ctrl).Value != (int)v;
                    }
                    else if (ctrl is Controls.SP_DataGridView)
                    {
                        // Grid controls are judged by their own CanSaveData result rather than by
                        // Text.
                        res = ((Controls.SP_DataGridView)ctrl).CanSaveData();
                    }
                    else if (ctrl is DataGridViewX)
                    {
                        DataGridViewX dg = (DataGridViewX)ctrl;
                        bool error = false;
                        // Here res takes the grid's can-save flag: true when no row in error blocks saving.
                        Controls.SP_DataGridViewX.HaveRowError(dg, out error);
                        res = error;
                    }
                    else
                        res = ctrl.Text.Trim() != "";

                    if (!res)
                        _errorProvider.SetError(ctrl, this._bradavanControl[0].Text + " " + Core.Base.Traduction.TradWord("doit être renseigné."));
                }
            }
            catch
            {
                
                // Any exception while checking ends the loop early, leaving later controls
                // unchecked, and the error goes onto the first registered control.
                _errorProvider.SetError(this._bradavanControl[0], this._bradavanControl[0].Text + " " + Core.Base.Traduction.TradWord("doit être renseigné."));
                
            }
        }

        /// <summary>
        /// Ajoute le controle à la liste des champs obligatoire
        /// </summary>
        /// <param name="BradavanControl">le controle en question</param>
        public void Add(params System.Windows.Forms.Control[] BradavanControl)
        {
            // Each control in the params array is registered and styled once. A control already in
            // the list, or repeated in the same call, is skipped because Contains sees it after
            // its first Add.
            for (int i = 0; i < BradavanControl.Length; i++)
            {
                System.Windows.Forms.Control ctrl = BradavanControl[i];
                if (!this._bradavanControl.Contains(ctrl))
                {
                    this._bradavanControl.Add(ctrl);
                    this.ChangeStyle(ctrl, Action.Add);
                }
            }
        }

        /// <summary>
        /// Suprime control de la liste des champ obligatoire
        /// </summary>
        /// <param name="ctrl">le controle</param>
        public void Remove(System.Windows.Forms.Control ctrl)
        {
            if (this._bradavanControl.Contains(ctrl))
            {
                // Style is restored before the saved colors are dropped, because the restore
                // branches of ChangeStyle read _originalColors and do nothing when the entry is
                // missing.
                this.ChangeStyle(ctrl, Action.Remove);
                this._originalColors.Remove(ctrl);
                this._bradavanControl.Remove(ctrl);
            }
        }

        /// <summary>
        /// Restores every registered control's style, then empties both the saved colors and the
        /// list, so nothing is kept for a later Add.
        /// </summary>
        public void Clear()
        {
            foreach (System.Windows.Forms.Control ctrl in this._bradavanControl)
                this.ChangeStyle(ctrl, Action.Remove);

            this._originalColors.Clear();
            this._bradavanControl.Clear();
        }

        /// <summary>
        /// Returns the configured empty value for the exact type t, or def when that type has no
        /// entry.
        /// </summary>
        private object GetVoidValue(Type t, object def = null)
        {
            object res = def;
            if (this._dicVoidValues.ContainsKey(t))
                res = this._dicVoidValues[t];

            return res;
        }

        /// <summary>
        /// Applies (Add), refreshes (Update) or undoes (Remove) the mandatory look for one control,
        /// using the first matching type branch. Color-based branches save the current colors on
        /// Add and restore them on Remove, while flag-based branches set MandatoryField instead.
        /// Only the TextBox branch has an Update case, and OnReadOnlyChanged only sends Update for
        /// TextBoxes.
        /// </summary>
        private void ChangeStyle(System.Windows.Forms.Control ctrl, Action A)
        {
            Color styleBackColor = ValvoNia.UI.Variables.ColorChampObligatoire;
            Color styleWordColor = ValvoNia.UI.Variables.ColorFontChampObligatoire;
            if (ctrl is Controls.TexteBoxMesure)
            {
                if (A == Action.Add)
                {
                    this._originalColors.Add(ctrl, new Fond_Ecriture(((Controls.TexteBoxMesure)ctrl).TextBoxBackColor, ctrl.ForeColor));
                    ((Controls.TexteBoxMesure)ctrl).TextBoxBackColor = styleBackColor;
                    ((Controls.TexteBoxMesure)ctrl).TextBoxForeColor = styleWordColor;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ((Controls.TexteBoxMesure)ctrl).TextBoxBackColor = this._originalColors[ctrl].Background;
                    ctrl.ForeColor = this._originalColors[ctrl].Fore;
                    return;
                }
            }
            else if (ctrl is Controls.Data.DBSearchTextBox)
            {
                if (A == Action.Add)
                {
                    ((Controls.Data.DBSearchTextBox)ctrl).MandatoryField = true;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ((Controls.Data.DBSearchTextBox)ctrl).MandatoryField = false;
                    return;
                }
            }
            else if (ctrl is Controls.SelectTextBox.SelectTextBoxControl)
            {
                if (A == Action.Add)
                {
                    ((Controls.SelectTextBox.SelectTextBoxControl)ctrl).MandatoryField = true;
                    // The entry holds the mandatory colors, not the originals. For this type it is
                    // only checked with ContainsKey on removal.
                    this._originalColors.Add(ctrl, new Fond_Ecriture(styleBackColor, styleWordColor));
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ((SelectTextBoxControl)ctrl).MandatoryField = false;
                    return;
                }
            }
            else if (ctrl is Controls.PathTextBox)
            {
                if (A == Action.Add)
                {
                    ((Controls.PathTextBox)ctrl).MandatoryField = true;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ((Controls.PathTextBox)ctrl).MandatoryField = false;
                    return;
                }
            }
            else if (ctrl is IntegerInput)
            {
                if (A == Action.Add)
                {
                    this._originalColors.Add(ctrl, new Fond_Ecriture(((IntegerInput)ctrl).BackgroundStyle.BackColor, ctrl.ForeColor));
                    ((VisualControlBase)(IntegerInput)ctrl).BackgroundStyle.BackColor = styleBackColor;
                    ctrl.ForeColor = styleWordColor;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ((VisualControlBase)(IntegerInput)ctrl).BackgroundStyle.BackColor = this._originalColors[ctrl].Background;
                    ctrl.ForeColor = this._originalColors[ctrl].Fore;
                    return;
                }
            }
            else if (ctrl is Controls.SPTextBox)
            {
                if (A == Action.Add)
                {
                    ((Core.UI.SpTextBox)(Controls.SPTextBox)ctrl).MandatoryField = true;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ((Core.UI.SpTextBox)(Controls.SPTextBox)ctrl).MandatoryField = false;
                    return;
                }
            }
            else if (ctrl is System.Windows.Forms.TextBox)
            {
                System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)ctrl;
                if (A == Action.Add)
                {
                    // The handler keeps the color in step when ReadOnly toggles after
                    // registration; Remove detaches it again.
                    tb.ReadOnlyChanged += this.OnReadOnlyChanged;
                    this._originalColors.Add(ctrl, new Fond_Ecriture(tb.BackColor, tb.ForeColor));
                    if (!tb.ReadOnly)
                    {
                        tb.BackColor = styleBackColor;
                        tb.ForeColor = styleWordColor;
                        return;
                    }
                    else
                    {
                        // Read-only mandatory boxes get this fixed back color instead of the
                        // mandatory style and keep their fore color.
                        tb.BackColor = Color.FromArgb(255, 224, 223, 227);
                        return;
                    }

                }
                else if (A == Action.Update)
                {
                    // Update only switches BackColor between the mandatory color and the read-only
                    // color; the fore color is left alone.
                    if (!tb.ReadOnly)
                    {
                        tb.BackColor = styleBackColor;
                        return;
                    }
                    else
                    {
                        tb.BackColor = Color.FromArgb(255, 224, 223, 227);
                        return;
                    }
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    tb.ReadOnlyChanged -= this.OnReadOnlyChanged;
                    // A box removed while read-only keeps the fixed read-only back color, and its
                    // saved colors are not applied.
                    if (tb.ReadOnly)
                    {
                        tb.BackColor = Color.FromArgb(255, 224, 223, 227);

                        return;
                    }
                    tb.ForeColor = this._originalColors[ctrl].Fore;
                    tb.BackColor = this._originalColors[ctrl].Background;
                    return;
                }
            }
            else if (ctrl is DateTimeInput)
            {
                DateTimeInput dt = (DateTimeInput)ctrl;
                if (A == Action.Add)
                {
                    this._originalColors.Add(ctrl, new Fond_Ecriture(dt.BackgroundStyle.BackColor, dt.ForeColor));
                    dt.BackgroundStyle.BackColor = styleBackColor;
                    dt.ForeColor = styleWordColor;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    dt.BackgroundStyle.BackColor = this._originalColors[ctrl].Background;
                    dt.ForeColor = this._originalColors[ctrl].Fore;
                    return;
                }
            }
            else if (!(ctrl is Controls.SP_DataGridView))
            {
                if (A == Action.Add)
                {
                    // BackColor is saved in both slots of the pair here.
                    this._originalColors.Add(ctrl, new Fond_Ecriture(ctrl.BackColor, ctrl.BackColor));
                    ctrl.BackColor = styleBackColor;
                    return;
                }
                else if (this._originalColors.ContainsKey(ctrl))
                {
                    ctrl.BackColor = this._originalColors[ctrl].Background;
                    ctrl.ForeColor = this._originalColors[ctrl].Fore;
                }
            }
        }

        /// <summary>
        /// Fires for TextBoxes subscribed in ChangeStyle. The list check skips boxes that are no
        /// longer registered.
        /// </summary>
        private void OnReadOnlyChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.Control tb = sender as System.Windows.Forms.Control;
            if (tb != null && this._bradavanControl.Contains(tb) && tb is System.Windows.Forms.TextBox)
                this.ChangeStyle(tb, Action.Update);
        }

        #endregion

        /// <summary>
        /// Pairs a saved background color (the first constructor argument) with a saved fore color
        /// (the second).
        /// </summary>
        private class Fond_Ecriture
        {
            private Color _In_oper;
            private Color _In_erreur;
            public Color Background { get { return _In_oper; } }
            public Color Fore { get { return _In_erreur; } }

            public Fond_Ecriture(Color In_oper, Color In_erreur)
            {
                _In_oper = In_oper;
                _In_erreur = In_erreur;
            }
        }

        #region Enums

        /// <summary>
        /// Update is only sent by OnReadOnlyChanged, and only for TextBoxes.
        /// </summary>
        private enum Action
        {
            Add,
            Remove,
            Update
        }

        #endregion
    }
}
