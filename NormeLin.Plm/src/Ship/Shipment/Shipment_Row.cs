/*
 * Wraps one shipment data row, exposing its columns as properties and deriving extra values from
 * them. The workstation name and type come from the owning table's workstation table. The delivery
 * address comes from the address table, or is built from the project's customer. The company name
 * comes from several fallbacks, and weights can be scaled by coefficients. Changes to status,
 * check code or address rebuild the cached source and destination locations and raise change
 * notices for derived properties. Check recomputes the check code from detail rows, optionally
 * summing their weights and putting over-quantity details on hold, and UpdateWeight applies weight
 * deltas clamped at zero.
 */
using Core = ValvoNia;
using Data = NormeLin;
namespace NormeLin.Plm.Ship.Shipment
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using ValvoNia.Base;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using Math = System.Math;
    using WsType = ValvoNia.Base.WorkstationType.WsType;
    using NormeLin;
    using NormeLin.Base.Address;
    using NormeLin.Base.Customer;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Ship.Commons;
    using NormeLin.Plm.Ship.ShipmentComponentView;
    using NormeLin.Plm.Ship.ShipmentDet;
    using NormeLin.Plm.Ws;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;

    [DebuggerDisplay("SHP_ID={this.SHP_ID}, SHP_NAM={this.SHP_NAM}, CAR_ID={this.CAR_ID}, COM_ID={this.COM_ID}, WS_ID={this.WS_ID}")]
    public class Shipment_Row :
        Row,
        IReadOnlyPropertyObject,
        IWeightCheckable,
        SOLVEVAN_LateLoading
    {
        #region PrivateMember

        /// <summary>
        /// Cached result of BuildShipmentLocation, which reads SUP_ID, SUP_ID_ORG and SHP_SUB_DEST.
        /// It is null until Locations is first read, and OnPropertyChanged rebuilds it when
        /// SHP_STA, SHP_CHK or ADR_ID change.
        /// </summary>
        private ShipmentLocations fShpLocations;
        /// <summary>
        /// Backs INPUT_DONE; it lives only in memory and is not stored in any column of the row.
        /// </summary>
        private Boolean fInputDone;
        /// <summary>
        /// Single flag behind ReadOnlySubContractorInfo, SupIdReadOnly and SupIdOrgReadOnly; while
        /// it is true, SubDestEditable is false.
        /// </summary>
        private Boolean fSupIdVisibiliy;
        /// <summary>
        /// Backs DWG_LIV and ASS_LIV respectively; both are held in memory only and never written
        /// to the row.
        /// </summary>
        private Object fDrawingLivraison;
        private Object fAssemblyLivraison;
        /// <summary>
        /// Filled lazily by AdrRow and reset to null by the ADR_ID setter when the id actually
        /// changes, so the next read resolves the address again.
        /// </summary>
        private Address_Row fAdrRow;             //Don't use AdrRow directly.
        /// <summary>
        /// Filled lazily by WS_NAM; it stays null when the lookup does not find exactly one
        /// workstation row, so the lookup runs again on each later read.
        /// </summary>
        private Object fWorkshopNam;             //Don't use WorkshopNam directly.
        /// <summary>
        /// Filled lazily by WS_TYP as an Int32, with the same retry-on-null behaviour as
        /// fWorkshopNam.
        /// </summary>
        private Object fWorkshopTyp;             //Don't use WorkshopType directly.
        /// <summary>
        /// Filled lazily by the COM_NAM getter from the first of its three sources that yields a
        /// value.
        /// </summary>
        private Object fComName;                 //Don't use ComName directly.
        /// <summary>
        /// Backs DRAWING_LIST; held in memory only.
        /// </summary>
        private String fDrawingList;

        #endregion  

        #region Initialize

        public Shipment_Row(DataRow dtRow) : base(dtRow)
        { }

        public Shipment_Row(DataTable dt) : base(dt)
        { }

        #endregion  

        #region Overrides

        /// <summary>
        /// Runs the base notification first, then reacts to a few columns. A change of status or
        /// check code clears SHP_SUB_DEST when it may not be edited and announces LocationWS. A
        /// change of status, check code or address rebuilds the locations and announces the source,
        /// locations and destination properties.
        /// </summary>
        protected override void OnPropertyChanged(String propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == DBCN.SHP_STA || propertyName == DBCN.SHP_CHK)
            {
                if (!this.SubDestEditable)
                {
                    // A sub-destination only applies while SubDestEditable holds, that is,
                    // SUP_ID_ORG is set, SUP_ID is empty and the subcontractor info is not
                    // read-only; otherwise it is reset to 0.
                    SHP_SUB_DEST = 0;
                }

                this.OnPropertyChanged(DBCN.LocationWS);
            }

            if (propertyName == DBCN.SHP_STA || 
                propertyName == DBCN.SHP_CHK || 
                propertyName == DBCN.ADR_ID)
            {
                // The locations are rebuilt before the notices below are raised, so listeners that
                // read SourceId, Locations or DestinationId see the new values.
                fShpLocations = this.BuildShipmentLocation();

                this.OnPropertyChanged(DBCN.SourceID);
                this.OnPropertyChanged(nameof(Locations));
                this.OnPropertyChanged(DBCN.DestinationID);
            }
        }

        /// <summary>
        /// Zeroes status, check code, both weights, sub-destination and document flag, and takes
        /// the weight type from the global ShpWeightType parameter. SHP_STA is written directly
        /// here, so the SHP_STA_Int copy into SHP_CHK does not happen.
        /// </summary>
        public override void SetDefaultValue()
        {
            SHP_STA              = 0;
            SHP_CHK              = 0;
            SHP_GRS_WGT          = 0;
            SHP_NET_WGT          = 0;
            SHP_TYP_WGT          = (Int32)Core.Base.Param.ShpWeightType;
            SHP_SUB_DEST         = 0;
            SHP_DOC_FLG          = 0;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// 00 The row SHP_ID. 
        /// </summary>
        public Object SHP_ID
        {
            get { return this[DBCN.SHP_ID]; }
            set { this[DBCN.SHP_ID] = value; }
        }

        /// <summary>
        /// 01 COM_ID分散ロケーションでのSHIPMENT
        /// </summary>
        public Object COM_ID
        {
            get { return this[DBCN.COM_ID]; }
            set { this[DBCN.COM_ID] = value; }
        }

        /// <summary>
        /// 02 SHP_NAM
        /// </summary>
        public Object SHP_NAM
        {
            get { return this[DBCN.SHP_NAM]; }
            set { this[DBCN.SHP_NAM] = value; }
        }

        /// <summary>
        /// 03 SHP_STA
        /// </summary>
        public Object SHP_STA
        {
            get { return this[DBCN.SHP_STA]; }
            set { this[DBCN.SHP_STA] = value; }
        }

        /// <summary>
        /// Integer view of SHP_STA; a null or DBNull status reads as 0.
        /// </summary>
        public Int32 SHP_STA_Int
        {
            get
            {
                if (this[DBCN.SHP_STA] != null && this[DBCN.SHP_STA] != System.DBNull.Value)
                {
                    return Convert.ToInt32(this[DBCN.SHP_STA]);
                }

                return 0;
            }
            set
            {
                this[DBCN.SHP_STA] = value;
                // The setter keeps the check code equal to the status, so setting 1 leaves both
                // SHP_STA and SHP_CHK at 1.
                this.SHP_CHK = this.SHP_STA_Int;
            }
        }

        /// <summary>
        /// Returns PackageStatus.Pending when the column is absent from the loaded table or the value
        /// does not convert.
        /// </summary>
        public PackageStatus ShipmentStatus
        {
            get
            {
                if (this.ContainProperty(DBCN.SHP_STA))
                {
                    // The value is converted with Pending as the fallback when it cannot be mapped
                    // to a PackageStatus.
                    return this.SHP_STA.ToEnumType<PackageStatus>(PackageStatus.Pending);
                }

                return PackageStatus.Pending;
            }
        }

        /// <summary>
        /// 04 Shipment種別
        /// </summary>
        public Object SHP_TYP
        {
            get { return this[DBCN.SHP_TYP]; }
            set { this[DBCN.SHP_TYP] = value; }
        }

        /// <summary>
        /// 05 Shipment準備完了日時
        /// </summary>
        public Object SHP_DAT_PREP
        {
            get { return this[DBCN.SHP_DAT_PREP]; }
            set { this[DBCN.SHP_DAT_PREP] = value; }
        }

        /// <summary>
        /// 06 該当SHIPMENTに含まれる重量
        /// </summary>
        public Object SHP_GRS_WGT
        {
            get { return this[DBCN.SHP_GRS_WGT]; }
            set { this[DBCN.SHP_GRS_WGT] = value; }
        }

        /// <summary>
        /// 07 該当SHIPMENTに含まれる重量（PARTIAL等を考慮した正味重量）
        /// </summary>
        public Object SHP_NET_WGT
        {
            get { return this[DBCN.SHP_NET_WGT]; }
            set { this[DBCN.SHP_NET_WGT] = value; }
        }

        /// <summary>
        /// 08 出荷部署
        /// </summary>
        public Object WS_ID
        {
            get { return this[DBCN.WS_ID]; }
            set { this[DBCN.WS_ID] = value; }
        }

        /// <summary>
        /// Looks up the workstation name in the WsTable of the owning Shipment_Table, using a
        /// filter such as "WS_ID=12" for WS_ID 12. The row must belong to a Shipment_Table, because
        /// the as-cast yields null otherwise and WsTable cannot be read. The result is null when
        /// WS_ID is empty or not exactly one row matches.
        /// </summary>
        public Object WS_NAM
        {
            get
            {
                if (this.fWorkshopNam == null)
                {
                    if (!ObjectExtensions.IsNullOrDbNull(this.WS_ID))
                    {
                        // ToInt32(0) turns a value that cannot be converted into 0, so the filter
                        // then becomes "WS_ID=0".
                        DataRow[] tmpRow = (this.Table as Shipment_Table).WsTable.SelectDataRows(DBCN.WS_ID + '=' + this.WS_ID.ToInt32(0).ToString());
                        if (tmpRow.Length == 1)
                        {
                            // The name is trimmed before caching, so padded database text does not
                            // reach Label.
                            this.fWorkshopNam = Convert.ToString(tmpRow[0][DBCN.WS_NAM]).Trim();
                        }
                    }
                }

                return this.fWorkshopNam;
            }
        }

        /// <summary>
        /// Same lookup as WS_NAM, but it caches the WS_TYP column as an Int32; IsSiteShipment
        /// depends on this value.
        /// </summary>
        public Object WS_TYP
        {
            get
            {
                if (this.fWorkshopTyp == null)
                {
                    if (!CompareFunctions.NullOrDbNull(this.WS_ID))
                    {
                        DataRow[] tmpRow = (this.Table as Shipment_Table).WsTable.SelectDataRows(DBCN.WS_ID + '=' + this.WS_ID.ToInt32(0));
                        if (tmpRow.Length == 1)
                        {
                            this.fWorkshopTyp = Convert.ToInt32(tmpRow[0][DBCN.WS_TYP]);
                        }
                    }
                }

                return this.fWorkshopTyp;
            }
        }

        /// <summary>
        /// 09 配送先
        /// </summary>
        public Object ADR_ID
        {
            get
            {
                return this[DBCN.ADR_ID];
            }
            set
            {
                // Old and new values are compared as integers, with null, DBNull and text that
                // cannot be converted all mapping to -1. Setting 5 over "5" therefore writes
                // nothing and keeps the cached address row.
                if (this[DBCN.ADR_ID].ToInt32(-1) != value.ToInt32(-1))
                {
                    this[DBCN.ADR_ID] = value;
                    // Only a real change of id drops the cached address; AdrRow then resolves it
                    // again on the next read.
                    this.fAdrRow = null;             //When AdrID is changed, set adrRow to null
                }
            }
        }

        /// <summary>
        /// 10 取引先
        /// </summary>
        public Object CON_ID
        {
            get 
            {
                return this[DBCN.CON_ID]; 
            }
            set 
            {
                // Both sides default to 0, so writing 0 over DBNull, or DBNull over 0, counts as
                // no change and leaves the column as it was.
                if (this[DBCN.CON_ID].ToInt32(0) != value.ToInt32(0))
                {
                    this[DBCN.CON_ID] = value;
                }
            }
        }

        /// <summary>
        /// 11 外注先
        /// </summary>
        public Object SUP_ID
        {
            get
            {
                return this[DBCN.SUP_ID];
            }
            set
            {
                // Same integer comparison as CON_ID; a write happens only when the numeric value
                // differs.
                if (this[DBCN.SUP_ID].ToInt32(0) != value.ToInt32(0)) 
                {
                    this[DBCN.SUP_ID] = value;
                }
            }
        }

        /// <summary>
        /// 12 外部発送元ID
        /// </summary>
        public Object SUP_ID_ORG
        {
            get
            {
                return base.GetPropertyValue(DBCN.SUP_ID_ORG);
            }
            set
            {
                base.SetPropertyValue(value, DBCN.SUP_ID_ORG);
            }
        }

        /// <summary>
        /// 13
        /// </summary>
        public bool SupIdReadOnly
        {
            // Both read-only properties return the same flag that ReadOnlySubContractorInfo sets.
            get { return this.fSupIdVisibiliy; }
        }

        /// <summary>
        /// 14
        /// </summary>
        public bool SupIdOrgReadOnly
        {
            get { return this.fSupIdVisibiliy; }
        }

        public bool SubDestEditable
        {
            get
            {
                // True only when SUP_ID_ORG has a value, SUP_ID is empty and the flag is false.
                // This is the same SUP_ID/SUP_ID_ORG combination in which BuildShipmentLocation
                // consults SHP_SUB_DEST.
                return !this.SUP_ID_ORG.IsNullOrDbNull() && this.SUP_ID.IsNullOrDbNull() && !this.fSupIdVisibiliy;
            }
        }

        /// <summary>
        /// 15 外部への直接顧客納品
        /// </summary>
        public Object SHP_SUB_DEST
        {
            get
            {
                return base.GetPropertyValue(DBCN.SHP_SUB_DEST);
            }
            set
            {
                base.SetPropertyValue(value, DBCN.SHP_SUB_DEST);
            }
        }

        /// <summary>
        /// 16
        /// </summary>
        public Object SUP_NAM
        {
            get { return this[DBCN.SUP_NAM]; }
            set { this[DBCN.SUP_NAM] = value; }
        }

        public Object AddressRowID
        {
            // Read through AdrRow, so the id may come from the shipment's own address, from the
            // customer's address columns, or from the placeholder row.
            get { return this.AdrRow.ADR_ID; }
        }

        /// <summary>
        /// 旧車両
        /// </summary>
        public Object CAD_NAM
        {
            get { return this[DBCN.CAD_NAM]; }
            set { this[DBCN.CAD_NAM] = value; }
        }

        /// <summary>
        /// SHP_CMT1
        /// </summary>
        public Object SHP_CMT1
        {
            get { return this[DBCN.SHP_CMT1]; }
            set { this[DBCN.SHP_CMT1] = value; }
        }

        /// <summary>
        /// SHP_CMT2
        /// </summary>
        public Object SHP_CMT2
        {
            get { return this[DBCN.SHP_CMT2]; }
            set { this[DBCN.SHP_CMT2] = value; }
        }

        /// <summary>
        /// SHP_CMT3
        /// </summary>
        public Object SHP_CMT3
        {
            get { return this[DBCN.SHP_CMT3]; }
            set { this[DBCN.SHP_CMT3] = value; }
        }

        /// <summary>
        /// SHP_CHK
        /// </summary>
        public Object SHP_CHK
        {
            get { return this[DBCN.SHP_CHK]; }
            set { this[DBCN.SHP_CHK] = value; }
        }

        /// <summary>
        /// SHP_XMLL
        /// </summary>
        public Object SHP_XML
        {
            get { return this[DBCN.SHP_XML]; }
            set { this[DBCN.SHP_XML] = value; }
        }

        /// <summary>
        /// CAR_ID
        /// </summary>
        public Object CAR_ID
        {
            get { return this[DBCN.CAR_ID]; }
            set { this[DBCN.CAR_ID] = value; }
        }

        /// <summary>
        /// CAR_NAM
        /// </summary>
        public Object CAR_NAM
        {
            get { return this[DBCN.CAR_NAM]; }
            set { this[DBCN.CAR_NAM] = value; }
        }

        /// <summary>
        /// CLI_ID
        /// </summary>
        public Object CLI_ID
        {
            get { return this[DBCN.CLI_ID]; }
            set { this[DBCN.CLI_ID] = value; }
        }

        /// <summary>
        /// CLI_NAM
        /// </summary>
        public Object CLI_NAM
        {
            get { return this[DBCN.CLI_NAM]; }
            set { this[DBCN.CLI_NAM] = value; }
        }

        /// <summary>
        /// 41 ADR_AD1
        /// </summary>
        public Object ADR_AD1
        {
            // Every address getter from here down reads AdrRow, so each returns the same resolved
            // or fallback row and none is stored on the shipment itself.
            get { return this.AdrRow.ADR_AD1; }
        }

        /// <summary>
        /// 42 ADR_AD2
        /// </summary>
        public Object ADR_AD2
        {
            get { return this.AdrRow.ADR_AD2; }
        }

        /// <summary>
        /// 43 ADR_CIT
        /// </summary>
        public Object ADR_CIT
        {
            get { return this.AdrRow.ADR_CIT;  }
        }

        /// <summary>
        /// 44 ADR_ZIP
        /// </summary>
        public Object ADR_ZIP
        {
            get { return this.AdrRow.ADR_ZIP; }
        }

        /// <summary>
        /// 45 ADR_STA
        /// </summary>
        public Object ADR_STA
        {
            get { return this.AdrRow.ADR_STA; }
        }

        /// <summary>
        /// 46 ADR_CNT
        /// </summary>
        public Object ADR_CNT
        {
            get { return this.AdrRow.ADR_CNT; }
        }

        /// <summary>
        /// 47 ADR_EML
        /// </summary>
        public Object ADR_EML
        {
            get { return this.AdrRow.ADR_EML; }
        }

        /// <summary>
        /// 48 ADR_TEL
        /// </summary>
        public Object ADR_TEL
        {
            get { return this.AdrRow.ADR_TEL; }
        }

        /// <summary>
        /// 49 ADR_FAX
        /// </summary>
        public Object ADR_FAX
        {
            get { return this.AdrRow.ADR_FAX; }
        }

        /// <summary>
        /// 50 CTY_ID
        /// </summary>
        public Object CTY_ID
        {
            get { return this.AdrRow.CTY_ID; }
        }

        /// <summary>
        /// 51 仕事単位の図面上のカスタマ納期
        /// </summary>
        public Object DWG_LIV
        {
            // This value and ASS_LIV are held in memory only, and are not read from or written to
            // the row.
            get { return this.fDrawingLivraison; }
            set { this.fDrawingLivraison = value; }
        }

        /// <summary>
        /// 52 仕事単位の手配上のカスタマ納期
        /// </summary>
        public Object ASS_LIV
        {
            get { return this.fAssemblyLivraison; }
            set { this.fAssemblyLivraison = value; }
        }

        /// <summary>
        /// 53
        /// </summary>
        public String DRAWING_LIST
        {
            get { return this.fDrawingList; }
            set { this.fDrawingList = value; }
        }

        /// <summary>
        /// 65 PKG_ID
        /// </summary>
        public Object PKG_ID
        {
            get { return this[DBCN.PKG_ID]; }
            set { this[DBCN.PKG_ID] = value; }
        }

        /// <summary>
        /// 66 SHP_CAT_ID
        /// </summary>
        public Object SHP_CAT_ID
        {
            get { return this[DBCN.SHP_CAT_ID]; }
            set { this[DBCN.SHP_CAT_ID] = value; }
        }

        /// <summary>
        /// 50 SHP_DOC_FLG
        /// </summary>
        public Object SHP_DOC_FLG
        {
            get { return this[DBCN.SHP_DOC_FLG]; }
            set { this[DBCN.SHP_DOC_FLG] = value; }
        }

        /// <summary>
        /// 51 SHP_TYPE_WEIGHT
        /// </summary>
        public Object SHP_TYP_WGT
        {
            get { return this[DBCN.SHP_TYP_WGT]; }
            set { this[DBCN.SHP_TYP_WGT] = value; }
        }

        /// <summary>
        /// 52 出荷予定日程 SHP_DEP_FCAST
        /// </summary>
        public Object SHP_DEP_FCAST
        {
            get { return this[DBCN.SHP_DEP_FCAST]; }
            set { this[DBCN.SHP_DEP_FCAST] = value; }
        }

        /// <summary>
        /// 55 顧客添付書類
        /// </summary>
        public Object SHP_INFO
        {
            get { return base.GetPropertyValue(DBCN.SHP_INFO); }
            set { base.SetPropertyValue(value, DBCN.SHP_INFO); }
        }

        /// <summary>
        /// 57 COM_NAM
        /// </summary>
        public Object COM_NAM
        {
            get
            {
                // Tries three sources in order. The first is the COM_NAM column, then the
                // PROJ_COM_NAM column, and then a project lookup by COM_ID through
                // Project_Factory. Each source is used only when the column exists and is not null
                // or DBNull.
                if (fComName == null)
                {
                    if (base.ContainProperty(DBCN.COM_NAM) && !this[DBCN.COM_NAM].IsNullOrDbNull())
                    {
                        this.fComName = this[DBCN.COM_NAM];
                    }
                }
                if (fComName == null)
                {
                    if (base.ContainProperty(DBCN.PROJ_COM_NAM) && !this[DBCN.PROJ_COM_NAM].IsNullOrDbNull())
                    {
                        this.fComName = this[DBCN.PROJ_COM_NAM];
                    }
                }
                if (fComName == null)
                {
                    if (!CompareFunctions.NullOrDbNull(this.COM_ID))
                    {
                        // GetFirst may return null when no project has that id; in that case
                        // fComName stays null and the lookup runs again on the next read.
                        Project_Row r = Project_Factory.GetById(Convert.ToInt32(this[DBCN.COM_ID])).GetFirst();

                        if (r != null)
                        {
                            this.fComName = r.COM_NAM;
                        }
                    }
                }

                return this.fComName;
            }

            set
            {
                this[DBCN.COM_NAM] = value;
            }
        }

        /// <summary>
        /// 58 DWG_LIV_LOC
        /// </summary>
        public Object DWG_LIV_LOC
        {
            get { return (base.ContainProperty(DBCN.DWG_LIV_LOC)) ? this[DBCN.DWG_LIV_LOC] : null; }
        }

        /// <summary>
        /// 59 ASS_LIV_LOC
        /// </summary>
        public Object ASS_LIV_LOC
        {
            get { return (base.ContainProperty(DBCN.ASS_LIV_LOC)) ? this[DBCN.ASS_LIV_LOC] : null; }
        }

        /// <summary>
        /// 60 COM_SHP_WEIGHT_COEF
        /// </summary>
        public Object COM_SHP_WEIGHT_COEF
        {
            get
            {
                // Returns 0 when the column is not in the loaded table. When the column exists but
                // is null, it returns the global ShpWeightCoef parameter; otherwise it returns the
                // column value.
                return
                    (base.ContainProperty(DBCN.COM_SHP_WEIGHT_COEF)) ?
                        this[DBCN.COM_SHP_WEIGHT_COEF].IsNullOrDbNull() ?
                            Core.Base.Param.ShpWeightCoef : this[DBCN.COM_SHP_WEIGHT_COEF] : 0;
            }
        }

        /// <summary>
        /// 61 COM_SHP_AREA_COEF
        /// </summary>
        public Object COM_SHP_AREA_COEF
        {
            get
            {
                // Same pattern as the weight coefficient, but a missing column yields 100 and a
                // null value yields the global ShpAreaCoef parameter.
                return
                    (base.ContainProperty(DBCN.COM_SHP_AREA_COEF)) ?
                        CompareFunctions.NullOrDbNull(this[DBCN.COM_SHP_AREA_COEF]) ?
                            Core.Base.Param.ShpAreaCoef : this[DBCN.COM_SHP_AREA_COEF] : 100;
            }
        }

        /// <summary>
        /// 62 SHP_NET_WGT_COEFF
        /// </summary>
        public Object SHP_NET_WGT_COEFF
        {
            // Coefficient is a percentage: net 250 with coefficient 80 gives 250 * 80 / 100 = 200.
            // A missing column returns 0.
            get { return (base.ContainProperty(DBCN.SHP_NET_WGT_COEFF)) ? (Object)((this.SHP_NET_WGT.ToDouble(0) * this.COM_SHP_WEIGHT_COEF.ToDouble(0)) / 100) : 0; }
        }

        /// <summary>
        /// 63 SHP_GRS_WGT_COEFF
        /// </summary>
        public Object SHP_GRS_WGT_COEFF
        {
            // Gross counterpart of the net formula: gross 500 with coefficient 120 gives 500 * 120
            // / 100 = 600. The result depends only on whether the SHP_GRS_WGT_COEFF column exists,
            // not on its contents.
            get { return (base.ContainProperty(DBCN.SHP_GRS_WGT_COEFF)) ? (Object)((this.SHP_GRS_WGT.ToDouble(0) * this.COM_SHP_WEIGHT_COEF.ToDouble(0)) / 100) : 0; }
        }

        /// <summary>
        /// 64 Project's company ID
        /// </summary>
        public Object PROJECT_COM_ID
        {
            get { return (base.ContainProperty(DBCN.PROJ_COM_ID)) ? this[DBCN.PROJ_COM_ID] : null; }
        }

        /// <summary>
        /// 65 COM_NAM
        /// </summary>
        public Object PROJECT_COM_NAM
        {
            get { return (base.ContainProperty(DBCN.PROJ_COM_NAM)) ? this[DBCN.PROJ_COM_NAM] : null; }
            // The setter silently ignores the value when the PROJ_COM_NAM column is not in the
            // loaded table.
            set { if (base.ContainProperty(DBCN.PROJ_COM_NAM)) { this[DBCN.PROJ_COM_NAM] = value; } }
        }        

        /// <summary>
        /// 73 DWG_ID
        /// </summary>
        public Object DWG_ID
        {
            get { return (base.ContainProperty(DBCN.DWG_ID)) ? this[DBCN.DWG_ID] : null; }
        }

        /// <summary>
        /// 85 DWG_NAM
        /// </summary>
        public Object DWG_NAM
        {
            get
            {
                return (base.ContainProperty(DBCN.DWG_NAM)) ? this[DBCN.DWG_NAM] : null;
            }
        }

        public String Label
        {
            get
            {
                // The label is the shipment name, followed by the workstation name in parentheses
                // when WS_NAM resolves; for example, "S-01" with workstation "Main" gives "S-01
                // (Main)".
                String label = Convert.ToString(this.SHP_NAM);

                if (this.WS_NAM != null)
                {
                    label += String.Format(" ({0})", this.WS_NAM);
                }

                return label;
            }
        }

        public CheckState INPUT_DONE
        {
            get
            {
                // Maps the flag to a check state; on setting, any state other than Checked,
                // including Indeterminate, stores false.
                if (!this.fInputDone)
                    return CheckState.Unchecked;

                return CheckState.Checked;
            }
            set
            {
                this.fInputDone = value == CheckState.Checked;
                // NotifyPropertyChanged is used here rather than OnPropertyChanged, so the
                // location handling in the override is not involved.
                this.NotifyPropertyChanged(nameof(INPUT_DONE));
            }
        }

        public Boolean ReadOnlySubContractorInfo
        {
            get { return this.fSupIdVisibiliy; }
            set
            {
                // Acts only on a real change, and then announces the flag and the three properties
                // derived from it.
                if (this.fSupIdVisibiliy != value)
                {
                    this.fSupIdVisibiliy = value;

                    this.OnPropertyChanged(nameof(ReadOnlySubContractorInfo));
                    this.OnPropertyChanged(nameof(SupIdReadOnly));
                    this.OnPropertyChanged(nameof(SupIdOrgReadOnly));
                    this.OnPropertyChanged(nameof(SubDestEditable));
                }
            }
        }

        #endregion

        #region Address

        /// <summary>
        /// Get the first row of Address table which is related with the shipment. 
        /// </summary>
        private Address_Row AdrRow
        {
            // Resolves the address in three stages. First it looks up ADR_ID in the owning table's
            // address table. If that fails, it builds a row from the customer of the project named
            // by COM_ID. As a last resort it uses a placeholder row, which is also used when the
            // row is not in a Shipment_Table. The result is cached in fAdrRow.
            get
            {
                if (this.fAdrRow == null)
                {
                    Shipment_Table sDt = this.Table as Shipment_Table;

                    if (sDt != null)
                    {
                        #region Get adrRow By ADR_ID

                        // An empty or unconvertible ADR_ID is searched as key 0.
                        fAdrRow = sDt.AddressTable.FindPrimaryKey(this[DBCN.ADR_ID].ToInt32(0));

                        if (CompareFunctions.NullOrDbNull(fAdrRow))
                        {
                            // The fallback follows shipment COM_ID to the project row, then the
                            // project's CLI_ID to the customer row; every step must find a row, or
                            // the chain stops.
                            Project_Row comRow = sDt.ProjectTable.FindPrimaryKey(this.COM_ID.ToInt32(0));

                            if (!CompareFunctions.NullOrDbNull(comRow))
                            {

                                if (!CompareFunctions.NullOrDbNull(comRow.CLI_ID))
                                {
                                    Customer_Row cliRow = sDt.CustomerTable.FindPrimaryKey(comRow.CLI_ID.ToInt32(0));
                                    if (!CompareFunctions.NullOrDbNull(cliRow))
                                    {
                                        #region Insert cliRow's value to non-readonly adrRow

                                        // The ADR_ID column is made writable so the customer's
                                        // address id can be copied into the new row. The change
                                        // stays on the shared address table afterwards.
                                        sDt.AddressTable.GetTable().Columns[DBCN.ADR_ID].ReadOnly = false;

                                        fAdrRow = new Address_Row(sDt.AddressTable.GetTable());

                                        //Company infomation
                                        fAdrRow.ADR_AD1 = cliRow[DBCN.ADR_AD1];
                                        fAdrRow.ADR_AD2 = cliRow[DBCN.ADR_AD2];
                                        // Copying the customer's ADR_ID means AddressRowID reports
                                        // that id for a shipment that has no address of its own.
                                        fAdrRow.ADR_ID = cliRow[DBCN.ADR_ID];
                                        fAdrRow.ADR_EML = cliRow[DBCN.ADR_EML];
                                        fAdrRow.ADR_CIT = cliRow[DBCN.ADR_CIT];
                                        fAdrRow.ADR_CNT = cliRow[DBCN.ADR_CNT];
                                        fAdrRow.ADR_ZIP = cliRow[DBCN.ADR_ZIP];
                                        fAdrRow.ADR_STA = cliRow[DBCN.ADR_STA];
                                        fAdrRow.ADR_TEL = cliRow[DBCN.ADR_TEL];
                                        fAdrRow.CTY_ID = cliRow[DBCN.CTY_ID];
                                        fAdrRow.ADR_FAX = cliRow[DBCN.ADR_FAX];

                                        #endregion

                                    }
                                }
                            }
                        }

                        #endregion

                    }

                    // The final fallback takes its schema from Address_Factory.GetById(-1); the
                    // row is created with new, so AdrRow does not return null.
                    if (fAdrRow.IsNullOrDbNull())
                    {
                        fAdrRow = new Address_Row(Address_Factory.GetById(-1).GetTable());
                    }
                }

                return fAdrRow;
            }
        }

        #endregion

        #region ILocation Member

        public Int32 SourceId
        {
            // Both ids read the lazily built Locations and convert each end point with
            // GetInternalId.
            get { return this.Locations.Source.GetInternalId(); }
        }

        public Int32 DestinationId
        {
            get { return this.Locations.Destination.GetInternalId(); }
        }

        public ShipmentLocations Locations
        {
            get
            {
                if (this.fShpLocations == null)
                {
                    this.fShpLocations = this.BuildShipmentLocation();
                }

                return this.fShpLocations;
            }
        }

        #endregion

        #region IWeightCheckable Member

        /// <summary>
        /// Recomputes the check code, and in Inner mode also the weights, from the detail rows. Any
        /// exception inside the try is caught and discarded. The assignments to the weights and
        /// SHP_CHK at its end run only when nothing throws before them.
        /// </summary>
        public void Check(Boolean force = false, PackageCheckingType chkType = 0, Data.Plm.Ship.ShipmentDet.ShipmentDet_Row[] shipmentDetRows = null, Boolean getChildChk = false, Boolean skipQuantityCheck = false)
        {
            // A shipment already Validated or ManuallyValidated is left untouched unless force is
            // true.
            if (this.SHP_CHK.ToInt32(0) == (int)PackageStatus.Validated && !force)
                return;

            if (this.SHP_CHK.ToInt32(0) == (int)PackageStatus.ManuallyValidated && !force)
                return;

            // Forcing restarts from Pending, so the loop below starts from that code rather than
            // the old one.
            if (force)
                this.SHP_CHK = (int)PackageStatus.Pending;

            PackageStatus tmpChk = (PackageStatus)this.SHP_CHK.ToInt32(0);
    
            try
            {
                Boolean tmpCheckExceed          = false;

                //Calculated weight of current shipment
                Double? sumNetWeight = null, sumGrossWeight = null;
                // Only Inner mode starts the sums at 0. In other modes they stay null, so the
                // stored weights are not overwritten.
                if (chkType == PackageCheckingType.Inner)
                {
                    if (sumGrossWeight == null)
                        sumGrossWeight = 0;

                    if (sumNetWeight == null)
                        sumNetWeight = 0;
                }

                #region Get checking code from detail rows

                // When the caller passes no details, they are loaded by shipment id; an empty
                // SHP_ID loads with id 0.
                if (shipmentDetRows == null)
                    shipmentDetRows = ShipmentDet_Factory.GetByShpIdWithPartWeight(this.SHP_ID.ToInt32(0)).ToArray();

                if (shipmentDetRows != null)
                {
                    if (shipmentDetRows.Length > 0)
                    {
                        foreach (ShipmentDet_Row det in shipmentDetRows)
                        {
                            if (getChildChk)
                            {
                                if (det.SHP_DET_CHK.ToInt32(0) > 0)
                                {
                                    // With getChildChk, the highest positive detail code wins by
                                    // numeric value: a shipment at 1 with details at 2 and 4 ends
                                    // at 4.
                                    if ((int)tmpChk < det.SHP_DET_CHK.ToInt32(0))
                                    {
                                        tmpChk = (PackageStatus)det.SHP_DET_CHK.ToInt32(0);
                                    }
                                }
                            }

                            if (chkType == PackageCheckingType.Inner)
                            {
                                //Calculate weight for each detail
                                Double? tmpGrsWeight    = sumGrossWeight;
                                Double _tmpGrsWeight    = det.SHP_DET_QTY.ToInt32(0) * det.PDS.ToDouble(0);
                                // Gross weight adds quantity times PDS for each detail: details
                                // with 3 x 2.5 and 2 x 4 give 7.5 + 8 = 15.5. Net weight is summed
                                // the same way using PDS_NET.
                                sumGrossWeight          = tmpGrsWeight == null ? (Double?)null : tmpGrsWeight.GetValueOrDefault() + _tmpGrsWeight;

                                Double? tmpNetWeight    = sumNetWeight;
                                Double _tmpNetWeight    = det.SHP_DET_QTY.ToInt32(0) * det.PDS_NET.ToDouble(0);
                                sumNetWeight            = tmpNetWeight == null ? (Double?)null : tmpNetWeight.GetValueOrDefault() + _tmpNetWeight;

                                if (!skipQuantityCheck)
                                {
                                    // The allowed quantity is GetQuantityMajo() when PCE_MAJO is
                                    // positive, otherwise QTY; a detail that is a package is never
                                    // flagged.
                                    Int32 tmp = det.PCE_MAJO.ToInt32(0) > 0 ? det.GetQuantityMajo() : det.QTY.ToInt32(0);
                                    if (det.SHP_DET_QTY.ToInt32(0) > tmp && !det.IsPackage())
                                    {
                                        // The detail row itself is marked OnHold, and this also
                                        // makes the whole shipment go on hold below.
                                        det.SHP_DET_CHK = (int)PackageStatus.OnHold;
                                        tmpCheckExceed = true;
                                    }
                                }
                            }
                            else if (!tmpCheckExceed)
                            {
                                // Outside Inner mode nothing is recalculated; the loop only
                                // detects a detail already marked OnHold.
                                tmpCheckExceed = det.SHP_DET_CHK.ToInt32(0) == (int)PackageStatus.OnHold;
                            }

                            // Outside Inner mode the loop stops at the first on-hold detail; in
                            // Inner mode every detail is summed and checked.
                            if (tmpCheckExceed && chkType != PackageCheckingType.Inner)
                                break;
                        }
                    }
                }

                #endregion

                // OnHold is set or cleared as a bit, so the other bits of the check code are kept.
                if (tmpCheckExceed)
                    tmpChk = tmpChk | PackageStatus.OnHold;
                else
                    tmpChk = tmpChk & ~PackageStatus.OnHold;

                // The sums are non-null only in Inner mode, so other modes leave both stored
                // weights as they were.
                if (sumGrossWeight != null)
                    this.SHP_GRS_WGT = sumGrossWeight;

                if (sumNetWeight != null)
                    this.SHP_NET_WGT = sumNetWeight;

                this.SHP_CHK = (Int32)tmpChk;

            }
            catch
            { }
        }

        /// <summary>
        /// Check if the shipment is valid. return true if there's a problem.
        /// </summary>
        /// <returns></returns>
        public Boolean IsInvalid()
        {
            // Returns true when any of the MissingType1, MissingType2, MissingType3 or OnHold bits
            // is present in the check code; an empty code reads as 0.
            int chk = this.SHP_CHK.ToInt32(0);
            PackageStatus pkgStatus = (PackageStatus)chk;

            if(pkgStatus.HasFlag(PackageStatus.MissingType1))
                return true;

            if (pkgStatus.HasFlag(PackageStatus.MissingType2))
                return true;

            if (pkgStatus.HasFlag(PackageStatus.MissingType3))
                return true;

            return (pkgStatus.HasFlag(PackageStatus.OnHold));
        }

        /// <summary>
        /// Check if the weight is null. (0 is null).
        /// </summary>
        /// <returns></returns>
        public Boolean IsWeightNull()
        {
            // Only the net weight is tested; a null or unconvertible value reads as 0 and counts
            // as no weight, whatever the gross weight is.
            if (this.SHP_NET_WGT.ToDouble(0) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Return if a shipment is site shipment.
        /// </summary>
        /// <returns></returns>
        public Boolean IsSiteShipment()
        {
            // WS_TYP defaults to -1 here when no workstation type was found.
            return (this.WS_TYP.ToInt32(-1) == (Int32)WsType.Site);
        }

        /// <summary>
        /// Not null, not prepared.
        /// </summary>
        /// <returns></returns>
        public Boolean IsPendingOrPrepared()
        {
            // Compares the raw integer status, so only the values 0 and 256 return true.
            return (SHP_STA_Int == 0 || SHP_STA_Int == 256);
        }

        public Boolean IsPreparedOrChecked()
        {
            // True only for raw status values 1 and 256.
            return (SHP_STA_Int == 1 || SHP_STA_Int == 256);
        }

        public Boolean IsEditable()
        {
            // True for raw status values 0, 1 and 256, which covers both of the sets above.
            return (SHP_STA_Int == 0 || SHP_STA_Int == 256 || SHP_STA_Int == 1);
        }

        #endregion

        #region IDrawingIndex Member

        /// <summary>
        /// Adds signed deltas to the stored weights, reading missing values as 0.
        /// </summary>
        public void UpdateWeight(Double grsWgtDelta, Double netWgtDelta)
        {
            Double netWeight  = 0;
            Double grsWeight  = this.SHP_GRS_WGT.ToDouble(0) + grsWgtDelta;

            netWeight = this.SHP_NET_WGT.ToDouble(0) + netWgtDelta;

            // Results below 1e-10, including negatives, become 0, which also clears rounding
            // residue: net 5 with delta -4.99999999999 gives about 1e-11 and is stored as 0.
            if (grsWeight < 0 || grsWeight < Math.Pow(10, -10))
                grsWeight = 0;

            if (netWeight < 0 || netWeight < Math.Pow(10, -10))
                netWeight = 0;

            this.SHP_GRS_WGT = grsWeight;
            this.SHP_NET_WGT = netWeight;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Chooses the route from which of SUP_ID and SUP_ID_ORG are set. SUP_ID alone gives
        /// workshop to subcontractor. Both give SUP_ID_ORG to SUP_ID. SUP_ID_ORG alone goes to the
        /// workshop when SHP_SUB_DEST is true, otherwise to the customer. With neither set, Default
        /// is returned.
        /// </summary>
        private ShipmentLocations BuildShipmentLocation()
        {
            if (!this.SUP_ID.IsNullOrDbNull() && this.SUP_ID_ORG.IsNullOrDbNull())
            {
                return ShipmentLocations.BuildWorkshopToSubContractor(this.SUP_ID.ToInt32(0));
            }
            else if (!this.SUP_ID.IsNullOrDbNull() && !this.SUP_ID_ORG.IsNullOrDbNull())
            {
                return ShipmentLocations.BuildSubContractorToSubContractor(this.SUP_ID_ORG.ToInt32(0), this.SUP_ID.ToInt32(0));
            }
            else if (this.SUP_ID.IsNullOrDbNull() && !this.SUP_ID_ORG.IsNullOrDbNull())
            {
                // A null or unconvertible SHP_SUB_DEST counts as false, so the shipment is routed
                // to the customer.
                if (this.SHP_SUB_DEST.ToBoolean(false))
                {
                    return ShipmentLocations.BuildSubContractorToWorkshop(this.SUP_ID_ORG.ToInt32(0));
                }
                else
                {
                    return ShipmentLocations.BuildSubContractorToCustomer(this.SUP_ID_ORG.ToInt32(0));
                }
            }
            else
            {
                return ShipmentLocations.Default;
            }
        }

        #endregion Private Methods

        #region Misc

        public Boolean IsReadOnlyProperty(String PropertyName)
        {
            // The name is upper-cased before matching, so "sup_id" is handled like "SUP_ID".
            if ("SUP_ID, SUP_ID_ORG, SHP_SUB_DEST".Contains(PropertyName.ToUpperInvariant()))
            {
                //Property is readonly when SUB_ID is null ,Means this shipment is comes from/delivery to not-sub shipment
                if (this.SUP_ID == DBNull.Value || SUP_ID_ORG == DBNull.Value)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Check if the pacakge can be deleted
        /// Return flase when the package status "Check" or "Prepared".
        /// </summary>
        /// <returns></returns>
        public Boolean CanDeleteObject()
        {
            // Uses ShipmentStatus, so a status that is missing or cannot be converted reads as
            // Pending and the shipment can be deleted.
            if (this.ShipmentStatus == PackageStatus.Prepared || this.ShipmentStatus == PackageStatus.Checked)
                return false;
            else
                return true;
        }

        #endregion

        #region SOLVEVAN_LateLoading

        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                // A new list is built on every read; it names COM_NAM, WS_NAM and WS_TYP, the
                // three values whose getters fill caches lazily.
                return new List<LateLoadingInfo>()
                {
                    new LateLoadingInfo()
                    {
                        ColumnName = DBCN.COM_NAM
                    },
                    new LateLoadingInfo()
                    {
                        ColumnName = DBCN.WS_NAM
                    },
                    new LateLoadingInfo()
                    {
                        ColumnName = DBCN.WS_TYP
                    }
                };
            }
        }

        public void UpdateLateLoading()
        {
            foreach (var item in this.LateLoadingInfos)
            {
                // Raises one change notice per late-loading column so that bound views read those
                // values again.
                this.NotifyPropertyChanged(item.ColumnName);
            }
        }

        public String LateLoadingJoinExpression
        {
            get
            {
                // SQL fragment joining T_SHP to T_COM and T_WS with outer joins, filtered to this
                // shipment. The id is inserted as an integer, with 0 when it is empty.
                // WITH(NOLOCK) is the SQL Server hint that reads without taking shared locks, so
                // uncommitted data may be returned.
                return string.Format(
                @" INNER JOIN T_SHP WITH(NOLOCK) ON T_SHP.SHP_ID = SHP_ID
                   LEFT OUTER JOIN T_COM WITH(NOLOCK) ON T_COM.COM_ID = T_SHP.COM_ID
                   LEFT OUTER JOIN T_WS WITH(NOLOCK) ON T_WS.WS_ID = T_SHP.WS_ID
                   WHERE T_SHP.SHP_ID = {0} ", this.SHP_ID.ToInt32(0));
            }
        }

        #endregion
    }
}
