/*
 * Typed table of production progress rows keyed by GUID. SetDescription declares the level, id,
 * type and the monitored, maximum and produced quantity and weight columns, and GoFactorySave
 * passes the table to ReportProdProgress_Factory.Save.
 */
using System.Data.Common;
using NormeLin;

namespace NormeLin.Base.ReportProdProgress
{
	/// <summary>
	/// Classe représentant une table en base de données.
	/// </summary>
	public class ReportProdProgress_Table : Table<ReportProdProgress_Row>
	{
		public ReportProdProgress_Table( SP_DataTable dt ) : base( dt )
		{
		}

		public ReportProdProgress_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = Edition.ReportProdProgress.TableName;
			CreateKey(Edition.ReportProdProgress.GuidColumnName);
			/*Colonnes générées*/
			CreateColumn(@"RPP_LEVEL",
						 @"RPP_ID",
						 @"FDB_TYP_ID",
						 @"RPP_MONITOR_SENT_QTY",
						 @"RPP_MONITOR_SENT_WEIGHT",
						 @"RPP_MONITOR_QTY",
						 @"RPP_MONITOR_WEIGHT",
						 @"RPP_MONITOR_MAX_QTY",
						 @"RPP_MONITOR_MAX_WEIGHT",
						 @"RPP_ALL_PRODUCE_QTY",
						 @"RPP_ALL_PRODUCE_QTY_WEIGHT");
			CreateStandardColumn();
		}

		protected override void GoFactorySave()
		{
			// Save writes through PlmMain with the adapter set by the factory's last GetAll or
			// GetTblEmpty, even if GetAll read through another connection.
			ReportProdProgress_Factory.Save(this);
		}
	}
}
