using System.Data;

namespace NormeLin.Base.ReportPreviewPlate
{
	/// <summary>
	/// Classe représentant une ligne d'une table en base de données
	/// </summary>
	public class ReportPreviewPlate_Row : Row
	{
		/// <summary>
		/// Typed access by column name, each value returned as an object that may be DBNull.
		/// </summary>
		public object GUID
		{
			get { return this[@"GUID"]; }
			set { this[@"GUID"] = value; }
		}

		public object RPP_ID
		{
			get { return this[@"RPP_ID"]; }
			set { this[@"RPP_ID"] = value; }
		}

		public object RPP_TYP
		{
			get { return this[@"RPP_TYP"]; }
			set { this[@"RPP_TYP"] = value; }
		}

		/// <summary>
		/// For rows from GetReportPreviewPlateInfos, this holds either binary viewer data or the
		/// result of fct_PF_XML_NESTING.
		/// </summary>
		public object RPP_IMG
		{
			get { return this[@"RPP_IMG"]; }
			set { this[@"RPP_IMG"] = value; }
		}
		/// <summary>
		/// Constructeur avec une ligne de datatable en parametre.
		/// </summary>
		/// <param name="dtRow"></param>
		public ReportPreviewPlate_Row( DataRow dtRow ) : base( dtRow )
		{
		}

		/// <summary>
		/// Constructeur avec une datatable en parametre.
		/// </summary>
		/// <param name="dt"></param>
		public ReportPreviewPlate_Row( DataTable dt ) : base( dt )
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
