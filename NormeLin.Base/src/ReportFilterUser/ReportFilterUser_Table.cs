/*
 * Typed table of user filter rows with RUF_NAME and RUF_VALUE columns. SetDescription declares the
 * table name, key and columns, and GoFactorySave hands the table to ReportFilterUser_Factory.Save,
 * which falls back to the default connection.
 */
using System.Data.Common;
using NormeLin;

namespace NormeLin.Base.ReportFilterUser
{
	/// <summary>
	/// Classe représentant une table en base de données.
	/// </summary>
	public class ReportFilterUser_Table : Table<ReportFilterUser_Row>
	{
		public ReportFilterUser_Table( SP_DataTable dt ) : base( dt )
		{
		}

		public ReportFilterUser_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = Edition.ReportTableFilterUser.TableSQL;
			CreateKey(Edition.ReportPreviewPlateTableDes.GuidColumnName);
			/*Colonnes générées*/
			CreateColumn(@"RUF_NAME",
						 @"RUF_VALUE");
			CreateStandardColumn();
		}

		protected override void GoFactorySave()
		{
			ReportFilterUser_Factory.Save(this);
		}
	}
}
