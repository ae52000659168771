/*
 * Typed table of report document rows. SetDescription declares its table name, its GUID key and
 * the DOC_ID and RDC_DOC columns, and saving is passed to ReportDoc_Factory.
 */
using System.Data.Common;
using NormeLin;

namespace NormeLin.Base.ReportDoc
{
	/// <summary>
	/// Classe représentant une table en base de données.
	/// </summary>
	public class ReportDoc_Table : Table<ReportDoc_Row>
	{
		public ReportDoc_Table( SP_DataTable dt ) : base( dt )
		{
		}

		public ReportDoc_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = Edition.ReportDocTableDes.TableName;
			CreateKey(Edition.ReportDocTableDes.GuidColumnName);
			/*Colonnes générées*/
			CreateColumn(@"DOC_ID",
						 @"RDC_DOC");
			CreateStandardColumn();
		}

		protected override void GoFactorySave()
		{
			// Uses whatever adapter the factory kept from its last GetAll or GetTblEmpty call.
			ReportDoc_Factory.Save(this);
		}
	}
}
