using System;
using System.ComponentModel;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Data;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Nestdet {
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem,
                               IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading {

        /// <summary>
        /// Move this NestItem in another Workstation.
        /// </summary>
        /// <returns>Return a new or found row</returns>
        public Nestdet_Row MoveToWorkstation(object wsId, int qty, NestItem_Table nestItemTable, NestBar_Table nestBarTable) {
            // GetRowToInsert returns either this row or another row in the target workstation.
            // Items move only when it returns a different row; otherwise this row comes back
            // unchanged.
            Nestdet_Row nestDet = this.GetRowToInsert(wsId, qty);
            if (nestDet != this) {    // New or modify row need to return in another workstation. OTherwise return this
                if (nestItemTable != null) {
                    DataColumn[] prkeys = nestItemTable.GetTable().PrimaryKey;
                    // The primary key is dropped while selecting so that several rows sharing the
                    // key can be matched. The finally block always restores it.
                    nestItemTable.GetTable().PrimaryKey = null;    // Needed to archive multiple selected row!!

                    try {
                        DataRow[] ndd = nestItemTable.SelectDataRows($@"[NED_ID]={this.NED_ID}");
                        // Items are walked from the last one back. The recursive call lowers qty
                        // by reference, so the loop stops once the requested quantity has been
                        // moved.
                        for (int i = ndd.Length - 1; qty > 0 && i >= 0; i--) {
                            DataRow nbRow = null;
                            // Rows.Find is used only when the bar table's key is exactly the
                            // single NBAR_ID column. Any other key falls back to a filtered
                            // select.
                            if (nestBarTable.GetTable().PrimaryKey.Length == 1 &&
                                nestBarTable.GetTable().PrimaryKey[0] == nestBarTable.GetTable().Columns["NBAR_ID"])
                                nbRow = nestBarTable.GetTable().Rows.Find(ndd[i]["NBAR_ID"]);
                            else {
                                DataRow[] ndd2 = nestBarTable.SelectDataRows($@"[NBAR_ID]={ndd[i]["NBAR_ID"]}");
                                if (ndd2 != null && ndd2.Length > 0)
                                    nbRow = ndd2[0];
                            }
                            // Only items whose bar already belongs to the target workstation are
                            // moved. Items with no matching bar are skipped.
                            if (nbRow != null && nbRow["WS_ID"].ToInt32(0) == wsId.ToInt32(0)) {
                                this.MoveToWorkstation(ndd[i].ToSpRow<NestItem_Row>(), nbRow.ToSpRow<NestBar_Row>(), nestDet, nestItemTable, ref qty);
                            }
                        }
                    } finally {
                        nestItemTable.GetTable().PrimaryKey = prkeys;
                    }
                }
            }

            return nestDet;
        }


        /// <summary>
        /// Move this NestItem in another Workstation.
        /// </summary>
        /// <returns>Return a new or found row</returns>
        public Nestdet_Row MoveToWorkstation(object wsId, NestItem_Row nestItemRow, NestBar_Row nestBarRow, NestItem_Table nestItemTable) {
            // A null or non-numeric ITM_QTY counts as 0.
            Nestdet_Row nestDet = this.GetRowToInsert(wsId, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestItemRow.ITM_QTY, 0));

            if (nestDet != this) {
                // The whole item quantity is moved.
                int qty = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestItemRow.ITM_QTY, 0);
                this.MoveToWorkstation(nestItemRow, nestBarRow, nestDet, nestItemTable, ref qty);
            }

            return nestDet;
        }

        /// <summary>
        /// Check if row have profile U or Z.
        /// </summary>
        public bool IsT() {
            // A null, DBNull or empty PRF_CAT gives false. Only the first character of the
            // category is checked.
            return this.PRF_CAT != null && this.PRF_CAT != DBNull.Value && this.PRF_CAT.ToString().Length > 0 &&
                   (this.PRF_CAT.ToString()[0] == 'U' || this.PRF_CAT.ToString()[0] == 'Z');
        }

        /// <summary>
        /// Macroprogramme for haunch.
        /// </summary>
        public PartMacro MacroHaunch {
            // A BOO_HAUNCH of -1, or a value that does not convert, hides the stored macro. The
            // setter stores the value regardless.
            get { return this.BOO_HAUNCH.ToInt32(-1) == -1 ? null : this.partMacro; }
            set { this.partMacro = value; }
        }

        /// <summary>
        /// Count the cam macros of the part by type: hole, end, rath and mill.
        /// Flag the part if one of its notches is a copy.
        /// </summary>
        public void SetInfosCamMacro() {
            MacroType type;
            try {
                // The hole, rath, end and mill counters are reset before counting.
                this.nbMacroIndetermine = this.nbMacroPlasma = this.nbMacroOxycoupage = 0;
                this.nbMacroMill = 0;
                this.cachedCondition = false;
                for (int j = 0; j < this.GetManager().Cam.Macro.Count; j++) {
                    type = this.GetManager().Cam.Macro[j].type;
                    if (type == MacroType.itUsiHole)
                        this.nbMacroIndetermine++;
                    else if (type == MacroType.itUsiEnd)
                        this.nbMacroOxycoupage++;
                    else if (type == MacroType.itUsiRath)
                        this.nbMacroPlasma++;
                    else if (type == MacroType.itUsiMill)
                        this.nbMacroMill++;
                }

                for (int i = 0; i < this.GetManager().Cam.Notch.Count; i++) {
                    // The match on "COPYS" is exact and case-sensitive. Once the flag is set it
                    // stays set for the rest of the loop.
                    if (!this.cachedCondition.Value && this.GetManager().Cam.Notch[i].nom == "COPYS")
                        this.cachedCondition = true;
                }
            } catch {
                this.isValid = false;
            }
        }
    }
}
