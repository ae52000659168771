/*
 * Describes the ASSEMBLY_CATEGORY table's columns and key for the generic Table base, and reads
 * and writes its rows through stored procedures on ConnexionManager.PlmMain.
 * Assembly_Category_Table declares the standard audit columns, the name, description, dimension
 * and weight limit columns, and ASS_CAT_ID as the key. Its save is routed to
 * Assembly_Category_Factory. Each of the factory's read methods stores the data adapter it gets
 * back in a shared static field, and Save writes through that same adapter, so a save should
 * follow a read made by this factory.
 */
using NormeLin.Base.Assembly_Category;
using System.Data.Common;
using System;
using NormeLin;

namespace NormeLin.Base.Assembly_Category
{
	public class Assembly_Category_Table : Table<Assembly_Category_Row>
	{
		public  Assembly_Category_Table(SP_DataTable dt) : base(dt)
		{
			// sChampId names ASS_CAT_ID as the table's id field; SetDescription assigns the same
			// value.
			sChampId = Description.Fields.ASS_CAT_ID;
		}

		public  Assembly_Category_Table() : base()
		{
			sChampId = Description.Fields.ASS_CAT_ID;
		}

		protected override void SetDescription()
		{
			nomTable = "ASSEMBLY_CATEGORY";
			CreateStandardColumn(Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM);
			CreateColumn(Description.Fields.ASS_CAT_NAM, Description.Fields.ASS_CAT_DES,
						 Description.Fields.ASS_CAT_LEN_MIN, Description.Fields.ASS_CAT_LEN_MAX,
						 Description.Fields.ASS_CAT_DEPTH_MIN, Description.Fields.ASS_CAT_DEPTH_MAX,
						 Description.Fields.ASS_CAT_WIDTH_MIN, Description.Fields.ASS_CAT_WIDTH_MAX,
						 Description.Fields.ASS_CAT_WEIGHT_MAX, Description.Fields.ASS_CAT_ELT_WEIGHT_MAX,
						 Description.Fields.ASS_CAT_BENT_PART);
			CreateKey(Description.Fields.ASS_CAT_ID);
			sChampId = Description.Fields.ASS_CAT_ID;
		}

		protected override void GoFactorySave()
		{
			// Saving goes through the factory, which uses the adapter kept from that factory's
			// most recent read.
			Assembly_Category_Factory.Save(this);
		}

		public static class Description
		{
			public const string Name = "ASSEMBLY_CATEGORY";
			public static class Fields
			{
				public const string ASS_CAT_ID = "ASS_CAT_ID";
				public const string ASS_CAT_NAM = "ASS_CAT_NAM";
				public const string ASS_CAT_DES = "ASS_CAT_DES";
				public const string DATC = "DATC";
				public const string DATM = "DATM";
				public const string USR_IDC = "USR_IDC";
				public const string USR_IDM = "USR_IDM";
				public const string ASS_CAT_LEN_MIN = "ASS_CAT_LEN_MIN";
				public const string ASS_CAT_LEN_MAX = "ASS_CAT_LEN_MAX";
				public const string ASS_CAT_DEPTH_MIN = "ASS_CAT_DEPTH_MIN";
				public const string ASS_CAT_DEPTH_MAX = "ASS_CAT_DEPTH_MAX";
				public const string ASS_CAT_WIDTH_MIN = "ASS_CAT_WIDTH_MIN";
				public const string ASS_CAT_WIDTH_MAX = "ASS_CAT_WIDTH_MAX";
				public const string ASS_CAT_WEIGHT_MAX = "ASS_CAT_WEIGHT_MAX";
				public const string ASS_CAT_ELT_WEIGHT_MAX = "ASS_CAT_ELT_WEIGHT_MAX";
				public const string ASS_CAT_BENT_PART = "ASS_CAT_BENT_PART";
			}
		}
	}

	public static class Assembly_Category_Factory
	{
		/// <summary>
		/// Shared by every call: each read replaces it, and Save uses whichever adapter was stored
		/// last, so interleaved reads from different callers change which adapter a save uses.
		/// </summary>
		private static DbDataAdapter _da;
		public static Assembly_Category_Table GetAll(string orderBy = null)
		{
			// A null orderBy calls the overload without an ordering argument; any other value is
			// passed through to GetSPAll.
			if (orderBy == null)
				return new Assembly_Category_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("SPRC_ASSEMBLY_CATEGORY_GET", ref _da));
			else
				return new Assembly_Category_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("SPRC_ASSEMBLY_CATEGORY_GET", ref _da, orderBy));
		}

		public static Assembly_Category_Table GetById(Int32 id)
		{
			return new Assembly_Category_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPById("SPRC_ASSEMBLY_CATEGORY_GET_BY_ID", "@id", id, ref _da));
		}

		public static Assembly_Category_Table GetByNam(String name)
		{
			return new Assembly_Category_Table((SP_DataTable)ConnexionManager.PlmMain.GetSP(ref _da, "SPRC_ASSEMBLY_CATEGORY_GET_BY_NAME_AND_SITE", "@NAME", name));
		}


		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("SPRC_ASSEMBLY_CATEGORY_DELETE_ALL");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("SPRC_ASSEMBLY_CATEGORY_GET_NB");
		}

		public static void Save(Assembly_Category_Table table)
		{
			ConnexionManager.PlmMain.SaveTable(_da, table);
		}
	}
}
