/*
 * Wraps one data row of a builder view and exposes its columns as typed-less object properties,
 * plus two small carrier classes used alongside it. Optional columns are guarded with
 * Columns.Contains: reads return DBNull and writes are dropped when the table lacks the column.
 * Several editable values read one column but write a companion column with a "_SET" suffix, so
 * the shown value and the edited value live apart. Derived values (priority, dates, piece
 * dimensions) add fallbacks, parsing and unit conversion on top of the raw columns. JoinExpression
 * builds a filter string from the owning MefBuilderView_Table's level, and the late-loading
 * members reuse it and refresh bound consumers.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using Jalvavel.Fnc;
using Jalvavel.Processes;

namespace NormeLin.Plm.MefBuilder
{
    /// <summary>
    /// Vue MEF
    /// </summary>
    [DebuggerDisplay("COM_NAM={this.COM_NAM}, DWG_NAM={this.DWG_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM}, JOB_NAM={this.JOB_NAM}, FAS_NAM={this.FAS_NAM}, QTY={this.QTY}, QTY_LEFT={this.QTY_LEFT}, PDS_UNI={this.PDS_UNI}")]
    public class MefBuilderView_Row : Row, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Nom Automatique
        /// </summary>
        public const string AutoName = "#¤#AUTO#¤#";

        /// <summary>
        /// Unit converter des dimension de pièce
        /// </summary>
        UnitConverter utZ;

        /// <summary>
        /// Période de planification
        /// </summary>
        private object _SchedulingPeriod;

        /// <summary>
        /// Id de forme MIG
        /// </summary>
        private int _PrfID;

        /// <summary>
        /// Id de material
        /// </summary>
        private int _MatID;
        /// <summary>
        /// Flag Auto NoMed : le nom est defini par rgA Core
        /// </summary>
        public bool AutoNamed
        {
            // Reads true only when the string form of MEF_NAM equals the AutoName sentinel
            // exactly; a real name or any other content reads false.
            get => this["MEF_NAM"].ToString() == AutoName;

            // Only a change to true writes anything, replacing any stored name with the sentinel;
            // assigning false leaves MEF_NAM untouched, so a real name must be written through
            // MEF_NAM to leave the automatic state.
            set
            {
                // Skips the write when the flag already matches, so setting true twice does not
                // rewrite the column.
                if (this.AutoNamed != value)
                {
                    if (value)
                    {
                        this["MEF_NAM"] = AutoName;
                    }
                }
            }
        }

        /// <summary>
        /// Nom Composant
        /// </summary>
        public object COM_NAM
        {
            // Optional-column pattern: when the table has no COM_NAM column the getter returns
            // DBNull instead of indexing, which lets the same class serve tables built with
            // different column sets.
            get => this.DataRow.Table.Columns.Contains("COM_NAM") ? this["COM_NAM"] : DBNull.Value;
            set
            {
                // A write to a missing column is dropped silently rather than raising, so callers
                // cannot tell from the setter whether the value was kept.
                if (this.DataRow.Table.Columns.Contains("COM_NAM"))
                {
                    this["COM_NAM"] = value;
                }
            }
        }

        /// <summary>
        /// Nom dessin
        /// </summary>
        public object DWG_NAM
        {
            // Same optional-column guard as COM_NAM: DBNull when absent, and the setter does
            // nothing in that case.
            get => this.DataRow.Table.Columns.Contains("DWG_NAM") ? this["DWG_NAM"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("DWG_NAM"))
                {
                    this["DWG_NAM"] = value;
                }
            }
        }
        /// <summary>
        /// ID du job 
        /// </summary>
        public object JOB_ID => this.DataRow.Table.Columns.Contains("JOB_ID") ? this["JOB_ID"] : System.DBNull.Value;
        /// <summary>
        /// ID du module
        /// </summary>
        public object LAN_ID => this.DataRow.Table.Columns.Contains("LAN_ID") ? this["LAN_ID"] : System.DBNull.Value;

        /// <summary>
        /// Nom du job
        /// </summary>
        public object JOB_NAM
        {
            // Same guard as COM_NAM; JOB_NAM can be read as DBNull and written without effect when
            // the column is absent.
            get => this.DataRow.Table.Columns.Contains("JOB_NAM") ? this["JOB_NAM"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("JOB_NAM"))
                {
                    this["JOB_NAM"] = value;
                }
            }
        }
        /// <summary>
        /// Description du job
        /// </summary>
        public object JOB_DES
        {
            // Same optional-column guard; reads DBNull and ignores writes when JOB_DES is absent.
            get => this.DataRow.Table.Columns.Contains("JOB_DES") ? this["JOB_DES"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("JOB_DES"))
                {
                    this["JOB_DES"] = value;
                }
            }
        }

        /// <summary>
        /// Nom de phase
        /// </summary>
        public object FAS_NAM
        {
            // Same optional-column guard; reads DBNull and ignores writes when FAS_NAM is absent.
            get => this.DataRow.Table.Columns.Contains("FAS_NAM") ? this["FAS_NAM"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("FAS_NAM"))
                {
                    this["FAS_NAM"] = value;
                }
            }
        }

        /// <summary>
        /// Group name column, handled with the same optional-column guard as the other names.
        /// </summary>
        public object GRP_NAM
        {
            get => this.DataRow.Table.Columns.Contains("GRP_NAM") ? this["GRP_NAM"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("GRP_NAM"))
                {
                    this["GRP_NAM"] = value;
                }
            }
        }

        /// <summary>
        /// Description du phase
        /// </summary>
        public object FAS_DES
        {
            // Same optional-column guard; reads DBNull and ignores writes when FAS_DES is absent.
            get => this.DataRow.Table.Columns.Contains("FAS_DES") ? this["FAS_DES"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("FAS_DES"))
                {
                    this["FAS_DES"] = value;
                }
            }
        }

        /// <summary>
        /// Assemblage paquet 9
        /// </summary>
        public object ASS_NAM
        {
            // Same optional-column guard; reads DBNull and ignores writes when ASS_NAM is absent.
            get => this.DataRow.Table.Columns.Contains("ASS_NAM") ? this["ASS_NAM"] : System.DBNull.Value;
            set
            {
                if (this.DataRow.Table.Columns.Contains("ASS_NAM"))
                {
                    this["ASS_NAM"] = value;
                }
            }
        }

        /// <summary>
        /// Période de planification
        /// </summary>
        public object SCHEDULING_PERIOD { get => this._SchedulingPeriod; set => this._SchedulingPeriod = value; }

        /// <summary>
        /// Piéce nom
        /// </summary>
        public object PCE_NAM { get => this["PCE_NAM"]; set => this["PCE_NAM_SET"] = value; }
        /// <summary>
        /// Qté à fabriquer
        /// </summary>
        public object QTY { get => this["QTY"]; set => this["QTY_SET"] = value; }
        /// <summary>
        /// Solde à produire
        /// </summary>
        public object QTY_LEFT { get => this["QTY_LEFT"]; set => this["QTY_LEFT_SET"] = value; }
        /// <summary>
        /// Traitemnet
        /// </summary>
        public object TOL_CODS => this.DataRow.Table.Columns.Contains("TOL_CODS") ? this["TOL_CODS"] : DBNull.Value;
        /// <summary>
        /// Position de la piéce
        /// </summary>
        public object PDS { get => this["PDS"]; set => this["PDS_SET"] = value; }
        /// <summary>
        /// Unité de position de piéce
        /// </summary>
        public object PDS_UNI { get => this["PDS_UNI"]; set => this["PDS_UNI_SET"] = value; }

        /// <summary>
        /// Id de piéce composant
        /// </summary>
        public object COM_ID => this["COM_ID"];
        /// <summary>
        /// Id du dessn
        /// </summary>
        public object DWG_ID => this["DWG_ID"];
        /// <summary>
        /// Id de l'assemblage 9
        /// </summary>
        public object ASS_ID => this["ASS_ID"];

        /// <summary>
        /// Id de piece
        /// </summary>
        public object PCE_ID => this["PCE_ID"];
        /// <summary>
        /// Id de prépiece
        /// </summary>
        public object PRE_ID => this["PRE_ID"];

        /// <summary>
        /// Description
        /// </summary>
        public object DESCRIPTION { get => this["DESCRIPTION"]; set => this["DESCRIPTION_SET"] = value; }
        /// <summary>
        /// Commentaire 1
        /// </summary>
        public object CMT1 { get => this["CMT1"]; set => this["CMT1_SET"] = value; }
        /// <summary>
        /// Commentaire 2
        /// </summary>
        public object CMT2 { get => this["CMT2"]; set => this["CMT2_SET"] = value; }
        /// <summary>
        /// Commentaire 3
        /// </summary>
        public object CMT3 { get => this["CMT3"]; set => this["CMT3_SET"] = value; }
        /// <summary>
        /// Commentaitre 4
        /// </summary>
        public object CMT4 { get => this["CMT4"]; set => this["CMT4_SET"] = value; }

        /// <summary>
        /// Nom de material
        /// </summary>
        public object MAT_NAM => this.DataRow.Table.Columns.Contains("MAT_NAM") ? this["MAT_NAM"] : System.DBNull.Value;
        /// <summary>
        /// Nom de matiere
        /// </summary>
        public object PRF_NAM => this.DataRow.Table.Columns.Contains("PRF_NAM") ? this["PRF_NAM"] : System.DBNull.Value;
        /// <summary>
        /// Priorit de prod
        /// </summary>
        public object PRIORITY
        {
            get
            {
                // Resolves a priority through a three-step fallback; unlike the optional columns,
                // PCE_PRIORITY1 and REA_PRIORITY are indexed without a Columns.Contains check, so
                // the table is expected to carry them.
                object prio = null;
                // The per-piece priority is consulted only in BY_LINE_AND_COLUMN_PLM mode; in any
                // other mode prio stays null and the next step runs.
                if (ValvoNia.Base.Param.ProdPriorityMode == ValvoNia.Base.Enums.ProdPriorityMode.BY_LINE_AND_COLUMN_PLM)
                {
                    prio = this["PCE_PRIORITY1"];
                }
                // Null and DBNull both count as missing, so a piece priority left empty falls
                // through to REA_PRIORITY.
                if (prio == System.DBNull.Value || prio == null)
                {
                    prio = this["REA_PRIORITY"];
                }
                // Last resort is the global default, so the getter returns that default whenever
                // both columns are empty. Example: mode not by line and column, REA_PRIORITY is
                // DBNull, so the result is Param.MefDefaultPriority.
                if (prio == System.DBNull.Value || prio == null)
                {
                    prio = ValvoNia.Base.Param.MefDefaultPriority;
                }

                return prio;
            }
        }
        /// <summary>
        /// Date de production
        /// </summary>
        public object DATE_PRD
        {
            get
            {
                // The cast succeeds only when the column holds a boxed DateTime; any other stored
                // type throws and is caught, so callers always get either a DateTime or DBNull,
                // never an exception.
                try
                {
                    if (this["MEF_ENG_MDM_DATE_PRD"] != System.DBNull.Value && this["MEF_ENG_MDM_DATE_PRD"] != null)
                    {
                        return (DateTime)this["MEF_ENG_MDM_DATE_PRD"];
                    }
                    else
                    {
                        return System.DBNull.Value;
                    }
                }
                catch
                {
                    return System.DBNull.Value;
                }
            }
            set
            {
                try
                {
                    if (value != System.DBNull.Value && value != null)
                    {
                        // Parses the value's text and stores ToLongDateString, which drops the
                        // time of day and is formatted with the current culture; the column's own
                        // type decides how that string is kept.
                        this["MEF_ENG_MDM_DATE_PRD"] = DateTime.Parse(value.ToString()).ToLongDateString();
                    }
                    else
                    {
                        this["MEF_ENG_MDM_DATE_PRD"] = System.DBNull.Value;
                    }
                }
                catch
                {
                    // Any parse or assignment failure stores DBNull instead of propagating, so an
                    // unreadable input clears the date.
                    this["MEF_ENG_MDM_DATE_PRD"] = System.DBNull.Value;
                }
            }

        }

        /// <summary>
        /// Date de Livraison
        /// </summary>
        public object DATE_LIV
        {
            get
            {
                // Same read rule as DATE_PRD: a boxed DateTime is returned, anything else or any
                // exception gives DBNull.
                try
                {
                    if (this["MEF_ENG_MDM_DATE_LIV"] != System.DBNull.Value && this["MEF_ENG_MDM_DATE_LIV"] != null)
                    {
                        return (DateTime)this["MEF_ENG_MDM_DATE_LIV"];
                    }
                    else
                    {
                        return System.DBNull.Value;
                    }
                }
                catch
                {
                    return System.DBNull.Value;
                }
            }
            set
            {
                try
                {
                    if (value != System.DBNull.Value && value != null)
                    {
                        // Same write rule as DATE_PRD: the value is parsed, reduced to its
                        // long-date string and stored without time of day.
                        this["MEF_ENG_MDM_DATE_LIV"] = DateTime.Parse(value.ToString()).ToLongDateString();
                    }
                    else
                    {
                        this["MEF_ENG_MDM_DATE_LIV"] = System.DBNull.Value;
                    }
                }
                catch
                {
                    // A value that cannot be parsed clears the delivery date rather than raising.
                    this["MEF_ENG_MDM_DATE_LIV"] = System.DBNull.Value;
                }
            }

        }

        /// <summary>
        /// Nom du MEF
        /// </summary>
        public object MEF_NAM
        {
            get => this.DataRow.Table.Columns.Contains("MEF_NAM") ? this["MEF_NAM"] : System.DBNull.Value;
            set
            {
                // Writes only when the column exists and the value is neither null nor DBNull, so
                // a name cannot be cleared through this setter; it stays unchanged instead.
                if (this.DataRow.Table.Columns.Contains("MEF_NAM"))
                {
                    if (value != System.DBNull.Value && value != null)
                    {
                        this["MEF_NAM"] = value;
                        this.AutoNamed = false;  // La MEF a un nom lors de l'enregistrement.
                    }
                }
            }

        }

        /// <summary>
        /// Id de forme MIG
        /// </summary>
        public int PRF_ID { get => this._PrfID; set => this._PrfID = value; }
        /// <summary>
        /// Id de matiere
        /// </summary>
        public int MAT_ID { get => this._MatID; set => this._MatID = value; }

        /// <summary>
        /// Longueur de piéce
        /// </summary>
        public object PCE_LEN
        {
            get
            {
                // Only a strictly positive stored length is returned; zero, a negative value or a
                // missing column all yield DBNull, so callers can treat DBNull as "no length".
                if (this.DataRow.Table.Columns.Contains("PCE_LEN") && this["PCE_LEN"].ToDouble() > 0)
                {
                    // The raw double is passed to the cached converter's SetVal and its result
                    // returned, so the unit comes from PCE_UNI as captured by utZCOM.
                    return this.utZCOM.SetVal(this["PCE_LEN"].ToDouble());
                }
                else { return System.DBNull.Value; }
            }
        }
        /// <summary>
        /// Largeur de la piéce
        /// </summary>
        public object PCE_WDT
        {
            get
            {
                // Same rule as PCE_LEN: positive widths go through the converter, everything else
                // reads as DBNull.
                if (this.DataRow.Table.Columns.Contains("PCE_WDT") && this["PCE_WDT"].ToDouble() > 0)
                {
                    return this.utZCOM.SetVal(this["PCE_WDT"].ToDouble());
                }
                else { return System.DBNull.Value; }
            }
        }

        /// <summary>
        /// Unit converter de la piéce
        /// </summary>
        private UnitConverter utZCOM
        {
            get
            {
                // The converter is built on first use and kept in utZ, so PCE_UNI is read once; a
                // later change to that column does not change the unit used by PCE_LEN or PCE_WDT
                // on this row object.
                if (this.utZ == null)
                {
                    // Unit is taken from PCE_UNI via ToEnumType with Unite.mm passed as the
                    // fallback, and the measurement type is fixed to Dimension.
                    this.utZ = new Core.Base.Tools.UnitConverter()
                    {
                        SP_Unite = Core.Base.Extensions.ObjectExtensions.ToEnumType<Unite>(this.PCE_UNI, Unite.mm),
                        SP_Type = MeasurementType.Dimension,
                    };
                }
                return this.utZ;
            }
        }

        /// <summary>
        /// Unité de la piéce
        /// </summary>
        public object PCE_UNI
        {
            // Read-only optional column; DBNull when the table has no PCE_UNI column, which then
            // leaves the converter with its mm fallback.
            get => this.DataRow.Table.Columns.Contains("PCE_UNI") ? this["PCE_UNI"] : DBNull.Value;
        }

        /// <summary>
        /// Information Block Guid
        /// </summary>
        public object KEYDG_GUID_INT => this.ContainProperty("KEYDG_GUID") ? ProjectGuid.FormatGUID(this["KEYDG_GUID"].ToStringValue(string.Empty)) : null;
        /// <summary>
        /// Information Block Id
        /// </summary>
        public object KEYRG_GUID_INT => this.ContainProperty("KEYRG_GUID") ? ProjectGuid.FormatGUID(this["KEYRG_GUID"].ToStringValue(string.Empty)) : null;

        /// <summary>
        /// Information block Guid
        /// </summary>
        public object KEYDI_ID { get => this["KEYDI_ID"]; set => this["KEYDGI_ID_SET"] = value; }
        /// <summary>
        /// Information block Guid
        /// </summary>
        public object KEYRI_ID { get => this["KEYRI_ID"]; set => this["KEYRGI_ID_SET"] = value; }

        /// <summary>
        /// Id de pré-assemblage
        /// </summary>
        public object PREASSI_ID { get => this["PREASSI_ID"]; set => this["PREASSI_ID_SET"] = value; }

        /// <summary>
        /// Client name
        /// </summary>
        public object CLI_NAM => this.DataRow.Table.Columns.Contains("CLI_NAM") ? this["CLI_NAM"] : DBNull.Value;


        /// <summary>
        /// Constructuer de base.
        /// </summary>
        /// <param name="dtRow"></param>
        public MefBuilderView_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Alternate constructor that hands a DataTable to the base Row constructor instead of an
        /// existing DataRow.
        /// </summary>
        public MefBuilderView_Row(DataTable dt) : base(dt)
        {
        }

        #region SOLVEVAN_LateLoading

        /// <summary>
        /// Returns a new list on each call with a single entry for the "LateLoading" column;
        /// overrides can add more columns for UpdateLateLoading to refresh.
        /// </summary>
        public virtual List<LateLoadingInfo> LateLoadingInfos => new List<LateLoadingInfo>() { new LateLoadingInfo() { ColumnName = "LateLoading"} };

        /// <summary>
        /// Calls NotifyPropertyChanged once per late-loading column name, so anything bound to
        /// those names re-reads them after the deferred data is available.
        /// </summary>
        public virtual void UpdateLateLoading()
        {
            foreach (var item in this.LateLoadingInfos)
            {
                this.NotifyPropertyChanged(item.ColumnName);
            }
        }

        /// <summary>
        /// Late loading joins on the same filter as JoinExpression unless a subclass overrides this
        /// member.
        /// </summary>
        public virtual string LateLoadingJoinExpression => this.JoinExpression;

        #endregion

        /// <summary>
        /// Get Join Expression according to SP_Module
        /// </summary>
        public string JoinExpression
        {
            get
            {
                // A filter is produced only when the row belongs to a MefBuilderView_Table, since
                // the level that picks the key lives on that table; a detached row or another
                // table type gets an empty string.
                if (this.Table != null
                    &&
                    this.Table is MefBuilderView_Table table)
                {
                    MefBuilderLevel mb_world = table.MefBuilderLevel;
                    // DOCUMENT and NOT_DEFINED filter by job, COMPONENT by component, and Drawing,
                    // Assembly and ASSEMBLY_ORIENTATION all filter by drawing. Example: at
                    // COMPONENT level with COM_ID 42 the result is "CP_Component_Id=42".
                    switch (mb_world)
                    {
                        case MefBuilderLevel.DOCUMENT:
                            return string.Format("CP_Job_Id={0}", this.JOB_ID);

                        case MefBuilderLevel.COMPONENT:
                            return string.Format("CP_Component_Id={0}", this.COM_ID);

                        case MefBuilderLevel.Drawing:
                            return string.Format("CD_Drawing_Id={0}", this.DWG_ID);

                        case MefBuilderLevel.Assembly:
                            return string.Format("CD_Drawing_Id={0}", this.DWG_ID);

                        case MefBuilderLevel.ASSEMBLY_ORIENTATION:
                            return string.Format("CD_Drawing_Id={0}", this.DWG_ID);

                        case MefBuilderLevel.NOT_DEFINED:
                            return string.Format("CP_Job_Id={0}", this.JOB_ID);
                    }
                }
                // Reached when there is no MefBuilderView_Table or the level matches none of the
                // listed cases, so callers must handle an empty filter.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Les arguement de requietement de nommage
    /// </summary>
    public class INamedMefBuilderRequiredEventArgs
    {
        /// <summary>
        /// Le constructuer.
        /// </summary>
        /// <param name="mefBuilderViewRows"></param>
        public INamedMefBuilderRequiredEventArgs(List<MefBuilderView_Row> mefBuilderViewRows)
        {
            // Keeps the caller's list reference as given; the property's setter is private, so a
            // handler can change the list's contents but not swap the list, while INamedMefBuilder
            // stays settable for the handler to supply.
            this.MefBuilderViewRows = mefBuilderViewRows;
        }

        /// <summary>
        /// Le nameur.
        /// </summary>
        INamedMefBuilder _INamedMefBuilder;

        /// <summary>
        /// Le nameur.
        /// </summary>
        public INamedMefBuilder INamedMefBuilder { get => _INamedMefBuilder; set => _INamedMefBuilder = value; }

        /// <summary>
        /// Les lignes de vues requietes
        /// </summary>
        List<MefBuilderView_Row> _MefBuilderViewRows;

        /// <summary>
        /// Les lignes de vues requietes
        /// </summary>
        public List<MefBuilderView_Row> MefBuilderViewRows { get => _MefBuilderViewRows; private set { _MefBuilderViewRows = value; } }
    }

    /// <summary>
    /// Usaginge des cloture de pan
    /// </summary>
    public class UsinageInfos
    {

        /// <summary>
        /// Stores the three machining flags and the assembly id exactly as passed, with no
        /// validation of the id.
        /// </summary>
        public UsinageInfos(bool usiStd, bool usiTrt, bool usiFinition, int usiAssId)
        {
            this.UsinageStandard = usiStd;
            this.UsinageTraitement = usiTrt;
            this.UsinageFinition = usiFinition;
            this.UsinageAssemblage = usiAssId;
        }
        /// <summary>
        /// Usinage de standard
        /// </summary>
        private bool _UsinageStandard;

        /// <summary>
        /// Usinage de traitement
        /// </summary>
        private bool _UsinageTraitement;

        /// <summary>
        /// Usinage de finition
        /// </summary>
        private bool _UsinageFinition;

        /// <summary>
        /// Id pour l'assembege dans le none_conformity_usinage
        /// </summary>
        private int _UsinageAssemblage;

        /// <summary>
        /// Plain read/write wrappers over the backing fields; values can be changed after
        /// construction.
        /// </summary>
        public bool UsinageStandard { get => _UsinageStandard; set => _UsinageStandard = value; }
        public bool UsinageTraitement { get => _UsinageTraitement; set => _UsinageTraitement = value; }
        public bool UsinageFinition { get => _UsinageFinition; set => _UsinageFinition = value; }
        public int UsinageAssemblage { get => _UsinageAssemblage; set => _UsinageAssemblage = value; }
    }



}
