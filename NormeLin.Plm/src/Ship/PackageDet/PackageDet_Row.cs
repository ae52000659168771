/*
 * Wraps one package-detail data row, which stands for an assembly, a part or a free product placed
 * in a package, and exposes its columns as untyped properties. Columns stored on the row are read
 * and written through the base indexer. Descriptive values such as weight, size and names are
 * loaded lazily by GetFromSQLOrSFP and cached in private fields. For free products these values
 * come from the matching row of the parent table's ShippingFreeProductTable, reloaded by package
 * id when missing. For other rows they come from the first row of the parent table's assembly or
 * part view, filtered by the row's drawing, assembly, piece, phase and job ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Data;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.ShippingFreeProduct;
using NormeLin.Plm.Ship.Package;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.PackageDet
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    [DebuggerDisplay("{this.GetDisplayedName()}")]
    public partial class PackageDet_Row :  Row, IReadOnlyPropertyObject, IWeightCheckable, IAssPriCheckable,  IComponentKind, IDetRow, SOLVEVAN_ProgressMonitorRow  
    {

        #region Fields

        /// <summary>
        /// Component table from the parent's assembly or part view, fetched once by GetTable on the
        /// first lookup that reaches it; GetTable also sets _filter, so _filter is ready before
        /// _myView is built.
        /// </summary>
        private SP_DataTable _dtNomenclature;
        private string _filter;
        /// <summary>
        /// Lazily loaded column values: each getter below fills its field from GetFromSQLOrSFP
        /// while the field is null, and a setter can override it without touching the underlying
        /// row.
        /// </summary>
        private object _BOO_PRODUCT;
        private object _COM_ID;
        private object _COM_NAM;
        private object _DWG_LIV;
        private object _ASS_LIV;
        private object _ASS_PRI;
        private object _PRF_NAM;
        private object _MAT_NAM;
        private object _PNT_NOM;
        private object _TRT_NOM;
        private object _PDS;
        private object _PDS_BRUT;
        private object _LENGTH;
        private object _WIDTH;
        private object _DEPTH;
        private object _DESCRIPTION;
        private object _COMMENTAIRE;
        private object _SURFACE;
        private object _QTY;
        private object _PRD_ID;
        private object _REAL_PCE_NAM;
        /// <summary>
        /// Filtered view over _dtNomenclature; it is rebuilt whenever it is null or has no rows, so
        /// an empty result is queried again on the next lookup.
        /// </summary>
        private DataView _myView;
        private Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> _progressMonitors;
        /// <summary>
        /// Last quantity assigned through PKG_DET_QTY, kept as an int so TmpQty can return it for
        /// free products.
        /// </summary>
        private int _pkgDetQty;
        /// <summary>
        /// Package status held only in memory, not in a row column; it is read by CanDeleteObject.
        /// </summary>
        private int _pkgSta;
        /// <summary>
        /// Backing field for Loaded; this class only stores and returns the dictionary.
        /// </summary>
        private Dictionary<string, bool> _dictionnary;

        #endregion
        
        #region Constructor
		  
        public PackageDet_Row(DataRow dtRow) : base(dtRow) {}

        public PackageDet_Row(DataTable dt) : base(dt) {}
        
        #endregion
        
        #region Properties
        
        public Object PKG_DET_ID 
        { 
            get 
            {
				return this["PKG_DET_ID"]; 
            }
	
            set 
            {
               this["PKG_DET_ID"] = value;
            }
        }
        
        public Object PKG_ID 
        { 
            get 
            {
				return this["PKG_ID"]; 
            }
	
            set 
            {
               this["PKG_ID"] = value;
            }
        }

        public Object PKG_DOC_FLG
        {
            get
            {
                return this["PKG_DOC_FLG"];
            }

            set
            {
                this["PKG_DOC_FLG"] = value;
            }
        }

        public Object DWG_ID 
        { 
            get 
            {
				return this["DWG_ID"]; 
            }
	
            set 
            {
               this["DWG_ID"] = value;
            }
        }
        
        public Object ASS_ID 
        { 
            get 
            {
				return this["ASS_ID"]; 
            }
	
            set 
            {
               this["ASS_ID"] = value;
            }
        }
        
        public Object PCE_ID 
        { 
            get 
            {
				return this["PCE_ID"]; 
            }
	
            set 
            {
               this["PCE_ID"] = value;
            }
        }

        /// <summary>
        /// For free products this returns the int last written to PKG_DET_QTY (0 if never written);
        /// otherwise it reads the TmpQty column.
        /// </summary>
        public Object TmpQty
        {
            get
            {
                if (IsFreeProduct())
                    return _pkgDetQty;
                else
                    return this["TmpQty"];
            }
        }


        /// <summary>
        /// Free products read their quantity from the free product row's SFP_QTY, so the
        /// PKG_DET_QTY column is only read for other rows.
        /// </summary>
        public Object PKG_DET_QTY
        {
            get
            {
                if (IsFreeProduct())
                    return GetFromSQLOrSFP("SFP_QTY");
                else
                    return this["PKG_DET_QTY"];

            }

            // Besides writing the column, the setter clears the SplitPackaged flag from
            // PKG_DET_CHK once the new quantity no longer exceeds the component quantity QTY.
            set
            {
                this["PKG_DET_QTY"] = value;

                // Cached before the early returns, so TmpQty always sees the latest assignment.
                _pkgDetQty = value.ToInt32(0);

                // Example: QTY 10 and value 12 leaves PKG_DET_CHK unchanged; value 10 or less goes
                // on to the flag check. Reading QTY here can trigger the lazy component lookup.
                if (value.ToInt32(0) > QTY.ToInt32(0))
                    return;

                // Only proceed if SplitPackaged is set; the remaining flags in PKG_DET_CHK are
                // preserved by the mask below.
                if ((PKG_DET_CHK.ToInt32(0) & (int)PackageStatus.SplitPackaged) != (int)PackageStatus.SplitPackaged)
                    return;

                PackageStatus pkgStatus = (PackageStatus)PKG_DET_CHK.ToInt32(0);
                pkgStatus = pkgStatus & ~PackageStatus.SplitPackaged;
                PKG_DET_CHK = (int)pkgStatus;
            }
        }

        public Object PKG_DET_REV 
        { 
            get 
            {
				return this["PKG_DET_REV"]; 
            }
	
            set 
            {
               this["PKG_DET_REV"] = value;
            }
        }
        
        public Object PKG_DET_CHK 
        { 
            get 
            {
				return this["PKG_DET_CHK"]; 
            }
	
            set 
            {
               this["PKG_DET_CHK"] = value;
            }
        }
        
        public Object WS_ID 
        { 
            get 
            {
				return this["WS_ID"]; 
            }
	
            set 
            {
               this["WS_ID"] = value;
            }
        }   
        
        public Object FAS_ID 
        { 
            get 
            {
				return this["FAS_ID"]; 
            }
	
            set 
            {
               this["FAS_ID"] = value;
            }
        }
        
        /// <summary>
        /// Stored in _pkgSta as an int converted with a fallback of 0; the getter returns that
        /// boxed int.
        /// </summary>
        public Object PKG_STA 
        { 
            get 
            {
               return _pkgSta; 
            }
	
            set 
            {
               _pkgSta = value.ToInt32(0);
            }
        }
        
        public Object JOB_ID 
        { 
            get 
            {
				return this["JOB_ID"]; 
            }
	
            set 
            {
               this["JOB_ID"] = value;
            }
        }
        
        public Object LMF_ID 
        { 
            get 
            {
				return this["LMF_ID"]; 
            }
	
            set 
            {
               this["LMF_ID"] = value;
            }
        }
        
        public Object SFP_ID 
        { 
            get 
            {
				return this["SFP_ID"]; 
            }
	
            set 
            {
               this["SFP_ID"] = value;
            }
        }

        
        public Object PKG_DET_GUID 
        { 
            get 
            {
				return this["PKG_DET_GUID"]; 
            }
	
            set 
            {
               this["PKG_DET_GUID"] = value;
            }
        }
        
        public Object PKG_DET_DORREVIK 
        { 
            get 
            {
				return this["PKG_DET_DORREVIK"]; 
            }
	
            set 
            {
               this["PKG_DET_DORREVIK"] = value;
            }
        }
        
        public Object BOO_PRODUCT 
        { 
            get 
            {
				if(_BOO_PRODUCT == null)
                    _BOO_PRODUCT = GetFromSQLOrSFP("BOO_PRODUCT");
                return _BOO_PRODUCT;
            }
	
            set 
            {
               _BOO_PRODUCT = value;
            }
        }
        
        /// <summary>
        /// Unlike the other cached getters, this one reloads while the cached value is DBNull as
        /// well as null.
        /// </summary>
        public Object COM_ID 
        { 
            get 
            {
				if(_COM_ID.IsNullOrDbNull())
                    _COM_ID = GetFromSQLOrSFP("COM_ID");
                return _COM_ID;
            }
	
            set 
            {
               _COM_ID = value;
            }
        }

        public Object COM_NAM 
        { 
            get 
            {
				if(_COM_NAM == null)
                    _COM_NAM = GetFromSQLOrSFP("COM_NAM");
                return _COM_NAM;
            }
	
            set 
            {
               _COM_NAM = value;
            }
        }
        
        /// <summary>
        /// Returns DBNull.Value when the underlying row has no DWG_NAM column, and the setter
        /// ignores writes in that case; ASS_NAM and PCE_NAM follow the same rule.
        /// </summary>
        public Object DWG_NAM 
        { 
            get 
            {
				if(ContainProperty("DWG_NAM"))
                    return this["DWG_NAM"];
                return DBNull.Value;
            }
	
            set 
            {
				if(ContainProperty("DWG_NAM"))
                    this["DWG_NAM"] = value;
            }
        }
        
        public Object ASS_NAM 
        { 
            get 
            {
				if(ContainProperty("ASS_NAM"))
                    return this["ASS_NAM"];
                return DBNull.Value;
            }
	
            set 
            {
				if(ContainProperty("ASS_NAM"))
                     this["ASS_NAM"] = value;
            }
        }
        
        public Object ASS_PRI 
        { 
            get 
            {
				if(_ASS_PRI == null)
                    _ASS_PRI = GetFromSQLOrSFP("ASS_PRI");
                return _ASS_PRI;
            }
	
            set 
            {
               _ASS_PRI = value;
            }
        }
        
        public Object PCE_NAM 
        { 
            get 
            {
				if(ContainProperty("PCE_NAM"))
                    return this["PCE_NAM"];
                return DBNull.Value;
            }
	
            set 
            {
				if(ContainProperty("PCE_NAM"))
                    this["PCE_NAM"] = value;
            }
        }
        
        public Object PRF_NAM 
        { 
            get 
            {
				if(_PRF_NAM == null)
                    _PRF_NAM = GetFromSQLOrSFP("PRF_NAM");
                return _PRF_NAM;
            }
	
            set 
            {
               _PRF_NAM = value;
            }
        }
        
        public Object MAT_NAM 
        { 
            get 
            {
				if(_MAT_NAM == null)
                    _MAT_NAM = GetFromSQLOrSFP("MAT_NAM");
                return _MAT_NAM;
            }
	
            set 
            {
               _MAT_NAM = value;
            }
        }
        
        public Object PNT_NOM 
        { 
            get 
            {
				if(_PNT_NOM == null)
                    _PNT_NOM = GetFromSQLOrSFP("PNT_NOM");
                return _PNT_NOM;
            }
	
            set 
            {
               _PNT_NOM = value;
            }
        }
        
        public Object TRT_NOM 
        { 
            get 
            {
				if(_TRT_NOM == null)
                    _TRT_NOM = GetFromSQLOrSFP("TRT_NOM");
                return _TRT_NOM;
            }
	
            set 
            {
               _TRT_NOM = value;
            }
        }
        
        public Object PDS 
        { 
            get 
            {
				if(_PDS == null)
                    _PDS = GetFromSQLOrSFP("PDS");
                return _PDS;
            }
	
            set 
            {
               _PDS = value;
            }
        }
        
        public Object PDS_BRUT 
        { 
            get 
            {
				if(_PDS_BRUT == null)
                    _PDS_BRUT = GetFromSQLOrSFP("PDS_BRUT");
                return _PDS_BRUT;
            }
	
            set 
            {
               _PDS_BRUT = value;
            }
        }
        
        public Object LENGTH 
        { 
            get 
            {
				if(_LENGTH == null)
                    _LENGTH = GetFromSQLOrSFP("LENGTH");
                return _LENGTH;
            }
	
            set 
            {
               _LENGTH = value;
            }
        }
        
        public Object WIDTH 
        { 
            get 
            {
				if(_WIDTH == null)
                    _WIDTH = GetFromSQLOrSFP("WIDTH");
                return _WIDTH;
            }
	
            set 
            {
               _WIDTH = value;
            }
        }
        
        public Object DEPTH 
        { 
            get 
            {
				if(_DEPTH == null)
                    _DEPTH = GetFromSQLOrSFP("DEPTH");
                return _DEPTH;
            }
	
            set 
            {
               _DEPTH = value;
            }
        }
        
        public Object DESCRIPTION 
        { 
            get 
            {
				if(_DESCRIPTION == null)
                    _DESCRIPTION = GetFromSQLOrSFP("DESCRIPTION");
                return _DESCRIPTION;
            }
	
            set 
            {
               _DESCRIPTION = value;
            }
        }
        
        public Object COMMENTAIRE 
        { 
            get 
            {
				if(_COMMENTAIRE == null)
                    _COMMENTAIRE = GetFromSQLOrSFP("COMMENTAIRE");
                return _COMMENTAIRE;
            }
	
            set 
            {
               _COMMENTAIRE = value;
            }
        }

        public Object SURFACE
        {
            get
            {
                if (_SURFACE == null)
                    _SURFACE = GetFromSQLOrSFP("SURFACE");
                return _SURFACE;
            }

            set
            {
                _SURFACE = value;
            }
        }

        /// <summary>
        /// Component quantity, for free products taken from SFP_QTY, otherwise from the component
        /// view.
        /// </summary>
        public Object QTY 
        { 
            get 
            {
				if(_QTY == null)
                    _QTY = GetFromSQLOrSFP("QTY");
                return _QTY;
            }
	
            set 
            {
               _QTY = value;
            }
        }
        
        /// <summary>
        /// Quantity still to package; example: QTY 10 and PKG_DET_QTY 4 give 6, and null values
        /// count as 0.
        /// </summary>
        public Object QTY_LFT
        {
            get
            {
                return QTY.ToInt32(0) - PKG_DET_QTY.ToInt32(0);
            }
        }
        
        /// <summary>
        /// Assemblies map to ASS_ID and everything else to PCE_ID; the setter writes the column
        /// directly, bypassing the ASS_ID and PCE_ID properties.
        /// </summary>
        public Object DET_ID 
        { 
            get 
            {
				if(IsAssembly())
                    return ASS_ID;
                return PCE_ID;
            }
	
            set 
            {
                if(IsAssembly())
                    this["ASS_ID"] = value;
                else
                    this["PCE_ID"] = value;
            }
        }
        
        public Object DET_NAM 
        { 
            get 
            {
				if(IsAssembly())
                    return ASS_NAM;
				return PCE_NAM;
            }
	
            set 
            {
                if (IsAssembly())
                    this["ASS_NAM"] = value;
                else
                    this["PCE_NAM"] = value;
            }
        }
        
        
        public string DisplayedName 
        { 
            get 
            {
				return GetDisplayedName();
            }
        }
        
        public Object MEF_NAM 
        { 
            get 
            {
				return this["MEF_NAM"]; 
            }
	
            set 
            {
               this["MEF_NAM"] = value;
            }
        }
        
        public Object MEF_ID 
        { 
            get 
            {
				return this["MEF_ID"]; 
            }
	
            set 
            {
               this["MEF_ID"] = value;
            }
        }
        
        /// <summary>
        /// Read-only cached value; it can only be filled by the lookup, unlike the other cached
        /// properties.
        /// </summary>
        public Object DWG_LIV 
        { 
            get 
            {
				if(_DWG_LIV == null)
                    _DWG_LIV = GetFromSQLOrSFP("DWG_LIV");
                return _DWG_LIV;
            }
        }

        public Object ASS_LIV
        {
            get
            {
                if (_ASS_LIV == null)
                    _ASS_LIV = GetFromSQLOrSFP("ASS_LIV");
                return _ASS_LIV;
            }
        }

        public Object PRD_ID 
        { 
            get 
            {
				if(_PRD_ID == null)
                    _PRD_ID = GetFromSQLOrSFP("PRD_ID");
                return _PRD_ID;
            }
	
            set 
            {
               _PRD_ID = value;
            }
        }
        
        public Object REAL_PCE_NAM 
        { 
            get 
            {
				if(_REAL_PCE_NAM == null)
                    _REAL_PCE_NAM = GetFromSQLOrSFP("REAL_PCE_NAM");
                return _REAL_PCE_NAM;
            }
	
            set 
            {
               _REAL_PCE_NAM = value;
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// A row is an assembly only if it is not a free product and has no piece id, so a free
        /// product without a piece id is neither an assembly nor a part.
        /// </summary>
        public bool IsAssembly()
        {
            return IsFreeProduct() == false && CompareFunctions.NullOrDbNull(PCE_ID);
        }
        
        public bool IsPart()
        {
            return CompareFunctions.NullOrDbNull(PCE_ID) == false;
        }
        
		
        /// <summary>
        /// True only when the piece, LMF and WS ids are all set.
        /// </summary>
        public bool IsPartForSite()
        {
            if(CompareFunctions.NullOrDbNull(PCE_ID) == false)
                if (CompareFunctions.NullOrDbNull(LMF_ID) == false)
					return CompareFunctions.NullOrDbNull(WS_ID) == false;
			
            return false;
        }

        /// <summary>
        /// A package detail row is never itself a package.
        /// </summary>
        public bool IsPackage()
        {
            return false;
        }

        /// <summary>
        /// Only parts can be products; the BOO_PRODUCT flag decides, and a missing value counts as
        /// false.
        /// </summary>
        public bool IsProduct()
        {
            if(IsPart() == false)
                return false;

            return BOO_PRODUCT.ToBoolean(false);
        }
        
        public bool IsFreeProduct()
        {
            return CompareFunctions.NullOrDbNull(SFP_ID) == false;
        }

        /// <summary>
        /// A null or unconvertible weight counts as 0.0 and therefore as null weight.
        /// </summary>
        public bool IsWeightNull()
        {
            return PDS.ToDouble(0.0) == 0.0;
        }

        /// <summary>
        /// Non-assemblies pass automatically; assemblies need a non-null ASS_PRI.
        /// </summary>
        public bool HasAssPri()
        {
			if(IsAssembly() == false)
                return true;
            return CompareFunctions.NullOrDbNull(ASS_PRI) == false;
        }

        /// <summary>
        /// Builds the name from COM_NAM, DWG_NAM and ASS_NAM, plus PCE_NAM for non-assemblies, each
        /// trimmed at the end. Example: "C1 ", "D2", "A3" and "P4" give "C1 D2 A3" for an assembly
        /// and "C1 D2 A3 P4" for a part; empty parts still keep their separating spaces.
        /// </summary>
        public string GetDisplayedName()
        {

            string strDWG_NAM = "";
            string strASS_NAM = "";

            string r = "";

            if (CompareFunctions.NullOrDbNull(COM_NAM) == false && COM_NAM.ToString() != string.Empty)
                r = COM_NAM.ToString().TrimEnd();

            if (CompareFunctions.NullOrDbNull(DWG_NAM) == false && DWG_NAM.ToString() != string.Empty)
                strDWG_NAM = DWG_NAM.ToString().TrimEnd();

            if (CompareFunctions.NullOrDbNull(ASS_NAM) == false && ASS_NAM.ToString() != string.Empty)
                strASS_NAM = ASS_NAM.ToString().TrimEnd();

            if (IsAssembly())
                return string.Format(@"{0} {1} {2}", r, strDWG_NAM, strASS_NAM);
            else
                return string.Format(@"{0} {1} {2} {3}", r, strDWG_NAM, strASS_NAM, Convert.ToString(PCE_NAM).TrimEnd());
        }

        /// <summary>
        /// Available while at least one unit remains unpackaged, i.e. QTY_LFT is above 0.
        /// </summary>
        public bool IsAvailable()
        {
			return QTY_LFT.ToInt32(0)>0;
        }

        /// <summary>
        /// PKG_DET_QTY is set before PKG_DET_CHK, so the setter's flag handling acts on the old
        /// check value and the final PKG_DET_CHK is 0 either way.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            PKG_DET_REV = 0;
            PKG_DET_QTY = 0;
            PKG_DET_CHK = 0;
            PKG_DET_DORREVIK = 0;
        }

        /// <summary>
        /// Resolves a descriptive value for this row. Free products are served from the free
        /// product table; other rows, and free products whose parent table or free product table is
        /// null, use the component view. Returns null when nothing matches or the column is absent.
        /// </summary>
        private object GetFromSQLOrSFP(string parameterName)
        {
            object oReturn = null;
            PackageDet_Table tbl = Table as PackageDet_Table;

            if (IsFreeProduct())
            {
                if (tbl != null)
                {
                    if (tbl.ShippingFreeProductTable != null)
                    {
                        // Finds the free product row by id; ids are compared as ints.
                        ShippingFreeProduct_Row row = tbl.ShippingFreeProductTable.FirstOrDefault(a => a.SFP_ID.ToInt32(0) == SFP_ID.ToInt32(0));

                        if (row == null)
                        {
                            // On a miss the whole free product table is reloaded for this package,
                            // which replaces the shared table on the parent for every row.
                            tbl.ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdPackage(PKG_ID.ToInt32(0));
                            row = tbl.ShippingFreeProductTable.FirstOrDefault(a => a.SFP_ID.ToInt32(0) == SFP_ID.ToInt32(0));

                            if (row == null)
                                return oReturn;
                        }

                        if (parameterName == null)
                            return oReturn;

                        // Dispatches on name length first, then compares the full name. Example:
                        // "SURFACE" has length 7 and 'U' at index 1, "SFP_QTY" has length 7 and
                        // 'F'. Names not listed, such as "COM_NAM", return null, so their cached
                        // fields stay null and the lookup repeats on each read.
                        switch (parameterName.Length)
                        {
                            case 7:
                                var theChar = parameterName[1];

                                switch (theChar)
                                {
                                    case 'U':
                                        if (parameterName == "SURFACE")
                                            return row.SFP_SUR.ToDouble(0.0);
                                        break;
                                    case 'F':
                                        if (parameterName == "SFP_QTY")
                                            return row.SFP_QTY.ToInt32(0);
                                        break;
                                }
                                break;
                            case 3:
                                if (parameterName == "QTY")
                                    return row.SFP_QTY.ToInt32(0);
                                if (parameterName == "PDS")
                                    return row.SFP_PDS.ToDouble(0.0);
                                break;
                            case 8:
                                if (parameterName == "PDS_BRUT")
                                    return row.SFP_PDS.ToString();
                                break;
                            case 6:
                                if (parameterName == "LENGTH")
                                    return row.SFP_LEN.ToDouble(0.0);
                                break;
                            case 5:
                                // The free product row exposes its width under the name SPF_WDT.
                                if (parameterName == "WIDTH")
                                    return row.SPF_WDT.ToDouble(0.0);
                                break;
                            case 11:
                                if (parameterName == "DESCRIPTION")
                                    return row.SFP_NAM.ToString();
                                break;
                        }

                        return oReturn;
                    }
                }
            }

            // GetTable runs only once per row instance, but it also sets _filter, which the view
            // below needs.
            if (_dtNomenclature == null)
                _dtNomenclature = GetTable();

            if (_dtNomenclature != null)
            {
                // The filter is applied only when the view is created; later changes to the ids do
                // not refresh an existing non-empty view.
                if (_myView == null || _myView.Count == 0)
                {
                    _myView = new DataView(_dtNomenclature);
                    _myView.RowFilter = _filter;
                }

                if (_myView.Count > 0)
                {
                    try
                    {
                        if (_myView.Table.Columns.Contains(parameterName) == false)
                            return null;
                        // Only the first filtered row is used; string values are trimmed on both
                        // ends.
                        oReturn = _myView[0][parameterName];
                        if (oReturn != null)
                        {
                            if (oReturn is string)
                            {
                                oReturn = ((string)oReturn).Trim();
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return oReturn;
        }

        /// <summary>
        /// Picks the parent's AssemblyTable or PartTable according to the row kind and stores the
        /// matching filter in _filter. Returns null when the row is not in a PackageDet_Table, the
        /// chosen table is null, or the row is neither assembly nor part.
        /// </summary>
        private SP_DataTable GetTable()
        {
            PackageDet_Table parentTable = this.Table as PackageDet_Table;
            if (parentTable != null)
            {


                if (this.IsAssembly())
                {
                    this._filter = GetAssemblyFilter();
                    PackageComponentView_Table detTable = parentTable.AssemblyTable;
                    if (detTable == null)
                        return null;

                    return detTable.GetTable();
                }
                else if (this.IsPart())
                {
                    // Uses the part filter without LMF_ID.
                    _filter = this.GetPartFilter();
                    PackageComponentView_Table detTable = parentTable.PartTable;
                    if (detTable == null)
                        return null;

                    return detTable.GetTable();
                }
            }
            return null;
        }

        

        #endregion


        #region Methods

        /// <summary>
        /// Every property is read-only except DET_NAM.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            if (PropertyName == "DET_NAM")
                return false;

            return true;
        }
        #endregion

        #region ICanDelete

        /// <summary>
        /// Cleared permanently by ForbiddenDelete; nothing in this class sets it back to true.
        /// </summary>
        private bool _canDelete = true;

        public void ForbiddenDelete()
        {
            _canDelete = false;
        }

        /// <summary>
        /// Deletion is refused for delivered rows, for parts flagged as products (BOO_PRODUCT equal
        /// to 1), and when the parent table is in planning mode; otherwise the _canDelete flag
        /// decides. The cast assumes the row belongs to a PackageDet_Table.
        /// </summary>
        public bool CanDeleteObject()
        {
            if (PKG_STA.ToInt32(0) != (int)PackageStatus.Delivered)
            {
                if (IsPart() == false || BOO_PRODUCT.ToInt32(0) != 1)
                {
                    if (((PackageDet_Table)this.Table).ForPlanning == false)
                    {
                        return _canDelete;
                    }
                }
            }

            return false;
        }

        #endregion

        #region SOLVEVAN_DataRow

        /// <summary>
        /// Returns -1 for every row.
        /// </summary>
        public int MaxQty 
        { 
            get
            {
                return -1;
            }
        }

        #endregion

        #region IJoinExpression

        /// <summary>
        /// Example: DWG_ID 5, ASS_ID 7 and PCE_ID 9 give "5_7\A\" for an assembly and "5_7\9\" for
        /// a part; a row that is neither returns the fixed text "Free Product".
        /// </summary>
        public string JoinExpression
        {
            get
            {
                if (IsAssembly())
                    return string.Format(@"{0}_{1}\A\", DWG_ID, ASS_ID);
                else if (IsPart())
                    return string.Format(@"{0}_{1}\{2}\", DWG_ID, ASS_ID, PCE_ID);
                return @"Free Product";
            }
        }
        #endregion

        #region SOLVEVAN_SetFreeProduct

        /// <summary>
        /// Copies the free product's values into the cached fields so later reads skip the lookup.
        /// Quantity goes through the PKG_DET_QTY setter, so its split-flag handling runs too. A
        /// null argument does nothing.
        /// </summary>
        public void UpdateFromFreeProduct(ShippingFreeProduct_Row shippingFreeProductRow)
        {
            if (shippingFreeProductRow != null)
            {
                this.PKG_DET_QTY = shippingFreeProductRow.SFP_QTY.ToInt32(0);
                this.PDS = shippingFreeProductRow.SFP_PDS.ToDouble(0);
                this.PDS_BRUT = shippingFreeProductRow.SFP_PDS.ToDouble(0);
                this.LENGTH  = shippingFreeProductRow.SFP_LEN.ToDouble(0);
                this.WIDTH = shippingFreeProductRow.SPF_WDT.ToDouble(0);
                this.SURFACE = shippingFreeProductRow.SFP_SUR.ToDouble(0);
                this.DESCRIPTION = shippingFreeProductRow.SFP_NAM.ToString();
                // These properties are not assigned here; the notifications make bound views read
                // them again.
                this.NotifyPropertyChanged("PNT_NOM");
                this.NotifyPropertyChanged("DET_NAM");
                this.NotifyPropertyChanged("DWG_NAM");
                this.NotifyPropertyChanged("MAT_NAM");
                this.NotifyPropertyChanged("REAL_PCE_NAM");
                this.NotifyPropertyChanged("TRT_NOM");
            }
        }

        #endregion


        #region  SOLVEVAN_ProgressMonitorRow
        public string Name
        {
            get
            {
                return GetDisplayedName();
            }
        }

        public Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> ProgressMonitor
        {
            get
            {
                return _progressMonitors;
            }
            set
            {
                _progressMonitors = value;
            }
        }

        public Dictionary<string, bool> Loaded
        {
            get { return _dictionnary; }
            set { _dictionnary = value; }
        }

        /// <summary>
        /// Only raises a change notification for PKG_DET_QTY; no value is recomputed.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged("PKG_DET_QTY");
        }

    
        /// <summary>
        /// Builds a DataView row filter matching drawing, assembly, phase and job ids. Ids convert
        /// with a fallback of 0, so a missing id filters on 0.
        /// </summary>
        public string GetAssemblyFilter()
        {
            return string.Format(@"DWG_ID = {0}
                                AND ASS_ID = {1}
                                AND FAS_ID = {2}
                                AND JOB_ID = {3}",
                DWG_ID.ToInt32(0),
                ASS_ID.ToInt32(0),
                FAS_ID.ToInt32(0),
                JOB_ID.ToInt32(0));
        }

        /// <summary>
        /// Same as the part filter, but also matching LMF_ID and WS_ID.
        /// </summary>
        public string GetPartForSiteFilter()
        {
            return string.Format(
            @"DWG_ID = {0} 
                        AND ASS_ID ={1} 
                        AND PCE_ID = {2} 
                        AND LMF_ID = {3} 
                        AND WS_ID = {4}
                        AND FAS_ID = {5}
                        AND JOB_ID = {6}",
            DWG_ID.ToInt32(0),
            ASS_ID.ToInt32(0),
            PCE_ID.ToInt32(0),
            LMF_ID.ToInt32(0),
            WS_ID.ToInt32(0),
            FAS_ID.ToInt32(0),
            JOB_ID.ToInt32(0));
        }

        /// <summary>
        /// The LMF_ID condition is added only when withLMF_ID is true; GetTable calls this with the
        /// default false.
        /// </summary>
        public string GetPartFilter(bool withLMF_ID = false)
        {
            if (withLMF_ID)
                return string.Format(
                @"DWG_ID = {0} 
                        AND ASS_ID ={1} 
                        AND PCE_ID = {2}
                        AND LMF_ID = {3}
                        AND FAS_ID = {4}
                        AND JOB_ID = {5}",
                DWG_ID.ToInt32(0),
                ASS_ID.ToInt32(0),
                PCE_ID.ToInt32(0),
                LMF_ID.ToInt32(0),
                FAS_ID.ToInt32(0),
                JOB_ID.ToInt32(0));
            else
                return string.Format(
                @"DWG_ID = {0} 
                        AND ASS_ID ={1} 
                        AND PCE_ID = {2}
                        AND FAS_ID = {3}
                        AND JOB_ID = {4}",
                DWG_ID.ToInt32(0),
                ASS_ID.ToInt32(0),
                PCE_ID.ToInt32(0),
                FAS_ID.ToInt32(0),
                JOB_ID.ToInt32(0));

        }

        #endregion
    }
}
