/*
 * Manages part-editing form behaviour: cutting-macro selection, supplier field visibility,
 * description lookup queries, post-insert linking of part tools, production update notices and
 * part-number uniqueness checks. The handlers exchange state through the current partview row, its
 * cutting macro, the list of part tools and the controls exposed by the base form. In the macro
 * handler, the combo index picks the images and the dimension fields that can be edited. The
 * stored values are then zeroed, re-initialised by the macro, and copied back into the A, B and C
 * fields. Inserting a part makes it the selected part and stamps its ID onto every pending part
 * tool.
 */
using DevComponents.DotNetBar.Controls;
using Ionic.Zip;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Part;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.PartTool;
using NormeLin.Plm;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Plm.Import;
using ZalneBex;
using Jalvavel.Pni;
using Jalvavel.Processes.Base;
using Plm = NormeLin.Plm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Hmi;
using ValvoNia.Cn;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart>
    {
        #region Macro Coupe
        /// <summary>
        /// Handles a change in the cutting-macro combo. The selected index picks one of sixteen
        /// macro layouts, each with its own pair of pictures and its own set of editable dimension
        /// fields. The macro's values are then rebuilt from the current part length.
        /// </summary>
        private void OnMacroCuttingChoiceChanged(object sender, EventArgs e)
        {
            // The length is copied onto the macro before any other step, ahead of the
            // InitializationParametersValueLength call further down.
            if (partviewRow?.PartCuttingMacro != null)
                partviewRow.PartCuttingMacro.Length = partviewRow.PCE_LEN.ZeroSiNull();
            // Locks all six dimension fields first, so any index the switch does not handle,
            // including no selection at all, leaves them disabled.
            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
            // The null-conditional operator also guards partviewRow itself, so a missing row or
            // macro leaves every field locked.
            if (partviewRow?.PartCuttingMacro != null)
            {
                // Enum values are offset by one from combo positions. Index 0 maps to value 1 and
                // index 15 maps to value 16. Enum.ToObject does not check that the value is
                // defined, but the result is only stored inside the sixteen handled cases.
                ValvoNia.Base.Enums.PartCuttingMacro partMacro = (ValvoNia.Base.Enums.PartCuttingMacro)Enum.ToObject(
                    typeof(ValvoNia.Base.Enums.PartCuttingMacro), base.Form.cbMacroCuttingChoice.SelectedIndex + 1);

                // Each case loads that layout's two resource pictures, scaled to 303 by 185
                // pixels. It enables the layout's fields and records the macro name.
                int num = base.Form.cbMacroCuttingChoice.SelectedIndex;
                switch (num)
                {
                    // Cases 0 to 3, 8 to 11 and 14 share one pattern: only A, B and Alpha can be
                    // edited, and C, D and Beta stay locked.
                    case 0:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe1, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe1, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 1:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe2, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe2, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 2:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe3, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe3, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 3:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe4, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe4, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    // Cases 4 and 5 are the only layouts that open all six fields, A, B, Alpha, C,
                    // D and Beta.
                    case 4:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe5, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe5, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 5:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe6, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe6, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    // Cases 6 and 7, like case 15, open every field except D.
                    case 6:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe7, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe7, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            base.Form.tbmCuttingD.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 7:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe8, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe8, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            base.Form.tbmCuttingD.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 8:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe9, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe9, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 9:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe10, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe10, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 10:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe11, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe11, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 11:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe12, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe12, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    // Cases 12 and 13 flip the usual pattern. C, D and Beta open while A, B and
                    // Alpha stay locked.
                    case 12:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe13, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe13, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = false;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 13:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe14, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe14, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = false;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    case 14:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe15, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe15, 303, 185);
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = true;
                            base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingD.Enabled = base.Form.tbmCuttingBeta.Enabled = false;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    // Same field set as cases 6 and 7. Here D is locked before the others are
                    // enabled, but the end result is the same.
                    case 15:
                        {
                            partviewRow.PartCuttingMacro.ImgIpn = new Bitmap(Properties.Resources.MacroCoupe16, 303, 185);
                            partviewRow.PartCuttingMacro.ImgUpn = new Bitmap(Properties.Resources.UPN1MacroCoupe16, 303, 185);
                            base.Form.tbmCuttingD.Enabled = false;
                            base.Form.tbmCuttingA.Enabled = base.Form.tbmCuttingB.Enabled = base.Form.tbmCuttingAlpha.Enabled = base.Form.tbmCuttingC.Enabled = base.Form.tbmCuttingBeta.Enabled = true;
                            partviewRow.PartCuttingMacro.Name = partMacro;
                            break;
                        }
                    // An unhandled index keeps the macro's previous pictures and name. The steps
                    // below still reset and re-initialise the values.
                    default:
                        {
                            break;
                        }
                }

                // The panels show whatever pictures the macro holds now. After the default branch,
                // these are the ones left from the last valid choice.
                base.Form.pnlMacroCuttingImgI.BackgroundImage = partviewRow.PartCuttingMacro.ImgIpn;
                base.Form.pnlMacroCuttingImgU_L.BackgroundImage = partviewRow.PartCuttingMacro.ImgUpn;
                // The reset must come before initialisation. Run the other way round, it would
                // wipe out the values that InitializationParametersValueLength just computed.
                ResetCuttingMacroValues();
                // Whatever this call computes, the handler only copies A, B and C back to the
                // form, and it reads them straight after this call.
                partviewRow.PartCuttingMacro.InitializationParametersValueLength();
                // Only A, C and B are written back to the fields. Alpha, Beta and D keep the 0
                // that the reset just put in their fields.
                base.Form.tbmCuttingA.SP_Val = partviewRow.PartCuttingMacro.A;
                base.Form.tbmCuttingC.SP_Val = partviewRow.PartCuttingMacro.C;
                base.Form.tbmCuttingB.SP_Val = partviewRow.PartCuttingMacro.B;
            }
        }

        /// <summary>
        /// Zeroes the six dimension fields on the form and the six matching properties on the
        /// macro. It does nothing when there is no row or no macro.
        /// </summary>
        private void ResetCuttingMacroValues()
        {
            // Without this guard, the six macro assignments below would fail when no part row or
            // macro is loaded.
            if (partviewRow?.PartCuttingMacro != null)
            {
                base.Form.tbmCuttingA.SP_Val = 0.0;
                base.Form.tbmCuttingB.SP_Val = 0.0;
                base.Form.tbmCuttingC.SP_Val = 0.0;
                base.Form.tbmCuttingAlpha.SP_Val = 0.0;
                base.Form.tbmCuttingBeta.SP_Val = 0.0;
                base.Form.tbmCuttingD.SP_Val = 0.0;
                partviewRow.PartCuttingMacro.A = 0.0;
                partviewRow.PartCuttingMacro.B = 0.0;
                partviewRow.PartCuttingMacro.C = 0.0;
                partviewRow.PartCuttingMacro.D = 0.0;
                partviewRow.PartCuttingMacro.Beta = 0.0;
                partviewRow.PartCuttingMacro.Alpha = 0.0;
            }
        }
        #endregion Macro Coupe

        #region Champ fournisseur
        /// <summary>
        /// Shows the supplier box and its label only for parts of the buy-for-fabrication type, and
        /// hides them for any other type.
        /// </summary>
        private void UpdateSupplierVisibility()
        {
            // The selected type is converted with a fallback value of 0. The fallback is never
            // treated as buy-for-fabrication unless that enum member also converts to 0.
            if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(base.Form.cbType.SelectedValue, 0) == Convert.ToInt32(KeyassPartType.BuyForFabrication))
            {
                base.Form.dbstbSupplier.Visible = true;
                base.Form.lblSupplier.Visible = true;
            }
            else
            {
                base.Form.dbstbSupplier.Visible = false;
                base.Form.lblSupplier.Visible = false;
            }
        }

        /// <summary>
        /// Re-evaluates supplier visibility each time the part type changes, so the field follows
        /// the combo without any other trigger.
        /// </summary>
        private void OnTypeChanged(object sender, EventArgs e)
        {
            UpdateSupplierVisibility();
        }

        #endregion Champ fournisseur

        #region DBSTB
        /// <summary>
        /// Supplies the lookup query for the description box when it asks for one. The query lists
        /// the distinct descriptions for the current company.
        /// </summary>
        private void OnDescriptionQueryRequired(object sender, QueryRequiredEventArgs e)
        {
            // The typed prefix and the requested result column are passed straight through from
            // the event arguments to the factory query.
            e.Query = NormeLin.Plm.Part.Part_Factory.QueryGetAllDifferentDescriptionForCopany(CurrentCompany.ID, e.Prefix, e.ResultColumnName);
        }
        #endregion DBSTB

        /// <summary>
        /// Runs after a part row has been written to the database. It makes that part the selected
        /// one and attaches the pending part tools to it.
        /// </summary>
        protected override void ParttableOnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // The base handler runs first, before this form reads the inserted row.
            base.ParttableOnAfterInsertRowInDatabase(sender, e);
            if (e.Row is Part_Row part_Row)
            {
                // The ID passes through its string form before conversion. This assumes PCE_ID
                // renders as a plain integer.
                SelectedPart = Convert.ToInt32(part_Row.PCE_ID.ToString());
                // Every tool in partTools gets the inserted part's PCE_ID, so those rows point at
                // this part.
                foreach (PartTool_Row partTool_Row in partTools)
                {
                    partTool_Row.PCE_ID = part_Row.PCE_ID;
                }
            }
        }

        /// <summary>
        /// Reads the production records behind the updated parts and shows them in the production
        /// advert window.
        /// </summary>
        private void OnUpdatePartProduction(object sender, NormeLin.Plm.Part.PartUpdateProductionEventArgs e)
        {
            AdvertPartProduction.ShowAdvertPartProduction(NormeLin.Plm.Fabjob.Fabjob_Factory.GetReaderPartProduction(e.UpdatePartProductionCollection));
        }

        /// <summary>
        /// Blocks leaving the part-number field when the project already has a part with that
        /// number.
        /// </summary>
        private void OnPartNumberValidating(object sender, CancelEventArgs e)
        {
            // The project comes from the integer key in ecCle0 and the number from ecCle1 with
            // surrounding spaces trimmed. Setting Cancel to true keeps focus in the control until
            // the number is changed.
            e.Cancel = NormeLin.Plm.Part.Part_Factory.ExistePartForProject(Convert.ToInt32(base.Form.ecCle0.ValeurCleInt), base.Form.ecCle1.Text.Trim());
            if (e.Cancel)
            {
                // A translated warning with an OK button is shown only when validation was
                // cancelled. A new or unique number passes silently.
                ElnoRa.MessageBox.Show(global::aps.aicm(78068).TradWord(), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }
    }
}
