/*
 * Models a bar-level line of a master/detail feedback grid. It wraps either a consolidated or a
 * raw feedback row and owns a detail table of part rows that the grid can expand or collapse. Rows
 * flagged as pseudo hide their profile, material, treatment and date values and report the Ignored
 * state, while ITM_SUM builds its label from the base values. Most mutating operations call the
 * base implementation first and then repeat it on every detail row. New raw part rows can be
 * generated from another bar's nesting items, with that bar's time window split evenly across the
 * pieces. A pseudo raw row can also be promoted to a real bar: a row is created in the lone-part
 * warning table and becomes this row's source.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.NestBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// The grid treats this row as the parent of its detail rows. ChildRows and ChildRowBindingList
    /// both return the same _detailTable, so that table must be assigned before the grid, Expand or
    /// any cascading method touches it.
    /// </summary>
    public class FeedbackHMasterRow : FeedbackHBaseRow, IExpandParentObject<FeedbackHDetailRow>, IDataErrorInfo
    {

        /*************************************************************************************/
        /****                   VARIABLES                                                 ****/
        /*************************************************************************************/

        private FeedbackHDetailTable _detailTable;
        /// <summary>
        /// False means the detail rows are shown. Only the Expand setter flips it, and it tells
        /// MasterTable to show or hide the details at the same moment.
        /// </summary>
        private bool _collapseDetails = false;
        /// <summary>
        /// Only the raw constructor sets this flag, and only MakeNewBar clears it. Most display
        /// overrides below branch on it.
        /// </summary>
        private bool _pseudo = false;

        /*************************************************************************************/
        /****                   PROPRIETES                                                ****/
        /*************************************************************************************/
        public FeedbackHDetailTable DetailTable { get => _detailTable; set => _detailTable = value; }
        /// <summary>
        /// There is no setter, so outside code cannot turn a row into or out of pseudo mode.
        /// </summary>
        public bool Pseudo { get => _pseudo; }

        /*************************************************************************************/
        /****                        CTORS DEFAULT                                        ****/
        /*************************************************************************************/
        public FeedbackHMasterRow(FeedbackFbkCsl_Row ffcSource, FeedbackHMasterTable masterTable, FeedbackHDetailTable detailTable) : base(ffcSource, source: FbkRowSource.Consolidated, FbkRowType.Bar, masterTable: masterTable, fixable: true)
        {
            // Rows built from consolidated data are always fixable and never pseudo.
            _detailTable = detailTable;
        }
        public FeedbackHMasterRow(FeedbackFbkRaw_Row ffrSource, FeedbackHMasterTable masterTable, FeedbackHDetailTable detailTable, bool fixable = false, bool pseudo = false) : base(ffrSource, source: FbkRowSource.Raw,FbkRowType.Bar, masterTable: masterTable, fixable: fixable)
        {
            // A raw row is neither fixable nor pseudo unless the caller asks for it.
            _pseudo = pseudo;
            _detailTable = detailTable;
        }

        /*************************************************************************************/
        /****                        INTERFACE IEXPANDPARENTOBJECT                        ****/
        /*************************************************************************************/
        public SortableBindingList<FeedbackHDetailRow> ChildRows => _detailTable;
        /// <summary>
        /// This is the same object as ChildRows, exposed through the non-generic binding interface.
        /// </summary>
        public IBindingList ChildRowBindingList => this._detailTable;

        /*************************************************************************************/
        /****                        IFBKROW IMPLEMENTATION                               ****/
        /*************************************************************************************/
        public override object ITM_SUM
        {
            get
            {
                string format = null;
                int? nesBon;
                int? ffxBon;

                // A pseudo row builds its label from base.FFX_DAT_FIN, base.PRF_DIS and
                // base.MAT_DIS. Those base calls bypass the overrides below, which return DBNull
                // for pseudo rows. A row without a bar id gets the "Cursus" wording, and one with
                // a bar id gets the "Barre" wording.
                if (Pseudo == true)
                {
                    if (BAR_ID.IsNullOrDbNull())
                    {
                        return string.Format("Cursus du {0} ({1} de {2})", base.FFX_DAT_FIN.ToDateTime(true).Date.ToShortDateString(), base.PRF_DIS, base.MAT_DIS);
                    }

                    nesBon = NES_BON.ToInt32Nullable();
                    // The nesting BON number wins. FFX_BON, parsed through its string form, is the
                    // fallback. When both are missing, that placeholder is rendered as an empty
                    // string.
                    ffxBon = nesBon ?? this.FFX_BON.ToString().ToInt32Nullable();

                    return string.Format("Barre du {0} ({1} de {2}) {3} {4} {5}", base.FFX_DAT_FIN.ToDateTime(true).Date.ToShortDateString(), base.PRF_DIS, base.MAT_DIS, ffxBon == null ? "" : ffxBon.ToString(), ValvoNia.Base.Traduction.TradWord("sur"), this.BAR_IDT.IsNullOrDbNull() == true ? "" : this.BAR_IDT.ToString());
                }

                if (!BAR_ID.IsNullOrDbNull())
                {
                    // With ffxBon 12 and BAR_IDT 345, this gives "Barre 12 sur 345", with "sur"
                    // passed through the translation lookup.
                    format = "Barre {0} {1} {2}";

                    // An FFX_BAR_MM value of 4 switches the prefix to "Nouvelle barre". A missing
                    // value converts to 0 and keeps the plain prefix.
                    if (this.FFX_BAR_MM.ToInt32(default) == 4)
                    {
                        format = "Nouvelle barre {0} {1} {2}";
                    }

                    if (!PC_CNT.IsNullOrDbNull())
                    {
                        // The count suffix is added only when both counts exist and differ. For
                        // example, PC_CNT 3 and PC_CNT_THEO 5 append " (3/5)". Both counts are
                        // always passed to string.Format, and they are simply unused when the
                        // suffix is absent.
                        if (!PC_CNT_THEO.IsNullOrDbNull() && PC_CNT.ToInt32(default) != PC_CNT_THEO.ToInt32(default))
                        {
                            format += " ({3}/{4})";
                        }
                    }

                    nesBon = NES_BON.ToInt32Nullable();
                    ffxBon = nesBon ?? this.FFX_BON.ToString().ToInt32Nullable();

                    return string.Format(format, ffxBon == null ? "" : ffxBon.ToString(), ValvoNia.Base.Traduction.TradWord("sur"), this.BAR_IDT.IsNullOrDbNull() == true ? "" : this.BAR_IDT.ToString(), PC_CNT.ToInt32(default), PC_CNT_THEO.ToInt32(default));
                }

                // A row with no bar id is reported as an unpositioned nest, followed by its
                // FFX_NEST number.
                return string.Format("{0} : Nid n°{1}", ValvoNia.Base.Traduction.TradWord("Nid non positionné"), this.FFX_NEST.ToString());
            }
        }
        public override object ITM_LEN
        {
            get
            {
                if(Pseudo == true)
                {
                    // For a pseudo row with a positive bar id, the nest length is returned.
                    // Otherwise the lengths of the detail rows are summed, with unreadable lengths
                    // counted as 0. For example, parts of 1200 and 800 give 2000.
                    int barId = BAR_ID.ToInt32(default);

                    if (barId > 0)
                    {
                        return this.NST_LEN;
                    }
                    else
                    {
                        double sumMin = 0;
                        foreach (FeedbackHDetailRow ffs in this.DetailTable)
                        {
                            sumMin += ffs.FFX_LEN.ToDouble(default);
                        }

                        return sumMin;
                    }

                }
                else
                {
                    // Non-pseudo rows report their own FFX_LEN unchanged.
                    return this.FFX_LEN;
                }
            }
        }
        public override object ITM_SCR
        {
            get
            {
                object returnValue;

                if (Pseudo == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    // A positive FFX_ECR is returned. When it is zero or negative, FFX_CHU is
                    // returned instead.
                    if (FFX_ECR.ToInt32() > 0)
                    {
                        returnValue = FFX_ECR;
                    }
                    else
                    {
                        returnValue = FFX_CHU;

                    }
                }
                return returnValue;
            }
        }
        public override object BAR_SRC
        {
            get
            {
                // For raw rows, pseudo gives "Pièce seule". A mode of 4 gives the "intégrer dans
                // un nid existant" text whether or not a bar id exists. Otherwise a bar id gives
                // "Nouvelle barre" and its absence gives "Barre manuelle". Consolidated rows
                // depend only on whether a bar id exists.
                if (Source == FbkRowSource.Raw)
                {
                    if (Pseudo == true)
                    {
                        return "Pièce seule";
                    }
                    else
                    {
                        if (!BAR_ID.IsNullOrDbNull())
                        {
                            if (this.FFX_BAR_MM.ToInt32() == 4)
                            {
                                return "Nouvelle barre à intégrer dans un nid existant";
                            }
                            else
                            {
                                return "Nouvelle barre";
                            }
                        }
                        else
                        {
                            // Modes 3 and 6 and the final fallback all return "Barre manuelle", so
                            // only mode 4 changes the result on this path.
                            if (this.FFX_BAR_MM.ToInt32() == 3 || this.FFX_BAR_MM.ToInt32() == 6)
                            {
                                return "Barre manuelle";
                            }
                            else
                            {
                                if (this.FFX_BAR_MM.ToInt32() == 4)
                                {
                                    return "Nouvelle barre à intégrer dans un nid existant";
                                }
                                else
                                {
                                    return "Barre manuelle";
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!BAR_ID.IsNullOrDbNull())
                    {
                        return "Nouvelle barre";
                    }
                    else
                    {
                        return "Barre manuelle";
                    }
                }
            }
        }
        /// <summary>
        /// This override and the ones below return DBNull for pseudo rows. Code that still needs
        /// the stored value must call the base member, as ITM_SUM does.
        /// </summary>
        public override object PRF_DIS
        {
            get
            {
                if (Pseudo == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return base.PRF_DIS;
                }

            }
        }
        public override object MAT_DIS
        {
            get
            {
                if (Pseudo == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return base.MAT_DIS;
                }
            }
        }
        public override object TRT_DIS
        {
            get
            {
                if (Pseudo == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return base.TRT_DIS;
                }
            }
        }
        public override object FFX_DAT_FIN
        {
            get
            {
                if (Pseudo == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return base.FFX_DAT_FIN;
                }
            }
        }
        public override QuarantineError State
        {
            get
            {
                // A pseudo row reports Ignored unless its base state carries
                // SourceProductionNotExists. In that case the full base state is kept, which is
                // what IDataErrorInfo.Error inspects.
                if (Pseudo == true && !base.State.HasFlag(QuarantineError.SourceProductionNotExists))
                {
                    return QuarantineError.Ignored;
                }
                else
                {
                    return base.State;
                }

            }
        }
        public override object FFX_DAT_DEB
        {
            get
            {
                if (Pseudo == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return base.FFX_DAT_DEB;
                }
            }
        }
        

        /// <summary>
        /// The base row is marked ignored first, and then each detail row, so the whole bar is
        /// ignored as a unit.
        /// </summary>
        public override void IgnoreBar()
        {
            base.IgnoreBar();

            foreach (FeedbackHDetailRow ffsRow in this.ChildRows)
            {
                ffsRow.IgnoreBar();
            }
        }

        /*****************************************************************************************/
        /****                          PROPRIETES                                              ****/
        /*****************************************************************************************/
        public override object Expand
        {
            get
            {
                // With no detail rows, the cell is empty and no toggle is offered. Otherwise the
                // text names the action available now: "Réduire ^" while the details are expanded,
                // and "Développer v" while they are collapsed.
                if (this._detailTable.Count > 0)
                {
                    if (this._collapseDetails == false)
                    {
                        return "Réduire ^";
                    }
                    else
                    {
                        return "Développer v";
                    }
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (this._detailTable.Count > 0)
                {
                    // The incoming value is trimmed and compared with the label for the current
                    // state. Any other value is ignored, so a stale label cannot flip the state
                    // twice.
                    string valueNoEol = value.ToString().Trim();

                    // The && operators bind tighter than ||. The test therefore reads as "expanded
                    // and asked to reduce" or "collapsed and asked to develop".
                    if (this._collapseDetails == false && valueNoEol == "Réduire ^" || this._collapseDetails == true && valueNoEol == "Développer v")
                    {
                        this._collapseDetails = !this._collapseDetails;
                        // ExpandRow receives true when the details must now be visible, which is
                        // the inverse of the updated collapse flag.
                        this.MasterTable.ExpandRow(this, !this._collapseDetails);

                        // The notification is raised after the state change so the bound grid
                        // re-reads the new label.
                        this.OnPropertyChanged("Expand");
                    }
                }
            }
        }

        /// <summary>
        /// Vérifie si la ligne et toutes les lignes de son détail sont consolidées
        /// </summary>
        public bool AllPartsConsolidated
        {
            get
            {
                // The result is the AND of the master's flag and every detail row's flag. With no
                // detail rows, it is the master's flag alone.
                bool ok = this.ComDwgAssPceConsolidated;

                foreach (FeedbackHDetailRow ffsRow in this.DetailTable)
                {
                    ok &= ffsRow.ComDwgAssPceConsolidated;
                }

                return ok;
            }
        }

        /*****************************************************************************************/
        /****                          METHODES PUBLIQUES                                      ****/
        /*****************************************************************************************/
        public override void SetPrfMatTrt(int prfId = -1, string prfNam = "", int matId = -1, string matNam = "", int trtId = -1, string trtNam = "")
        {
            // The same arguments, including the -1 and empty-string defaults, are applied to the
            // bar first and then to each part.
            base.SetPrfMatTrt(prfId, prfNam, matId, matNam, trtId, trtNam);
            foreach (FeedbackHDetailRow ffsRow in this.DetailTable)
            {
                ffsRow.SetPrfMatTrt(prfId, prfNam, matId, matNam, trtId, trtNam);
            }
        }
        public override void AssignNestingToManualBar(int nestBon, int barIdt, int nesId, int mefId, int barId)
        {
            base.AssignNestingToManualBar(nestBon, barIdt, nesId, mefId, barId);

            foreach (FeedbackHDetailRow ffsRow in this.DetailTable)
            {
                ffsRow.AssignNestingToManualBar(nestBon, barIdt, nesId, mefId, barId);
            }
        }
        public override void SetDateEnd(DateTime dtEnd)
        {
            base.SetDateEnd(dtEnd);

            //Met à jour les date des pièces qui composent la barre principale
            foreach (FeedbackHDetailRow ffsRow in this.DetailTable)
            {
                // Parts end two seconds before the bar. For example, a bar ending at 10:00:00
                // gives its parts an end of 09:59:58.
                ffsRow.SetDateEnd(dtEnd.Subtract(new TimeSpan(0, 0, 2)));
            }

        }
        public override void ValManBar()
        {
            base.ValManBar();

            foreach (FeedbackHDetailRow ffsRow in this.DetailTable)
            {
                ffsRow.ValManBar();
            }
        }

        /// <summary>
        /// Ajoute des pièces isolées à une barre du détail les pièces consolidées du détail
        /// </summary>
        public void AddPartsToBar(FeedbackHMasterRow selectedBar)
        {
            // New part rows are built from the selected bar's nesting items before base.AddParts
            // runs. They are added to this row's detail table only afterwards, in the order
            // GetPartsToAdd returns them.
            var partsToAdd = GetPartsToAdd(selectedBar);

            base.AddParts();

            foreach (var item in partsToAdd)
            {
                // Each generated raw row is wrapped as a detail row whose parent is this bar.
                var newRow = new FeedbackHDetailRow(item, this);
                this._detailTable.Add(newRow);
            }
        }

        /// <summary>
        /// Gets the estimated slots.
        /// </summary>
        /// <param name="barStart">The bar start.</param>
        /// <param name="barEnd">The bar end.</param>
        /// <param name="plmDetailBar">The PLM detail bar.</param>
        /// <returns></returns>
        private (DateTime?, DateTime?)[] GetEstimatedSlots(DateTime? barStart, DateTime? barEnd, DataTable plmDetailBar)
        {
            // The bar detail must contain at least one row. When both dates are present, the start
            // must be earlier than the end. A comparison involving a null date is false, so
            // missing dates pass this check.
            if (plmDetailBar.Rows.Count <= 0) throw new ArgumentException("Le détail de la barre est ncessaire", nameof(plmDetailBar));
            if (barStart >= barEnd) throw new ArgumentException("La date de début de la barre doit être antérieure à celle de la fin...(" + barStart.ToString("G") + " / " + barEnd.ToString("G") + ")");

            (DateTime? Debut, DateTime? Fin)[] slots = new (DateTime? Debut, DateTime? Fin)[plmDetailBar.Rows.Cast<DataRow>().Sum(r => r["FOP_NBP"].ToInt32(1))];

            // If either date is missing, the array keeps its default (null, null) entries. Its
            // length is still the sum of FOP_NBP, with unreadable counts taken as 1.
            if ((barStart != null) && (barEnd != null))
            {
                double durationS = (barEnd.Value - barStart.Value).TotalSeconds;
                int numberMoves = 0;
                for (int index = 0; index < plmDetailBar.Rows.Count; index++)
                {
                    numberMoves += plmDetailBar.Rows[index]["FOP_NBP"].ToInt32(1);
                }
                // The bar's duration is split evenly across all pieces. For example, a 100 s bar
                // with rows of FOP_NBP 2 and 3 has 5 moves of 20 s each.
                double dulationMove = durationS / numberMoves;

                int cpt = 0;
                for (int index = 0; index < plmDetailBar.Rows.Count; index++)
                {
                    int numberMove = plmDetailBar.Rows[index]["FOP_NBP"].ToInt32(1);
                    for (int i = 0; i < numberMove; i++)
                    {
                        DateTime detailStart;
                        // Every slot after the first starts at the previous slot's end, so the
                        // slots are contiguous and chain across detail rows.
                        if((i == 0) && (cpt > 0))
                        {
                            detailStart = slots[cpt - 1].Item2.ToDateTime(true);
                        }
                        else if(i == 0)
                        {
                            // This branch only runs for the very first slot, where cpt is 0, so
                            // it starts exactly at barStart.
                            detailStart = barStart.Value.AddSeconds(cpt * dulationMove);
                        }
                        else
                        {
                            detailStart =  slots[cpt - 1].Item2.ToDateTime(true);
                        }

                        DateTime detailEnd = detailStart.AddSeconds(dulationMove);
                        // Only the very last slot is shortened by one second. In the 100 s
                        // example, the slots run 0–20, 20–40, 40–60, 60–80 and 80–99.
                        if ((i == numberMove - 1) && (index == plmDetailBar.Rows.Count - 1)) detailEnd = detailEnd.AddSeconds(-1);
                        slots[cpt] = (detailStart, detailEnd);
                        
                        cpt++;
                    }
                }
            }
            return slots;
        }
        private int GetDateInt(DateTime date)
        {
            // Packs the date into decimal digits as YYYYMMDD, using Year*10000 + Month*100 + Day.
            return (date.Year * 10000) + (date.Month * 100) + (date.Day);
        }
        private int GetTimeInt(DateTime date)
        {
            // Returns seconds since midnight. For example, 01:02:03 gives 3600 + 120 + 3 = 3723.
            return (date.Hour * 3600) + (date.Minute * 60) + date.Second;
        }
        private List<FeedbackFbkRaw_Row> GetPartsToAdd(FeedbackHMasterRow selectedBar)
        {
            List<FeedbackFbkRaw_Row> returnValue = new List<FeedbackFbkRaw_Row>();

            // A null selected bar yields an empty list, so AddPartsToBar then adds nothing.
            if (selectedBar != null)
            {
                var set = new HashSet<int>();
                set.Add(selectedBar.BAR_ID.ToInt32(default));
                // Looks up the nesting items of the selected bar only, by its BAR_ID. A missing id
                // becomes 0.
                var table = NestBar_Factory.GetBarsItems(set);

                if (table.Rows.Count != 0)
                {


                    // Uses the selected bar's start and end dates. GetEstimatedSlots throws when
                    // the start is not earlier than the end.
                    var estimatedSlots = GetEstimatedSlots(selectedBar.FFX_DAT_DEB.ToDateTime(true), selectedBar.FFX_DAT_FIN.ToDateTime(true), table);

                    var totalPieces = 0;

                    // Afin de calculer le temps passé sur chaque passe
                    for (var index = 0; index < table.Rows.Count; index++)
                    {
                        // The total counts unreadable FOP_NBP values as 1, like the slot array. It
                        // is used below to share the bar's FFX_RMT1 evenly between the pieces.
                        totalPieces += table.Rows[index]["FOP_NBP"].ToInt32(1);
                    }

                    int count = 0;
                    // The new rows are created in the table holding this row's own source row, so
                    // the cast requires that source to belong to a FeedbackFbkRaw_Table.
                    var parentTable = (FeedbackFbkRaw_Table)dataRow.Table;

                    foreach (DataRow detailRow in table.Rows)
                    {
                        // Here an unreadable count becomes -1, so that detail row goes to the else
                        // branch instead of producing pieces.
                        var dbf = detailRow["FOP_NBP"].ToInt32(-1);
                        if (dbf > 0)
                        {
                            // Nouvelle ligne feedback en se basant sur les informations de la ligne de la barre
                            for (var i = 0; i < dbf; i++)
                            {
                                //Nouvelle ligne
                                FeedbackFbkRaw_Row row = new FeedbackFbkRaw_Row(parentTable.GetTable());


                                row.NES_ID = selectedBar.NES_ID;
                                // Nest, profile, assembly, command, bar, workstation and similar
                                // values come from the selected bar, mapped by column name.
                                // Part-specific values come from the nesting detail row.
                                row.FFR_NEST = selectedBar["FF_NEST"];

                                row.FFR_PRF_MM = selectedBar["FF_PRF_MM"];
                                row.FFR_PRF = detailRow["FFR_PRF"];

                                
                                row.FFR_ASS_MM = selectedBar["FF_RP_MM"];
                                row.FFR_RP = detailRow["FFR_RP"];


                                row.FFR_COM_MM = selectedBar["FF_COM_MM"];
                                row.FFR_COM = detailRow["FP_COM"];

                                row.BAR_ID = selectedBar.BAR_ID;
                                row.FFR_BAR_MM = selectedBar["FF_BAR_MM"];

                                row.WS_ID = selectedBar.WS_ID;
                                row.FFR_WS_MM = selectedBar["FF_WS_MM"];
                                row.FFR_WDT = detailRow["FFR_WDT"];

                                string catText = detailRow["FFR_CAT"].ToString("");
                                double thickness = detailRow["FFR_WDT"].ToDouble(-1);
                                var category = catText.ToEnumType<Profile_Category>();

                                // Thickness and category are copied only when the category text is
                                // present, the width is readable and the category is a plate.
                                // FFR_CAT is assigned again further down from FFC_CATEGORIE, and
                                // that later value is the one the row keeps.
                                if (catText != "" && thickness != -1)
                                {
                                    if (category.IsPlate() == true)
                                    {
                                        row.FFR_THK = detailRow["FFR_WDT"];
                                        row.FFR_CAT = detailRow["FFR_CAT"];
                                    }
                                }

                                // The trimmed profile replaces the value assigned to FFR_PRF a few
                                // lines earlier.
                                row.FFR_PRF = detailRow["FFR_PRF"].ToTrim();
                                row.CPY_ID = selectedBar.CPY_ID;
                                row.FFR_TYP = "D";

                                row.MAT_ID = detailRow["MAT_ID"];
                                row.FFR_MAT_MM = selectedBar["FFR_MAT_MM"];

                                row.FFR_TRT_MM = selectedBar["FFR_TRT_MM"];
                                row.FFR_TRT = detailRow["TRT_ID"];
                                row.FFR_RS = detailRow["FFR_RS"];
                                row.PRF_ID = detailRow["PRF_ID"];

                                

                                // The slot array itself is always returned. An entry is (null,
                                // null) when the bar's dates are missing, and then the date, time
                                // and RMT fields stay unset for that piece.
                                if (estimatedSlots != null)
                                {

                                    var (Debut, Fin) = estimatedSlots[count];
                                    if (Debut != null && Fin != null)
                                    {
                                        row.FFR_DATD = GetDateInt(Debut.ToDateTime(true));
                                        row.FFR_TIMD = GetTimeInt(Debut.ToDateTime(true));
                                        row.FFR_DAT_DEB = Debut;
                                        row.FFR_DAT_FIN = Fin;
                                        row.FFR_DAT = GetDateInt(Fin.ToDateTime(true));
                                        row.FFR_TIM = GetTimeInt(Fin.ToDateTime(true));
                                        // FFX_RMT1 is shared evenly between pieces. For example,
                                        // 120 over 4 pieces gives 30 each, and FFR_RMT7 receives
                                        // the same value.
                                        row.FFR_RMT1 = (float)(selectedBar.FFX_RMT1.ToDouble(default) / totalPieces);
                                        row.FFR_RMT7 = row.FFR_RMT1;

                                    }
                                }

                                row.FFR_OPE = selectedBar.FFX_OPE;

                                row.FFR_GRP = detailRow["FFR_GRP"];

                                // count advances once per generated piece, so the next piece reads
                                // the next estimated slot in order.
                                count++;
                                row.COM_ID = detailRow["COM_ID"];
                                row.FFR_DES = detailRow["FFR_DES"];
                                
                                row.PCE_LEN = detailRow["FFC_LONGUEURS"];
                                row.ASS_ID = detailRow["ASS_ID"];
                                row.PCE_ID = detailRow["PCE_ID"];
                                row.FFR_SRF = detailRow["FFR_SRF"];
                                row.FFR_PDS = detailRow["FFR_PDS"];

                                row.DWG_ID = detailRow["DWG_ID"];
                                row.FFR_DWG_MM = selectedBar["FFX_DWG_MM"];
                                row.FFR_DWG = detailRow["FFR_DWG"];


                                row.FFR_CNC = selectedBar.WS_NAM;
                                row.MEF_ID = selectedBar.MEF_ID;
                                row.FFR_MEF_MM = selectedBar["FFR_MEF_MM"];

                                row.FFR_MEF = detailRow["FFR_MEF"];
                                row.FFR_MAT = selectedBar.FFX_MAT;

                                row.FFR_CAT = detailRow["FFC_CATEGORIE"];
                                row.FFR_LEN = detailRow["FFC_LONGUEURS"];
                                row.TRT_ID = detailRow["TRT_ID"];

                                row.FFR_PCE_MM = selectedBar["FFX_PCE_MM"];

                                // Each row is registered in the parent raw table before being
                                // returned, and AddPartsToBar wraps it afterwards.
                                parentTable.NewRow(row);

                                returnValue.Add(row);
                            }
                        }
                        else
                        {
                            // The first nesting row with no positive count ends the whole method.
                            // Rows built so far are returned, and later nesting rows are skipped.
                            return returnValue;
                        }
                    }
                }
            }

            return returnValue;
        }

        public override void MakeManualBar(bool profilMissmatch = false)
        {
            // For a raw source with a positive PRF_ID, a mismatch is forced when any detail row
            // has a different profile id. A detail row with no readable PRF_ID falls back to the
            // master's id and does not count as a mismatch. A true value passed in by the caller
            // stays true.
            if(Source == FbkRowSource.Raw)
            {
                FeedbackFbkRaw_Row ffrSource = this.dataRow as FeedbackFbkRaw_Row;
                int prfId = ffrSource.PRF_ID.ToInt32(default);
                
                if(prfId > 0)
                {
                    if(this.DetailTable.Any(r => r.PRF_ID.ToInt32(prfId) != prfId) == true)
                    {
                        profilMissmatch = true;
                    }
                }
            }

            // The bar and every detail row receive the same mismatch flag.
            base.MakeManualBar(profilMissmatch);

            foreach (FeedbackHDetailRow row in this.DetailTable)
            {
                row.MakeManualBar(profilMissmatch);
            }
        }

        /// <summary>
        /// Création d'une barre manuelle et implique la création d'une ligne dans la table d'avertissements des "Lone parts"
        /// et transforme automatiquement les lignes enfants en lone parts
        /// </summary>
        public void MakeNewBar(BuildBarData data = null)
        {
            // Only a pseudo row with a raw source and a lone-part warning table is converted.
            // Every other case reaches the InvalidOperationException at the end.
            if (this.Pseudo == true)
            {
                if (this.Source == FbkRowSource.Raw)
                {
                    if (this.MasterTable.LonePartWarnTable != null)
                    {
                        FeedbackFbkRaw_Row ffcSource = (FeedbackFbkRaw_Row)(this.DataRow);
                        FeedbackFbkRaw_Row newRow = new FeedbackFbkRaw_Row(this.MasterTable.LonePartWarnTable.GetTable());

                        (DateTime DateStart, TimeSpan Duration) = GetDateStartAnDuration(this);


                        // The new row starts as a copy of the current source row. Then the
                        // command, drawing, assembly and piece links are cleared and their
                        // matching _MM columns set to 0, so the row describes a bar instead of a
                        // part.
                        newRow.UpdateWithDataRow(ffcSource.DataRow);


                        newRow.FFR_COM = DBNull.Value;
                        newRow.FFR_COM_MM = 0;
                        newRow.COM_ID = DBNull.Value;
                        newRow.FFR_DWG = DBNull.Value;
                        newRow.FFR_DWG_MM = 0;
                        newRow.DWG_ID = DBNull.Value;
                        newRow.FFR_RP = DBNull.Value;
                        newRow.FFR_ASS_MM = 0;
                        newRow.ASS_ID = DBNull.Value;
                        newRow.FFR_RS = DBNull.Value;
                        newRow.FFR_PCE_MM = 0;
                        newRow.PCE_ID = DBNull.Value;
                        // The same FFR_PRC_CNT value of 2 is set on the new bar row here and on
                        // each child's raw row below.
                        newRow.FFR_PRC_CNT = 2;
                        // Length and scrap come from the caller's data, or, when it is null, from
                        // the bar's first step row.
                        SetFFR_LEN_AND_FFR_CHU(newRow, data);


                        // The start is the earliest child start, and the end is start plus
                        // duration, which is the latest child end. A child without a date is
                        // skipped, and the current time replaces a missing start or end.
                        newRow.FFR_DATD = FeedbackFbkRaw_Row.GetDateInt(DateStart);
                        newRow.FFR_TIMD = FeedbackFbkRaw_Row.GetHourInt(DateStart);
                        newRow.FFR_DAT = FeedbackFbkRaw_Row.GetDateInt(DateStart + Duration);
                        newRow.FFR_TIM = FeedbackFbkRaw_Row.GetHourInt(DateStart + Duration);

                        // The duration is stored in seconds. For example, children spanning
                        // 08:00:00 to 08:05:30 give 330.
                        newRow.FFR_RMT1 = Duration.TotalSeconds;

                        newRow.FFR_TYP = "D";
                        // A cut mode is stored only when build data was supplied. Otherwise the
                        // column gets DBNull.
                        newRow.FFR_TYPE_G = data != null ? (object)data.SelectedCutMode : DBNull.Value;

                        foreach (FeedbackHDetailRow ffsSource in this.ChildRows)
                        {
                            ((FeedbackFbkRaw_Row)(ffsSource.DataRow)).FFR_PRC_CNT = 2;
                        }

                        // The row is added to the warning table before this row switches its
                        // source to it.
                        this.MasterTable.LonePartWarnTable.NewRow(newRow);

                        // From here on, this row reads and writes the new lone-part row instead of
                        // the original raw row.
                        this.ChangeSourceRow(newRow);

                        // The manual-bar step runs only when data was given, it is not a PLM bar
                        // and the bar id is positive. It runs after the source switch, so it acts
                        // on the new row and cascades to the children.
                        if (data != null && data.PlmBar != true && this.BAR_ID.ToInt32() > 0)
                        {
                            MakeManualBar();
                        }

                        // Clearing the flag makes the display overrides return base values again,
                        // and the state stops being forced to Ignored.
                        this._pseudo = false;
                        return;
                    }
                }
            }

            throw new InvalidOperationException();
        }

        private static Tuple<DateTime, TimeSpan> GetDateStartAnDuration(FeedbackHMasterRow materRow)
        {
            // The extreme sentinels reveal when no child supplied a start or an end. Any real date
            // replaces them on the first comparison.
            var dateStart = DateTime.MaxValue;
            var dateEnd = DateTime.MinValue;


            foreach (FeedbackHDetailRow child in materRow.ChildRows)
            {
                DateTime? debut = child.FFX_DAT_DEB.ToDateTimeNullable();
                DateTime? fin = child.FFX_DAT_FIN.ToDateTimeNullable();

                //barre qui doit hériter des dates de ses enfants
                if (debut != null)
                {
                    if (debut.Value < dateStart)
                    {
                        dateStart = debut.Value;
                    }
                }

                if (fin != null)
                {
                    if (fin.Value > dateEnd)
                    {
                        dateEnd = fin.Value;
                    }
                }
            }

            // Without any child dates, both ends fall back to the current time, which gives a
            // near-zero duration.
            if (dateStart == DateTime.MaxValue)
            {
                dateStart = DateTime.Now;
            }

            if (dateEnd == DateTime.MinValue)
            {
                dateEnd = DateTime.Now;
            }

            return new Tuple<DateTime, TimeSpan>(dateStart, dateEnd-dateStart);
        }

        private void SetFFR_LEN_AND_FFR_CHU(FeedbackFbkRaw_Row row, BuildBarData data)
        {
            if(data == null)
            {
                // Steps are sorted by FBO_STEP, so the first row holds the bar's length and scrap.
                // Without a positive bar id or any step rows, both are set to 0.
                DataRow[] barDetail = GetBarDetails();
                data = new BuildBarData();

                if (barDetail != null && barDetail.Length > 0)
                {
                    data.Length = barDetail[0]["FBO_FLONGUEUR"].ToDouble(default);
                    data.Scrap = barDetail[0]["FBO_FDECHET"].ToDouble(default);
                }
                else
                {
                    data.Length = 0;
                    data.Scrap = 0;
                }
            }
            row.FFR_LEN = data.Length;
            row.FFR_CHU = data.Scrap;
        }

        public BuildBarData GetProvisionalBarData()
        {
            var barDetail = GetBarDetails();

            // Returns null when the bar id is not positive or the bar has no step rows, so callers
            // must handle a missing result.
            if (barDetail != null && barDetail.Length > 0)
            {
                var returnValue = new BuildBarData();

                returnValue.Length = barDetail[0]["FBO_FLONGUEUR"].ToDouble(default);
                double scrap = barDetail[0]["FBO_FDECHET"].ToDouble(default);

                // A negative or missing scrap is clamped to 0. For example, -5 becomes 0 and 12.5
                // is kept.
                if (scrap > 0)
                {
                    returnValue.Scrap = scrap;
                }
                else
                {
                    returnValue.Scrap = 0;
                }

                // The first step's FBO_CHARGEAUTO decides whether a PLM bar can be built, and
                // PlmBar simply mirrors that result below.
                returnValue.CanBuildPlmBar = barDetail.First()["FBO_CHARGEAUTO"].ToInt32(default) > 0;

                if (this.ChildRows.Count == 1)
                {
                    // Unbundled cutting is offered only when the bar has exactly one child row.
                    // Bundled is always the preselected mode.
                    returnValue.AllowedCutModes.Add(FbkWsExecCode.Unbundled);
                }

                returnValue.SelectedCutMode = (int)FbkWsExecCode.Bundled;

                if (returnValue.CanBuildPlmBar == true)
                {
                    returnValue.PlmBar = true;
                }
                else
                {
                    returnValue.PlmBar = false;
                }
                return returnValue;
            }
            else
            {
                return null;
            }
        }
        public DataRow[] GetBarDetails()
        {
            // The bar id is formatted into the filter expression and the rows are sorted by step
            // ascending. A missing or non-positive id returns null instead of an empty array.
            if (BAR_ID.ToInt32(default) > 0)
            {
                return MasterTable.BarDetailDataTable.Select($"FOS_ID={BAR_ID}", "FBO_STEP asc");
            }

            return null;
        }

        string IDataErrorInfo.Error
        {
            get
            {
                // A pseudo row gets the "not in the nesting" message when its reported State lacks
                // SourceProductionNotExists. Otherwise the checks continue with the flags below.
                if (Pseudo == true)
                {
                    if (this.State.HasFlag(QuarantineError.SourceProductionNotExists) == false)
                    {
                        return ValvoNia.Base.Traduction.TradWord("La pièce associée à ce code apparait dans le feedback mais pas dans le nesting.");
                    }
                }

                // ProfileNotFound is checked before NoDimensions, so only the first matching
                // message is returned. Null means the row has no row-level error.
                if (this.State.HasFlag(QuarantineError.ProfileNotFound) == true)
                {
                    return ValvoNia.Base.Traduction.TradWord("Le profil contenu dans le csv n'a pas pu être identifié.");
                }
                else if (this.State.HasFlag(QuarantineError.NoDimensions) == true)
                {
                    return ValvoNia.Base.Traduction.TradWord("Il s'agit d'une pièce issue du feedback, mais présente dans le détail d'une seule barre de ce feedback.");
                }
                return null;
            }
        }
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Column messages apply only to non-pseudo rows. Within each column group, the
                // flags are tested in a fixed order and the first match wins.
                if (Pseudo == false)
                {
                    if (columnName != null)
                    {
                        switch (columnName)
                        {
                            // Any of NoMaterial, NoTreatment, NoSurface or NoProfile produces the
                            // material message for this column. NoDimensions is reported only when
                            // none of those flags is set.
                            case "PRF_DIS":
                                if ((this.State.HasFlag(QuarantineError.NoMaterial) || this.State.HasFlag(QuarantineError.NoTreatment) || this.State.HasFlag(QuarantineError.NoSurface) || this.State.HasFlag(QuarantineError.NoProfile)) == true)
                                {
                                    return ValvoNia.Base.Traduction.TradWord("La matière est indispensable.");
                                }
                                if (this.State.HasFlag(QuarantineError.NoDimensions) == true)
                                {
                                    return ValvoNia.Base.Traduction.TradWord("Il faut des dimensions valides. Vérifiez la longueur (valeur supérieure à zéro)");
                                }
                                return null;
                            // FFR_PRF and MEF_DIS share the same checks, with NoProfile taking
                            // precedence over NoTreatment.
                            case "FFR_PRF":
                            case "MEF_DIS":
                                if (this.State.HasFlag(QuarantineError.NoProfile) == true)
                                {
                                    return string.Format(ValvoNia.Base.Traduction.TradWord("Le profil {0} est inconnu."), this.PRF_NAM.ToString());
                                }
                                if (this.State.HasFlag(QuarantineError.NoTreatment) == true)
                                {
                                    return ValvoNia.Base.Traduction.TradWord("Un traitement est nécessaire.");
                                }
                                return null;
                            // FFR_TRT and MAT_DIS share the same checks, with NoMaterial taking
                            // precedence over NoSurface.
                            case "FFR_TRT":
                            case "MAT_DIS":
                                if (this.State.HasFlag(QuarantineError.NoMaterial) == true)
                                {
                                    return string.Format(ValvoNia.Base.Traduction.TradWord("La matière {0} est inconnue."), this.MAT_NAM.ToString());
                                }
                                if (this.State.HasFlag(QuarantineError.NoSurface) == true)
                                {
                                    return ValvoNia.Base.Traduction.TradWord("Une surface est obligatoire.");
                                }
                                return null;
                        }
                    }
                }
                // Pseudo rows, a null column name and unlisted columns all report no error.
                return null;
            }
        }
    }
}
