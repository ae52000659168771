/*
 * For one nesting, loads its stock-option rows and sets NST_TYP to 3 on each row whose ARS_ID and
 * PLA_TRA match a plate offcut that the nesting's bar records link to the same NBS_ID. The rows
 * are registered with an SP_Database before they are edited, so the single Save at the end writes
 * the changed values. A loading label is shown and a status text is stored in acqk first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.Cn;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class UpdateStockNesting
    {
        private void UpdateStockOptions(object sender, Nesting_Row nestingRow)
        {
            // The method stops only when Param.DrawingStatus is set and the nesting status is 10;
            // any other status, or DrawingStatus off, goes on.
            if (!(!Param.DrawingStatus || ((Nesting_Base_Row)nestingRow).NES_STA.ToInt32(0) != 10))
                return;

            this.acqk = Traduction.TradWord("Objet : ") + "bonne :" + nestingRow.NES_BON.ToInt32(0);
            this.acpw.InvokMethod((MethodInvoker)(() => this.acpw.labelControlLoading.Visible = true));
            NormeLin.Plm.Neststk.Neststk_Table byNesIdStockOption = NormeLin.Plm.Neststk.Neststk_Factory.GetByNesIdStockOption(((Nesting_Base_Row)nestingRow).NES_ID.ToInt32(0));
            // With no stock rows there is nothing to update, so no SP_Database is created.
            if (byNesIdStockOption == null)
                return;
            if (byNesIdStockOption.Count <= 0)
                return;

            this.acra = new SP_Database();

            // The table is added before the loop so that Save writes the edits made below.
            this.acra.Add((NormeLin.SOLVEVAN_Table)byNesIdStockOption);
            NestBar_Table nestBars = NormeLin.Plm.NestBar.NestBar_Factory.GetBarPlateForStockOptionForCurrentCompany(((Nesting_Base_Row)nestingRow).NES_ID.ToInt32(0));
            PlateOffcut_Table plates = PlateOffcut_Factory.GetAllWithOtherFields(CurrentCompany.ID, -1, false, false);

            foreach (Neststk_Row neststkRow in (ValvoNia.Base.Collections.SortableBindingList<Neststk_Row>)byNesIdStockOption)
            {
                Neststk_Row nestDorrevikRow = neststkRow;

                if(plates != null)
                {
                    // Takes the first offcut with the same ARS_ID and PLA_TRA as the stock row;
                    // any later matches are ignored.
                    PlateOffcut_Row plateOffcutRow = plates.FirstOrDefault(x => (int)x["ARS_ID"] == nestDorrevikRow.ARS_ID
                        && (int)x["PLA_TRA"] == nestDorrevikRow.PLA_TRA);

                    if (plateOffcutRow != null)
                    {
                        NestBar_Row nestBarRow = nestBars.FirstOrDefault(x => x.PLAO_Id == plateOffcutRow.PLAO_Id && x.NBS_ID == nestDorrevikRow.NBS_ID);
                        if (nestBarRow != null)
                        {
                            // Only a positive PLAO_Id on the matched bar changes the row; zero or
                            // negative leaves NST_TYP as it is.
                            if (((NormeLin.Row)nestBarRow)["PLAO_Id"].ToInt32(0) > 0)
                            {
                                ((Neststk_Base_Row)nestDorrevikRow).NST_TYP = 3;
                            }
                        }
                    }
                }
            }
            this.acra.Save();
            // Clearing the field means the next call starts with a new SP_Database.
            this.acra = (SP_Database)null;
        }
    }
}
