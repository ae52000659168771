using System.Data;

namespace NormeLin.Base.ReportProdProgress
{
	/// <summary>
	/// Classe représentant une ligne d'une table en base de données
	/// </summary>
	public class ReportProdProgress_Row : Row
	{
		/// <summary>
		/// Each property reads and writes the column of the same name, returned as an untyped
		/// object that may hold DBNull.
		/// </summary>
		public object GUID
		{
			get { return this[@"GUID"]; }
			set { this[@"GUID"] = value; }
		}

		public object RPP_LEVEL
		{
			get { return this[@"RPP_LEVEL"]; }
			set { this[@"RPP_LEVEL"] = value; }
		}

		public object RPP_ID
		{
			get { return this[@"RPP_ID"]; }
			set { this[@"RPP_ID"] = value; }
		}

		public object FDB_TYP_ID
		{
			get { return this[@"FDB_TYP_ID"]; }
			set { this[@"FDB_TYP_ID"] = value; }
		}

		/// <summary>
		/// The sent, current and maximum quantity and weight columns come in pairs, one quantity
		/// and one weight for each.
		/// </summary>
		public object RPP_MONITOR_SENT_QTY
		{
			get { return this[@"RPP_MONITOR_SENT_QTY"]; }
			set { this[@"RPP_MONITOR_SENT_QTY"] = value; }
		}

		public object RPP_MONITOR_SENT_WEIGHT
		{
			get { return this[@"RPP_MONITOR_SENT_WEIGHT"]; }
			set { this[@"RPP_MONITOR_SENT_WEIGHT"] = value; }
		}

		public object RPP_MONITOR_QTY
		{
			get { return this[@"RPP_MONITOR_QTY"]; }
			set { this[@"RPP_MONITOR_QTY"] = value; }
		}

		public object RPP_MONITOR_WEIGHT
		{
			get { return this[@"RPP_MONITOR_WEIGHT"]; }
			set { this[@"RPP_MONITOR_WEIGHT"] = value; }
		}

		public object RPP_MONITOR_MAX_QTY
		{
			get { return this[@"RPP_MONITOR_MAX_QTY"]; }
			set { this[@"RPP_MONITOR_MAX_QTY"] = value; }
		}

		public object RPP_MONITOR_MAX_WEIGHT
		{
			get { return this[@"RPP_MONITOR_MAX_WEIGHT"]; }
			set { this[@"RPP_MONITOR_MAX_WEIGHT"] = value; }
		}

		public object RPP_ALL_PRODUCE_QTY
		{
			get { return this[@"RPP_ALL_PRODUCE_QTY"]; }
			set { this[@"RPP_ALL_PRODUCE_QTY"] = value; }
		}

		/// <summary>
		/// The column names must match the list given in SetDescription, since access goes by name.
		/// </summary>
		public object RPP_ALL_PRODUCE_QTY_WEIGHT
		{
			get { return this[@"RPP_ALL_PRODUCE_QTY_WEIGHT"]; }
			set { this[@"RPP_ALL_PRODUCE_QTY_WEIGHT"] = value; }
		}
		/// <summary>
		/// Constructeur avec une ligne de datatable en parametre.
		/// </summary>
		/// <param name="dtRow"></param>
		public ReportProdProgress_Row( DataRow dtRow ) : base( dtRow )
		{
		}

		/// <summary>
		/// Constructeur avec une datatable en parametre.
		/// </summary>
		/// <param name="dt"></param>
		public ReportProdProgress_Row( DataTable dt ) : base( dt )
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
