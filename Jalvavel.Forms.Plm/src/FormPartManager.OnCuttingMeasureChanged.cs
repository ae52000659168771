/*
 * Keeps a part's cutting-macro values, the six cutting measure boxes on the form and the part's
 * cam in step. OnCuttingMeasureChanged copies length and profile sizes into the row's
 * PartCuttingMacro and takes the macro choice from the combo. It writes an edited box's value into
 * the macro, reads the other five back from it and caps all six boxes at the length. For rows that
 * are not products it then rebuilds the cam. PartCuttingMacro_PropertyChanged refreshes the boxes
 * when PCE_CAM changes, and InitCuttingTab fills the combo, disables the boxes and sets their
 * minimums, or hides the tab.
 */
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin.Plm.Part;
using System;
using System.ComponentModel;
using PartCuttingMacro = ValvoNia.Base.Enums.PartCuttingMacro;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPartManager
      : FormPartViewBaseManager<FormPart>
    {
        /// <summary>
        /// Runs on every property change raised to it, whoever the sender is; only the box sync
        /// step depends on the sender and property name.
        /// </summary>
        private void OnCuttingMeasureChanged(object sender, PropertyChangedEventArgs e)
        {
            // Without a profile there are no web and flange heights to copy, so nothing is
            // updated, not even the boxes or the cam.
            if (profile == null)
                return;
            // Null when the sender is not a TexteBoxMesure, which skips the box sync below but
            // still runs the maximum update and the cam rebuild.
            TexteBoxMesure texteBoxMesure = sender as TexteBoxMesure;
            // Length, WebH and FlangeH are refreshed on every call, so the macro follows length or
            // profile edits made elsewhere.
            partviewRow.PartCuttingMacro.Length = ConversionFunctions.ZeroSiNull(partviewRow.PCE_LEN);
            partviewRow.PartCuttingMacro.WebH = ConversionFunctions.ZeroSiNull(profile.PRF_H);
            partviewRow.PartCuttingMacro.FlangeH = ConversionFunctions.ZeroSiNull(profile.PRF_B);
            // Combo index is offset by one because InitCuttingTab adds no entry for the first enum value;
            // index 0 maps to the second member, index 2 to the fourth.
            PartCuttingMacro partCuttingMacro = (PartCuttingMacro)Enum.ToObject(typeof(PartCuttingMacro), Form.cbMacroCuttingChoice.SelectedIndex + 1);
            // If the combo has no selection, SelectedIndex is -1, so the cast gets 0 and the name
            // is the enum value with underlying value 0.
            partviewRow.PartCuttingMacro.Name = partCuttingMacro;

            // Only a PCE_EXP change from a measure box copies a box value into the macro.
            if (texteBoxMesure != null && e.PropertyName == "PCE_EXP" && partviewRow?.PartCuttingMacro != null)
            {
                string name = texteBoxMesure.Name;
                // The edited box is found by comparing control names, so each box needs a distinct
                // Name.
                if (name == Form.tbmCuttingA.Name)
                {
                    // The edited value is stored first. The other five boxes are then reloaded
                    // from the macro, so they show what it holds after the assignment.
                    partviewRow.PartCuttingMacro.A = Form.tbmCuttingA.SP_Val;
                    Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
                    Form.tbmCuttingAlpha.SP_Val = partviewRow.PartCuttingMacro.Alpha;
                    Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                    Form.tbmCuttingD.SP_Val = partviewRow.PartCuttingMacro.D;
                    Form.tbmCuttingBeta.SP_Val = partviewRow.PartCuttingMacro.Beta;
                }
                else if (name == Form.tbmCuttingB.Name)
                {
                    // Same pattern as the A branch: store the edited field, then reload the five
                    // others.
                    partviewRow.PartCuttingMacro.B = Form.tbmCuttingB.SP_Val;
                    Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                    Form.tbmCuttingAlpha.SP_Val = partviewRow.PartCuttingMacro.Alpha;
                    Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                    Form.tbmCuttingD.SP_Val = partviewRow.PartCuttingMacro.D;
                    Form.tbmCuttingBeta.SP_Val = partviewRow.PartCuttingMacro.Beta;
                }
                else if (name == Form.tbmCuttingC.Name)
                {
                    partviewRow.PartCuttingMacro.C = Form.tbmCuttingC.SP_Val;
                    Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                    Form.tbmCuttingAlpha.SP_Val = partviewRow.PartCuttingMacro.Alpha;
                    Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
                    Form.tbmCuttingD.SP_Val = partviewRow.PartCuttingMacro.D;
                    Form.tbmCuttingBeta.SP_Val = partviewRow.PartCuttingMacro.Beta;
                }
                else if (name == Form.tbmCuttingD.Name)
                {
                    partviewRow.PartCuttingMacro.D = Form.tbmCuttingD.SP_Val;
                    Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                    Form.tbmCuttingAlpha.SP_Val = partviewRow.PartCuttingMacro.Alpha;
                    Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
                    Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                    Form.tbmCuttingBeta.SP_Val = partviewRow.PartCuttingMacro.Beta;
                }
                else if (name == Form.tbmCuttingAlpha.Name)
                {
                    // Angles take the same path as the lengths; each branch reloads every box
                    // except the one being edited.
                    partviewRow.PartCuttingMacro.Alpha = Form.tbmCuttingAlpha.SP_Val;
                    Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                    Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                    Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
                    Form.tbmCuttingD.SP_Val = partviewRow.PartCuttingMacro.D;
                    Form.tbmCuttingBeta.SP_Val = partviewRow.PartCuttingMacro.Beta;
                }
                else if (name == Form.tbmCuttingBeta.Name)
                {
                    partviewRow.PartCuttingMacro.Beta = Form.tbmCuttingBeta.SP_Val;
                    Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                    Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                    Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
                    Form.tbmCuttingD.SP_Val = partviewRow.PartCuttingMacro.D;
                    Form.tbmCuttingAlpha.SP_Val = partviewRow.PartCuttingMacro.Alpha;
                }
            }

            // A value of 0 sets every maximum to zero, since InitCuttingTab sets the minimums to 0.0.
            Form.tbmCuttingA.MaximumValue = Form.tbmCuttingB.MaximumValue = Form.tbmCuttingAlpha.MaximumValue = Form.tbmCuttingC.MaximumValue = Form.tbmCuttingD.MaximumValue = Form.tbmCuttingBeta.MaximumValue = partviewRow.PartCuttingMacro.Length;

            // Product rows keep their cam as it is; only part rows get a regenerated contour.
            if (partviewRow?.PartCuttingMacro != null && !partviewRow.RowIsProduct)
            {
                CCam cam = ((Part_Base_Row)partviewRow.GetPartRow()).GetManager(false).Cam;
                // A cam whose type still equals the default CamEntitee value is first set up from
                // the profile and the row's length, width and unit before the cut is applied to
                // it.
                if (cam.type == default(CamEntitee))
                    cam.InitCam(profile, Convert.ToDouble(partviewRow.PCE_LEN), Convert.ToDouble(partviewRow.PCE_WDT), (Unite)Convert.ToInt32(partviewRow.PCE_UNI), true);
                ((Part_Base_Row)partviewRow.GetPartRow()).GetManager(false).Cam.Break.cut = partviewRow.PartCuttingMacro.Cut;
                ((Part_Base_Row)partviewRow.GetPartRow()).GetManager(false).Cam.GenereContour(true);
                // Runs after Break.cut is set and GenereContour is called, so the cam handed to
                // the part row carries the current cut.
                partviewRow.GetPartRow().UpdateCam3DWithCam(((Part_Base_Row)partviewRow.GetPartRow()).GetManager(false).Cam, false);
            }
        }

        private void PartCuttingMacro_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a PCE_CAM change reloads the boxes; any other property name is ignored.
            if (e.PropertyName == "PCE_CAM")
            {
                if (partviewRow?.PartCuttingMacro == null)
                    return;
                // All six boxes are overwritten from the macro, replacing whatever was typed in
                // them.
                Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
                Form.tbmCuttingAlpha.SP_Val = partviewRow.PartCuttingMacro.Alpha;
                Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                Form.tbmCuttingBeta.SP_Val = partviewRow.PartCuttingMacro.Beta;
                Form.tbmCuttingD.SP_Val = partviewRow.PartCuttingMacro.D;
            }
        }

        private void InitCuttingTab()
        {
            // When the row already has a PCE_CAM value the whole tab is hidden, and the combo and
            // boxes are left as they are.
            if (!partviewRow.PCE_CAM.IsNullOrDbNull())
            {
                Form.tiCutting.Visible = false;
                return;
            }
            int num1 = 0;
            foreach (PartCuttingMacro partCuttingMacro in Enum.GetValues(typeof(PartCuttingMacro)))
            {
                // The first enum value is skipped, so an enum with four members adds "Macro 1" to
                // "Macro 3" at indices 0 to 2.
                if (num1 > 0)
                    Form.cbMacroCuttingChoice.Items.Add("Macro " + num1.ToString());
                ++num1;
            }
            // All six boxes start disabled; nothing in this code enables them again.
            Form.tbmCuttingA.Enabled = Form.tbmCuttingB.Enabled = Form.tbmCuttingAlpha.Enabled = Form.tbmCuttingC.Enabled = Form.tbmCuttingD.Enabled = Form.tbmCuttingBeta.Enabled = false;
            // Only the minimums are set here. The maximums come from the macro length each time
            // OnCuttingMeasureChanged runs.
            Form.tbmCuttingA.MinimumValue = Form.tbmCuttingB.MinimumValue = Form.tbmCuttingAlpha.MinimumValue = Form.tbmCuttingC.MinimumValue = Form.tbmCuttingD.MinimumValue = Form.tbmCuttingBeta.MinimumValue = 0.0;
        }
    }
}
