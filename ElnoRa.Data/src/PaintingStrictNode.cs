/*
 * Wraps one Painting_Strict_Row for display. The constructor looks up its painting row and its
 * creator and modifier user rows once, by primary key, so later changes to those tables are not
 * picked up. The properties read the stored rows and trim the names. Dispose only drops
 * references, after which PNS_NAM and DATC throw on the null row.
 */
using System;

using NormeLin;
using NormeLin.Base.Painting_Strict;
using NormeLin.Base.Painting;
using NormeLin.Base.Users;

namespace ElnoRa.Data
{
	public class PaintingStrictNode : IDisposable
	{
		private Painting_Strict_Row paintingStrictRow ;
		private Painting_Table paintingTable ;
		private Users_Table usersTable ;
		private Painting_Row paintingRow ;
		private Users_Row creatorRow ;
		private Users_Row modifierRow ;

		public string PNT_NOM
		{
			// Empty when the PNT_ID lookup found no painting row.
			get { return this.paintingRow == null ? string.Empty : this.paintingRow.PNT_NOM.ToString().Trim() ; }
		}

		public string PNS_NAM
		{
			get { return this.paintingStrictRow.PNS_NAM.ToString().Trim() ; }
		}

		public string DATC
		{
			// Not trimmed, unlike the name properties.
			get { return this.paintingStrictRow.DATC.ToString() ; }
		}

		public PaintingStrictNode( Painting_Strict_Row paintingStrictRow ,
															 Painting_Table paintingTable ,
															 Users_Table usersTable )
		{
			this.paintingStrictRow = paintingStrictRow ;
			this.paintingTable = paintingTable ;
			this.usersTable = usersTable ;

			this.paintingRow = this.paintingTable.FindPrimaryKey( new object[] { this.paintingStrictRow.PNT_ID } ) ;
			this.creatorRow = this.usersTable.FindPrimaryKey( new object[] { this.paintingStrictRow.USR_IDC } ) ;
			this.modifierRow = this.usersTable.FindPrimaryKey( new object[] { this.paintingStrictRow.USR_IDM } ) ;
		}

		public void Dispose()
		{
			this.paintingStrictRow = null ;
			this.paintingTable = null ;
			this.usersTable = null ;
			this.paintingRow = null ;
			this.creatorRow = null ;
			this.modifierRow = null ;
		}
	}
}
