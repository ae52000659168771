/*
 * Wraps one data row linking a material code to a material and exposes both ids as untyped values.
 */
namespace NormeLin.Base.Material_Cod_Mat
{
	using System.Data;
	using NormeLin.Base.Properties;

	[System.Diagnostics.DebuggerDisplay("MAT_COD_ID={this.MAT_COD_ID}, MAT_ID={this.MAT_ID}")]
	public class Material_Cod_Mat_Row : Row
	{
		#region Champ DataRow

		/// <summary>
		/// Column names come from resource strings rather than literals, so renaming a column means
		/// changing the resource entry.
		/// </summary>
		public object MAT_COD_ID
		{
			get
			{
				return this[Resources.MCD_MAT_CAO];
			}

			set
			{
				this[Resources.MCD_MAT_CAO] = value;
			}
		}

		public object MAT_ID
		{
			get
			{
				return this[Resources.MCD_MAT_PLM];
			}

			set
			{
				this[Resources.MCD_MAT_PLM] = value;
			}
		}

		#endregion

		#region Constructeur / Destructeur

		public Material_Cod_Mat_Row(System.Data.DataRow dtRow) : base(dtRow)
		{
		}
		public Material_Cod_Mat_Row(DataTable dt) : base(dt)
		{
		}
		public override void SetDefaultValue()
		{
		}

		#endregion
	}
}
