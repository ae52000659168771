/*
 * Runs cut optimisation for the selected material and then reconciles plate offcuts with the bars
 * left in the nesting. Action_OptimizeCutting makes sure edits are saved and metrics are checked,
 * then collects the material's unlocated bars and prepares them. It compares saved agi versions
 * through CheckSavedAgibarVersion, exports offcuts, updates the agi and refreshes the nestings.
 * While the nester runs, PrepareMetAgi then detaches offcuts from bars that are not nested via
 * SetPlateBarToRemoved and rewrites the agi file with the names of the removed offcuts.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	using System;
	using System.Linq;
	using System.Data;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Diagnostics;

	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using NormeLin.Plm.NestBar;
	using NormeLin.Plm.OptimizeCuttingView;
	using NormeLin.Plm.Plate_Offcut;
	using NormeLin.Plm.PlateNesting;
	using Jalvavel.Processes;
	using Jalvavel.Processes.Plm.Met;
	using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
	using Jalvavel.Solrozo.Base.Helpers;
	using Jalvavel.Solrozo.Base.Interfaces;
	using Jalvavel.Solrozo.Base.Model;
	using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
	using PlateNestingHelper = NormeLin.Plm.PlateNesting.PlateNestingHelper;

	public partial class FormPlateNestingManager : FormNestingManager<Jalvavel.Forms.Plm.Nesting.FormPlateNesting>
	{
		#region Create the nesting by MetAgi and optimize cut
		
		/// <summary>
		/// useOpti gates all offcut removal; barToAddOffcut lists candidate bar ids, and when null
		/// or empty only the agi file update can happen.
		/// </summary>
		private	void	PrepareMetAgi( MaterialData materialData, List<NestBar_Row> dtBarToNest, bool useOpti, List<int> barToAddOffcut )
		{
			// Stays null unless offcuts are removed, and is then passed as null to UpdateAgiFile.
			List<string>	meaningOffcut = null;
			
			if ( useOpti )
			{
				if (	barToAddOffcut != null
					&&	barToAddOffcut.Count() > 0 )
				{
					List<int>	nestedBarIds = ( from	br	in	dtBarToNest
							where !br.IsDelete && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_STAGE, 0 ) == ( int )NestingStage.Nested
								select ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_ID, 0 )
						   ).ToList<int>();

					// On V10000 bars still in the Defined stage count as nested too, so their
					// offcuts are kept.
					if ( ActcutManager.DetectedVersion == ActcutVersion.V10000 )
					{
						nestedBarIds.AddRange(	(
									from	br	in	dtBarToNest
									where !br.IsDelete && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_STAGE, 0 ) == ( int )NestingStage.Defined
										select ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_ID, 0 )
							   ).ToList()
							 );
					}

					// Except also drops duplicates; for example candidates {3,5,5,7} with nested
					// {3,7} leave {5}.
					List<int>	barId = barToAddOffcut.Except( nestedBarIds ).ToList<int>();

					List<NestBar_Row>	barToNest = ( from	br	in	dtBarToNest
														where	barId.Contains( ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_ID, 0 ) )
															select	br
														).ToList<NestBar_Row>();

					// barId is never null here; the count check avoids calling
					// SetPlateBarToRemoved with nothing to do.
					if (	barId != null
						&&	barId.Count > 0 )
					{
						Log.WriteLog( LogEventType.DEBUG, "User wants to remove bars that are not to nest." );
						// With forceSetOnPlateOffcut false, only offcuts that pass validation are
						// detached and removed; the rest keep their bar link.
						meaningOffcut = SetPlateBarToRemoved( barToNest, false );
					}
				}
			}

			// Update Agi File contained in PlateNestings structure
			if ( ( from pn in materialData.PlateNestings where pn.Stage == NestingStage.Nested select pn ).Any() )
			{
				Log.WriteLog( LogEventType.DEBUG, "The agi nestings count: " + materialData.PlateNestings.Count.ToString() );
				// Runs only if at least one plate nesting is Nested; it passes the class-level
				// nestBarTable, not dtBarToNest.
				UpdateAgiFile( false, meaningOffcut, nestBarTable, false, "" );
			}
		}
		
		/// <summary>
		/// Returns the sign of a date or version comparison: negative means the data serialized in
		/// BAR_LOC is older, or has a lower version, than the agi file or its saved versions. It
		/// returns 0 for an empty list, a first row without BAR_LOC, or no saved date and version.
		/// </summary>
		private	static int	CheckSavedAgibarVersion( MaterialData materialData, List<NestBar_Row> dtBarToNest )
		{
			int	result = 0;
			
			if ( dtBarToNest == null || dtBarToNest.Count() == 0 )
				return 0;
			
			object	barLocObject = dtBarToNest.First().BAR_LOC;
			string	locString = ( barLocObject == null ) ? null : barLocObject.ToString();
			
			if ( string.IsNullOrEmpty( locString ) ) return 0;	// data not serialized in BAR_LOC => we shouldn't update agi
			
			PlateResult	plateResult = PlateResult.Deserialize( locString );
			
			if ( plateResult.FileDateUTC == DateTime.MinValue && plateResult.Version == 0 ) return 0; // PlateNesting has no saved date => we shouldn't update agi.
			
			// The file-date comparison is used only when the first row has version 0; otherwise
			// result stays 0 and the per-bar version check follows.
			if ( plateResult.Version == 0 ) result = plateResult.FileDateUTC.CompareTo( PlateNestingHelper.GetAgiFileDate( materialData ) );
			if ( result == 0 )
			{
				// Get all saved versions
				Dictionary<string, int>	dictVersions = new AgiApplicationProxy( ActcutManager.GetAgiApplicationInstance() ).Obj.ReadAgiVersions( materialData.GetFileBaseName() );
				if ( dictVersions != null && dictVersions.Count > 0 )
				{
					// Bars without BAR_LOC, or whose GUID has no saved version, are skipped; the
					// loop stops at the first bar that differs.
					foreach ( NestBar_Row row in dtBarToNest )
					{
						locString = ( row.BAR_LOC == null ) ? null : row.BAR_LOC.ToString();

						if ( !string.IsNullOrEmpty( locString ) )
						{
							plateResult = PlateResult.Deserialize( locString );
							int	savedVersion;
							if ( dictVersions.TryGetValue( row.BAR_GUID.ToString(), out savedVersion ) )
							{
								if ( plateResult.FileDateUTC == DateTime.MinValue )
								{
									// No saved date, so only versions count; for example version 2
									// against saved version 3 gives -1.
									result = plateResult.Version.CompareTo( savedVersion );
								}
								else
								{
									// Check plate possible modification done by auto update
									result = plateResult.FileDateUTC.CompareTo( PlateNestingHelper.GetAgiFileDate( materialData ) );
									// The version is compared only when the plate's date equals
									// the agi file date.
									if ( result == 0 ) result = plateResult.Version.CompareTo( savedVersion );
								}
								if ( result != 0 ) break;
							}
						}
					}
				}
			}
			
			return result;
		}
		
		private	void	PrepareMetAct10( MaterialData materialData, int actCutVersion )
		{
			new PartSubDirMover( materialData.GetFileName(), actCutVersion ).Run();
		}
		
		/// <summary>
		/// Wraps a PlateOffcutsExporter in a FormProcess, starts it with the nesting id, fabric
		/// number and offcut table, and disposes the process in the finally block.
		/// </summary>
		private	static	void	ExportOffcut( int planeNestingId, int fabricNumber, PlateOffcut_Table plateOffcutTable_1 )
		{
			PlateOffcutsExporter	processCabaretImporter = new PlateOffcutsExporter();
			PlateOffcutsExporterRunArgs	plateOffcutsExporterRunArgs = new PlateOffcutsExporterRunArgs( planeNestingId, fabricNumber, plateOffcutTable_1, null );
			FormProcess	process = new FormProcess( ( IApplicationProcess )processCabaretImporter, false, false, false, false ) ;
			
			try { process.RunWorkerAsync( plateOffcutsExporterRunArgs ); }
			finally { if ( process != null ) ( ( IDisposable )process ).Dispose(); }
		}
		
		private	void	Action_OptimizeCutting( object sender, EventArgs e )
		{
			List<MaterialData>	materialDatas = null;
			bool	impPOLOrdonate;
			bool	savedAgiIsNewer = false;
			Dictionary<string, string>	existingOffcut = null;
			bool	processIsActcut10 = false;

			Log.WriteLog( LogEventType.DEBUG, "Start Action_OptimizeCutting" );
			// Must save in case of optimization, as action start dataset refresh
			if ( Form.tsBtnCancel.Enabled ) ForceUserToSave();

			// If the save has been refused, don't go further
			if ( Form.tsBtnCancel.Enabled ) return;
			
			CheckPlateMet();

			// Check again, to be sure that user didn't refuse to correct wrong metrics
			if ( Form.tsBtnCancel.Enabled ) return;
			
			// Without a selected optimize-cutting entry the action does nothing further.
			if ( selectedOptimizeCutting != null )
			{
				try
				{
					materialDatas = GetAffectedMaterialData();
					// The material is the affected one matched by
					// IsSelectedOptimizeCuttingMaterial; the bars taken are those with a location
					// but no location date, this material and not deleted.
					MaterialData	materialData = materialDatas.Find( IsSelectedOptimizeCuttingMaterial );

					// If we don't have any affected material data, there is nothing to do
					if ( materialData == null ) return;

					// Get Table for adding nestBar
					List<NestBar_Row>	barToNest = ( from	br	in	nestBarTable
													where	br.BAR_LOC != null
				                                        	&& br.BAR_LOC_DATE == null
				                                        	&& ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(br.MAT_ID) == materialData.MaterialId 
																&& ! br.IsDelete
				                                        select	br
				                                    ).ToList<NestBar_Row>();

					// Nuance equivalence is asked only when both parameters are set; Cancel aborts
					// the whole optimisation.
					if ( Param.MetDistinctMaterial && Param.EquivNuance )
					{
						DialogResult	choice;
						choice = NuanceEquivalenceManagement( materialData, true, out impPOLOrdonate, false );
						if ( choice == DialogResult.Cancel )
							return;
					}

					PrepareNestBars( materialData, barToNest );

					// Check if we can keep the existing agi file
					if ( CheckSavedAgibarVersion( materialData, barToNest ) < 0 )
					{
						// A negative result means the saved data is older than the agi, and the
						// flag later tells UpdateNestingsFromAgi so.
						savedAgiIsNewer = true;
					}

					// Nestings are built from the bar, item and bundle tables only when none are
					// loaded yet.
					if ( materialData.PlateNestings == null )
						PlateNestingHelper.FillNestings( materialData, nestBarTable, nestItemTable, bundleTable );

					// Export offcut table
					ExportOffcut( ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( nestingRow.NES_ID, 0 ), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( nestingRow.NES_BON, 0 ), plateOffcutTable );

					bool	hasNestedBars = ( from	bar	in	barToNest
											where	ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<NestingStage>( bar.BAR_STAGE ) == NestingStage.Nested
												select	bar
											).Any();
					// Stays null when no bar is nested; PrepareMetAgi then receives useOpti false
					// and ignores it.
					List<int>	nestedBarIds = null;
					if ( hasNestedBars )
					{
						nestedBarIds = ( from	br	in	barToNest
										where	ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_STAGE, 0 ) == ( int )NestingStage.Nested
											select	ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( br.BAR_ID, 0 )
										).ToList();
					}

					// Read Existing OffCut in order to move current offcut in new offcut
					List<OptimizeCutting>	optCuttings = ( from	pieceCutting
																	          in	optimizeCuttingViewTable.OptimizeCuttingList
																	    where pieceCutting.DOP_ID == materialData.GetDOPId()
					                                                    	select	pieceCutting
											  							).ToList();
					// Offcuts already recorded for this material's DOP id are handed to UpdateAgi
					// so they carry over into the new result.
					existingOffcut = GetExistingOffcuts( optCuttings, materialData );

					// Read once so that UpdateAgi and the later save decision agree on the
					// version.
					processIsActcut10 = ActcutManager.DetectedVersion == ActcutVersion.V10000;

					// Update Agi after computing
					agiFiManager.UpdateAgi(	materialData
							,	DefaultStockType
							,	false
							,	false
							,	existingOffcut
							,	processIsActcut10
							,	null
							,	null
							);

					UpdateNestingsFromAgi( materialData, savedAgiIsNewer );
					RefreshNestingDisplay();

					if (	nesterRunning
						&&	materialData.PlateNestings != null
						&&	materialData.PlateNestings.Count > 0 )
					{
						// Runs only while the nester is running and nestings exist, after the
						// display has been refreshed from the agi.
						PrepareMetAgi( materialData, barToNest, hasNestedBars, nestedBarIds );

						// Save whenever the agi was converted
						if ( processIsActcut10 ) base.Action_Save();
					}
				}
				catch ( Exception ex )
				{
					// Any failure in the steps above is shown to the user and not rethrown.
					ElnoRa.MessageBox.Show( ex );
				}
			}
		}
		
		/// <summary>
		/// Returns the names of offcuts actually removed; when forceSetOnPlateOffcut is true,
		/// offcuts that fail validation are still detached from their bar but kept.
		/// </summary>
		private	List<string>	SetPlateBarToRemoved( List<NestBar_Row> barRowToRemove, bool forceSetOnPlateOffcut = false )
		{
			// Logs the calling method's name, taken from stack frame 1.
			Log.WriteLog( LogEventType.DEBUG, "Start " + new StackTrace().GetFrame( 1 ).GetMethod().Name );
			
			List<string>	meaningOffcut = new List<string>();

			foreach ( NestBar_Row row in barRowToRemove )
			{
				int	barId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( row.BAR_ID, 0 );
				if ( row.IsDelete )
				{
					// A deleted DataRow has no current values, so its bar id is read from the
					// Original version.
					barId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( row.DataRow[ "BAR_ID", DataRowVersion.Original ], 0 );
				}

				// Get linked plate offcut
				List<PlateOffcut_Row>	plateOffcuts = ( from row2 in plateOffcutTable where ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( row2.BAR_ID, 0 ) == barId select row2 ).ToList();
				
				foreach ( PlateOffcut_Row pOffcutRow in plateOffcuts )
				{
					if ( pOffcutRow == null ) continue;
					
					bool	ok = ValidateSelectedOffcutForDeletion( pOffcutRow, 0 );

					// Three cases: validated offcuts are detached, named and removed; forced ones
					// that fail validation are only detached; the others are logged and left
					// untouched.
					if ( ok | forceSetOnPlateOffcut )
					{
						pOffcutRow.BAR_ID = DBNull.Value;

						if ( ok == false ) continue;
						
						Log.WriteLog( LogEventType.DEBUG, string.Format( "Remove Offcut # {0}", pOffcutRow.PLO_ID ) );
						
						// The collected names reach UpdateAgiFile through PrepareMetAgi.
						meaningOffcut.Add( pOffcutRow.PLO_NAM.ToString() );
						plateOffcutTable.Remove( pOffcutRow );
					}
					else
					{
						Log.WriteLog( LogEventType.DEBUG, string.Format( "Offcut # {0} is meaningful", pOffcutRow.PLO_ID ) );
					}
				}
			}

			return	meaningOffcut;
		}
		#endregion
	}
}
