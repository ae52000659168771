/*
 * Wraps one parameter as a bindable row by pairing its stored value (a WSPARAM_Row) with its
 * definition DataRow from the parameter list, and raises change notifications. The constructor
 * reads the definition, builds an optional enumeration from the enum table, loads an XML-backed
 * DataTable for definitions coded "WSPARAM", and recursively creates child rows for every
 * parameter whose WPC_LNK matches this row's WPC_ID. Val converts between the typed storage
 * columns WPM_N, WPM_C and WPM_D according to the type code in Typ. Events flow up from the stored
 * row and down from the parent: a child recomputes Enabled whenever its parent's Val or Enabled
 * changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;

using NormeLin.Plm.WSPARAM;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.WsParamView
{
    /// <summary>
    /// Metadata members read dataRowWspWpl on every access, while Val reads and writes WsRow;
    /// nothing is cached apart from the enum list, the XML table and the child rows built by the
    /// constructor.
    /// </summary>
    public class WsParamView_Row : INotifyPropertyChanged, SOLVEVAN_PropertyRow<WsParamView_Row>
    {
        #region Properties
        /// <summary>
        /// Filled only by the constructor; each child keeps this row as its parent and subscribes
        /// to this row's PropertyChanged.
        /// </summary>
        public SortableBindingList<WsParamView_Row> SubParameter { get; internal set; } = new SortableBindingList<WsParamView_Row>();
        /// <summary>
        /// Starts true; root rows never run CalcEnable, so they stay enabled unless Enabled is set
        /// directly.
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// Null when the definition has no WPC_ENU; otherwise a list (possibly empty) of the
        /// enum-table items whose WPM_COD equals that code.
        /// </summary>
        public ParamEnum ParamEnum
        {
            get { return paramEnum; }
        }
        /// <summary>
        /// On a child row a direct set lasts only until the next CalcEnable, which overwrites the
        /// field from the parent's state.
        /// </summary>
        public bool Enabled 
        { 
            set 
            { 
                if (enabled != value) 
                { 
                    enabled = value; 
                    OnPropertyChanged("Enabled"); 
                } 
            }
            get { return enabled; }
        } 
        /// <summary>
        /// Trimmed text columns come back as an empty string when the column is DBNull, because
        /// DBNull.ToString() returns an empty string; Dim returns the raw object, so it may be
        /// DBNull.
        /// </summary>
        public string Nam       { get { return dataRowWspWpl["WPM_NAM"].ToString().Trim();              } }
        public string Des       { get { return dataRowWspWpl["WPM_DES"].ToString().Trim();              } }
        public string Cmt       { get { return dataRowWspWpl["WPM_CMT"].ToString().Trim();              } }
        public string Cat       { get { return dataRowWspWpl["SCH_CAT"].ToString().Trim();              } }
        public object Dim       { get { return dataRowWspWpl["WPM_DIM"];                                } }
        public string Typ       { get { return dataRowWspWpl["WPM_TYP"].ToString().Trim();              } }
        public bool   Visible   { get { return dataRowWspWpl["WPC_VIS"].ToBoolean(false);               } }
        /// <summary>
        /// Reads WPM_N as a double for E, H and G and as an int for I; B reads it as an int and
        /// returns that as a string; C, M, S and P return trimmed WPM_C; D returns WPM_D; X returns
        /// the XML table; any other code or empty column gives DBNull.Value. Example: WPM_N 2.5
        /// under "I" gives 2, because Convert.ToInt32 rounds to even.
        /// </summary>
        public object Val
        {
            get
            {
                switch (Typ)
                {
                    case "E":
                    case "H":
                    case "G":
                        {
                            // Null and DBNull are both treated as an empty value, so callers only
                            // ever see DBNull.Value for a missing value.
                            if (WsRow.WPM_N != DBNull.Value && WsRow.WPM_N != null)
                                return Convert.ToDouble(WsRow.WPM_N);
                            return DBNull.Value;
                        }
                    case "I":
                        {
                            if (WsRow.WPM_N != DBNull.Value && WsRow.WPM_N != null)
                                return Convert.ToInt32(WsRow.WPM_N);
                            return DBNull.Value; 
                        }
                    case "B":
                        {
                            if (WsRow.WPM_N != DBNull.Value && WsRow.WPM_N != null)
                                return Convert.ToInt32(WsRow.WPM_N).ToString();
                            return DBNull.Value;
                        }
                    case "C":
                        {
                            if (WsRow.WPM_C != DBNull.Value && WsRow.WPM_C != null)
                                return WsRow.WPM_C.ToString().Trim();
                            return DBNull.Value;
                        }

                    case "D":
                        {
                            if (WsRow.WPM_D != DBNull.Value && WsRow.WPM_D != null)
                                return WsRow.WPM_D.ToString().Trim((char)0);
                            return DBNull.Value;
                        }

                    case "M":
                        {
                            if (WsRow.WPM_C != DBNull.Value && WsRow.WPM_C != null)
                                return WsRow.WPM_C.ToString().Trim();
                            return DBNull.Value;
                        }

                    case "S":
                        {
                            if (WsRow.WPM_C != DBNull.Value && WsRow.WPM_C != null)
                                return WsRow.WPM_C.ToString().Trim();
                            return DBNull.Value;
                        }

                    case "P":
                        {
                            if (WsRow.WPM_C != DBNull.Value && WsRow.WPM_C != null)
                                return WsRow.WPM_C.ToString().Trim();
                            return DBNull.Value;
                        }

                    case "X":
                        // Returns the live table itself, so edits made through it are written back
                        // into WPM_X by the RowChanged and RowDeleted handlers; it is null unless
                        // WPL_COD is "WSPARAM".
                        return dtWsParam;
                }
                return DBNull.Value;
            }
            // Mirrors the getter: each code converts the value and writes it to the same column it
            // is read from, and null or DBNull clears that column. B stores the trimmed text
            // rather than a number. X and unknown codes store nothing. A value that fails
            // conversion throws before anything is stored or raised.
            set
            {
                switch (Typ)
                {
                    case "E":
                    case "H":
                    case "G":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_N = Convert.ToDouble(value);
                            else
                                WsRow.WPM_N = DBNull.Value;
                        }
                        break;

                    case "I":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_N = Convert.ToInt32(value);
                            else
                                WsRow.WPM_N = DBNull.Value;
                        }
                        break;

                    case "B":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_N = value.ToString().Trim();
                            else
                                WsRow.WPM_N = DBNull.Value;
                        }
                        break;

                    case "C":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_C = value.ToString().Trim();
                            else
                                WsRow.WPM_C = DBNull.Value;
                        }
                        break;

                    case "D":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_D = value.ToString().Trim();
                            else
                                WsRow.WPM_D = DBNull.Value;
                        }
                        break;

                    case "M":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_C = value.ToString().Trim();
                            else
                                WsRow.WPM_C = DBNull.Value;
                        }
                        break;

                    case "S":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_C = value.ToString().Trim();
                            else
                                WsRow.WPM_C = DBNull.Value;
                        }
                        break;

                    case "P":
                        {
                            if (value != DBNull.Value && value != null)
                                WsRow.WPM_C = value.ToString().Trim();
                            else
                                WsRow.WPM_C = DBNull.Value;
                        }
                        break;
                }
                // Raised for every type code, including X and unknown codes where nothing was
                // stored.
                OnPropertyChanged("Val");
            }
        }
        /// <summary>
        /// Tbl, Chp and ChpAff are always null, Trad always true and IsLocalValue always false;
        /// they exist only to satisfy the row contract.
        /// </summary>
        public string Tbl { get { return null; } }
        public string Chp { get { return null; } }
        public string ChpAff { get { return null; } }
        public int Ord { get { return Convert.ToInt32(dataRowWspWpl["WPC_ORD"]); } }

        /// <summary>
        /// The listed names always ask for "VALIDATION&gt;&gt;0"; TOL_NAT asks for it only while
        /// the owning table's LnkIdExport is above zero, checked on each read; all other names
        /// return null.
        /// </summary>
        public string ValidationRequest
        {
            get
            {
                switch(Nam)
                {
                    case "TRP_VGS":
                    case "TRP_VGW":
                    case "TRP_VGH":
                    case "TRP_VGI":
                    case "TRP_VGN":
                    case "TRP_VET":
                    case "TRP_VEW":
                    case "TRP_VEH":
                    case "TRP_VEI":
                    case "TRP_VEN":
                    case "TRP_VPP":
                    case "TRP_VPW":
                    case "TRP_VPH":
                    case "TRP_VPI":
                    case "TRP_VPN":
                    case "PEC_SS2":
                        return "VALIDATION>>0";
                    case "TOL_NAT":
                        if (wsParamViewTable.LnkIdExport > 0)
                            return "VALIDATION>>0";
                        return null;
                }
                return null;
            }
        }
        /// <summary>
        /// Returned untrimmed, unlike the other text columns.
        /// </summary>
        public string TableRequest { get { return dataRowWspWpl["WPE_COD"].ToString(); } }
        /// <summary>
        /// Taken from the owning table's row, not from this parameter, so every row of one table
        /// reports the same value.
        /// </summary>
        public int CpyId { get { return wsParamViewTable.WsRow.CPY_ID.ToInt32(0); } }
        /// <summary>
        /// Lower bounds by parameter name, with 0 for names not listed; for example CMP_LRG ranges
        /// from -90 here to 100 in MaxValue.
        /// </summary>
        public double MinValue 
        {
            get 
            {
                switch (Nam)
                {
                    case "CMP_LRG":
                    case "CMP_ANG":
                    case "TRP_LAR":
                    case "TRP_LRG":
                        return -90;
                    case "TRP_RRR":
                    case "CMP_RRR":
                        return 1;
                    case "TRP_IEP":
                    case "TRT_REF":
                        return 0.05;
                }
                return 0;
            } 
        }
        /// <summary>
        /// Upper bounds by name; unlisted names get 0, the same as their MinValue.
        /// </summary>
        public double MaxValue
        {
            get
            {
                switch (Nam)
                {
                    case "CMP_QTY":
                        return 60;
                    case "CMP_ANG":
                        return 90;
                    case "CMP_LRG":
                    case "CMP_RDE":
                        return 100;
                    case "TRP_ANG":
                        return 90;
                    case "TRP_QTE":
                        return 3;
                    case "TRP_ALA":
                    case "TRP_LRG":
                        return 100;
                    case "TRP_IDE":
                    case "TRP_RDE":
                        return 50;
                    case "TRT_REP":
                    case "TRT_RPS":
                        return 2;
                    case "TRT_ABS":
                        return 3;
                    case "PEC_OWF":
                        return 100;
                    case "TOL_NAT":
                        return 3;
                } 
                return 0;
            }
        }
        /// <summary>
        /// Only CMP_OCM allows negative values.
        /// </summary>
        public bool AllowNegatif
        {
            get
            {
                if (Nam == "CMP_OCM")
                    return true;
                return false;
            }
        }
        public bool AutoSelectProfileAuto
        { 
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Opaque slot for whatever node displays this row; setting it raises no notification.
        /// </summary>
        public object LinkedNode
        {
            set { linkedNode = value;}
            get { return linkedNode; }
        }

        public bool IsLocalValue { get { return false;} }
        public bool Trad { get { return true; } }
        #endregion

        #region PropertyChanged 
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        #region Private
        /// <summary>
        /// Root-level constructor: a row without a parent, which therefore never runs CalcEnable.
        /// </summary>
        internal WsParamView_Row(WsParamView_Table wsParamViewTable, WSPARAM_Row wsParamRow, DataRow wsParamListDataRow)
            : this(wsParamViewTable, null, wsParamRow, wsParamListDataRow)
        {
        }

        /// <summary>
        /// The fields are assigned first because the enum lookup, the XML load and the child
        /// recursion below all read them.
        /// </summary>
        internal WsParamView_Row(WsParamView_Table wsParamViewTable, WsParamView_Row wsParamViewRowPere, WSPARAM_Row wsParamRow, DataRow wsParamListDataRow )
        {
            this.wsParamViewRowPere = wsParamViewRowPere;
            this.wsParamViewTable = wsParamViewTable;
            dataRowWspWpl = wsParamListDataRow;
            WsRow = wsParamRow;
            // Subscribing lets changes on the stored row be re-raised from this view row.
            WsRow.PropertyChanged += new PropertyChangedEventHandler(WsParam_Row_PropertyChanged);

            if (dataRowWspWpl["WPC_ENU"] != DBNull.Value && dataRowWspWpl["WPC_ENU"] != null)
            {
                paramEnum = new ParamEnum();
                // Single quotes are doubled so the code stays one string literal in the DataTable
                // filter; for example A'B becomes WPM_COD = 'A''B'.
                DataRow[] drEnumL = wsParamViewTable.WsParamEnumDataTable.Select(string.Format("WPM_COD = '{0}'",  dataRowWspWpl["WPC_ENU"].ToString().Replace("'", "''")));
                // DataTable.Select returns an empty array when nothing matches, which leaves
                // paramEnum non-null but empty.
                if (drEnumL != null)
                {
                    foreach(DataRow drEnum in drEnumL)
                    {
                        ParamEnumItem pei = new ParamEnumItem(Convert.ToInt32(drEnum["WPE_ID"]), drEnum["WPE_VAL"].ToString());
                        paramEnum.Add(pei);
                    }
                }
            }

            // Only "WSPARAM" definitions get a table. The schema in WPL_XSC is read first so that
            // ReadXml has columns to fill; with no stored WPM_X the table keeps the schema and has
            // no rows.
            if (dataRowWspWpl["WPL_COD"].ToString().Trim() == "WSPARAM" )
            {
                dtWsParam = new DataTable();
                dtWsParam.RowChanged += new DataRowChangeEventHandler(dt_RowChanged);
                dtWsParam.RowDeleted += new DataRowChangeEventHandler(dtWsParam_RowDeleted);
                UTF8Encoding encoding = new UTF8Encoding();
                using (MemoryStream xmlSchemaStream = new MemoryStream(encoding.GetBytes(dataRowWspWpl["WPL_XSC"].ToString())))
                {
                    dtWsParam.ReadXmlSchema(xmlSchemaStream);
                    if (WsRow.WPM_X != DBNull.Value && WsRow.WPM_X != null)
                    {
                        using (MemoryStream xmlDataStream = new MemoryStream(encoding.GetBytes(WsRow.WPM_X.ToString())))
                        {
                            dtWsParam.ReadXml(xmlDataStream);
                        }
                    }
                }
            }

            // Scans every parameter of the owning table and compares the string forms, so a DBNull
            // WPC_LNK becomes an empty string and only matches an empty WPC_ID.
            for (int I = 0; I < wsParamViewTable.WsParamTable.Count; I++)
            {
                // The definition row of each candidate is reached through the table's relation
                // WsParamLIstWsParamWplId.
                DataRow dataRowWspWplSub = wsParamViewTable.WsParamTable[I].DataRow.GetParentRow(wsParamViewTable.WsParamLIstWsParamWplId);

                if (dataRowWspWplSub["WPC_LNK"].ToString() == WsRow["WPC_ID"].ToString())
                {
                    WsParamView_Row wsParamViewRowSub = new WsParamView_Row(wsParamViewTable, this, wsParamViewTable.WsParamTable[I], dataRowWspWplSub);
                    SubParameter.Add(wsParamViewRowSub);
                }
            }

            // By now this row's own children exist and are subscribed to it, so if this CalcEnable
            // changes Enabled they recompute in turn.
            if (wsParamViewRowPere != null)
            {
                wsParamViewRowPere.PropertyChanged += new PropertyChangedEventHandler(wsParamViewRowPere_PropertyChanged);
                CalcEnable();
            }
        }

        /// <summary>
        /// Serialises the whole table (data only, no schema) into WPM_X, so after each change or
        /// delete the stored string matches the table.
        /// </summary>
        private void UpdateWsParamValue()
        {
            UTF8Encoding encoding = new UTF8Encoding();
            using (MemoryStream xmlDataStream = new MemoryStream())
            {
                dtWsParam.WriteXml(xmlDataStream);
                WsRow.WPM_X = encoding.GetString(xmlDataStream.ToArray());
            }
        }
        private void dtWsParam_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            UpdateWsParamValue();
        }
        private void dt_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            UpdateWsParamValue();
        }

        /// <summary>
        /// Only the two parent properties that CalcEnable depends on trigger a recalculation.
        /// </summary>
        void wsParamViewRowPere_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Val" || e.PropertyName == "Enabled")
                CalcEnable();
        }

        /// <summary>
        /// Re-raises four property names from the stored row, plus IsLocalValue, so anything bound
        /// to IsLocalValue also refreshes.
        /// </summary>
        void WsParam_Row_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Val" || e.PropertyName == "Enabled" || e.PropertyName == "Trad" || e.PropertyName == "ValidationRequest")
            {
                OnPropertyChanged(e.PropertyName);
                OnPropertyChanged("IsLocalValue");
            }
        }
        WSPARAM_Row WsRow = null;
        WsParamView_Row wsParamViewRowPere = null;
        WsParamView_Table wsParamViewTable = null;
        DataRow dataRowWspWpl = null;
        ParamEnum paramEnum = null;
        DataTable dtWsParam = null;
        object linkedNode = null;
        /// <summary>
        /// WPC_ENB is a comma-separated list. The token ALWAYS enables the row whatever its parent
        /// is; otherwise a child is enabled only while its parent is enabled and the parent's
        /// trimmed Val text is in the list, matched exactly. Example: with "1,2" a parent Val of 2
        /// enables the row and 3 disables it.
        /// </summary>
        private void CalcEnable()
        { 
            bool enabledPrev = enabled; 
            System.Collections.Generic.List<string> lstenabled = ConversionFunctions.StringToListString(dataRowWspWpl["WPC_ENB"].ToString().Trim(), ',');

            if (lstenabled.IndexOf("ALWAYS") >= 0)
                enabled = true;
            else
                enabled = wsParamViewRowPere == null || (wsParamViewRowPere.Enabled && lstenabled.IndexOf(wsParamViewRowPere.Val.ToString().Trim()) >= 0); 

            // Raising Enabled only on a real change keeps a recalculation from spreading to
            // children whose parent did not change.
            if(enabledPrev != enabled)
                OnPropertyChanged("Enabled"); 
        } 


        #endregion

        #region Protected

        /// <summary>
        /// Copying the delegate to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
