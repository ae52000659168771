/*
 * Wraps one workstation record from the workstation table or its extended views and exposes each
 * column through the base Row indexer by name. Plain properties read and write one column.
 * Computed properties first ask ContainProperty whether an optional view column exists and return
 * DBNull.Value when it does not, so one row type serves both the bare table and the richer views.
 * Brand and CNC checks derive from WS_BRAND and WS_TYP_CNC. The WS_DDX_OPT column is shared by two
 * formats: XML for EwxConverterOptions and JSON for the AutoMark Options, and the getters return
 * null when the column is blank.
 */
using Core = ValvoNia;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.DDX;
using NormeLin.Base.Resource;
using NormeLin.Plm.Enums;
using WsCnc = NormeLin.Plm.Enums.WorkstationCnc;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
namespace NormeLin.Plm.Ws
{
    using System.Diagnostics;
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.ProgressMonitor;
    using ValvoNia.Cad.AutoMark;
    using NormeLin;
    using NormeLin.Plm.WsTool;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    [System.Diagnostics.DebuggerDisplay("WS_NAM={this.WS_NAM}, WS_ID={this.WS_ID}, WS_BRAND={this.WS_BRAND}, WS_IP_ADDRESS={this.WS_IP_ADDRESS}, WS_BKMRK={this.WS_BKMRK}")]
    public partial class Ws_Row : Row, IReadOnlyPropertyObject, IRowHasLinkedResource, SOLVEVAN_ProgressMonitorRow
    {
        /// <summary>Name of the workstation id column (the workstation view relates its tables on it).</summary>
        public const string WS_ID_COL = "WS_ID";

        #region SOLVEVAN_ProgressMonitorRow Membres

        /// <summary>
        /// Progress data keyed by name; nothing here creates it, so it stays null until a caller
        /// assigns ProgressMonitor.
        /// </summary>
        private Dictionary<string, ProgressMonitorData> _ProgressMonitor;

        /// <summary>
        /// Cache for WsToolRows, filled on first read; nothing in this class clears it, so later
        /// changes to the tool table are not seen through this row.
        /// </summary>
        private DataRow[] _WsToolRows;

        /// <summary>
        /// To know if the data was loaded  or not
        /// </summary>
        private Dictionary<string, bool>
            _Loaded;

        #endregion SOLVEVAN_ProgressMonitorRow Membres

        #region Fields

        #region FIELDS & TERMS variables
        /// <summary>
        /// Read-only here: the id can be read through this wrapper but not assigned.
        /// </summary>
        public object WS_ID
        {
            get { return this["WS_ID"]; }
        }

        /// <summary>
        /// The column names under the names that 141's SpWorkstationTree reads a row by.
        /// </summary>
        public static class Cols
        {
            /// <summary>
            /// These values must match the column keys the properties index by; Fld_Ws_Id, for
            /// instance, equals WS_ID_COL.
            /// </summary>
            public const string Fld_Ws_Id = "WS_ID";
            public const string Parent_Id = "WS_PID";
            public const string Type = "WS_TYP";
            public const string Libelle = "WS_NAM";
        }

        public object WS_NAM
        {
            get { return this["WS_NAM"]; }
            set { this["WS_NAM"] = value; }
        }

        public object WS_DES
        {
            get { return this["WS_DES"]; }
            set { this["WS_DES"] = value; }
        }

        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }

        public object WS_PID
        {
            get { return this["WS_PID"]; }
            set { this["WS_PID"] = value; }
        }

        public object WS_TYP
        {
            get { return this["WS_TYP"]; }
            set { this["WS_TYP"] = value; }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null reference but throws InvalidCastException on
        /// DBNull.Value, unlike the ToInt32(0) calls used elsewhere in this class. The setter
        /// writes the int into the same WS_TYP column.
        /// </summary>
        public int WS_TYPint
        {
            get { return Convert.ToInt32(this["WS_TYP"]); }
            set { this["WS_TYP"] = value; }
        }

        public object WS_PRM
        {
            get { return this["WS_PRM"]; }
            set { this["WS_PRM"] = value; }
        }

        public object LNK_ID
        {
            get { return this["LNK_ID"]; }
            set { this["LNK_ID"] = value; }
        }

        public object FDB_TYP_ID
        {
            get { return this["FDB_TYP_ID"]; }
            set { this["FDB_TYP_ID"] = value; }
        }

        public object WS_END
        {
            get { return this["WS_END"]; }
            set { this["WS_END"] = value; }
        }

