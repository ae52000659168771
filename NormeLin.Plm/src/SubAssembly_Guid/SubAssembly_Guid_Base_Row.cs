using System;
using System.Data;

namespace NormeLin.Plm.SubAssembly_Guid
{	
	/// <summary>
	/// Links one sub-assembly to its internal and external guids; every column is exposed as
	/// object, so DBNull passes through untouched.
	/// </summary>
	public abstract class SubAssembly_Guid_Base_Row : Row
	{
		/// <summary>
		/// key preass row guid instance Assembly 
		/// </summary>
		public object PREASSI_ID
		{
		get { return this["PREASSI_ID"]; }
		set { this["PREASSI_ID"] = value; }
		}

		/// <summary>
		/// key row data assembly project instance 
		/// </summary>
		public object KEYRI_ID
		{
		get { return this["KEYRI_ID"]; }
		set { this["KEYRI_ID"] = value; }
		}

		/// <summary>
		/// key data assembly project instance 
		/// </summary>
		public object KEYDI_ID
		{
		get { return this["KEYDI_ID"]; }
		set { this["KEYDI_ID"] = value; }
		}

		/// <summary>
		/// Guid Sub Assembly External
		/// </summary>
		public object PREASSG_GUID_EXT
		{
		get { return this["PREASSG_GUID_EXT"]; }
		set { this["PREASSG_GUID_EXT"] = value; }
		}

		/// <summary>
		/// Guid Sub Assembly Internal (guid Project Element assembly)
		/// </summary>
		public object PREASSG_GUID_INT
		{
		get { return this["PREASSG_GUID_INT"]; }
		set { this["PREASSG_GUID_INT"] = value; }
		}
				
		#region Constructeurs
		public SubAssembly_Guid_Base_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public SubAssembly_Guid_Base_Row(DataTable dt)
			: base(dt)
		{
		}


		/// <summary>
		/// Copy constructor that reads each key and guid from the Original version of the source
		/// row, so pending edits in obj are not carried over; obj's row must have an Original
		/// version, which an Added row lacks.
		/// </summary>
		public SubAssembly_Guid_Base_Row(DataTable dt, SubAssembly_Guid_Base_Row obj)
			: base(dt)
		{
			// The copy is written through the property setters into the new row.
			PREASSI_ID = obj.DataRow["PREASSI_ID", DataRowVersion.Original];
			KEYRI_ID = obj.DataRow["KEYRI_ID", DataRowVersion.Original];
			KEYDI_ID = obj.DataRow["KEYDI_ID", DataRowVersion.Original];
			PREASSG_GUID_INT = obj.DataRow["PREASSG_GUID_INT", DataRowVersion.Original];
			PREASSG_GUID_EXT = obj.DataRow["PREASSG_GUID_EXT", DataRowVersion.Original];
		}
		#endregion
	}
}
