/*
 * Typed table over PACKAGE_DET rows, each linking a package id to drawing, assembly and piece ids,
 * their names, a quantity and further ids. SetDescription declares the key and columns, and saving
 * is handed to PackageDet_Factory. Most lookups build filter expressions from the field constants,
 * run them through SelectDataRows and convert each match back to a PackageDet_Row. CalcWeight, and
 * GetByPkgId when asked, instead enumerate the table's rows. The assembly, part and free-product
 * tables and the planning flag are held here behind plain accessors.
 */
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.PackageDet
{
	public class PackageDet_Table : Table<PackageDet_Row>
	{
		#region Description
		public static class Description
		{
			public const string Name = "PACKAGE_DET";
			public static class Fields
			{
                public const string PKG_DET_ID = "PKG_DET_ID";
                public const string PKG_ID = "PKG_ID";
                public const string DWG_ID = "DWG_ID";
                public const string ASS_ID = "ASS_ID";
                public const string PCE_ID = "PCE_ID";
                public const string PKG_DET_QTY = "PKG_DET_QTY";
                public const string WS_ID = "WS_ID";
                public const string FAS_ID = "FAS_ID";
                public const string JOB_ID = "JOB_ID";
                public const string PKG_DET_REV = "PKG_DET_REV";
                public const string PKG_DET_CHK = "PKG_DET_CHK";
                public const string LMF_ID = "LMF_ID";
                public const string SFP_ID = "SFP_ID";
                public const string PKG_DET_GUID = "PKG_DET_GUID";
                public const string PKG_DET_DORREVIK = "PKG_DET_DORREVIK";
                public const string DWG_NAM = "DWG_NAM";
                public const string ASS_NAM = "ASS_NAM";
                public const string PCE_NAM = "PCE_NAM";
            }
		};
		#endregion

		#region Variables

		bool _isForPlanning = false;
		NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table _assemblyTable;
		NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table _partTable;
		NormeLin.Plm.Ship.ShippingFreeProduct.ShippingFreeProduct_Table _ShippingFreeProductTable;
		#endregion

		#region Properties

		public NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table AssemblyTable
		{
			get
			{
				return _assemblyTable;
			}
			set
			{
				_assemblyTable = value;
			}
		}
		public NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table PartTable
		{
			get
			{
				return _partTable;
			}
			set
			{
				_partTable = value;
			}
		}
		public NormeLin.Plm.Ship.ShippingFreeProduct.ShippingFreeProduct_Table ShippingFreeProductTable
		{
			get
			{
				return _ShippingFreeProductTable;
			}
			set
			{
				_ShippingFreeProductTable = value;
			}
		}

		public bool ForPlanning
		{
			get
			{
				return _isForPlanning;
			}
			set
			{
				if (_isForPlanning != value)
				{
					_isForPlanning = value;
				}
			}
		}
		#endregion

		#region Constructors
		public PackageDet_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PackageDet_Table(): base()
        {
        }
        #endregion

        /// <summary>
        /// Builds a filter for rows whose PCE_ID is -1. A fasId or jobId of -1 adds no condition
        /// for that field. For example, FindAss(5, 12) filters DWG_ID=5 AND ASS_ID=12 AND
        /// PCE_ID=-1, and FindAss(5, 12, 3) appends AND FAS_ID=3. It returns the first match in row
        /// order, or null when nothing matches.
        /// </summary>
        public PackageDet_Row FindAss(int dwgId, int assId, int fasId = -1, int jobId = -1)
        {

            string exp = string.Format("DWG_ID={0} AND ASS_ID={1} AND PCE_ID={2}", dwgId, assId, -1);

            if (fasId != -1)
            {
                exp += string.Format(" AND FAS_ID={0}", fasId);
            }

            if(jobId != -1)
            {
                exp += string.Format(" AND JOB_ID={0}", jobId);
            }

            var rows = this.SelectDataRows(exp);

            if(rows.Length > 0)
            {
                // If the conversion yields another row type, the as cast gives null rather than
                // throwing.
                return rows[0].ToSpRow() as PackageDet_Row;
            }

            return null;
        }

		/// <summary>
		/// When inDataTable is true, the underlying data rows are filtered on PKG_ID and each one
		/// is converted. When it is false, the rows are enumerated and PKG_ID is compared after
		/// ToInt32 with 0 as the fallback, so with pkgId 0 a row whose PKG_ID fails to convert is
		/// also matched. No match gives an empty array, never null.
		/// </summary>
		public PackageDet_Row[] GetByPkgId(int pkgId, bool inDataTable = true)
		{
			List<PackageDet_Row> bradavan = new List<PackageDet_Row>();

			if (inDataTable)
			{
				var rows = this.SelectDataRows(PackageDet_Table.Description.Fields.PKG_ID + "=" + pkgId.ToString());

				for (int i = 0; i < rows.Length; i++)
				{
					var dr = rows[i];
					bradavan.Add(dr.ToSpRow() as PackageDet_Row);
				}
			}
			else
			{
				foreach (PackageDet_Row det in this)
				{
					if (det.PKG_ID.ToInt32(0) == pkgId)
					{
						bradavan.Add(det);
					}
				}
			}
			return bradavan.ToArray();
		}

		public double CalcWeight()
		{
			double weight = 0;

			foreach (PackageDet_Row det in this)
			{
				weight += det.PDS.ToDouble(0);
			}

			return weight;
		}

		/// <summary>
		/// Returns true when pkgId is -1 or the package has no rows at all. Otherwise it returns
		/// true only if one of that package's rows has ASS_ID above -1. For example, package 7 with
		/// rows carrying ASS_ID -1 and 4 gives true, while rows with only ASS_ID -1 give false.
		/// </summary>
		public bool ContainsAssemblies(int pkgId)
		{
			bool retVal = false;

			if (pkgId != -1)
			{
				var exp = PackageDet_Table.Description.Fields.PKG_ID + "=" + pkgId.ToString();

				// This first query lets a package with no rows short-circuit to true before the
				// ASS_ID test runs.
				retVal = this.SelectDataRows(exp).Length == 0;

				if (retVal == false)
				{
					exp += " AND " + PackageDet_Table.Description.Fields.ASS_ID + ">-1";
					retVal = this.SelectDataRows(exp).Length != 0;
				}
			}
			else retVal = true;

			return retVal;
		}

		/// <summary>
		/// Follows the same rule as ContainsAssemblies but tests PCE_ID&gt;-1, so an empty package
		/// or a pkgId of -1 also gives true here.
		/// </summary>
		public bool ContainsParts(int pkgId)
		{
			bool retVal = false;
			if (pkgId != -1)
			{
				var exp = PackageDet_Table.Description.Fields.PKG_ID + "=" + pkgId.ToString();

				retVal = this.SelectDataRows(exp).Length == 0;

				if (retVal == false)
				{
					exp += " AND " + PackageDet_Table.Description.Fields.PCE_ID + ">-1";
					retVal = this.SelectDataRows(exp).Length != 0;
				}
			}
			else retVal = true;


			return retVal;
		}

        /// <summary>
        /// Returns a row only when the filter matches exactly one. Zero matches and several matches
        /// both give null, unlike FindAss, which takes the first match.
        /// </summary>
        public PackageDet_Row FindRow(string filter)
        {
            var rows = this.SelectDataRows(filter);

            if(rows.Length == 1)
            {
                return rows[0].ToSpRow<PackageDet_Row>();
            }
           return  null;
        }

        #region Abstract Implementation
        protected override void SetDescription()
        {
            this.nomTable = PackageDet_Table.Description.Name;
            // PKG_DET_ID is both the key and sChampId. The name columns DWG_NAM, ASS_NAM and
            // PCE_NAM are declared alongside their ids, so they are part of the table layout too.
            this.CreateKey(new string[] { PackageDet_Table.Description.Fields.PKG_DET_ID});

            this.CreateAllStandardColumn();

            this.sChampId = PackageDet_Table.Description.Fields.PKG_DET_ID;

            this.CreateColumn(new string[]
            {
                PackageDet_Table.Description.Fields.PKG_ID,
                PackageDet_Table.Description.Fields.DWG_ID,
                PackageDet_Table.Description.Fields.DWG_NAM,
                PackageDet_Table.Description.Fields.ASS_ID,
                PackageDet_Table.Description.Fields.ASS_NAM,
                PackageDet_Table.Description.Fields.PCE_ID,
                PackageDet_Table.Description.Fields.PCE_NAM,
                PackageDet_Table.Description.Fields.PKG_DET_QTY,
                PackageDet_Table.Description.Fields.WS_ID,
                PackageDet_Table.Description.Fields.FAS_ID,
                PackageDet_Table.Description.Fields.JOB_ID,
                PackageDet_Table.Description.Fields.PKG_DET_REV,
                PackageDet_Table.Description.Fields.PKG_DET_CHK,
                PackageDet_Table.Description.Fields.SFP_ID,
                PackageDet_Table.Description.Fields.PKG_DET_GUID,
                PackageDet_Table.Description.Fields.PKG_DET_DORREVIK,
                PackageDet_Table.Description.Fields.LMF_ID,
            });
        }

	    protected override void GoFactorySave()
        {
            // Hands the whole table to the factory, with null as the second argument.
            PackageDet_Factory.Save(this, null);
        }

	    #endregion

	}
}
