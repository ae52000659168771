using System.Linq;
using CrystalDecisions.CrystalReports.Engine;

// The field check that the three runtime wrappers' filters call: whether the report has the table and the table
// the named field.
namespace Jalvavel.Edition.Cr0
{
	public static partial class ReportDocumentExtender
	{
		private static bool ContainField(Table table, string fieldName) => table != null && table.Fields.Any(f => f.Name == fieldName);
	}
}

namespace Jalvavel.Edition.Cr1
{
	public static partial class ReportDocumentExtender
	{
		private static bool ContainField(Table table, string fieldName) => table != null && table.Fields.Any(f => f.Name == fieldName);
	}
}

namespace Jalvavel.Edition.Cr2
{
	public static partial class ReportDocumentExtender
	{
		private static bool ContainField(Table table, string fieldName) => table != null && table.Fields.Any(f => f.Name == fieldName);
	}
}