        public object RSC_ID
        {
            get { return this["RSC_ID"]; }
            set { this["RSC_ID"] = value; }
        }

        public object WS_CSH
        {
            get { return this["WS_CSH"]; }
            set { this["WS_CSH"] = value; }
        }

        public object WS_CON
        {
            get { return this["WS_CON"]; }
            set { this["WS_CON"] = value; }
        }

        public object WS_CON_CPY_ID
        {
            get { return this["WS_CON_CPY_ID"]; }
            set { this["WS_CON_CPY_ID"] = value; }
        }

        public object WS_CON_FBK_DETAIL
        {
            get { return this["WS_CON_FBK_DETAIL"]; }
            set { this["WS_CON_FBK_DETAIL"] = value; }
        }

        public object WS_BUNDLE
        {
            get { return this["WS_BUNDLE"]; }
            set { this["WS_BUNDLE"] = value; }
        }

        public object WS_END_CTL
        {
            get { return this["WS_END_CTL"]; }
            set { this["WS_END_CTL"] = value; }
        }

        public object WS_BRAND
        {
            get { return this["WS_BRAND"]; }
            set { this["WS_BRAND"] = value; }
        }

        public object WS_GAP
        {
            get { return this["WS_GAP"]; }
            set { this["WS_GAP"] = value; }
        }

        public object WS_GAP_DATE
        {
            get { return this["WS_GAP_DATE"]; }
            set { this["WS_GAP_DATE"] = value; }
        }

        public object WS_TYP_CNC
        {
            get { return this["WS_TYP_CNC"]; }
            set { this["WS_TYP_CNC"] = value; }
        }
        #endregion FIELDS & TERMS variables

        /// <summary>
        /// Both alternatives require brand value 0 through IsTelsazoMachine, so any other brand
        /// gives false whatever the CNC type holds.
        /// </summary>
        public bool IsRensarenOrXBladeCnc()
        {
            return IsRensarenCnc() || IsXBladeCnc();
        }

        public bool IsRensarenCnc()
        {
            // True only for brand 0 (Telsazo). Converting WS_TYP_CNC here has no fallback value,
            // unlike IsXBladeCnc, which defaults to 0.
            return IsTelsazoMachine() && WS_TYP_CNC.ToInt32() == (int)WsCnc.Rensaren;
        }

        /// <summary>
        /// Vérification que le cnc est de type Pegaso
        /// </summary>
        /// <param name="trueIfNotDefined"> return true quand le cnc type n'a pas encore été défini </param>
        /// <returns></returns>
        public bool IsPegasoCnc(bool trueIfNotDefined = false)
        {
            // Both columns are parsed with Undefined passed as the fallback, so the
            // trueIfNotDefined flag decides how an unset brand or CNC type is treated.
            var brand = WS_BRAND.ToEnumType(WorkstationBrand.Undefined);
            var cncPegaso = WS_TYP_CNC.ToEnumType(WorkstationCnc.Undefined);

            // With trueIfNotDefined, an Undefined brand counts as a match. Without it, only Telsazo
            // matches.
            var condBrand = (trueIfNotDefined && brand == WorkstationBrand.Undefined) ||
                            brand == WorkstationBrand.Telsazo;

            var condCnc = (trueIfNotDefined && cncPegaso == WorkstationCnc.Undefined) ||
                          cncPegaso == WorkstationCnc.Pegaso;

            // Both conditions must hold. For example, a Telsazo brand with an Undefined CNC type is
            // true only if trueIfNotDefined is true.
            return condBrand & condCnc;
        }

        public bool IsXBladeCnc()
        {
            // A null CNC type converts to 0 before the comparison with XBlade.
            return IsTelsazoMachine() && WS_TYP_CNC.ToInt32(0) == (int)WsCnc.XBlade;
        }

        public object WS_IP_ADDRESS
        {
            get { return this["WS_IP_ADDRESS"]; }
            set { this["WS_IP_ADDRESS"] = value; }
        }

        public object WS_FF_DAT_FIN
        {
            get { return this["WS_FF_DAT_FIN"]; }
            set { this["WS_FF_DAT_FIN"] = value; }
        }

        public object WS_FFR_ID
        {
            get { return this["WS_FFR_ID"]; }
            set { this["WS_FFR_ID"] = value; }
        }

        public object WS_FFC_ID
        {
            get { return this["WS_FFC_ID"]; }
            set { this["WS_FFC_ID"] = value; }
        }

