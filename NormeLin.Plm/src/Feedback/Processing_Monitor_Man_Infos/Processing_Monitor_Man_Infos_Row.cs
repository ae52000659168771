/*
 * Typed row for Processing_Monitor_Man_Infos: each property reads and writes the column of the
 * same name through the base Row indexer as a raw object, SetDefaultValue is overridden to assign
 * nothing, and the constructors wrap a DataRow or build from a DataTable.
 */
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;


namespace NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos
{
	public class Processing_Monitor_Man_Infos_Row : Row
	{
		#region propriétés
		

		public object PMM_ID
		{
			get { return this["PMM_ID"]; }
			set { this["PMM_ID"] = value; }
		}

		public object PMI_TRA
		{
			get { return this["PMI_TRA"]; }
			set { this["PMI_TRA"] = value; }
		}

		public object PMI_SUPPLIER
		{
			get { return this["PMI_SUPPLIER"]; }
			set { this["PMI_SUPPLIER"] = value; }
		}

		#endregion

		#region Methodes

		public override void SetDefaultValue()
		{
		}

		#endregion

		#region Constructors

		public Processing_Monitor_Man_Infos_Row(DataRow dtRow)
			: base(dtRow) { }

		public Processing_Monitor_Man_Infos_Row(DataTable dt)
			: base(dt) { }

		#endregion
	}
}
