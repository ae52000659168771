using System.Data;
using NormeLin.Base.Properties;

namespace NormeLin.Base.ReportFilterUser
{
	/// <summary>
	/// Classe représentant une ligne d'une table en base de données
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("GUID={this.GUID}, RBC_TYP={this.RBC_TYP}, RBC_KEY={this.RBC_KEY}, RBC_KEY1={this.RBC_KEY1}, RBC_TXT={this.RBC_TXT}, RBC_QTY={this.RBC_QTY}")]

	public class ReportFilterUser_Row : Row
	{
		/// <summary>
		/// Typed access to the filter columns by name, each value returned as an object that may be
		/// DBNull.
		/// </summary>
		public object GUID
		{
			get { return this["GUID"]; }
			set { this["GUID"] = value; }
		}

		public object RUF_NAME
		{
			get { return this["RUF_NAME"]; }
			set { this["RUF_NAME"] = value; }
		}

		/// <summary>
		/// The value is stored as it is given; any encoding of the filter is left to the caller.
		/// </summary>
		public object RUF_VALUE
		{
			get { return this["RUF_VALUE"]; }
			set { this["RUF_VALUE"] = value; }
		}
		/// <summary>
		/// Constructeur avec une ligne de datatable en parametre.
		/// </summary>
		/// <param name="dtRow"></param>
		public ReportFilterUser_Row( DataRow dtRow ) : base( dtRow )
		{
		}

		/// <summary>
		/// Constructeur avec une datatable en parametre.
		/// </summary>
		/// <param name="dt"></param>
		public ReportFilterUser_Row( DataTable dt ) : base( dt )
		{
		}

		/// <summary>
		/// Mise en place des valeurs par défaut pour les champs du nouvel de enregistrement.
		/// </summary>
		public override void SetDefaultValue()
		{
		}
	}
}