        public object WS_BKMRK
        {
            get { return this["WS_BKMRK"]; }
            set { this["WS_BKMRK"] = value; }
        }

        public object WS_DLL_POSTPRO
        {
            get { return this["WS_DLL_POSTPRO"]; }
            set { this["WS_DLL_POSTPRO"] = value; }
        }

        public object WS_DLL_TRANS
        {
            get { return this["WS_DLL_TRANS"]; }
            set { this["WS_DLL_TRANS"] = value; }
        }

        public object WS_POSTPRO_OPT
        {
            get { return this["WS_POSTPRO_OPT"]; }
            set { this["WS_POSTPRO_OPT"] = value; }
        }

        public object WS_TRANS_OPT
        {
            get { return this["WS_TRANS_OPT"]; }
            set { this["WS_TRANS_OPT"] = value; }
        }

        public object WS_FBK_AUTO
        {
            get { return this["WS_FBK_AUTO"]; }
            set { this["WS_FBK_AUTO"] = value; }
        }

        public object WS_REP_ID_PCE
        {
            get { return this["WS_REP_ID_PCE"]; }
            set { this["WS_REP_ID_PCE"] = value; }
        }

        public object WS_REP_ID_PKG
        {
            get { return this["WS_REP_ID_PKG"]; }
            set { this["WS_REP_ID_PKG"] = value; }
        }

        public object WS_REP_ID_CHU
        {
            get { return this["WS_REP_ID_CHU"]; }
            set { this["WS_REP_ID_CHU"] = value; }
        }

        public object WS_ALIAS
        {
            get { return this["WS_ALIAS"]; }
            set { this["WS_ALIAS"] = value; }
        }

        public object WS_CNC_FBK
        {
            get { return this["WS_CNC_FBK"]; }
            set { this["WS_CNC_FBK"] = value; }
        }

        public object WS_IMG
        {
            get { return this["WS_IMG"]; }
            set { this["WS_IMG"] = value; }
        }

        public object SEC_ID
        {
            get { return this["SEC_ID"]; }
            set { this["SEC_ID"] = value; }
        }

        public object WS_TELSAZO
        {
            get { return this["WS_TELSAZO"]; }
            set { this["WS_TELSAZO"] = value; }
        }

        public object WS_WINCN_VER
        {
            get { return this["WS_WINCN_VER"]; }
            set { this["WS_WINCN_VER"] = value; }
        }

        public object WS_PEGASO_VER
        {
            get { return this["WS_PEGASO_VER"]; }
            set { this["WS_PEGASO_VER"] = value; }
        }

        public object WS_CN_SERIAL
        {
            get { return this["WS_CN_SERIAL"]; }
            set { this["WS_CN_SERIAL"] = value; }
        }

        public object WS_CN_TANG
        {
            get { return this["WS_CN_TANG"]; }
            set { this["WS_CN_TANG"] = value; }
        }

        public object WS_SCH
        {
            get { return this["WS_SCH"]; }
            set { this["WS_SCH"] = value; }
        }

        /// <summary>
        /// Gets and sets DDX Options object to object
        /// </summary>
        public object WS_DDX_OPT
        {
            get { return this["WS_DDX_OPT"]; }
            set
            { this["WS_DDX_OPT"] = value; }
        }

