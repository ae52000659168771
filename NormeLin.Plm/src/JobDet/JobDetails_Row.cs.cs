/*
 * Wraps one job-detail data row and exposes its columns as untyped properties, using column names
 * from the Data_Lm_Plm_Resources class. Which ids are filled (drawing, assembly, part) decides how
 * the row is classified, and GroupingNumber, GetJobType, GetParamLancement and GetElementDef each
 * read that classification in their own way. When a name column changes, NotifyPropertyChanged
 * clears the lower-level ids and reloads the dependent size and material columns through
 * JobDet_Factory before passing the notification to the base class. UpdateRow reloads the whole
 * row from the factory using LAN_ID.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm;
using System;
using System.Data;
using System.Diagnostics;
using lma = NormeLin.Plm.AcquisitionList;

namespace NormeLin.Plm.JobDet
{
    [DebuggerDisplay("LAN_ID={LAN_ID}, JOB_ID={JOB_ID}, DWG_ID={DWG_ID}, ASS_ID={ASS_ID}, PCE_ID={PCE_ID}, LAN_QTY={LAN_QTY}")]
    public class JobDet_Row : Row
    {
        /// <summary>
        /// Read-only, unlike the other columns, and UpdateRow needs it to convert to an integer.
        /// </summary>
        public object LAN_ID => this[lma.Resources.Data_Lm_Plm_Resources.LAN_ID];
        public object JOB_ID
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.JOB_ID];
            set => this[lma.Resources.Data_Lm_Plm_Resources.JOB_ID] = value;
        }
        public object DWG_ID
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.DWG_ID];
            set => this[lma.Resources.Data_Lm_Plm_Resources.DWG_ID] = value;
        }
        public object ASS_ID
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.ASS_ID];
            set => this[lma.Resources.Data_Lm_Plm_Resources.ASS_ID] = value;
        }
        public object PCE_ID
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PCE_ID];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PCE_ID] = value;
        }
        public object PCE_LEN
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PCE_LEN];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PCE_LEN] = value;
        }
        public object PCE_WDT
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PCE_WDT];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PCE_WDT] = value;
        }
        public object PCE_UNI
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PCE_UNI];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PCE_UNI] = value;
        }
        public object ASS_LEN
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.ASS_LEN];
            set => this[lma.Resources.Data_Lm_Plm_Resources.ASS_LEN] = value;
        }
        public object ASS_WDT
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.ASS_WDT];
            set => this[lma.Resources.Data_Lm_Plm_Resources.ASS_WDT] = value;
        }
        public object LAN_QTY
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.LAN_QTY];
            set => this[lma.Resources.Data_Lm_Plm_Resources.LAN_QTY] = value;
        }
        public object LAN_CMT
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.LAN_CMT];
            set => this[lma.Resources.Data_Lm_Plm_Resources.LAN_CMT] = value;
        }
        public object DWG_NAM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.DWG_NAM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.DWG_NAM] = value;
        }
        public object ASS_NAM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.ASS_NAM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.ASS_NAM] = value;
        }
        public object PRF_NAM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PRF_NAM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PRF_NAM] = value;
        }
        public object PCE_NAM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PCE_NAM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PCE_NAM] = value;
        }
        public object MAT_NAM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.MAT_NAM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.MAT_NAM] = value;
        }
        public object TRT_NOM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.TRT_NOM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.TRT_NOM] = value;
        }
        public object PNT_NOM
        {
            get => this[lma.Resources.Data_Lm_Plm_Resources.PNT_NOM];
            set => this[lma.Resources.Data_Lm_Plm_Resources.PNT_NOM] = value;
        }

        public JobDet_Row(DataRow dtRow) : base(dtRow)
        {

        }
        public JobDet_Row(DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// PCE_ID alone decides the part case, whatever ASS_ID holds, and both null and DBNull
        /// count as empty. For example, PCE_ID null and ASS_ID 5 gives NE_Nbr_Qte_Apm, and no ids
        /// at all gives NE_Nbr_Qte_Pdt; DWG_ID is never consulted.
        /// </summary>
        public ParamLancement GroupingNumber
        {
            get
            {
                if (IsPart())
                    return ParamLancement.Nbr_Qte_Apm;
                else if (IsAssembly())
                    return ParamLancement.NE_Nbr_Qte_Apm;
                else
                    return ParamLancement.NE_Nbr_Qte_Pdt;
            }
        }
        public bool IsPart()
        {
            return !CompareFunctions.NullOrDbNull(PCE_ID);
        }

        /// <summary>
        /// Never true at the same time as IsPart, because it requires PCE_ID to be empty.
        /// </summary>
        public bool IsAssembly()
        {
            return CompareFunctions.NullOrDbNull(PCE_ID) && !CompareFunctions.NullOrDbNull(ASS_ID);
        }

        /// <summary>
        /// Handles only the three name columns; each branch resets or reloads the values that
        /// depend on the chosen element, then the base notification runs last, so listeners already
        /// see the refreshed columns.
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            DataTable dtInfo;

            if (sProp == lma.Resources.Data_Lm_Plm_Resources.PCE_NAM)
            {
                ((DataTable)Table.GetTable()).Columns[lma.Resources.Data_Lm_Plm_Resources.PCE_NAM].ReadOnly = false;
                // A PCE_ID that is zero, negative or not convertible takes the else branch and
                // blanks the piece dimensions.
                if (ObjectExtensions.ToInt32(PCE_ID) > 0)
                {
                    // ASS_ID is converted with -1 as the fallback argument, and only the first row
                    // of the result is read, so the lookup must return at least one row.
                    dtInfo = JobDet_Factory.GetTablePropertiesForDataGrid(ObjectExtensions.ToInt32(PCE_ID), ObjectExtensions.ToInt32(ASS_ID, -1));
                    PCE_LEN = ObjectExtensions.ToDouble(dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.PCE_LEN]);
                    PCE_WDT = ObjectExtensions.ToDouble(dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.PCE_WDT]);
                    PCE_UNI = ObjectExtensions.ToInt32(dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.PCE_UNI]);
                }
                else
                {
                    PCE_LEN = DBNull.Value;
                    PCE_WDT = DBNull.Value;
                    PCE_UNI = DBNull.Value;
                }
            }
            else if (sProp == lma.Resources.Data_Lm_Plm_Resources.ASS_NAM)
            {
                // Choosing an assembly drops any part selection first, so the row falls back to
                // the assembly level that IsAssembly and GetJobType recognise.
                PCE_ID = DBNull.Value;
                ((DataTable)Table.GetTable()).Columns[lma.Resources.Data_Lm_Plm_Resources.ASS_NAM].ReadOnly = false;
                if (ObjectExtensions.ToInt32(ASS_ID) > 0)
                {
                    // -1 is passed in place of a part id, so the lookup is made with the assembly
                    // id alone.
                    dtInfo = JobDet_Factory.GetTablePropertiesForDataGrid(-1, ObjectExtensions.ToInt32(ASS_ID));
                    // The assembly length and width are stored as integers here, while the piece
                    // dimensions above are stored as doubles.
                    ASS_LEN = ObjectExtensions.ToInt32(dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.ASS_LEN]);
                    ASS_WDT = ObjectExtensions.ToInt32(dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.ASS_WDT]);
                    // ToString turns a DBNull from the lookup into an empty string, unlike the
                    // else branch, which stores DBNull.
                    MAT_NAM = dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.MAT_NAM].ToString();
                    TRT_NOM = dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.TRT_NOM].ToString();
                    PNT_NOM = dtInfo.Rows[0][lma.Resources.Data_Lm_Plm_Resources.PNT_NOM].ToString();
                }
                else
                {
                    ASS_LEN = DBNull.Value;
                    ASS_WDT = DBNull.Value;
                    MAT_NAM = DBNull.Value;
                    TRT_NOM = DBNull.Value;
                    PNT_NOM = DBNull.Value;
                }
            }
            else if (sProp == lma.Resources.Data_Lm_Plm_Resources.DWG_NAM)
            {
                // Only ASS_ID is cleared when the drawing changes; PCE_ID keeps its value.
                ASS_ID = DBNull.Value;
            }
            base.NotifyPropertyChanged(sProp);
        }

        public bool IsUpToDate()
        {
            // Passes the id column and the DORREVIK_QTY column names to the base comparison.
            return base.IsUpToDate(lma.Resources.Data_Lm_Plm_Resources.LAN_ID, lma.Resources.Data_Lm_Plm_Resources.DORREVIK_QTY);
        }

        public void UpdateRow()
        {
            // Convert.ToInt32 throws on a DBNull LAN_ID, so the row must already have an id, which
            // means a new unsaved row cannot be refreshed.
            int iLan = Convert.ToInt32(LAN_ID);
            UpdateWithDataRow(JobDet_Factory.GetDataRowByJobIdForDataGrid(iLan));
        }

        public override void SetDefaultValue()
        {
            // Sets two columns to -1 and the category column to 1.
            this[lma.Resources.Data_Lm_Plm_Resources.DRAW_ARM_NBR] = -1;
            this[lma.Resources.Data_Lm_Plm_Resources.DORREVIK_BRN_NBR] = -1;
            this[lma.Resources.Data_Lm_Plm_Resources.LAN_CTG_NBR] = 1;
        }


        public ContractElementDef GetElementDef()
        {
            if (this != null)
            {
                ContractElement defEnt = new ContractElement();
                ContractElement plnEnt = new ContractElement();
                // Each level gets a real element only when its id is neither DBNull nor null;
                // otherwise it gets a default element, whose ID the checks below expect to be -1.
                ContractElement drwCe = DWG_ID != DBNull.Value && DWG_ID != null ? new ContractElement(Level.Drawing, Convert.ToInt32(DWG_ID)) : new ContractElement();

                ContractElement assCe = ASS_ID != DBNull.Value && ASS_ID != null ? new ContractElement(Level.Assembly, Convert.ToInt32(ASS_ID)) : new ContractElement();

                ContractElement pieCe = PCE_ID != DBNull.Value && PCE_ID != null ? new ContractElement(Level.Part, Convert.ToInt32(PCE_ID)) : new ContractElement();

                // The checks run in ascending order, so the deepest filled level wins. For
                // example, DWG_ID 3, ASS_ID 7 and PCE_ID empty gives Assembly, and if no id is
                // filled the level stays at the cast -1.
                Level toplevel = (Level)(-1);
                // Drawing is chosen only when both lower levels are absent.
                if (drwCe.ID != -1 && assCe.ID == -1 && pieCe.ID == -1)
                    toplevel = Level.Drawing;
                if (assCe.ID != -1 && pieCe.ID == -1)
                    toplevel = Level.Assembly;
                if (pieCe.ID != -1)
                    toplevel = Level.Part;

                return new ContractElementDef(defEnt, plnEnt, drwCe, assCe, pieCe, toplevel, TopLevel.Dimensions);
            }
            return null;

        }
        public JobType GetJobType()
        {
            // These checks compare only against DBNull, so a plain null counts as filled here,
            // unlike in IsPart and IsAssembly.
            if (DWG_ID != DBNull.Value)
            {
                // A part needs both ASS_ID and PCE_ID; a PCE_ID without an ASS_ID matches no case
                // and falls through to NO_SELECT.
                if (PCE_ID != DBNull.Value && ASS_ID != DBNull.Value)
                    return JobType.PartInventory;

                if (PCE_ID == DBNull.Value && ASS_ID != DBNull.Value)
                    return JobType.AssemblyInventory;

                if (PCE_ID == DBNull.Value && ASS_ID == DBNull.Value)
                    return JobType.DrawingInventory;
            }
            return JobType.NO_SELECT;

        }
        /// <summary>
        /// Has the same shape as GetJobType but maps the cases to launch parameters. Unlike
        /// GroupingNumber, it returns NE_Nbr_Qte_Apm when DWG_ID is DBNull: with DWG_ID empty,
        /// ASS_ID 4 and PCE_ID 9, GroupingNumber gives Nbr_Qte_Apm while this method gives
        /// NE_Nbr_Qte_Apm.
        /// </summary>
        public ParamLancement GetParamLancement()
        {
            if (DWG_ID != DBNull.Value)
            {
                if (ASS_ID != DBNull.Value && PCE_ID != DBNull.Value)
                    return ParamLancement.Nbr_Qte_Apm;

                if (ASS_ID != DBNull.Value && PCE_ID == DBNull.Value)
                    return ParamLancement.NE_Nbr_Qte_Apm;

                if (ASS_ID == DBNull.Value && PCE_ID == DBNull.Value)
                    return ParamLancement.NE_Nbr_Qte_Pdt;
            }

            return ParamLancement.NE_Nbr_Qte_Apm;
        }
    }

}
