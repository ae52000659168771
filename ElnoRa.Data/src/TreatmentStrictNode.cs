/*
 * Presents one Treatment_Strict_Row for display. The constructor resolves its treatment row and
 * its creator and modifier user rows by primary key and stores the results, so later changes to
 * those tables are not reflected. The properties trim the names from the stored rows. Dispose only
 * clears references; TRS_NAM and DATC then throw on the null row.
 */
using System;

using NormeLin;
using NormeLin.Base.Treatment_Strict;
using NormeLin.Base.Treatment;
using NormeLin.Base.Users;

namespace ElnoRa.Data
{
	public class TreatmentStrictNode : IDisposable
	{
		private Treatment_Strict_Row treatmentStrictRow ;
		private Treatment_Table treatmentTable ;
		private Users_Table usersTable ;
		private Treatment_Row treatmentRow ;
		private Users_Row creatorRow ;
		private Users_Row modifierRow ;

		public string TRT_NOM
		{
			// Returns empty text when no treatment row matched TRT_ID.
			get { return this.treatmentRow == null ? string.Empty : this.treatmentRow.TRT_NOM.ToString().Trim() ; }
		}

		public string TRS_NAM
		{
			get { return this.treatmentStrictRow.TRS_NAM.ToString().Trim() ; }
		}

		public string DATC
		{
			get { return this.treatmentStrictRow.DATC.ToString() ; }
		}

		public TreatmentStrictNode( Treatment_Strict_Row treatmentStrictRow ,
															 Treatment_Table treatmentTable ,
															 Users_Table usersTable )
		{
			this.treatmentStrictRow = treatmentStrictRow ;
			this.treatmentTable = treatmentTable ;
			this.usersTable = usersTable ;

			// A key with no match leaves the field null, which TRT_NOM handles.
			this.treatmentRow = this.treatmentTable.FindPrimaryKey( new object[] { this.treatmentStrictRow.TRT_ID } ) ;
			this.creatorRow = this.usersTable.FindPrimaryKey( new object[] { this.treatmentStrictRow.USR_IDC } ) ;
			this.modifierRow = this.usersTable.FindPrimaryKey( new object[] { this.treatmentStrictRow.USR_IDM } ) ;
		}

		public void Dispose()
		{
			this.treatmentStrictRow = null ;
			this.treatmentTable = null ;
			this.usersTable = null ;
			this.treatmentRow = null ;
			this.creatorRow = null ;
			this.modifierRow = null ;
		}
	}
}
