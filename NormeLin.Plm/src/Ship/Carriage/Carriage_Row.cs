#define _GeneratedLateLoading
#define _ReadOnlyPropertyObject
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Versioning;
using System.Xml.Serialization;
using System.Linq.Expressions;
using DevComponents.DotNetBar.Rendering;
using Newtonsoft.Json;
using ValvoNia.Base.Tools;

using Jalvavel.Logic.Objects;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn.Extensions;
using ValvoNia.Cad;
using ZalneBex.Enums;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Vehicle;

namespace NormeLin.Plm.Ship.Carriage
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    using SearchEngine = ValvoNia.Base.Tools.SearchEngine;
    [DebuggerDisplay("CAR_ID={this.CAR_ID}, CAR_NAM={this.CAR_NAM}, VHC_ID={this.VHC_ID}, VHC_CLS_ID={this.VHC_CLS_ID}")]
    public class Carriage_Row : Row
#if _ReadOnlyPropertyObject
        , IReadOnlyPropertyObject
#endif
#if _GeneratedLateLoading
        , SOLVEVAN_LateLoading
#endif
    {
        Vehicle_Row vehicleRow = null;
        VehicleClass.VehicleClass_Row vehicleClassRow = null;
        #region LateLoading
        object lateLoadingCAR_DELAYED;

        public object CAR_DELAYED
        {
            get { return lateLoadingCAR_DELAYED; }
            set { lateLoadingCAR_DELAYED = value; }
        }
        #endregion
        #region Columns
        public object CAR_ID
        {
            get
            {
                return this["CAR_ID"];
            }
            set
            {
                this["CAR_ID"] = value;
            }
        }
        public object CPY_ID
        {
            get
            {
                return this["CPY_ID"];
            }
            set
            {
                this["CPY_ID"] = value;
            }
        }
        public object CAR_CHK
        {
            get
            {
                return this["CAR_CHK"];
            }
            set
            {
                this["CAR_CHK"] = value;
            }
        }
        public object CAR_NAM
        {
            get
            {
                return this["CAR_NAM"];
            }
            set
            {
                this["CAR_NAM"] = value;
            }
        }
        public object CAR_DES
        {
            get
            {
                return this["CAR_DES"];
            }
            set
            {
                this["CAR_DES"] = value;
            }
        }
        public object SHP_CAT_ID
        {
            get
            {
                return this["SHP_CAT_ID"];
            }
            set
            {
                this["SHP_CAT_ID"] = value;
            }
        }
        public object CAR_TYP
        {
            get
            {
                return this["CAR_TYP"];
            }
            set
            {
                this["CAR_TYP"] = value;
            }
        }
        public object CAR_DAT_PREP
        {
            get
            {
                return this["CAR_DAT_PREP"];
            }
            set
            {
                this["CAR_DAT_PREP"] = value;
            }
        }
        public object CAR_STA
        {
            get
            {
                return this["CAR_STA"];
            }
            set
            {
                this["CAR_STA"] = value;
            }
        }
        public int CAR_STA_Int
        {
            get
            {
                if (this["CAR_STA"] != null && this["CAR_STA"] != DBNull.Value)
                    return Convert.ToInt32(this["CAR_STA"]);
                return 0;
            }
            set
            {
                this["CAR_STA"] = value;
            }
        }

        public object VHC_ID
        {
            get
            {
                return this["VHC_ID"];
            }
            set
            {
                this["VHC_ID"] = value;
            }
        }
        public object VHC_CLS_ID
        {
            get
            {
                CheckVehicle();
                object result = DBNull.Value;
                if (vehicleRow != null)
                    result = vehicleRow.VHC_CLS_ID;
                else
                    result = this["VHC_CLS_ID"];
                return result;
            }
            set
            {
                if (vehicleRow == null)
                this["VHC_CLS_ID"] = value;
            }
        }
        public object CAR_DRV
        {
            get
            {
                return this["CAR_DRV"];
            }
            set
            {
                this["CAR_DRV"] = value;
            }
        }
        public object CAR_IMM
        {
            get
            {
                CheckVehicle();
                object result = DBNull.Value;
                if (vehicleRow != null)
                    result = vehicleRow.VHC_IMM;
                else
                    result = this["CAR_IMM"];
                return result;
            }
            set
            {
                if (vehicleRow == null)
                this["CAR_IMM"] = value;
            }
        }
        public object CAR_IMM2
        {
            get
            {
                CheckVehicle();
                object result = DBNull.Value;
                if (vehicleRow != null)
                    result = vehicleRow.VHC_IMM2;
                else
                    result = this["CAR_IMM2"];
                return result;
            }
            set
            {
                if (vehicleRow == null)
                    this["CAR_IMM2"] = value;
            }
        }
        public object CAR_NET_WGT
        {
            get
            {
                return this["CAR_NET_WGT"];
            }
            set
            {
                this["CAR_NET_WGT"] = value;
            }
        }
        public object CAR_GRS_WGT
        {
            get
            {
                return this["CAR_GRS_WGT"];
            }
            set
            {
                this["CAR_GRS_WGT"] = value;
            }
        }
        public object CAR_NET_VOL
        {
            get
            {
                return this["CAR_NET_VOL"];
            }
            set
            {
                this["CAR_NET_VOL"] = value;
            }
        }
        public object CAR_GRS_VOL
        {
            get
            {
                return this["CAR_GRS_VOL"];
            }
            set
            {
                this["CAR_GRS_VOL"] = value;
            }
        }
        public object CAR_NET_LEN
        {
            get
            {
                return this["CAR_NET_LEN"];
            }
            set
            {
                this["CAR_NET_LEN"] = value;
            }
        }
        public object CAR_GRS_LEN
        {
            get
            {
                return this["CAR_GRS_LEN"];
            }
            set
            {
                this["CAR_GRS_LEN"] = value;
            }
        }
        public object CAR_DEP_FCAST
        {
            get
            {
                return this["CAR_DEP_FCAST"];
            }
            set
            {
                this["CAR_DEP_FCAST"] = value;
            }
        }
        public object CAR_DUR_FCAST
        {
            get
            {
                return this["CAR_DUR_FCAST"];
            }
            set
            {
                this["CAR_DUR_FCAST"] = value;
            }
        }
        public object CAR_DEP_REAL
        {
            get
            {
                return this["CAR_DEP_REAL"];
            }
            set
            {
                this["CAR_DEP_REAL"] = value;
            }
        }
        public object CAR_RET_REAL
        {
            get
            {
                return this["CAR_RET_REAL"];
            }
            set
            {
                this["CAR_RET_REAL"] = value;
            }
        }
        public object CAR_DST
        {
            get
            {
                return this["CAR_DST"];
            }
            set
            {
                this["CAR_DST"] = value;
            }
        }
        public object CAR_CMT1
        {
            get
            {
                return this["CAR_CMT1"];
            }
            set
            {
                this["CAR_CMT1"] = value;
            }
        }
        public object CAR_CMT2
        {
            get
            {
                return this["CAR_CMT2"];
            }
            set
            {
                this["CAR_CMT2"] = value;
            }
        }
        public object CAR_CMT3
        {
            get
            {
                return this["CAR_CMT3"];
            }
            set
            {
                this["CAR_CMT3"] = value;
            }
        }
        public object CLI_IDS
        {
            get
            {
                return this["CLI_IDS"];
            }
            set
            {
                this["CLI_IDS"] = value;
            }
        }
        public object COM_IDS
        {
            get
            {
                return this["COM_IDS"];
            }
            set
            {
                this["COM_IDS"] = value;
            }
        }
        public object VHC_CLS_MOD
        {
            get
            {
				CheckVehicleClass();
				object result = DBNull.Value;
                if (vehicleClassRow != null)
                    result = vehicleClassRow.VHC_CLS_MOD;
                return result;
            }
        }
        public object VHC_CLS_WGT
        {
            get
            {
				CheckVehicleClass();
				object result = DBNull.Value;
                if (vehicleClassRow != null)
                    result = vehicleClassRow.VHC_CLS_WGT;
                return result; 
            }
        }
        public object VHC_CLS_LEN
        {
            get
            {
				CheckVehicleClass();
				object result = DBNull.Value;
                if (vehicleClassRow != null)
                    result = vehicleClassRow.VHC_CLS_LEN;
                return result; 
            }
        }
        public object VHC_CLS_VOL
        {
            get 
			{
				CheckVehicleClass();
				object result = DBNull.Value;
                if (vehicleClassRow != null)
                    result = vehicleClassRow.VHC_CLS_VOL;
                return result;
            }
        }
       
        public object CAR_WGT_REAL
        {
            get
            {
                return this["CAR_WGT_REAL"]; 
            }            
            set
            {
                this["CAR_WGT_REAL"] = value;
            }
        }
        public object ADR_ID
        {
            get
            {
                return this["ADR_ID"]; 
            }
            set
            {
                this["ADR_ID"] = value;
            }
        }
        public object ADR_ID_BIL
        {
            get
            {
                return this["ADR_ID_BIL"]; 
            }
            set
            {
                this["ADR_ID_BIL"] = value;
            }
        }
        public object CAR_DOC_FLG
        {
            get
            {
                return this["CAR_DOC_FLG"];
            }            
            set
            {
                this["CAR_DOC_FLG"] = value;
            }
        }
        public object CAR_TRK
        {
            get
            {
                return this["CAR_TRK"];
            }
            set
            {
                this["CAR_TRK"] = value;
            }
        }
        #endregion
        #region Justified
        public void UpdateWeight(double grsWgtDelta, double netWgtDelta, ConnectionMsSql cnxObject = null)
        {   
            double grsWgt = this.CAR_GRS_WGT.ToDouble(0) + grsWgtDelta;
            double netWgt = this.CAR_NET_WGT.ToDouble(0) + netWgtDelta;
            if (grsWgt < 0)
                grsWgt = 0;

            if (netWgt < 0)
                netWgt = 0;

            this.CAR_GRS_WGT = grsWgt;
            this.CAR_NET_WGT = netWgt;
            Check(false, PackageCheckingType.ExceptNetLength, null, cnxObject);
        }
        #endregion
        #region FieldOptional
        public object CAS_STA
        {
            get
            {
				if (ContainProperty("GrouppedCas_Sta"))
					return this["GrouppedCas_Sta"];
				return -1;
            }
        }
        public PackageStatus PackageStatus
        {
            get
            {
                if (ContainProperty("GrouppedCas_Sta"))
                    return CAS_STA.ToEnumType(PackageStatus.Undefined);
                return PackageStatus.Undefined;
            }
        }

        public object CAR_NET_WGT_COEFF
        {
            get
            {
                return this["CAR_NET_WGT_COEFF"];
            }
        }
        public object CAR_GRS_WGT_COEFF
        {
            get
            {
                return this["CAR_GRS_WGT_COEFF"];
            }
        }
        public object CAR_INFO
        {
            get
            {
                return GetPropertyValue("CAR_INFO");
            }
            set
            {
                SetPropertyValue(value, "CAR_INFO");
            }
        }
        public object VHC_NAM
        {
            get
            {
				if (ContainProperty("VHC_NAM"))
					return this["VHC_NAM"];
				return null;
            }
        }
		public object VHC_CLS_NAM
		{
			get
			{
				if (ContainProperty("VHC_CLS_NAM"))
					return this["VHC_CLS_NAM"];
				return null;

			}
		}
		public object VHC_IMM
		{
			get
			{
				if (ContainProperty("VHC_IMM"))
					return this["VHC_IMM"];
				return null;
			}
		}
		public object CLS_WGT
		{
			get
			{
				if (ContainProperty("CLS_WGT"))
					return this["CLS_WGT"];
				return null;

			}
		}
		public object SHP_ID
		{
			get
			{
				return this["SHP_ID"];
			}
			set
			{
				this["SHP_ID"] = value;
			}
		}
		public object DWG_ID
		{
			get
			{
				if (ContainProperty("DWG_ID"))
					return this["DWG_ID"];
				return null;
			}
		}
		public object DWG_NAM
		{
			get
			{
				if (ContainProperty("DWG_NAM"))
					return this["DWG_NAM"];
				return null;
			}
		}
		public object COM_ID
		{
			get
			{
				if (ContainProperty("COM_ID"))
					return this["COM_ID"];
				return null;
			}
		}
		public object COM_NAM
		{
			get
			{
				if (ContainProperty("COM_NAM"))
					return this["COM_NAM"];
				return null;
			}
		}

        #endregion FieldOptional
        public Carriage_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Carriage_Row(DataTable dt)
            : base(dt)
        {
        }
        /// <summary>
        /// Departure signature column of another version, named by ElnoRa.Data.Alridex's
        /// CarriageRowTaskItem among the columns whose change moves the carriage's bar.
        /// </summary>
        public object CAR_DEP_SIG
        {
            get { return this["CAR_DEP_SIG"]; }
            set { this["CAR_DEP_SIG"] = value; }
        }
        /// <summary>
        /// The vehicle row this carriage is related to through the data relation of this name
        /// (CarriageRowTaskItem follows it by name); null where the data set holds no such relation.
        /// </summary>
        public Vehicle_Row Vehicle
        {
            get { return DataRow.GetParentRow(nameof(Vehicle)).ToSpRow() as Vehicle_Row; }
        }
        void CheckVehicle()
        {
            Carriage_Table table = this.Table as Carriage_Table;
            if (table == null || table.VehicleTable == null || ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.VHC_ID)
                || this.VHC_ID.ToInt32(-1) == -1)
            {
                vehicleRow = null;
                return;
            }
			if ( vehicleRow == null || vehicleRow.VHC_ID.ToInt32(-1) != this.VHC_ID.ToInt32(-1))
				vehicleRow = (Vehicle_Row)table.VehicleTable.FindPrimaryKey(this.VHC_ID);
        }
        void CheckVehicleClass()
        {
            Carriage_Table table = this.Table as Carriage_Table;
            if (table == null || table.VehicleClassTable == null || ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.VHC_CLS_ID)
                || this.VHC_CLS_ID.ToInt32(-1) == -1)
            {
                vehicleClassRow = null;
                return;
            }
			if ( vehicleClassRow == null || vehicleClassRow.VHC_CLS_ID.ToInt32(-1) != this.VHC_CLS_ID.ToInt32(-1) )
			{
				vehicleClassRow = (VehicleClass.VehicleClass_Row)table.VehicleClassTable.FindPrimaryKey(this.VHC_CLS_ID);
				if ( vehicleClassRow == null )
				{
					vehicleClassRow = VehicleClass.VehicleClass_Factory.GetById(this.VHC_CLS_ID.ToInt32(0)).GetFirst();
					table.VehicleClassTable.AddRow(vehicleClassRow, false);
				}
			}
        }
        #region Notify
        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="sProp">The s prop.</param>
        protected override void NotifyPropertyChanged(string sProp)
        {
            
            base.NotifyPropertyChanged(sProp);
            if (sProp == "VHC_ID")
            {
                if (!this.VHC_ID.IsNullOrDbNull())
                {
                    this["VHC_NAM"] = DBNull.Value;
                    this["VHC_CLS_NAM"] = DBNull.Value;
                    this["VHC_CLS_MOD"] = DBNull.Value;                    
                }
                NotifyPropertyChanged("VHC_CLS_NAM");
                NotifyPropertyChanged("VHC_CLS_MOD");
                Check();
            }
            else if (sProp == "VHC_CLS_ID")
            {
                NotifyPropertyChanged("CLI_IDS");
                NotifyPropertyChanged("VHC_CLS_WGT");
                NotifyPropertyChanged("COM_IDS");
                NotifyPropertyChanged("VHC_CLS_LEN");
                Check();
            }
			else if (sProp == "COM_IDS")
			{
				Check();
			}
			else if (sProp == "SHP_ID")
			{
				base.NotifyPropertyChanged("CLI_IDS");
				base.NotifyPropertyChanged("COM_IDS");
				base.NotifyPropertyChanged("VHC_CLS_ID");
			}

        }
        #endregion

        #region SetDefaultValue
        /// <summary>
        /// Sets the default values of the carriage fields.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.CAR_STA = 0;
            this.CAR_GRS_WGT = 0;
            this.CAR_NET_WGT = 0;
            this.CAR_GRS_VOL = 0;
            this.CAR_NET_VOL = 0;
            this.CAR_GRS_LEN = 0;
            this.CAR_NET_LEN = 0;
            this.CAR_DST = 0;
            this.CAR_CHK = 0;
            this.CAR_DUR_FCAST = 0;
            this.CAR_DOC_FLG = 0;
            this.CAR_TYP = 0;
        }
        #endregion

        public void Check(bool force = false, PackageCheckingType chkType = PackageCheckingType.ExceptNetLength, Shipment.Shipment_Row [] shpRows = null, ConnectionMsSql cnxObject = null )
        {
			if ( CAR_STA_Int != 0 )
			{
				if (!force)
				{
					CAR_CHK = CAR_STA_Int;
					return;
				}
			}
            if (CAR_CHK.ToInt32(0) == 16)
            {
				if (!force)
					return;
            }

            PackageStatus chkRes = default;
            try
            {
                bool mbStatic = false;
                double? grsWgt = null;
                double? netWgt = null;
                if ( chkType == PackageCheckingType.ExceptWeight )
                {
                    grsWgt = 0;
                    netWgt = 0;
                }
                if (shpRows == null)
                {
                    shpRows = Shipment.Shipment_Factory.GetByCarId(this.CAR_ID.ToInt32(0), false, false, cnxObject).ToArray();
                }
                    if (shpRows != null
                        && shpRows.Length > 0)
                    {
                    foreach (var row in shpRows)
                    {
                        grsWgt = grsWgt + row.SHP_GRS_WGT.ToDouble(0);
                        netWgt = netWgt + row.SHP_NET_WGT.ToDouble(0);
                    }
                }

                if (mbStatic)
                    chkRes |= PackageStatus.NoNetGross;
                else
                    chkRes &= ~PackageStatus.NoNetGross;

                if ( this.VHC_CLS_WGT.ToDouble(0) > 0 
                    && this.VHC_CLS_WGT.ToDouble(0) < (grsWgt ?? this.CAR_GRS_WGT.ToDouble(0)) )
                    chkRes |= PackageStatus.Overload;
                else
                    chkRes &= ~PackageStatus.Overload;

				if (grsWgt.HasValue)
					this.CAR_GRS_WGT = grsWgt.Value;
				if (netWgt.HasValue)
					this.CAR_NET_WGT = netWgt.Value;
                this.CAR_CHK = (int)chkRes;
            }
            catch (Exception)
            {
            }
        }
        public bool IsInvalid()
        {
            PackageStatus chkRes = (PackageStatus)(CAR_CHK.ToInt32(0));
            if ((chkRes & PackageStatus.NoHeight) == PackageStatus.NoHeight)
                return true;
            if ((chkRes & PackageStatus.NoNetGross) == PackageStatus.NoNetGross)
                return true;
            if ((chkRes & PackageStatus.Overload) == PackageStatus.Overload)
                return true;
            return ((chkRes & PackageStatus.MixedProductType) == PackageStatus.MixedProductType);
        }

        public ShowDirectionResult ShowDirection(CityInfo companyCity = null)
        {
            ShowDirectionResult retValue = ShowDirectionResult.Undefined;
            if (companyCity == null)
                companyCity = Base.Company.Company_Factory.GetCity(CurrentCompany.ID);
            CityInfo cityFrom = new CityInfo();
            if (companyCity == null)
                return ShowDirectionResult.MissingCompanyAddress;
            cityFrom.CityName = companyCity.CityName;
            cityFrom.CountryName = companyCity.CountryName;
            
                Shipment.Shipment_Row[] rows = Shipment.Shipment_Factory.GetByCarId(CAR_ID.ToInt32(0), false, false, null).ToArray();
                if (rows != null)
                {
                    Base.Address.Address_Row adr = null;
                    Base.Country.Country_Row cnt = null;
                    List <CityInfo> cityTo = new List<CityInfo>();
                    Dictionary <string, string> bradavanCity = new Dictionary<string, string>(); 

                    if (ADR_ID.ToInt32(0) > 0)
                    {
                        adr = Base.Address.Address_Factory.GetById(this.ADR_ID.ToInt32(-1)).FirstOrDefault();
                        if ( adr != null)
                        {
                            CityInfo cit = new CityInfo();
                            cit.CityName = companyCity.CityName;
                            cit.CountryName = companyCity.CountryName;
                            cityTo.Add(cit);
                            bradavanCity.Add(cit.CityName, cit.CityName);
                            cityFrom.CityName = adr.ADR_CIT.ToString().Trim();

                            cnt = Base.Country.Country_Factory.GetById(adr.CTY_ID.ToInt32(0)).FirstOrDefault();
                            if (cnt != null)
                                cityFrom.CountryName = cnt.CTY_NAM.ToString().Trim();
                            else
                                cityFrom.CountryName = string.Empty;
                        }
                    }
                    foreach (Shipment.Shipment_Row row in rows)
                    {
                        int adrId = row.ADR_ID.ToInt32(0);
                        if (adrId == 0)
                        {
                            var pro = Base.Project.Project_Factory.GetById(row.COM_ID.ToInt32(0));
                            if (pro != null && pro.Count > 0 && pro[0] != null)
                            {
                                if (pro[0].CLI_ID.ToInt32(0) > 0)
                                {
                                    var cadr = Base.Customer_Address.Customer_Address_Factory.GetByCliId(pro[0].CLI_ID.ToInt32(0));
                                    if (cadr != null && cadr.Count > 0)
                                    {
                                        adrId = cadr[0].ADR_ID.ToInt32(0);
                                    }
                                }
                            }

                        }
                        if (adrId > 0)
                        {
                            adr = Base.Address.Address_Factory.GetById(adrId).FirstOrDefault();
                            if (adr != null)
                            {
                                CityInfo cit = new CityInfo();
                                cit.CityName = adr.ADR_CIT.ToString().Trim();


                                cnt = Base.Country.Country_Factory.GetById(adr.CTY_ID.ToInt32(0)).FirstOrDefault();
                                if (cnt != null)
                                {
                                    cit.CountryName = cnt.CTY_NAM.ToString().Trim();
                                }
                                else
                                    cit.CountryName = string.Empty;
                                if (!bradavanCity.ContainsKey(cit.CityName) && (cit.CityName != cityFrom.CityName || cit.CountryName != cityFrom.CountryName))
                                { 
                                    cityTo.Add(cit);
                                    bradavanCity.Add(cit.CityName, cit.CityName);
                                }
                            }
                        }
                    }
                    if ( cityTo.Count > 0 )
                    {
                        SearchEngine.ShowDirection(cityFrom, cityTo);
                        retValue = ShowDirectionResult.Success;
                        if (retValue == ShowDirectionResult.Success)
                            return retValue;
                    }
                }
                retValue = ShowDirectionResult.Undefined;
            
            return retValue;
        }

        #region interface
        public bool IsReadOnlyProperty(string PropertyName)
        {
			PackageStatus sta = (PackageStatus)CAR_STA_Int;
			string upName = PropertyName.ToUpperInvariant();
			if (upName != null)
			{
				switch (upName)
				{
					case "CAR_NAM":
					case "CAR_DES":
					case "CAR_DRV":
						return sta == PackageStatus.TransportSpecsPartly;
					case "CAR_DST":
						return sta != PackageStatus.TransportSpecsFull;
					case "CAR_IMM":
					case "CAR_IMM2":
					case "VHC_CLS_ID":
						if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.VHC_ID))
							return sta == PackageStatus.TransportSpecsFull
								|| sta == PackageStatus.TransportSpecsPartly;
						return true;
					case "VHC_ID":
						return sta == PackageStatus.TransportSpecsFull
							|| sta == PackageStatus.TransportSpecsPartly;
				}
			}
			return true;
        }
        public bool CanDeleteObject()
        {
            if ((PackageStatus)(CAR_STA.ToInt32(0)) == PackageStatus.TransportSpecsFull)
                return false;
            return true;
        }
        #endregion interface


#if _GeneratedLateLoading
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>()
                {
                    new LateLoadingInfo()
                    {
                        ColumnName = "CAR_DELAYED",
                    }
                };
            }
        }

        /// <summary>
        /// Update the columns which need late loading.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach (var n in LateLoadingInfos)
            {
                this.NotifyPropertyChanged(n.ColumnName);
            }
        }

        public string LateLoadingJoinExpression
        {
            get
            {
                return string.Format("Carriage.CAR_ID = {0}", CAR_ID);
            }
        }
#endif


        #region ReadOnlyObject
        bool lateLoad;

        public bool Locked
        {
            get 
            { 
                return lateLoad; 
            }
            set 
            { 
                lateLoad = value; 
            }
        }
        #endregion ReadOnlyObject
    }
}
