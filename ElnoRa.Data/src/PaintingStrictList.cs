/*
 * Keeps a sortable binding list of PaintingStrictNode objects in step with a
 * Painting_Strict_Table, with one node per table row at the same index. Each node is built from
 * its row plus the painting and users tables. The constructor subscribes to the table's
 * ListChanged and builds the first nodes. After that, an added row inserts a node, a deleted row
 * disposes and drops one, and a Reset rebuilds them all. Removals made through this list go to the
 * table instead.
 */
using System;
using System.Linq;
using System.ComponentModel;

using ValvoNia.Base.Collections;

using NormeLin;
using NormeLin.Base.Users;
using NormeLin.Base.Painting;
using NormeLin.Base.Painting_Strict;


namespace ElnoRa.Data
{
	public class PaintingStrictList : SortableBindingList<PaintingStrictNode> , IDisposable
	{
		private NormeLin.Base.Users.Users_Table usersTable ;
		private NormeLin.Base.Painting.Painting_Table paintingTable ;
		private NormeLin.Base.Painting_Strict.Painting_Strict_Table paintingStrictTable ;

		public PaintingStrictList( Painting_Table paintingTable ,
															 Users_Table usersTable ,
															 Painting_Strict_Table paintingStrictTable )
		{
			this.usersTable = usersTable ;
			this.paintingTable = paintingTable ;
			this.paintingStrictTable = paintingStrictTable ;

			this.paintingStrictTable.ListChanged += new ListChangedEventHandler( listChanged ) ;

			this.initialize() ;
		}

		void listChanged( object sender , ListChangedEventArgs e )
		{
			if ( e.ListChangedType == ListChangedType.ItemAdded )
				addRow( e.NewIndex , this.paintingStrictTable[ e.NewIndex ] ) ;

			else if ( e.ListChangedType == ListChangedType.ItemDeleted )
			{
				// Dispose the node, then call the base RemoveItem so this removal skips the
				// override below and does not loop back to the table.
				this[ e.NewIndex ].Dispose() ;
				base.RemoveItem( e.NewIndex ) ;
				return ;
			}
			else
				if ( e.ListChangedType == ListChangedType.Reset )
					this.initialize() ;
		}

		private void initialize()
		{
			// Per-item events stay off while the list is rebuilt, so bound views get one Reset at
			// the end instead of an event per row.
			this.RaiseListChangedEvents = false ;

			this.Clear() ;

			foreach ( Painting_Strict_Row row in this.paintingStrictTable )
				addRow( this.Count , row ) ;

			this.RaiseListChangedEvents = true ;
			this.OnListChanged( new ListChangedEventArgs( ListChangedType.Reset , -1 ) ) ;
		}

		private void addRow( int index , Painting_Strict_Row painting_Strict_Row )
		{
			PaintingStrictNode paintingStrictNode = new PaintingStrictNode( painting_Strict_Row ,
																																						this.paintingTable ,
																																						this.usersTable ) ;

			this.InsertItem( index , paintingStrictNode ) ;
		}

		protected override void RemoveItem( int index )
		{
			// Deletes only the table row; the node leaves this list when the table reports
			// ItemDeleted to listChanged.
			this.paintingStrictTable.RemoveAt( index ) ;
		}

		public void Dispose()
		{
			int index = 0 ;
			foreach ( PaintingStrictNode node in this.Items )
				this[ index++ ].Dispose() ;

			this.Clear() ;

			if ( this.paintingStrictTable != null )
			{
				this.paintingStrictTable.ListChanged -= new ListChangedEventHandler( listChanged ) ;
				this.paintingStrictTable = null ;
			}

			this.usersTable = null ;
			this.paintingTable = null ;
		}
	}
}
