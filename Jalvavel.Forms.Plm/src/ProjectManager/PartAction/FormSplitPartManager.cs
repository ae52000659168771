/*
 * Drives a dialog for choosing where to cut a part in two, the weld gap between the halves, and an
 * optional quantity. The constructor fills the controls from the part length and unit. When a zone
 * manager exists for the profile category, it also loads the part's drilling holes into that
 * manager. A slider with integer ticks and a numeric box hold the same cut position, and their
 * handlers copy each into the other; preset buttons move only the slider. Changes to position,
 * weld or zone checking rerun ValidateCutValue, which enables OK. Quantity and SplitOption read
 * the current control values each time they are accessed.
 */
using ElnoRa.Data.Alridex.CutCheckingZone;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Part;
using Jalvavel.Forms;
using Jalvavel.Processes.Plm.CutChecking;
using Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction;
using System;
using System.Data;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using Math = System.Math;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    /// <summary>
    /// Gestion d'events du FormSplitPart.
    /// </summary>
    public sealed class FormSplitPartManager : FormBaseDialogManager<FormSplitPart>
    {
        #region CONST
        /// <summary>
        /// Slider ticks per length unit: the slider holds integers, so a scale of 100 keeps two
        /// decimals of the cut position.
        /// </summary>
        private const double SliderScale = 100;
        #endregion CONST

        #region VARIABLES

        /// <summary>
        /// Contrôleur de validation de la position de coupe.
        /// </summary>
        private CutCheckingZoneManager _zoneManager;

        /// <summary>
        /// Longueur de la pièce à  diviser.
        /// </summary>
        private double _partLength;

        /// <summary>
        /// Unité de longueur.
        /// </summary>
        private Unite _unit;

        /// <summary>
        /// Quantité de départ (Quantité maximum autorisée).
        /// </summary>
        private int? _maxQuantity;
        #endregion VARIABLES

        #region PROPERTIES

        /// <summary>
        /// Quantité choisie.
        /// </summary>
        public int? Quantity => _maxQuantity != null ? new int?(Form.iiQuantity.Value) : null;

        /// <summary>
        /// Options de division.
        /// </summary>
        public SplitOptions SplitOption => new SplitOptions(Form.tbmCutlocation.SP_Val, Form.tbmWeld.SP_Val, false);
        #endregion PROPERTIES

        #region CONSTRUCTEURS
        /// <summary>
        /// Constructeur
        /// </summary>
        public FormSplitPartManager(int pceId, double partLength, double profileHeight, Unite unit, Profile_Category profileCategory, int? maxQuantity = null)
        {
            // Zero length is rejected before any control is set, since the slider range, the cut
            // bounds and the weld limit all derive from it.
            if (partLength == 0)
                throw new ArgumentOutOfRangeException(nameof(partLength));

            _maxQuantity = maxQuantity;
            // The quantity label and input appear only when a maximum is given; otherwise Quantity
            // returns null.
            Form.lblQuantity.Visible = _maxQuantity != null;
            Form.iiQuantity.Visible = _maxQuantity != null;
            if (_maxQuantity != null)
            {
                Form.iiQuantity.MinValue = 1;
                // The upper bound never drops below 1, so a maximum of 0 or less still gives a
                // range of 1 to 1, and the input starts at 1.
                Form.iiQuantity.MaxValue = _maxQuantity.Value > 1 ? _maxQuantity.Value : 1;
                Form.iiQuantity.Value = 1;
            }

            _partLength = partLength;
            _unit = unit;
            // A null manager means no cut zones for this profile category; the holes and the
            // viewer are then skipped, and only the weld bounds decide validity.
            _zoneManager = CutCheckingZoneManager.GetForPart(profileCategory);
            if (_zoneManager != null)
            {
                DataTable xDataTable = Part_Factory.GetDrillingXForPart(pceId);
                _zoneManager.UseHoleList = true;
                foreach (DataRow drrow in xDataTable.Rows)
                {
                    CutCheckingHole hole = new CutCheckingHole
                    {
                        HoleType = drrow["DrillingType"].ToEnumType<DrillingTypeValue>(),
                        X = drrow["X"].ToDouble(0)
                    };
                    // MinX and MaxX are assigned only when the column holds a value; otherwise the
                    // hole keeps whatever it had after construction.
                    if (drrow["MinX"].IsNullOrDbNull() == false) hole.MinX = drrow["MinX"].ToDouble(0);
                    if (drrow["MaxX"].IsNullOrDbNull() == false) hole.MaxX = drrow["MaxX"].ToDouble(0);
                    _zoneManager.HoleList.Add(hole);
                }

                // Length and height are set here so the manager has them when ValidateCutValue, at
                // the end of the constructor, calls CheckCutValue.
                _zoneManager.PartLength = _partLength;
                _zoneManager.ProfileHeight = profileHeight;
                Form.cutCheckingZoneViewer.ZoneManager = _zoneManager;
                // The check box is shown only when the manager defines zones, and it starts
                // checked so zone checking is on by default.
                Form.chkCheck.Visible = _zoneManager.ZoneDefList.Count > 0;
                Form.chkCheck.Checked = true;
            }
            else
            {
                Form.chkCheck.Visible = false;
            }

            // Entête
            UnitConverter dcls_u = new UnitConverter();
            dcls_u.SP_Unite = _unit;
            dcls_u.SP_Type = MeasurementType.Length;
            Form.lblLength.Text = dcls_u.SetVal(partLength);
            Form.lblOri.Text = dcls_u.SetVal(0);
            // The maximum is in ticks: for a length of 1234.567, Maximum is Math.Round(123456.7) =
            // 123457.
            SetSliderMaximum(_partLength); // max du slider = longueur pièce
            SetSliderValue(_partLength / 2); // valeur initiale du slider
            // Bas : Cut/weld
            Form.tbmCutlocation.MinimumValue = 0;
            Form.tbmCutlocation.MaximumValue = _partLength;
            // The box starts at mid length like the slider; the weld box is capped at half the
            // part length.
            Form.tbmCutlocation.SP_Val = _partLength / 2d;
            Form.tbmCutlocation.SP_Unite = _unit;
            Form.tbmWeld.MinimumValue = 0;
            Form.tbmWeld.MaximumValue = _partLength / 2d;
            Form.tbmWeld.SP_Unite = _unit;
            Form.tbmWeld.SP_Val = Param.WeldThickness;

            SetTradControlException(Form.lblLength);
            SetTradControlException(Form.lblOri);
            SetTradControlException(Form.btn1r2);
            SetTradControlException(Form.btn1r4);
            SetTradControlException(Form.btn3r4);
            SetTradControlException(Form.lbWeldSpace);

            // Sets the initial enabled state of OK for the mid-length cut and default weld.
            ValidateCutValue();
        }

        /// <summary>
        /// Paramètre le maximum du slider.
        /// </summary>
        /// <param name="length"></param>
        private void SetSliderMaximum(double length)
        {
            // Rounds to the nearest tick, so the far end of the slider can differ slightly from
            // the exact part length.
            Form.slCutLocation.Maximum = (int)Math.Round(length * SliderScale);
        }

        /// <summary>
        /// Définie la valeur du slider.
        /// </summary>
        /// <param name="value"></param>
        private void SetSliderValue(double value)
        {
            // A value of 617.2835 becomes 61728 ticks, and GetSliderValue turns that back into
            // 617.28.
            Form.slCutLocation.Value = (int)Math.Round(value * SliderScale);
        }

        /// <summary>
        /// retourne la valeur du slider.
        /// </summary>
        /// <returns></returns>
        private double GetSliderValue()
        {
            // Dividing by the double constant keeps the decimals rather than doing integer
            // division.
            return Form.slCutLocation.Value / SliderScale;
        }
        #endregion CONSTRUCTEURS

        #region METHODES PUBLIQUES
        /// <summary>
        /// Active les événements.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each handler added here is removed in UnhandleEvents, so the two lists must be kept
            // in step.
            Form.chkCheck.CheckedChanged += ChkCheck_CheckedChanged;
            Form.btn3r4.Click += Btn3r4_Click;
            Form.btn1r4.Click += Btn1r4_Click;
            Form.btn1r2.Click += Btn1r2_Click;
            Form.slCutLocation.ValueChanged += SlCutLocation_ValueChanged;
            Form.tbmCutlocation.ValueChanged += TbmCutlocation_ValueChanged;
            Form.tbmWeld.ValueChanged += TbmWeld_ValueChanged;
            Form.KeyDown += Form_KeyDown;
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
        }

        /// <summary>
        /// Désactive les événements.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.chkCheck.CheckedChanged -= ChkCheck_CheckedChanged;
            Form.btn3r4.Click -= Btn3r4_Click;
            Form.btn1r4.Click -= Btn1r4_Click;
            Form.btn1r2.Click -= Btn1r2_Click;
            Form.slCutLocation.ValueChanged -= SlCutLocation_ValueChanged;
            Form.tbmCutlocation.ValueChanged -= TbmCutlocation_ValueChanged;
            Form.tbmWeld.ValueChanged -= TbmWeld_ValueChanged;
            Form.KeyDown -= Form_KeyDown;
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        /// <summary>
        /// Traduction.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
            // The title is translated from its current text, while the weld label always uses the
            // fixed key "Thickness".
            Form.lbWeldSpace.Text = Traduction.TradWord("Thickness");
        }

        /// <summary>
        /// Affichage de la représentation de la zone interdite ou pas.
        /// </summary>
        private void ChkCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The viewer shows only with a zone manager and the box checked; validation reruns
            // because the zone check depends on the same box.
            Form.cutCheckingZoneViewer.Visible = _zoneManager != null && Form.chkCheck.Checked;
            ValidateCutValue();
        }

        /// <summary>
        /// Validation de la valeur de coupe.
        /// </summary>
        private void ValidateCutValue()
        {
            // The cut must leave half the weld on each side: with length 1000 and weld 4, the half
            // is 2, so a cut at 2 fails, 2.01 passes, and 998 is the last value accepted.
            var xWeldHalf = Form.tbmWeld.SP_Val / 2;
            var xResult = (Form.tbmCutlocation.SP_Val > xWeldHalf) && (Form.tbmCutlocation.SP_Val <= (_partLength - xWeldHalf));

            // Si une vérification et possible, on l'execute
            if (xResult && _zoneManager != null && Form.chkCheck.Checked)
            {
                // This runs only after the bounds pass and only while checking is on, and its
                // result alone then decides whether OK is enabled.
                xResult = _zoneManager.CheckCutValue(Form.tbmCutlocation.SP_Val, Form.tbmWeld.SP_Val);
            }

            Form.btnOk.Enabled = xResult;
        }

        /// <summary>
        /// Fermeture du formulaire via ESC.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Raises the cancel button's click, so BtnCancel_Click logs it and sets the Cancel
            // result as for a mouse click.
            if (e.KeyCode == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        /// <summary>
        /// Clic sur OK.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            // Setting DialogResult on a modally shown form closes it with that result.
            Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clic sur cancel.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clic sur btn 3/4.
        /// </summary>
        private void Btn3r4_Click(object sender, EventArgs e)
        {
            // The preset buttons set only the slider; SlCutLocation_ValueChanged then copies the
            // position to the box and revalidates.
            SetSliderValue(_partLength * 3 / 4);
        }

        /// <summary>
        /// Clic sur btn 1/4.
        /// </summary>
        private void Btn1r4_Click(object sender, EventArgs e)
        {
            SetSliderValue(_partLength * 1 / 4);
        }
        /// <summary>
        /// Clic sur btn 1/2.
        /// </summary>
        private void Btn1r2_Click(object sender, EventArgs e)
        {
            SetSliderValue(_partLength / 2);
        }
        /// <summary>
        /// Change la valeur du slider.
        /// </summary>
        private void SlCutLocation_ValueChanged(object sender, EventArgs e)
        {
            // The box takes the rounded slider value, so a position that reaches the box through
            // the slider has at most two decimals.
            Form.tbmCutlocation.SP_Val = GetSliderValue();
            ValidateCutValue();
        }

        /// <summary>
        /// Change la position de coupe.
        /// </summary>
        private void TbmCutlocation_ValueChanged(object sender, EventArgs e)
        {
            // No validation here; revalidation relies on the slider's ValueChanged handler, which
            // also writes the rounded value back to the box.
            SetSliderValue(Form.tbmCutlocation.SP_Val);
        }

        /// <summary>
        /// Change la valeur du weld Thickness.
        /// </summary>
        private void TbmWeld_ValueChanged(object sender, EventArgs e)
        {
            // The cut bounds are reapplied with the same values; a weld change affects validity
            // only through ValidateCutValue.
            Form.tbmCutlocation.MinimumValue = 0;
            Form.tbmCutlocation.MaximumValue = _partLength;
            ValidateCutValue();
        }
        #endregion METHODES PUBLIQUES
    }
}
