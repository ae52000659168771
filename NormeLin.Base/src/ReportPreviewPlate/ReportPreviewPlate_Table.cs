/*
 * Typed table of preview plate rows with RPP_TYP, RPP_ID and RPP_IMG columns keyed by GUID.
 * SetDescription declares that layout, and GoFactorySave passes the table to
 * ReportPreviewPlate_Factory.Save.
 */
using System.Data.Common;
using NormeLin;

namespace NormeLin.Base.ReportPreviewPlate
{
	/// <summary>
	/// Classe représentant une table en base de données.
	/// </summary>
	public class ReportPreviewPlate_Table : Table<ReportPreviewPlate_Row>
	{
		public ReportPreviewPlate_Table( SP_DataTable dt ) : base( dt )
		{
		}

		public ReportPreviewPlate_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = Edition.ReportPreviewPlateTableDes.TableName;
			CreateKey(Edition.ReportPreviewPlateTableDes.GuidColumnName);
			/*Colonnes générées*/
			CreateColumn(@"RPP_TYP",
						 @"RPP_ID",
						 @"RPP_IMG");
			CreateStandardColumn();
		}

		protected override void GoFactorySave()
		{
			// The save relies on the adapter kept by the factory's last GetAll or GetTblEmpty
			// call.
			ReportPreviewPlate_Factory.Save(this);
		}
	}
}
