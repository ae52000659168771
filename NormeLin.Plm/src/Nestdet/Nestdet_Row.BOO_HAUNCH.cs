/*
 * Extends the Nestdet_Row partial class with properties over the row's own columns, its workshop
 * parameters and lazily computed CAM data. The plain column accessors check ContainProperty first,
 * so a table without the column returns DBNull or null on read and ignores writes. The haunch flag
 * is cached in the BOOL_HAUNCH column, where -1 means not yet computed. The macro counts are
 * cached in fields, where a negative value means not yet computed, and SetInfosCamMacro fills
 * them. The workshop-parameter properties look up the table's WsParamTable by the row's WS_ID and
 * a parameter code, and fall back to a fixed default.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsActivity;
using ZalneBex.Enums;

namespace NormeLin.Plm.Nestdet
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    //  ██████╗██╗   ██╗███████╗████████╗ ██████╗ ███╗   ███╗    ██████╗  ██████╗ ██╗    ██╗███████╗
    // ██╔════╝██║   ██║██╔════╝╚══██╔══╝██╔═══██╗████╗ ████║    ██╔══██╗██╔═══██╗██║    ██║██╔════╝
    // ██║     ██║   ██║███████╗   ██║   ██║   ██║██╔████╔██║    ██████╔╝██║   ██║██║ █╗ ██║███████╗
    // ██║     ██║   ██║╚════██║   ██║   ██║   ██║██║╚██╔╝██║    ██╔══██╗██║   ██║██║███╗██║╚════██║
    // ╚██████╗╚██████╔╝███████║   ██║   ╚██████╔╝██║ ╚═╝ ██║    ██║  ██║╚██████╔╝╚███╔███╔╝███████║
    //  ╚═════╝ ╚═════╝ ╚══════╝   ╚═╝    ╚═════╝ ╚═╝     ╚═╝    ╚═╝  ╚═╝ ╚═════╝  ╚══╝╚══╝ ╚══════╝
    // Utilisé pour surcharger le table row 
   public partial class Nestdet_Row
    {
        #region Properties

        /// <summary>
        /// Determine s'il ya des haunches sur ce nestdet
        /// </summary>
        public object BOO_HAUNCH
        {
            // The getter computes the flag only while the stored value is -1. After that it
            // returns the cached 0 or 1, or whatever the setter last wrote.
            get
            {
                if (this["BOOL_HAUNCH"].ToDouble(0) == -1)
                {

                    // Writing 0 before any lookup ends the -1 state at once. A later read
                    // therefore returns 0 rather than recomputing, even when one of the conditions
                    // below stops the computation early.
                    this["BOOL_HAUNCH"] = 0;
                    bool isAlveolBeamActivated = false;
                    Nestdet_Table dtns = Table as Nestdet_Table;
                    // Haunch detection runs only when IsT() is true. For any other row the flag
                    // stays at the 0 written above.
                    if (IsT())
                    {

                        if (dtns != null && dtns.WsParamTable != null)
                        {
                            // The alveolar-beam option is read from the workshop parameter keyed
                            // by this row's WS_ID, with 0 used when WS_ID does not convert. If
                            // there is no parameter table or no matching row, the option counts as
                            // off.
                            WSPARAM_Row wsParamRow = dtns.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_USEALVEOLEBEAM);
                            if (wsParamRow != null)
                            {
                                isAlveolBeamActivated = wsParamRow.WPM_N.ToInt32(0) == 1;

                            }
                        }


                        // The Cam3D model is fetched at the PartialRoundMilling update level
                        // before the option is checked, so it is requested even when the option is
                        // off.
                        ValvoNia.Cad.Cam3D.Cam3D c = this.GetManager().GetCam3D(Cam3DUpdateLevel.PartialRoundMilling);
                        if (isAlveolBeamActivated)
                        {
                            if (c.ProjectStructure.Parts.GetFirst().GetToolings().Macros != null)
                            {
                                // Only the macros of the first part in the project structure are
                                // examined. The loop stops at the first macro that passes both
                                // filters below.
                                foreach (PartMacro item in c.ProjectStructure.Parts.GetFirst().GetToolings().Macros)
                                {
                                    // Macros with any name other than these four cutting
                                    // geometries are skipped.
                                    if (item.Name != PartMacroName.GEOM_COUPEFRONTAL && item.Name != PartMacroName.GEOM_COUPEPAS
                                        && item.Name != PartMacroName.GEOM_FER_DE_CERF && item.Name != PartMacroName.GEOM_FER_A_CHEVAL)
                                        continue;

                                    // ne prend pas en compte les haunches inférieures à 0.01
                                    Func<double, double?> arrangeHaunch = val => Math.Abs(val) >= 0.01 ? val : (double?)null;
                                    // The lambda turns any haunch whose magnitude is below 0.01
                                    // into null. For example, 0.005 becomes null, while -0.02 and
                                    // 3 are kept as they are.
                                    double? a = arrangeHaunch(item.Parameters["A1_HAUNCH"]);
                                    double? b = arrangeHaunch(item.Parameters["A2_HAUNCH"]);
                                    double? c1 = arrangeHaunch(item.Parameters["A3_HAUNCH"]);
                                    double? d = arrangeHaunch(item.Parameters["A4_HAUNCH"]);


                                    // A macro qualifies only if A1 and A2 are both present, or A3
                                    // and A4 are both present. For example, a=5, b=null, c1=3, d=4
                                    // qualifies through the second pair, while a=5, b=null, c1=3,
                                    // d=null does not.
                                    if (!(a.HasValue && b.HasValue) && !(c1.HasValue && d.HasValue)) continue;

                                    // The first qualifying macro is stored in partMacro even when the
                                    // break rule below then leaves the flag at 0.
                                    partMacro = item;

                                    // coupures avant et arrière différentes avec des haunches des deux côtés : on sort sans marquer de haunche
                                    if ((BackBreak != FrontBreak) && (a.HasValue || b.HasValue) && (c1.HasValue || d.HasValue))
                                        break;

                                    // This point is reached when the breaks are equal, or when the
                                    // haunches sit on one side only. With a=5, b=5, c1=null,
                                    // d=null the flag becomes 1 whatever BackBreak and FrontBreak
                                    // are.
                                    this["BOOL_HAUNCH"] = 1;


                                    // Only the first qualifying macro decides the flag, so later
                                    // macros never change it.
                                    break;
                                }
                            }
                        }

                    }


                }
                // The raw column value is returned as an object, so callers receive the stored 0
                // or 1 (or the value last set) and must convert it themselves.
                return this["BOOL_HAUNCH"];
            }
            set
            {
                // The setter writes to BOOL_HAUNCH, so assigning this property replaces the
                // cached haunch result.
                this["BOOL_HAUNCH"] = value;
            }
        }

        public int NbMacroOxycoupage
        {
            // A negative field means the count has not been computed yet. The getter calls
            // SetInfosCamMacro and then returns the field as it stands, so if that call leaves it
            // negative, the next read calls it again.
            get
            {
                if (nbMacroOxycoupage < 0)
                    SetInfosCamMacro();

                return nbMacroOxycoupage;
            }
        }
        public int NbMacroPlasma
        {
            // Follows the same lazy rule as NbMacroOxycoupage: a negative value triggers
            // SetInfosCamMacro before the field is returned.
            get
            {
                if (nbMacroPlasma < 0)
                    SetInfosCamMacro();
                return nbMacroPlasma;
            }
        }
        public int NbMacroIndetermine
        {
            // Also computed lazily through SetInfosCamMacro while the field is negative.
            get
            {
                if (nbMacroIndetermine < 0)
                    SetInfosCamMacro();
                return nbMacroIndetermine;
            }
        }
        public int NbMacroFraisage
        {
            get
            {
                if (this.NbMacroFraisage < 0)
                    SetInfosCamMacro();
                return this.NbMacroFraisage;
            }
        }

        /// <summary>
        /// cachedCondition is a nullable flag filled by SetInfosCamMacro; reading .Value relies on that call
        /// having set it.
        /// </summary>
        public bool HaveNotchNdif09 { get { if (cachedCondition == null) SetInfosCamMacro(); return cachedCondition.Value; } }

        /// <summary>
        /// Retourne true si ce nestdet est un nestdet valid. Ce type de nestdet compte automatiquement dans les résultats d'optimisation
        /// </summary>
        public bool IsValid { get { return isValid; } }


        #region Calcul section
        /// <summary>
        /// The production entity row is held in a field of this object rather than in a table
        /// column, so it is not copied or saved with the row's data.
        /// </summary>
        public NormeLin.Plm.Production.Production_Entity_Row ProductionEntityRow
        {
            get { return productionEntityRow; }
            set { productionEntityRow = value; }
        }
        #endregion



        #region Proprités Dictionanaries

        #region LOCAL
        public object NED_ERR
        {
            // The stored value is converted to Int32 with 0 as the fallback, so both a missing
            // column and an unconvertible value read as 0.
            get { return ContainProperty("NED_ERR") ? this["NED_ERR"].ToInt32(0) : 0; }
            set
            {
                // The setter stores the value in NED_ERR, and only when that column exists.
                if (ContainProperty("NED_ERR"))
                    this["NED_ERR"] = value;
            }
        }

        public object DEFAULT_MAT_COD_ID
        {
            // Returns null when the column is missing, unlike most accessors here, which return
            // DBNull.
            get
            {
                if (ContainProperty("DEFAULT_MAT_COD_ID")) return this["DEFAULT_MAT_COD_ID"];
                else return null;
            }
            set
            {
                if (ContainProperty("DEFAULT_MAT_COD_ID")) this["DEFAULT_MAT_COD_ID"] = value;
            }
        }

        public object CALC_MAT_COD_ID
        {
            // Returns the explicit material code when it is neither null nor DBNull, and otherwise
            // the default code. A missing MAT_COD_ID column reads as null, so it also falls back
            // to the default.
            get
            {
                if (!MAT_COD_ID.IsNullOrDbNull()) return MAT_COD_ID;
                else return DEFAULT_MAT_COD_ID;
            }
            // Writes only the explicit code and leaves DEFAULT_MAT_COD_ID untouched. Assigning
            // null or DBNull makes the getter fall back to the default again.
            set
            {
                this.MAT_COD_ID = value;
            }
        }

        public object MAT_COD_ID
        {
            get
            {
                if (ContainProperty("MAT_COD_ID"))
                    return this["MAT_COD_ID"];
                else
                    return null;
            }
            set
            {
                // MAT_COD_NAM is notified after the write so that anything bound to the material
                // name refreshes. Neither the write nor the notification happens when the column
                // is missing.
                if (ContainProperty("MAT_COD_ID"))
                {
                    this["MAT_COD_ID"] = value;
                    NotifyPropertyChanged("MAT_COD_NAM");
                }
            }
        } // MAT_COD_ID

        public object MAT_COD_NAM
        {
            get
            {
                // The value is converted with ToStringValue, so callers get a string rather than
                // the raw column object.
                if (ContainProperty("MAT_COD_NAM"))
                    return this["MAT_COD_NAM"].ToStringValue();
                else
                    return null;
            }
            set
            {
                if (ContainProperty("MAT_COD_NAM"))
                    this["MAT_COD_NAM"] = value;
            }
        } // MAT_COD_NAM

        public object NES_BON
        {
            // Read-only: there is no setter, so the value can only be changed through the row
            // indexer.
            get
            {
                object value;

                if (ContainProperty("NES_BON"))
                    value = this["NES_BON"];
                else
                    value = DBNull.Value;

                return value;
            }
        } // NES_BON

        public object PCE_DES
        {
            // Follows the pattern shared by the remaining column accessors: read the column if it
            // exists, otherwise return DBNull. The setter silently drops the value when the column
            // is missing.
            get
            {
                object value;

                if (ContainProperty("PCE_DES"))
                    value = this["PCE_DES"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_DES"))
                    this["PCE_DES"] = value;
            }
        } // PCE_DES

        public object PCE_CMT1
        {
            get
            {
                object value;

                if (ContainProperty("PCE_CMT1"))
                    value = this["PCE_CMT1"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_CMT1"))
                    this["PCE_CMT1"] = value;
            }
        } // PCE_CMT1

        public object PCE_CMT2
        {
            get
            {
                object value;

                if (ContainProperty("PCE_CMT2"))
                    value = this["PCE_CMT2"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_CMT2"))
                    this["PCE_CMT2"] = value;
            }
        } // PCE_CMT2

        public object PCE_CMT3
        {
            get
            {
                object value;

                if (ContainProperty("PCE_CMT3"))
                    value = this["PCE_CMT3"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_CMT3"))
                    this["PCE_CMT3"] = value;
            }
        } // PCE_CMT3

        /// <summary>
        /// gestion de apgnes
        /// </summary>
        public object PCE_APP
        {
            // Uses the same existence check as the other column accessors, so a table without
            // PCE_APP always reads DBNull.
            get
            {
                object value;

                if (ContainProperty("PCE_APP"))
                    value = this["PCE_APP"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_APP"))
                    this["PCE_APP"] = value;
            }
        } // PCE_APP

        public object COM_SRC
        {
            get
            {
                object value;

                if (ContainProperty("COM_SRC"))
                    value = this["COM_SRC"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("COM_SRC"))
                    this["COM_SRC"] = value;
            }
        }
        public object COM_STD
        {
            // While RAT_NED_ID is null or DBNull, the value comes from this row's own column. Once
            // it is set, the value comes from the ProjectType of the table's RatInfo for this row.
            get
            {
                if (RAT_NED_ID.IsNullOrDbNull())
                {
                    if (ContainProperty("COM_STD"))
                        return this["COM_STD"];
                    else
                        return null;
                }
                else
                {
                    // Null is returned when the row does not belong to a Nestdet_Table or when
                    // GetRatInfo returns null.
                    if (Table is Nestdet_Table ned)
                    {

                        RatInfo rat = ned.GetRatInfo(this);

                        if (rat != null)
                        {
                            return rat.ProjectType;
                        }
                    }

                }
                return null;
            }
            // Always writes the row's own column. While RAT_NED_ID is set, the getter reads the
            // RatInfo instead, so the written value is not what a read returns.
            set
            {
                if (ContainProperty("COM_STD"))
                    this["COM_STD"] = value;
            }
        }
        public object PCE_SRC
        {
            get
            {
                object value;

                if (ContainProperty("PCE_SRC"))
                    value = this["PCE_SRC"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_SRC"))
                    this["PCE_SRC"] = value;
            }
        } // PCE_SRC

        public object BAR_ID
        {
            // Read-only, and DBNull when the column is missing.
            get
            {
                object value;

                if (ContainProperty("BAR_ID"))
                    value = this["BAR_ID"];
                else
                    value = DBNull.Value;

                return value;
            }
        } // BAR_ID

        public object PCE_COD
        {
            get
            {
                object value;

                if (ContainProperty("PCE_COD"))
                    value = this["PCE_COD"];
                else
                    value = DBNull.Value;

                return value;
            }
            set
            {
                if (ContainProperty("PCE_COD"))
                    this["PCE_COD"] = value;
            }
        } // PCE_COD


        /// <summary>
        /// Process de découpe des poteaux
        /// </summary>
        public NormeLin.Plm.WSPARAM.SlotProcess SlotProcessParam
        {
            get
            {
                // Every parameter property below uses this lookup: the table's WsParamTable is
                // searched by this row's WS_ID and one parameter code. The parameter is looked up
                // again on each read rather than cached.
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_SLOTPROCESS);

                    // DrillBothEnds is passed to ToEnumType as the conversion fallback, and it is
                    // also returned when the table, the parameter table or the row is absent.
                    if (row != null) return row.WPM_N.ToEnumType<SlotProcess>(SlotProcess.DrillBothEnds);
                }

                return SlotProcess.DrillBothEnds;
            }
        }

        /// <summary>
        /// process de découpe des parcelles
        /// </summary>
        public NormeLin.Plm.WSPARAM.SlotProcessNibble SlotProcessNibbleParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_SLOTPROCESSNIBBLE);

                    // SlotNibblingPunching is the fallback both for the conversion and for a
                    // missing parameter.
                    if (row != null) return row.WPM_N.ToEnumType<SlotProcessNibble>(SlotProcessNibble.SlotNibblingPunching);
                }
                return SlotProcessNibble.SlotNibblingPunching;
            }
        }

        /// <summary>
        /// process de découpe de trous non défini en Process trous
        /// </summary>
        public NormeLin.Plm.WSPARAM.UndefinedHoleTooling UndefinedHoleToolingParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_UNDEFINEDHOLETOOLING);

                    // Drill is returned when there is no parameter row or its value does not
                    // convert.
                    if (row != null) return row.WPM_N.ToEnumType<UndefinedHoleTooling>(UndefinedHoleTooling.Drill);
                }
                return UndefinedHoleTooling.Drill;
            }
        }

        /// <summary>
        /// diamètre minimum d'oxycoupage
        /// </summary>
        public double MinDiamOxycuttingParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_MINDIAMOXYCUTTING);

                    // Returns 0 both when the parameter is missing and when its value does not
                    // convert, so callers cannot tell an unset diameter from a zero one.
                    if (row != null) return row.WPM_N.ToDouble(0);
                }
                return 0;
            }
        }


        /// <summary>
        /// diamètre minimum de poinçonnage
        /// </summary>
        public double MinDiamPunchingParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_MINDIAMPUNCHING);

                    // Uses the same lookup, with 0 for a missing or unconvertible value.
                    if (row != null) return row.WPM_N.ToDouble(0);
                }
                return 0;
            }
        }

        /// <summary>
        /// diamètre maximum de poinçonnage
        /// </summary>
        public double MaxDiamPunchingParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_MAXDIAMPUNCHING);

                    // Returns 0 when there is no parameter row, as do the other numeric
                    // parameters.
                    if (row != null) return row.WPM_N.ToDouble(0);
                }
                return 0;
            }
        }

        /// <summary>
        /// épaisseur maximum de poinçonnage
        /// </summary>
        public double MaxThicknessPunchingParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_MAXTHICKNESSPUNCHING);

                    // The maximum thickness likewise reads 0 when it is not configured.
                    if (row != null) return row.WPM_N.ToDouble(0);
                }
                return 0;
            }
        }


        /// <summary>
        /// rugosité
        /// </summary>
        public double RoughnessParam
        {
            get
            {
                Nestdet_Table table = Table as Nestdet_Table;
                if (table != null && table.WsParamTable != null)
                {
                    WSPARAM_Row row = table.WsParamTable.FindPrimaryKey(WS_ID.ToInt32(0), WSPARAM_Base_Table.WPM_CN_ROUGHNESS);

                    // The roughness parameter is read with the same lookup and 0 fallback.
                    if (row != null) return row.WPM_N.ToDouble(0);
                }
                return 0;
            }
        }


        public object CLI_NAM
        {
            get
            {
                // Returns DBNull when the client name column is missing, and the setter is then a
                // no-op.
                if (ContainProperty("CLI_NAM"))
                    return this["CLI_NAM"];
                else
                    return DBNull.Value;
            }
            set
            {
                if (ContainProperty("CLI_NAM"))
                    this["CLI_NAM"] = value;
            }
        } // CLI_NAM



        /// <summary>
        /// Commentaire MTF1
        /// </summary>
        public object COM_CMT1
        {
            get
            {
                // Column-existence accessor: DBNull on read and an ignored write when the column
                // is missing.
                if (ContainProperty("COM_CMT1"))
                    return this["COM_CMT1"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("COM_CMT1"))
                    this["COM_CMT1"] = value;
            }
        } // COM_CMT1


        public object ASS_ENC
        {
            get
            {
                // Same existence check, returning DBNull when ASS_ENC is missing.
                if (ContainProperty("ASS_ENC"))
                    return this["ASS_ENC"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("ASS_ENC"))
                    this["ASS_ENC"] = value;
            }
        } // ASS_ENC


        public object ASS_CMT3
        {
            get
            {
                // Same existence check, returning DBNull when ASS_CMT3 is missing.
                if (ContainProperty("ASS_CMT3"))
                    return this["ASS_CMT3"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("ASS_CMT3"))
                    this["ASS_CMT3"] = value;
            }
        } // ASS_CMT3

        public object ASS_TYP
        {
            get
            {
                // Same existence check, returning DBNull when ASS_TYP is missing.
                if (ContainProperty("ASS_TYP"))
                    return this["ASS_TYP"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("ASS_TYP"))
                    this["ASS_TYP"] = value;
            }
        } // ASS_TYP


        public object COM_CMT2
        {
            get
            {
                // Same existence check, returning DBNull when COM_CMT2 is missing.
                if (ContainProperty("COM_CMT2"))
                    return this["COM_CMT2"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("COM_CMT2"))
                    this["COM_CMT2"] = value;
            }
        } // COM_CMT2

        public object COM_CMT3
        {
            get
            {
                // Same existence check, returning DBNull when COM_CMT3 is missing.
                if (ContainProperty("COM_CMT3"))
                    return this["COM_CMT3"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("COM_CMT3"))
                    this["COM_CMT3"] = value;
            }
        }

        #endregion // LOCAL

        #region DYNAMIC
        /// <summary>
        /// The symmetry and rotation values are not stored: each read calls the matching Get
        /// method, so the value can change between reads.
        /// </summary>
        public object SymX { get { return GetSymX(); } }

        public object SymY { get { return GetSymY(); } }

        public object SymXY { get { return GetSymXY(); } }

        /// <summary>
        /// Each read delegates to GetRot90.
        /// </summary>
        public object Rot90 { get { return GetRot90(); } }

        /// <summary>
        /// Each read delegates to GetRot.
        /// </summary>
        public object Rot { get { return GetRot(); } }
        #endregion // DYNAMIC

        #endregion // Dictionnaries properties

        #region AlveolBeam

        /// <summary>
        /// The alveolar-beam definition is computed lazily; stateFlag marks that CalculateAlveolBeam has
        /// run, after which the stored alveolBeamDefinition is returned even if it is null.
        /// </summary>
        public AlveolBeamDefinition AlveolBeamDefinition { get { if (!stateFlag) CalculateAlveolBeam(); return alveolBeamDefinition; } }

        #endregion

        public int StandardFlatProfileId
        {
            get
            {
                // -1 means no override has been set. Any other value is returned as is; for
                // example, after setting 42 the getter returns 42.
                if (standardFlatProfileId != -1)
                    return standardFlatProfileId;
                // Without an override, the row's PRF_ID is used, converted with -1 as the
                // fallback, so a null profile reads as -1.
                return PRF_ID.ToInt32(-1);
            }
            set
            {
                // Assigning -1 clears the override and brings back the PRF_ID fallback.
                standardFlatProfileId = value;
            }
        }
        #endregion // Properties
    } // Nestdet_Row
} // NORMELIN.PLM.NESTDET
