// Members of SP_Database that no piece holds: the question Jalvavel.Forms.Data's FormStandardManager (143) asks after
// ending the edits of its bindings, to know whether there is anything to save, and another version's AddDependency forms.
namespace NormeLin
{
	public partial class SP_Database
	{
		/// <summary>
		/// True when a row of one of the tables was added, modified or deleted since the last save.
		/// </summary>
		public bool Has_RowChanged()
		{
			return GetRowsChangedCount() > 0;
		}

		/// <summary>
		/// Another version's form with the kind of relation (112's users-management screen): this version's dependencies
		/// carry no kind, so it hands on to the one-column form, unnamed.
		/// </summary>
		public void AddDependency(SOLVEVAN_Table linkedTable, string linkedCol, SOLVEVAN_Table referenceTable, string referenceCol, SqlBuilderRelationType relationType)
		{
			AddDependency(linkedTable, linkedCol, referenceTable, referenceCol, "");
		}

		/// <summary>
		/// Another version's kind of dependency (053's nesting stock update: a child the reference accepts, or none);
		/// values chosen.
		/// </summary>
		public enum TypeDependance
		{
			NA = 0,
			AcceptChild = 1,
		}

		/// <summary>
		/// Another version's form with the kind of dependency: this version's dependencies carry no kind, so it hands on to
		/// the one-column form, unnamed.
		/// </summary>
		public void AddDependency(SOLVEVAN_Table linkedTable, string linkedCol, SOLVEVAN_Table referenceTable, string referenceCol, TypeDependance typeDependance)
		{
			AddDependency(linkedTable, linkedCol, referenceTable, referenceCol, "");
		}
	}
}