        /// <summary>
        /// Get and set DDX Options Object to EwxConverterOptions
        /// </summary>
        public EwxConverterOptions WS_DDX_OPT_Ewx
        {
            // Null, DBNull or whitespace text gives null. Otherwise the text is turned into UTF-16
            // bytes and deserialized from a memory stream. Any failure, for example JSON written
            // by SetAutoMarkOptions, is written to the console and replaced by a default
            // EwxConverterOptions, so callers get null only when nothing is stored.
            get
            { EwxConverterOptions option = null; if (WS_DDX_OPT != null && !string.IsNullOrWhiteSpace(WS_DDX_OPT.ToString()))
                {

                    string xmlString = WS_DDX_OPT.ToString();
                    try
                    {
                        var serializer = new XmlSerializer(typeof(EwxConverterOptions));
                        using (var writer = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xmlString)))
                        {
                            new XmlTextWriter(writer, System.Text.Encoding.Unicode);
                            option = (EwxConverterOptions)serializer.Deserialize(writer);
                            writer.Close();
                        }
                    }
                    catch (Exception ee)
                    {
                        Console.WriteLine(ee);
                        option = new EwxConverterOptions();
                    }
                }
                return option;
            }
            set
            {
                // A null value is rejected before anything is written, so the column keeps its
                // previous text.
                if (value == null) throw new ArgumentNullException(nameof(value));

                string res = null;
                try
                {

                    var sb = new System.Text.StringBuilder();
                    var settings = new XmlWriterSettings
                    {
                        Encoding = System.Text.Encoding.UTF8,
                        Indent = true,
                        OmitXmlDeclaration = true
                    };


                    using (XmlWriter writer = XmlWriter.Create(sb, settings))
                    {
                        try
                        {
                            // Mapping the empty prefix to the empty namespace stops XmlSerializer
                            // from adding xsi and xsd namespace declarations to the root element.
                            XmlSerializerNamespaces nmspace = new XmlSerializerNamespaces();
                            nmspace.Add("", "");

                            XmlSerializer s = new XmlSerializer(typeof(EwxConverterOptions));
                            s.Serialize(writer, value, nmspace);
                        }
                        finally
                        {
                            writer.Close();
                        }
                    }
                    // The stored text is indented and has no XML declaration, following the
                    // settings above.
                    res = sb.ToString();
                }
                catch (Exception e)
                {
                    // On any serialization failure the column is set to null, not left with its
                    // earlier options.
                    Console.WriteLine(e);
                    res = null;
                }

               WS_DDX_OPT = res;
            }
        }

        public object WS_PALLET_OPT
        {
            get { return this["WS_PALLET_OPT"]; }
            set { this["WS_PALLET_OPT"] = value; }
        }

        /// <summary>
        /// Id de la category associée au chargement et au déchargement des matiéres sur le poste
        /// </summary>
        public object ASS_CAT_ID
        {
            get { return this["ASS_CAT_ID"]; }
            set { this["ASS_CAT_ID"] = value; }
        }

        public object WsGapDateField
        {
            // A date above DateTime.MinValue is returned as a DateTime; otherwise the raw column
            // value, such as DBNull.Value, is passed through unchanged.
            get { return WS_GAP_DATE.ToDateTime(true) > DateTime.MinValue ? WS_GAP_DATE.ToDateTime(true) : WS_GAP_DATE; }
            
        }

        public object WsGapField
        {
            // A null or DBNull gap is shown as 0, so consumers never receive an empty gap value.
            get { return WS_GAP.IsNullOrDbNull() ? 0 : WS_GAP; }
        }

        /// <summary>
        /// The value -1 means not loaded yet; WS_CSH_TEMP fills it from WS_CSH on its first read.
        /// </summary>
        public int wsCshTemp = -1;
        /// <summary>
        /// Keep the value pool on workstation for suppreesion calculation .
        /// </summary>
        public object WS_CSH_TEMP
        {
            get
            {
                // Loads lazily from WS_CSH with 0 as the fallback. If WS_CSH itself holds -1, the
                // cache keeps the sentinel and the column is read again on every get.
                if (wsCshTemp == -1) wsCshTemp = WS_CSH.ToInt32(0);
                return wsCshTemp;
            }
            set
            {
                // Only the in-memory copy changes; WS_CSH in the row stays as it was. Setting -1
                // makes the next get reload from WS_CSH.
                wsCshTemp = value.ToInt32(0);
            }
        }

        /// <summary>
        /// Retrieve and/or set priopertie entry from source extend view table(s)
        /// </summary>
        public object BENCH_ENTRY
        {
            get
            {
                 // Views without this column make the read return DBNull.Value instead of failing.
                 return this.ContainProperty("BENCH_ENTRY") ? this["BENCH_ENTRY"] : DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("BENCH_ENTRY"))
                {
                    // The view column may be read-only, so its flag is saved, cleared for the
                    // write and then restored to the saved value. When the column is absent the
                    // set does nothing.
                    bool readOnlyColumn = ((DataTable)Table.GetTable()).Columns["BENCH_ENTRY"].ReadOnly;
                    ((DataTable)Table.GetTable()).Columns["BENCH_ENTRY"].ReadOnly = false;
                    this["BENCH_ENTRY"] = value;
                    ((DataTable)Table.GetTable()).Columns["BENCH_ENTRY"].ReadOnly = readOnlyColumn;
                }
            }
        }

        /// <summary>
        /// Retrieve and/or set priopertie exit from source extend view table(s)
        /// </summary>
        public object BENCH_EXIT
        {
            get
            {
                return this.ContainProperty("BENCH_EXIT") ? this["BENCH_EXIT"] : DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("BENCH_EXIT"))
                {
                    // Same save, clear and restore of the ReadOnly flag as BENCH_ENTRY; an absent
                    // column makes the set a no-op.
                    bool readOnlyColumn = ((DataTable)Table.GetTable()).Columns["BENCH_EXIT"].ReadOnly;
                    ((DataTable)Table.GetTable()).Columns["BENCH_EXIT"].ReadOnly = false;
                    this["BENCH_EXIT"] = value;
                    ((DataTable)Table.GetTable()).Columns["BENCH_EXIT"].ReadOnly = readOnlyColumn;
                }
            }
        }

        /// <summary>
        /// FWS_QTY = WS_QTY
        /// </summary>
        public object FWS_QTY
        {
            get
            {
                // Without an AssWsQty column the result is DBNull.Value, even if WS_QTY exists.
                // With it, a WS_TYP of 1000 or more plus a WS_QTY column selects WS_QTY, and
                // anything else selects AssWsQty. Example: WS_TYP 1002 with both columns gives
                // WS_QTY; WS_TYP 3 gives AssWsQty.
                if (this.ContainProperty("AssWsQty"))
                {
                    if (WS_TYP.ToInt32(0) >= 1000 &&
                        this.ContainProperty("WS_QTY"))
                    {
                        return this["WS_QTY"];
                    }
                    else
                    {
                        return this["AssWsQty"];
                    }
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// FWS_TIM = WS_TIM
        /// </summary>
        public object FWS_TIM
        {
            get
            {
                // Same selection rule as FWS_QTY, applied to the time columns AssWsTim and WS_TIM.
                if (this.ContainProperty("AssWsTim"))
                {
                    if (WS_TYP.ToInt32(0) >= 1000 &&
                        this.ContainProperty("WS_TIM"))
                    {
                        return this["WS_TIM"];
                    }
                    else
                    {
                        return this["AssWsTim"];
                    }
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// FWS_PDS = WS_PDS
        /// </summary>
        public object FWS_PDS
        {
            get
            {
                if (this.ContainProperty("AssWsPds"))
                {
                    // The weight is picked from WS_PDS or AssWsPds by the same WS_TYP 1000 rule as
                    // FWS_QTY. It is then converted through UnitConverter.SetVal into the unit
                    // given by Param.Unite.
                    var uc = new UnitConverter
                    {
                        SP_Unite = Param.Unite,
                        SP_Type = Core.Base.Enums.MeasurementType.Weight
                    };

                    object o = null;
                    if (WS_TYP.ToInt32(0) >= 1000 &&
                        this.ContainProperty("WS_PDS"))
                    {
                        o = this["WS_PDS"];
                    }
                    else
                    {
                        o = this["AssWsPds"];
                    }

                    return uc.SetVal(o.ToDouble());
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// FWS_LOAD_QTY
        /// </summary>
        public object FWS_LOAD_QTY
        {
            get
            {
                // Load quantity and load time come straight from their view columns, with no
                // type-based choice and no unit conversion.
                return this.ContainProperty("AssWsLoadQty") ? this["AssWsLoadQty"] : DBNull.Value;
            }
        }

        /// <summary>
        /// FWS_LOAD_TIM
        /// </summary>
        public object FWS_LOAD_TIM
        {
            get
            {
                return this.ContainProperty("AssWsLoadTim") ? this["AssWsLoadTim"] : DBNull.Value;
            }
        }

        /// <summary>
        /// FWS_LOAD_PDS
        /// </summary>
        public object FWS_LOAD_PDS
        {
            get
            {
                if (this.ContainProperty("AssWsLoadPds"))
                {
                    // Load weight gets the same unit conversion as FWS_PDS but is always read from
                    // AssWsLoadPds.
                    object o = this["AssWsLoadPds"];

                    var uc = new UnitConverter
                    {
                        SP_Unite = Param.Unite,
                        SP_Type = Core.Base.Enums.MeasurementType.Weight
                    };
                    return uc.SetVal(o.ToDouble());
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// FWS_QTY_TOTAL = WS_QTY
        /// </summary>
        public object FWS_QTY_TOTAL
        {
            get
            {
                return this.ContainProperty("AssWsQtyTotal") ? string.Format("{0:#,##0}", this["AssWsQtyTotal"].ToDouble(0)) : DBNull.Value;
            }
        }

        /// <summary>
        /// FWS_TIM_TOTAL = WS_TIM
        /// </summary>
        public object FWS_TIM_TOTAL
        {
            get
            {
                // One decimal place: 1234.56 becomes 1,234.6 under an English culture.
                return this.ContainProperty("AssWsTimTotal") ? string.Format("{0:#,##0.0}", this["AssWsTimTotal"].ToDouble(0)) : DBNull.Value;
            }
        }

        /// <summary>
        /// FWS_LOAD_QTY_TOTAL
        /// </summary>
        public object FWS_LOAD_QTY_TOTAL
        {
            get
            {
                // Whole-unit format, the same as FWS_QTY_TOTAL.
                return this.ContainProperty("AssWsLoadQtyTotal") ? string.Format("{0:#,##0}", this["AssWsLoadQtyTotal"].ToDouble(0)) : DBNull.Value;
            }
        }

        /// <summary>
        /// FWS_LOAD_TIM
        /// </summary>
        public object FWS_LOAD_TIM_TOTAL
        {
            get
            {
                // One-decimal format, the same as FWS_TIM_TOTAL.
                return this.ContainProperty("AssWsLoadTimTotal") ? string.Format("{0:#,##0.0}", this["AssWsLoadTimTotal"].ToDouble(0)) : DBNull.Value;
            }
        }

        /// <summary>
        /// FWS_LOAD_PDS
        /// </summary>
        public object FWS_LOAD_PDS_TOTAL
        {
            get
            {
                // Unlike FWS_LOAD_PDS, this weight total is formatted as stored, with no
                // UnitConverter step.
                return this.ContainProperty("AssWsLoadPdsTotal") ? string.Format("{0:#,##0.0}", this["AssWsLoadPdsTotal"].ToDouble(0)) : DBNull.Value;
            }
        }

        /// <summary>
        /// Site of the work station
        /// </summary>
        public object SITE
        {
            get
            {
                // nameof keeps the column key equal to the property name. The column is present
                // only in some source views, so other rows get DBNull.Value.
                return this.ContainProperty(nameof(SITE)) ? this[nameof(SITE)] : DBNull.Value;
            }
        }

        /// <summary>
        /// Department of the work station
        /// </summary>
        public object DEPARTMENT
        {
            get
            {
                return this.ContainProperty(nameof(DEPARTMENT)) ? this[nameof(DEPARTMENT)] : DBNull.Value;
            }
        }

        public object CPY_NAM
        {
            get
            {
                return this.ContainProperty(nameof(CPY_NAM)) ? this[nameof(CPY_NAM)] : DBNull.Value;
            }
        }

        /// <summary>
        /// Retourne les outillages
        /// </summary>
        public DataRow[] WsToolRows
        {
            get
            {
                // The filter is built from WS_ID, for example WS_ID=42, and run once against the
                // tool table of the owning table. The cast requires this row's Table to be a
                // Ws_Table.
                return _WsToolRows ?? (_WsToolRows = ((Ws_Table)Table).WsToolTable.SelectDataRows("WS_ID=" + WS_ID));
            }
        }

        /// <summary>
        /// Manutention Code Item Memo
        /// </summary>
        public object WS_HANDLING_LOAD
        {
            get
            {
                return this.ContainProperty("WS_HANDLING_LOAD") ? this["WS_HANDLING_LOAD"] : DBNull.Value;
            }
        }

        public object WsCnTangLabelField
        {
            get
            {
                // An unset or unmatched WS_CN_TANG becomes TangEnum.Undefined, and that member's
                // description is returned as the label.
                var tang = WS_CN_TANG.ToEnumType(Core.Base.Enums.TangEnum.Undefined);
                return tang.GetDescription();
            }
        }


        #endregion Fields

        #region Constructors

        public Ws_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Ws_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initialize les valeurs par défaut de la table.
        /// </summary>
        /// <returns>none.</returns>
        public override void SetDefaultValue()
        {
            // Only these columns get defaults: WS_SCH starts at 1 and the rest at 0. Name, brand
            // and CNC type are not touched here.
            WS_TYP = 0;
            WS_SCH = 1;
            WS_END_CTL = 0;
            WS_CSH = 0;
            WS_BUNDLE = 0;
            WS_END = 0;
            WS_CON_FBK_DETAIL = 0;
            WS_CON = 0;
        }

        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Only WS_NAM is editable, and only while WS_TYP converts to less than 1000; a null
            // type counts as 0. Every other property name is reported read-only.
            if (PropertyName == "WS_NAM" && WS_TYP.ToInt32(0) < 1000)
                return false;

            return true;
        }

        public bool CanDeleteObject()
        {
            // Deletion through this interface is refused for every row.
            return false;
        }

        public bool HasPpcMode()
        {
            // A whitespace-only DLL name still counts as present, because only null, DBNull and
            // the empty string are excluded.
            return !WS_DLL_POSTPRO.IsNullOrDbNull() && !string.IsNullOrEmpty(WS_DLL_POSTPRO.ToString());
        }

        /// <summary>
        /// Vérification du bon type de machine en fonction du champ "WS_BRAND".
        /// </summary>
        /// <returns>Retourne vrai/faux.</returns>
        public bool IsTelsazoMachine()
        {
            // The -1 fallback keeps a null brand from matching brand value 0.
            return WS_BRAND.ToInt32(-1) == 0; // Telsazo
        }

        /// <summary>
        /// Vérification du bon type de machine en fonction du champ "WS_BRAND".
        /// </summary>
        /// <returns>Retourne vrai/faux.</returns>
        public bool IsCutliteMachine()
        {
            // Brand value 17; a null brand converts to -1 and fails the test.
            return WS_BRAND.ToInt32(-1) == 17; // Cutlite
        }

        public bool IsAssemblyWorkstation()
        {
            // The tooling set is fetched from WsTool_Factory on every call, keyed by WS_ID, with 0
            // used when the id is null. The result is a membership test for the assembly-platform
            // value.
            HashSet<ValvoNia.Base.Enums.Usinage> toolingCor = WsTool_Factory.GetToolingCor(this.WS_ID.ToInt32(0));
            return toolingCor.Contains(ValvoNia.Base.Enums.Usinage.AssemblyPlatform);
        }

        public bool IsSubAssemblyWorkstation()
        {
            // True when any one of four tooling values is present: the sub-assembly platform, or
            // line, arc or hole drawing.
            HashSet<ValvoNia.Base.Enums.Usinage> toolingCor = WsTool_Factory.GetToolingCor(this.WS_ID.ToInt32(0));
            return toolingCor.Contains(ValvoNia.Base.Enums.Usinage.SubAssemblyPlatform) ||
                toolingCor.Contains(ValvoNia.Base.Enums.Usinage.LineDrawing) ||
                toolingCor.Contains(ValvoNia.Base.Enums.Usinage.ArcDrawing) ||
                toolingCor.Contains(ValvoNia.Base.Enums.Usinage.HoleDrawing);
        }

        public bool IsCreateManualBarWorkstation(int wsId)
        {
            // Uses the wsId argument, not this row's WS_ID. A zero or negative id returns false
            // without querying the database.
            if (wsId <= 0)
                return false;

            // COUNT(*)>0 yields 1 when at least one tool row with the given correlation value
            // exists for the id. The id is bound as the @MyPid parameter, not written into the
            // text.
            string req = $"SELECT COUNT(*)>0 AS ISEXIST FROM RM_WKS_TOOL WHERE WS_ID=@MyPid AND TOL_COR=1036011";

            using (DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req))
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@MyPid", System.Data.DbType.Int32, wsId);
                DbDataReader reader = null;
                try
                {
                    // The finally block closes and disposes the reader, whether a value is
                    // returned or an exception leaves the method.
                    reader = ConnexionManager.Default.GetReader(cmd);
                    if (reader.HasRows)
                    {
                        reader.Read();
                        // Only 1 is read as true; 0 means no matching tool row.
                        return reader["ISEXIST"].ToInt32() == 1 ? true : false;
                    }
                    else
                        return false;
                }
                finally
                {
                    reader?.Close();
                    reader?.Dispose();
                }
            }
        }

        #region MaterialServerProcessSimulation relative methods and properties

        /// <summary>
        /// Find matlot row qty limit for nesting bar relative to workstation.
        /// 0    Unlimited (MatDptDemToAdd)
        /// 1    MatDptToAdd
        /// 2    MatFrmDimToAdd
        /// 3    MatDptDemAndFrmDimToAdd
        /// 4    More
        /// </summary>
        public int MaxQty => -1;

        /// <summary>
        /// Produces a join fragment such as ON WS_ID=42, with the id inserted as text.
        /// </summary>
        public string JoinExpression => string.Format("ON WS_ID={0}", WS_ID);

        #endregion MaterialServerProcessSimulation relative methods and properties

        public string Name
        {
            // A DBNull name yields an empty string, because DBNull.Value.ToString() returns one.
            get { return this["WS_NAM"].ToString(); }
        }

        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get { return _ProgressMonitor; }
            set { _ProgressMonitor = value; }
        }

        public Dictionary<string, bool> Loaded
        {
            get { return _Loaded; }
            set { _Loaded = value; }
        }

        public void UpdateProgressMonitor()
        {
            // Changing the dictionary's contents in place raises no change event, so callers
            // invoke this to make bound views re-read ProgressMonitor.
            this.NotifyPropertyChanged("ProgressMonitor");
        }

        /// <summary>
        /// Gets Work station DDX Options object
        /// </summary>
        public EwxConverterOptions GetDDXOptionsXML()
        {
            // A null result means nothing is stored. A default instance means text was present but
            // could not be read as EwxConverterOptions XML, for example JSON from
            // SetAutoMarkOptions.
            EwxConverterOptions option = null;
            if (WS_DDX_OPT != null && !string.IsNullOrWhiteSpace(WS_DDX_OPT.ToString()))
            {

                string xmlString = WS_DDX_OPT.ToString();
                try
                {
                    var serializer = new XmlSerializer(typeof(EwxConverterOptions));
                    // The string is encoded as UTF-16 bytes so that XmlSerializer can read it back
                    // from a memory stream.
                    using (var writer = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xmlString)))
                    {
                        new XmlTextWriter(writer, System.Text.Encoding.Unicode);
                        option = (EwxConverterOptions)serializer.Deserialize(writer);
                        writer.Close();
                    }
                }
                catch (Exception ee)
                {
                    Console.WriteLine(ee);
                    option = new EwxConverterOptions();
                }
            }
            return option;
        }

        /// <summary>
        /// Sets Work station DDX Options object
        /// </summary>
        public void SetDDXOptionsXML(EwxConverterOptions option)
        {
            // A null argument throws before the column is touched, so the stored options stay as
            // they were.
            if (option == null) throw new ArgumentNullException(nameof(option));

            string res = null;
            try
            {

                var sb = new System.Text.StringBuilder();
                var settings = new XmlWriterSettings
                {
                    Encoding = System.Text.Encoding.UTF8,
                    Indent = true,
                    OmitXmlDeclaration = true
                };


                // Same writer settings as the WS_DDX_OPT_Ewx setter, indented and without a
                // declaration, so both paths store the same text for equal options.
                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    try
                    {
                        XmlSerializerNamespaces nmspace = new XmlSerializerNamespaces();
                        nmspace.Add("", "");

                        XmlSerializer s = new XmlSerializer(typeof(EwxConverterOptions));
                        s.Serialize(writer, option, nmspace);
                    }
                    finally
                    {
                        writer.Close();
                    }
                }
                res = sb.ToString();
            }
            catch (Exception e)
            {
                // Any serialization failure is written to the console and clears the column to
                // null.
                Console.WriteLine(e);
                res = null;
            }

            WS_DDX_OPT = res;
        }

        /// <summary>
        /// Gets Work station DDX Options object
        /// </summary>
        /// <returns>Options or null upon null / empty WS_DDX_OPT</returns>
        public Options GetAutoMarkOptions()
        {
            // Reads the same WS_DDX_OPT column as the XML methods, but as JSON; null, DBNull or
            // blank text returns null.
            Options option = null;
            if (WS_DDX_OPT != null && !string.IsNullOrWhiteSpace(WS_DDX_OPT.ToString()))
            {
                var jsonString = WS_DDX_OPT;
                try
                {
                    var obj = JsonConvert.DeserializeObject<Options>(jsonString.ToString());
                    // Text that parses to a JSON null, such as the literal null, yields a default
                    // Options rather than null.
                    if (obj == null) obj = new Options();

                    return obj;
                }
                catch (Exception ee)
                {
                    // Invalid JSON, including XML stored by SetDDXOptionsXML, is written to the
                    // console and replaced by a default Options.
                    Console.WriteLine(ee);
                    return new Options();
                }
            }
            return option;
        }

        /// <summary>
        /// Sets Work station DDX Options object
        /// </summary>
        /// <param name="option">Work station DDX Options object, cannot be null.</param>
        public void SetAutoMarkOptions(Options option)
        {
            if (option == null) throw new ArgumentNullException(nameof(option));

            try
            {
                // The JSON overwrites whatever XML or JSON the column held before. If
                // serialization fails, the column becomes null.
                string optionString = JsonConvert.SerializeObject(option);
                WS_DDX_OPT = optionString;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                WS_DDX_OPT = null;
            }
        }

        #endregion Methods
    }
}
