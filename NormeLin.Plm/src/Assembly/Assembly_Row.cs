/*
 * Wraps one assembly DataRow, reading and writing most values through the base indexer with
 * fallback and override columns. It also keeps weight, area and operation counts in plain fields
 * that never touch the DataRow. SetMasterPartAuto asks Assembly_Factory for a master part and
 * stores its PCE_ID in ASS_PRI, and SetPartCheckState updates the ASS_STA status.
 * SetAssemblyCategory tests each category row of the owning Assembly_Table's category DataSet
 * against the stored dimensions, part weights and part profiles. Category search depends on
 * ASS_PRI and on ASS_LEN, ASS_WDT and ASS_DEPTH (written by UpdateDimensions), so those should be
 * set before it runs.
 */
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Assembly_Master;
using NormeLin.Base.Assembly_Part;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using Jalvavel.Fnc;
using ZalneBex;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Assembly
{
    [DebuggerDisplay("COM_ID={this.COM_ID}, COM_NAM={this.COM_NAM}, ASS_ID={this.ASS_ID}, ASS_NAM={this.ASS_NAM}")]
    public class Assembly_Row : Assembly_Base_Row, SOLVEVAN_ProgressMonitorRow
    {
        /// <summary>
        /// Keyed progress data for the SOLVEVAN_ProgressMonitorRow contract. It is only reachable
        /// through ProgressMonitor.
        /// </summary>
        private Dictionary<string, ProgressMonitorData> _progressMonitor;
        /// <summary>
        /// This field and the ones below back WEIGHT through BOO_PRODUCT. They live only on this
        /// object, so setting them does not mark the DataRow as changed.
        /// </summary>
        private object _weight;
        private object _weightOfProduction;
        private object _area;
        private object _numberOfDrillings;
        private object _numberOfMarkings;
        private object _numberOfCuttings;
        private object _numberOfCopings;
        private object _numberOfScribings;
        private object _numberOfBendings;
        private object _numberOfChamfers;
        private object _booProduct;
        private Dictionary<string, bool> _Loaded;

        public object ASS_REV { get => this[nameof(this.ASS_REV)]; set => this[nameof(this.ASS_REV)] = value; }

        public object COM_SRC { get => this[nameof(this.COM_SRC)]; set => this[nameof(this.COM_SRC)] = value; }

        public object ASS_SRC { get => this[nameof(this.ASS_SRC)]; set => this[nameof(this.ASS_SRC)] = value; }

        public object REV_SRC { get => this[nameof(this.REV_SRC)]; set => this[nameof(this.REV_SRC)] = value; }

        /// <summary>
        /// Returns DBNull instead of failing when the table has no PCE_CHK column.
        /// </summary>
        public object PCE_CHK => ContainProperty("PCE_CHK") ? this["PCE_CHK"] : DBNull.Value;

        public object PCE_ERR_IMP => ContainProperty("PCE_ERR_IMP") ? this["PCE_ERR_IMP"] : DBNull.Value;

        /// <summary>
        /// Resolution order is an explicit ASS_DEG_PREP, then REALDEGREEPREPARATION, then a value
        /// computed by Assembly_Factory. Newly added rows skip the computation and get DBNull.
        /// </summary>
        public object ASS_DEG_PREP
        {
            get
            {
                if (this[nameof(this.ASS_DEG_PREP)].IsNullOrDbNull())
                {
                    if (ObjectExtensions.IsNullOrDbNull(this["REALDEGREEPREPARATION"]))
                    {
                        if (this.DataRow.RowState == DataRowState.Added)
                            return DBNull.Value;

                        // The factory result is cached in calcDegPrep, so the lookup runs at most
                        // once until the setter clears it. A missing ASS_ID is passed as 0.
                        if (calcDegPrep == null)
                            calcDegPrep = Assembly_Factory.GetAssemblyPreparationDegree(ASS_ID.ToInt32(0));

                        return calcDegPrep;
                    }
                    else
                    {
                        return this["REALDEGREEPREPARATION"];
                    }
                }
                else
                {
                    return this["ASS_DEG_PREP"];
                }
            }

            set
            {
                this["ASS_DEG_PREP"] = value;
                // Clears the cache so a later get with an empty ASS_DEG_PREP recomputes instead of
                // returning a stale value.
                calcDegPrep = null;
            }
        }

        /// <summary>
        /// Reads prefer ASS_MAJO_OVERLOADED, but writes go to ASS_MAJO only. A value set here stays
        /// hidden while the override column is non-null.
        /// </summary>
        public object ASS_MAJO
        {
            get
            {
                return CompareFunctions.NullOrDbNull(this["ASS_MAJO_OVERLOADED"]) ? this["ASS_MAJO"] : this["ASS_MAJO_OVERLOADED"];
            }
            set
            {
                this["ASS_MAJO"] = value;
            }
        }

        /// <summary>
        /// Unlike ASS_MAJO, writes go to the override column, so reads return the set value.
        /// Setting null or DBNull makes reads fall back to FAM_ID.
        /// </summary>
        public object FAM_ID
        {
            get
            {
                return CompareFunctions.NullOrDbNull(this["FAM_ID_OVERLOADED"]) ? this["FAM_ID"] : this["FAM_ID_OVERLOADED"];
            }

            set
            {
                this["FAM_ID_OVERLOADED"] = value;
            }
        }

        /// <summary>
        /// Reads the PCE_CHK column directly, without the column check PCE_CHK uses, while writes
        /// go to ASS_CHK.
        /// </summary>
        public object ASS_CHK
        {
            get
            {
                return this["PCE_CHK"];
            }
            set
            {
                this["ASS_CHK"] = value;
            }
        }

        public object DWG_FAM_ID { get => this[nameof(this.DWG_FAM_ID)]; set => this[nameof(this.DWG_FAM_ID)] = value; }

        public object DWG_MAJO { get => this[nameof(this.DWG_MAJO)]; set => this[nameof(this.DWG_MAJO)] = value; }

        /// <summary>
        /// Both accessors check that the column exists. On tables without COM_STD, reads give
        /// DBNull and writes are silently dropped.
        /// </summary>
        public object COM_STD
        {
            get => ContainProperty(nameof(this.COM_STD)) ? this[nameof(this.COM_STD)] : DBNull.Value;

            set
            {
                if (ContainProperty(nameof(this.COM_STD)))
                    this[nameof(this.COM_STD)] = value;
            }
        }

        public int MaxQty => -1;

        /// <summary>
        /// ASS_ID is formatted straight into the SQL text. A null ASS_ID produces an empty value
        /// after the equals sign.
        /// </summary>
        public string JoinExpression => string.Format(@"SELECT * FROM T_A999_ASS WHERE ASS_ID = {0}", this.ASS_ID);

        public string Name => this[nameof(this.ASS_NAM)].ToString();

        public Dictionary<string, ProgressMonitorData> ProgressMonitor { get => this._progressMonitor; set => this._progressMonitor = value; }

        public Dictionary<string, bool> Loaded { get => _Loaded; set => _Loaded = value; }

        /// <summary>
        /// The ProgressMonitor setter raises no notification, so call this after editing the
        /// dictionary in place for listeners to see the change.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged("ProgressMonitor");
        }

        /// <summary>
        /// Yields 0 unless revision management is enabled in Param, the column exists and holds a
        /// value. The setter writes whenever the column exists, regardless of
        /// Param.GestionRevision.
        /// </summary>
        public int ComNbRev
        {
            get => Param.GestionRevision && ContainProperty("COM_NB_REV") && !this["COM_NB_REV"].IsNullOrDbNull() ? Convert.ToInt32(this["COM_NB_REV"]) : 0;
            set
            {
                if (ContainProperty("COM_NB_REV"))
                    this["COM_NB_REV"] = value;
            }
        }


        public object WEIGHT { get => this._weight; set => this._weight = value; }

        public object WEIGHT_PRD { get => this._weightOfProduction; set => this._weightOfProduction = value; }

        public object AREA { get => this._area; set => this._area = value; }

        public object NUMBEROFDRILLINGS { get => this._numberOfDrillings; set => this._numberOfDrillings = value; }

        public object NUMBEROFMARKINGS { get => this._numberOfMarkings; set => this._numberOfMarkings = value; }

        public object NUMBEROFCUTTINGS { get => this._numberOfCuttings; set => this._numberOfCuttings = value; }

        public object NUMBEROFCOPINGS { get => this._numberOfCopings; set => this._numberOfCopings = value; }

        public object NUMBEROFSCRIBINGS { get => this._numberOfScribings; set => this._numberOfScribings = value; }

        public object NUMBEROFBENDINGS { get => this._numberOfBendings; set => this._numberOfBendings = value; }

        public object NUMBEROFCHAMFERS { get => this._numberOfChamfers; set => this._numberOfChamfers = value; }

        public object BOO_PRODUCT { get => this._booProduct; set => this._booProduct = value; }

        public Assembly_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public Assembly_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Set default value to 0
        /// </summary>
        public override void SetDefaultValue()
        {
            // ASS_MAN = 1 makes the row eligible for SetMasterPartAuto, which only acts when
            // ASS_MAN reads "1". COM_STD goes through its guarded setter so tables lacking that
            // column do not fail.
            this["ASS_CLA"] = 0;
            this["ASS_LEN"] = 0;
            COM_STD = 0;
            this["ASS_PRI"] = -1;
            this["PAR_ID"] = 0;
            this["PNT_ID"] = 0;
            // Stores local time, not UTC.
            this["ASS_DAT_IMP"] = DateTime.Now;
            this["ASS_MAN"] = 1;
            this["COM_NAM"] = "";
        }

        #region Part Premier
        /// <summary>
        /// assigne la valeur du parent indiqué en argument en tant que part premier puis appele la partie semi automatique pour s'assurer que l'assemblage possede le meme revetement (pour le material) ainsi que le meme nombre de pieces
        /// </summary>
        public SOLVEVAN_MasterPartRow SetMasterPartAuto(SOLVEVAN_MasterPartRow MasterPartInit, SOLVEVAN_MasterPartRow Part,
            Profile_Table PrfTable,
            Material_Table MaterialTable)
        {
            // Wraps the single part in a list and delegates to the list overload, so both
            // overloads share one code path.
            List<SOLVEVAN_MasterPartRow> BradavanPart = new List<SOLVEVAN_MasterPartRow>();
            BradavanPart.Add(Part);

            return SetMasterPartAuto(MasterPartInit, BradavanPart, PrfTable, MaterialTable);
        }

        /// <summary>
        /// assigne la valeur du parent indiqué en argument en tant que part premier puis appele la partie semi automatique pour s'assurer que l'assemblage possede le meme revetement (pour le material) ainsi que le meme nombre de pieces
        /// </summary>
        public SOLVEVAN_MasterPartRow SetMasterPartAuto(SOLVEVAN_MasterPartRow MasterPartInit,
            List<SOLVEVAN_MasterPartRow> BradavanPart,
            Profile_Table PrfTable,
            Material_Table MaterialTable)
        {
            // ASS_MAN is compared as text, so only a value whose string form is exactly "1"
            // enables the automatic choice. Anything else returns MasterPartInit unchanged.
            if (this.ASS_MAN.ToString() == "1")
            {
                bool beModifiable = true;
                // The production check only applies when the ProductionManager module is present.
                // Without it the assembly is always treated as modifiable.
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    beModifiable = !Assembly_Factory.IsAssemblyInProduction(this.ASS_ID.ToInt32(0));
                }
                if (beModifiable)
                {
                    // The factory result is accepted only if it carries a part row with a
                    // non-null, non-DBNull PCE_ID. Any other result falls through and returns
                    // MasterPartInit without touching ASS_PRI.
                    SOLVEVAN_MasterPartRow retValue = Assembly_Factory.MasterPart(this.ASS_NAM.ToString(), MasterPartInit, BradavanPart, PrfTable, MaterialTable, true);

                    // recherche si la premiere piece est nulle
                    if (retValue != null)
                    {
                        if (retValue.GetPartRow() != null)
                        {
                            if (retValue.GetPartRow().PCE_ID != null)
                            {
                                if (retValue.GetPartRow().PCE_ID != DBNull.Value)
                                {
                                    // ASS_PRI receives the id as a string. Readers convert it back
                                    // with ToInt32(0).
                                    this.ASS_PRI = retValue.GetPartRow().PCE_ID.ToString(); return retValue;
                                }
                            }
                        }
                    }
                }
                else
                {
                    return MasterPartInit;
                }
            }
            return MasterPartInit;
        }

        /// <summary>
        /// Acts only on Unchanged rows. Added or Modified rows keep their status untouched.
        /// </summary>
        public void SetPartCheckState(PartCheckState state)
        {
            if (this.DataRow.RowState == DataRowState.Unchanged)
            {
                if ((int)state != -1)
                {
                    // A status at or below Erroneous (null reads as 0) is overwritten directly. A
                    // higher status is remapped: Waiting becomes Modified, Validated becomes
                    // TraitementAttente, Erroneous becomes TraitementRepris. Any other state
                    // leaves it as is.
                    if (this["ASS_STA"].ToInt32(0) <= (int)PartCheckState.Erroneous)
                        this["ASS_STA"] = (int)state;
                    else
                    {
                        switch (state)
                        {
                            case PartCheckState.Waiting:
                                this["ASS_STA"] = (int)PartCheckState.Modified;
                                break;

                            case PartCheckState.Validated:
                                this["ASS_STA"] = (int)PartCheckState.TraitementAttente;
                                break;

                            case PartCheckState.Erroneous:
                                this["ASS_STA"] = (int)PartCheckState.TraitementRepris;
                                break;
                        }
                    }
                }
                else if (this["ASS_STA"].ToInt32(0) <= (int)PartCheckState.Erroneous)
                    this["ASS_STA"] = DBNull.Value;
                else
                    this["ASS_STA"] = (int)PartCheckState.TraitementAttente;

                // Accepting changes leaves the row Unchanged, so the status update is not reported
                // as a pending edit.
                this.DataRow.AcceptChanges();
            }
        }
        #endregion

        #region Update Dimensions
        /// <summary>
        /// These three columns are what GetMatchingParts compares against each category's min and
        /// max limits.
        /// </summary>
        public void UpdateDimensions(double length, double width, double depth)
        {
            this["ASS_LEN"] = length;
            this["ASS_WDT"] = width;
            this["ASS_DEPTH"] = depth;
        }
        #endregion

        #region SetAssemblyCategory
        /// <summary>
        /// Returns true only when a category was found and differs from the current ASS_CAT_ID.
        /// Returns false both when nothing matches and when the id is unchanged.
        /// </summary>
        public bool SetAssemblyCategory(Part_Row[] parts, Profile_Table profileTable = null)
        {
            int? packid = SearchByType(parts, profileTable);

            if (packid is null)
                return false;

            if (this.ASS_CAT_ID.ToInt32(0) != packid.Value)
            {
                this.ASS_CAT_ID = packid.Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when every test passes against one category row. The tests are dimensions,
        /// total weight, heaviest non-master part weight, tooling support and the per-part profile
        /// patterns.
        /// </summary>
        private bool GetMatchingParts(DataRow rowPack, Part_Row[] partArray, Profile_Table profileTable)
        {
            double totalWeight = 0;
            double maxPartWeight = 0;

            foreach (Part_Row part in partArray)
            {
                // Total weight counts every part, master included, as weight times quantity. The
                // single-part maximum skips the master and ignores quantity.
                totalWeight += part[C.PCE_WEIGHT].ToDouble(0) * part[C.PCE_QTY].ToDouble(0);

                if (part[C.PCE_ID].ToInt32(0) == ASS_PRI.ToInt32(0))
                    continue;

                if (part[C.PCE_WEIGHT].ToDouble(0) > maxPartWeight)
                    maxPartWeight = part[C.PCE_WEIGHT].ToDouble(0);
            }

            // Each dimension is checked only if it is positive. The minimum is inclusive and the
            // maximum exclusive, and a maximum of 0 means no upper limit. Example: length 1200
            // with min 1000 and max 1200 is rejected because 1200 >= 1200.
            if (!ASS_LEN.IsNullOrDbNull() && ASS_LEN.ToDouble(0) > 0)
            {
                double length = ASS_LEN.ToDouble(0);
                if (rowPack[C.ASS_CAT_MIN_LEN].ToDouble(0) > length)
                    return false;
                if (rowPack[C.ASS_CAT_MAX_LEN].ToDouble(0) > 0 && length >= rowPack[C.ASS_CAT_MAX_LEN].ToDouble(0))
                    return false;
            }

            if (!ASS_DEPTH.IsNullOrDbNull() && ASS_DEPTH.ToDouble(0) > 0)
            {
                double depth = ASS_DEPTH.ToDouble(0);
                if (rowPack[C.ASS_CAT_MIN_DEP].ToDouble(0) > depth)
                    return false;
                if (rowPack[C.ASS_CAT_MAX_DEP].ToDouble(0) > 0 && depth >= rowPack[C.ASS_CAT_MAX_DEP].ToDouble(0))
                    return false;
            }

            if (!ASS_WDT.IsNullOrDbNull() && ASS_WDT.ToDouble(0) > 0)
            {
                double width = ASS_WDT.ToDouble(0);
                if (rowPack[C.ASS_CAT_MIN_WDT].ToDouble(0) > width)
                    return false;
                if (rowPack[C.ASS_CAT_MAX_WDT].ToDouble(0) > 0 && width >= rowPack[C.ASS_CAT_MAX_WDT].ToDouble(0))
                    return false;
            }

            // Weight limits apply only when both the measured value and the limit are positive.
            // Example: total 500 against a limit of 450 rejects the category.
            if (totalWeight > 0 && rowPack[C.ASS_CAT_MAX_WEIGHT].ToDouble(0) > 0
                && totalWeight > rowPack[C.ASS_CAT_MAX_WEIGHT].ToDouble(double.MaxValue))
                return false;

            if (maxPartWeight > 0 && rowPack[C.ASS_CAT_MAX_PCE_WEIGHT].ToDouble(0) > 0
                && maxPartWeight > rowPack[C.ASS_CAT_MAX_PCE_WEIGHT].ToDouble(double.MaxValue))
                return false;

            foreach (Part_Row part in partArray)
            {
                // Uses the supplied profile table when given, otherwise loads each profile through
                // Profile_Factory, one call per part.
                Profile_Row profileRow = null;
                if (profileTable == null)
                    profileRow = Profile_Factory.GetById(part.PRF_ID.ToInt32(0), null).GetFirst();
                else
                    profileRow = profileTable.FindPrimaryKey(new object[] { part.PRF_ID.ToInt32(0) });

                // Any tooled part rules out a category whose ASS_CAT_FOLD is false, before any
                // profile test runs.
                if (part.NB_TOOLING.ToInt32(0) > 0 && !rowPack[C.ASS_CAT_FOLD].ToBoolean(false))
                    return false;

                // Non-master parts are matched against the category's part patterns and the master
                // against its master patterns. An empty pattern list places no constraint.
                if (part.PCE_ID.ToInt32(0) != ASS_PRI.ToInt32(0))
                {
                    if (rowPack.GetChildRows(ConstTable.REL_ASSEMBLY_PACK_PART).Length != 0
                        && !TestAssemblyPartWithProfile(
                            rowPack.GetChildRows(ConstTable.REL_ASSEMBLY_PACK_PART),
                            profileRow,
                            part,
                            dataRow => new Assembly_Part_Row(dataRow),
                            false,
                            rowPack[C.ASS_CAT_FOLD].ToBoolean(false)))
                        return false;
                }
                else
                {
                    if (rowPack.GetChildRows(ConstTable.REL_ASSEMBLY_PACK_MASTER).Length != 0
                        && !TestAssemblyPartWithProfile(
                            rowPack.GetChildRows(ConstTable.REL_ASSEMBLY_PACK_MASTER),
                            profileRow,
                            part,
                            dataRow => new Assembly_Master_Row(dataRow),
                            true,
                            rowPack[C.ASS_CAT_FOLD].ToBoolean(false)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs only with more than one part and a set ASS_PRI. It returns the first matching
        /// category in table row order, so row order settles ties.
        /// </summary>
        private int? SearchByType(Part_Row[] partArray, Profile_Table profileTable)
        {
            // recherche détaillé seulement si plusieurs pièces
            if (partArray.Length > 1 && ASS_PRI.IsNullOrDbNull() is false)
            {
                // Assumes the row belongs to an Assembly_Table. The cast throws for any other
                // table type.
                foreach (DataRow rowPack in ((Assembly_Table)this.Table).DsAssemblyCategory.Tables[ConstTable.ASSEMBLY_PACK].Rows)
                {
                    if (GetMatchingParts(rowPack, partArray, profileTable) is true)
                    {
                        return rowPack[C.ASS_CAT_ID].ToInt32(0);
                    }
                }
            }
            return null;
        }
        #endregion

        #region TestAssemblyPartWithProfile
        /// <summary>
        /// Walks the pattern rows in order and returns true at the first one whose profile category
        /// initial, prefix and dimensions all match the part's profile. Returns false if none do.
        /// </summary>
        public static bool TestAssemblyPartWithProfile(
            DataRow[] assemblyPartList,
            Profile_Row PrfRow,
            Part_Row part,
            Func<DataRow, IDimProfile> func,
            bool isMaster,
            bool hasFold)
        {
            // Prefix for the pattern's width columns: master patterns use the master table name,
            // part patterns the part table name.
            string patternAlias = Assembly_Master_Table.Description.Name;
            if (isMaster == false)
                patternAlias = Assembly_Part_Table.Description.Name;



            bool testProfilePart = false;

            for (int nbAssPart = 0; nbAssPart < assemblyPartList.Length; nbAssPart++)
            {
                DataRow cutpart = assemblyPartList[nbAssPart];
                IDimProfile rowPart = func.Invoke(cutpart);

                //here, we want to check if the cutparts, which have tooling on them,
                //belongs to a family, choosen by the user in tooling creation
                testProfilePart = PrfRow.PRF_CAT.ToString()[0]
                    == rowPart.PRF_CAT.ToString()[0];

                if (testProfilePart == false) continue;

                testProfilePart = Profile_Row.CheckPrefixe(PrfRow.PRF_NAM.ToString(), rowPart.PRF_PRE.ToString());

                if (testProfilePart)
                    testProfilePart = Profile_Row.CheckDimension(rowPart, PrfRow);

                if (testProfilePart)
                {
                    /*if cut have already tooling on it, check if last tools height fit into part height*/
                    if (part != null && part.TES_GRO_PLA.ToDouble(0) > 0)
                    {
                        double tesToolHeight = part.TES_GRO_PLA.ToDouble(0);
                        if (tesToolHeight >= cutpart[patternAlias + C.PRF_MIN_WIDTH].ToDouble(Double.MaxValue))
                            return false;
                        if (tesToolHeight <= cutpart[patternAlias + C.PRF_MAX_WIDTH].ToDouble(0))
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region MISC
        /// <summary>
        /// Copies template values with SuspendManagerUpdating set for the duration and cleared at
        /// the end.
        /// </summary>
        public void UpdateChildRow(Assembly_Row templateAssemblyRow)
        {
            SuspendManagerUpdating = true;

            // Names are compared after trimming, so a difference only in surrounding spaces keeps
            // the current name and leaves ASS_SRC alone.
            if (this.ASS_NAM.ToString().Trim() != templateAssemblyRow.ASS_NAM.ToString().Trim())
            {
                this.ASS_NAM = templateAssemblyRow.ASS_NAM;
                this.ASS_SRC = templateAssemblyRow.ASS_NAM;
            }
            this.ASS_TYP = templateAssemblyRow.ASS_TYP;
            this.TRT_ID = templateAssemblyRow.TRT_ID;
            MAT_ID = templateAssemblyRow.MAT_ID;
            this.ASS_DES = templateAssemblyRow.ASS_DES;
            this.ASS_CAT_ID = templateAssemblyRow.ASS_CAT_ID;
            this.ASS_CMT3 = templateAssemblyRow.ASS_CMT3;
            // The template's getter returns the override-aware value, and this setter writes it
            // into the plain ASS_MAJO column. An override column on this row would still take
            // precedence on reads.
            this.ASS_MAJO = templateAssemblyRow.ASS_MAJO;
            this.PNT_ID = templateAssemblyRow.PNT_ID;
            this.ASS_ENC = templateAssemblyRow.ASS_ENC;
            
            SuspendManagerUpdating = false;
        }

        public bool IsTemplateAssembly()
        {
            // Converts COM_STD, which is DBNull on tables without that column, and tests it
            // against ProjectTypeStd.V.
            return COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.V;
        }
        #endregion

    }
}
