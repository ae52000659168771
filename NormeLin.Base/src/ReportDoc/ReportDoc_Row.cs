using System.Data;

namespace NormeLin.Base.ReportDoc
{
	/// <summary>
	/// Classe représentant une ligne d'une table en base de données
	/// </summary>
	public class ReportDoc_Row : Row
	{
		/// <summary>
		/// Typed access by column name, each value returned as an object that may be DBNull.
		/// </summary>
		public object GUID
		{
			get { return this[@"GUID"]; }
			set { this[@"GUID"] = value; }
		}

		public object DOC_ID
		{
			get { return this[@"DOC_ID"]; }
			set { this[@"DOC_ID"] = value; }
		}

		/// <summary>
		/// Holds the document content. Rows from GetReportDocInfos also carry CPJ_ID and RDC_ID,
		/// which are not exposed here.
		/// </summary>
		public object RDC_DOC
		{
			get { return this[@"RDC_DOC"]; }
			set { this[@"RDC_DOC"] = value; }
		}
		/// <summary>
		/// Constructeur avec une ligne de datatable en parametre.
		/// </summary>
		/// <param name="dtRow"></param>
		public ReportDoc_Row( DataRow dtRow ) : base( dtRow )
		{
		}

		/// <summary>
		/// Constructeur avec une datatable en parametre.
		/// </summary>
		/// <param name="dt"></param>
		public ReportDoc_Row( DataTable dt ) : base( dt )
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
