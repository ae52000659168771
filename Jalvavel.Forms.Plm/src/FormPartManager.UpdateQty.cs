/*
 * Manages a part's tool rows, CAM status, tab switching and field fonts. UpdateQty removes tool
 * rows with zero quantity. UpdateStatus walks the edited tool rows whose quantity changed, maps
 * each tool to its machining correspondence and pushes status changes into the part's CAM, then
 * regenerates keyholes or lead cuts once after the loop and refreshes the 3D view. Tab handlers
 * decide whether the blueprint tab may open and load each tab's content only when it is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Document;
using NormeLin.Base.ExecutionClass;
using NormeLin.Base.Tooling;
using NormeLin.Plm.PartTool;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart>
	{
		#region Part, tool

		private void UpdateQty()
		{
			// Does nothing when partTools is null; otherwise walks from the last row to the first
			// and deletes each row whose PTO_QTY casts to 0.
			if( partTools != null )
				for( PartTool_Row row = this.partTools.GetLast(); row != null; row = this.partTools.GetPrevious() )
					if( (int)row.PTO_QTY == 0 )
						partTools.DeleteRowCourant();
		}

		private void UpdateStatus()
		{
			// These flags collect results across all rows, so keyhole regeneration and lead-cut
			// analysis run at most once, after the loop.
			Boolean hasToCalculKeyhole = false;
			Boolean hasToCalculLeadCut = false;
			if( partTools != null )
			{
				// Only rows in ModifiedCurrent state are returned, so added or deleted rows are
				// not processed here.
				DataRow[] rows = partTools.SelectDataRows( String.Empty, String.Empty, DataViewRowState.ModifiedCurrent );
				if( rows.Length > 0 )
				{
					foreach( DataRow row in rows )
						try
						{
							PartTool_Row ptoRow = row.ToSpRow<PartTool_Row>();
							// A row qualifies only if its quantity field was changed and PTO_USI
							// is not -1.
							if( ptoRow.IsFieldUpdate( nameof(ptoRow.PTO_QTY) ) && ptoRow.PTO_USI.ToInt32() != -1 )
							{
								ValvoNia.Base.Enums.Usinage corrUsinage = Tooling_Factory.GetCorrUsinage( ptoRow.TOL_ID.ToInt32() );
								ValvoNia.Base.SousUsinage correspond = ValvoNia.Base.Usinage.GetUsinageMaitreByCorrespondance( (int)corrUsinage );
								if( correspond != null && correspond.Correspondance > 0 )
								{
									// Correspondance 2 requests keyhole regeneration and 3
									// requests lead-cut analysis; once a flag is true, later rows
									// cannot reset it.
									if( hasToCalculKeyhole == false ) hasToCalculKeyhole = correspond.Correspondance == 2;
									if( hasToCalculLeadCut == false ) hasToCalculLeadCut = correspond.Correspondance == 3;
									// With part checking enabled, any qualifying change resets the
									// part's PCE_CHK to 0.
									if( Param.PartChecking ) partviewRow.GetPartRow().PCE_CHK = (Int32)0;
									//On enleve l'usinage courant en Sous-Usinage "dernier"
									if( correspond.Correspondance == (int)corrUsinage )
									{
										// The company tooling is fetched lazily and cached in toolings
										// for later rows.
										if( toolings == null ) toolings = Tooling_Factory.GetToolingForCompany( CurrentCompany.ID );
										// When the tool's own machining equals the master
										// correspondence, each sub-machining not defined for that
										// master also gets its status updated.
										var sousUsinages = toolings.GetSousUsinageNotDefinedForUsinageMaitre( (Usinage_Maitre)correspond.Correspondance );
										foreach( ValvoNia.Base.Enums.Usinage es in sousUsinages )
										{
											partviewRow.GetPartRow().GetManager().Cam.UpdateStatus( ptoRow.PTO_USI.ToInt32(), es );
										}
										
									}
									partviewRow.GetPartRow().GetManager().Cam.UpdateStatus( ptoRow.PTO_USI.ToInt32(), corrUsinage );

								}
							}
						}
						catch( Exception ex )
						{
							// A failure on one row is shown to the user and the loop continues
							// with the next row.
							ElnoRa.Data.MessageBox.Show( ex );
						}
					if( hasToCalculKeyhole ) ValvoNia.Cad.Cam.CamHelper.RegenereHoleBlocInput( partviewRow.GetPartRow().GetManager().Cam );
					if( hasToCalculLeadCut ) partviewRow.GetPartRow().GetManager().Cam.AnalyzeLeadcuts( false, true );
					// Runs whenever modified rows exist, even if none of them qualified.
					partviewRow.GetPartRow().UpdateCam3DWithCam( partviewRow.GetPartRow().GetManager().Cam );
				}
			}
		}
		#endregion

		#region Tabcontrol
		private void OnTabStrip_TabRequestChange( Object sender, TabStripTabChangingEventArgs e )
		{
			if( e.NewTab == Form.tiBlueprints )
			{
				// If files are not migrated or not ready, a warning is shown; an OK or Cancel
				// result cancels the tab change, and any other result leaves it allowed.
				if( ( FilesManagement.FilestreamMigrated == false ) || ( FilesManagement.IsReady == false ) )
				{
					DialogResult result = ElnoRa.MessageBox.Show( Traduction.TradWord( FilesManagement.WarningMessage ), Traduction.TradWord( "Warning" ), SP_Message_Image.Warning, MessageBoxButtons.OK );
					if( result == System.Windows.Forms.DialogResult.OK )
					{
						e.Cancel = true;
						return;
					}
					if( result == System.Windows.Forms.DialogResult.Cancel )
					{
						e.Cancel = true;
						return;
					}
                    return;
				}
				// With no blueprint id, a read-only manager blocks the tab; otherwise the tab
				// opens only if the user confirms with OK.
				if( partviewRow.BPR_ID.IsNullOrDbNull() )
				{
					if( this.isReadOnly == true )
						e.Cancel = true;
					else
						if( ElnoRa.MessageBox.Show( Traduction.TradWord( "You are about to open a read-only version. To open it anyway, press OK." ), "Warning!", SP_Message_Image.Warning, MessageBoxButtons.OKCancel ) == System.Windows.Forms.DialogResult.OK )
							e.Cancel = false;
						else
							e.Cancel = true;
				}
			}
		}
		/// <summary>
		/// Each tab's content is loaded or refreshed only when that tab becomes selected.
		/// </summary>
		private void OnTabStrip_TabSelected( Object sender, TabStripTabChangedEventArgs e )
		{
			if( e.NewTab == form.tiAttachments )
				LoadAttachments();
			if( e.NewTab == form.tiPreview )
				UpdateGeometries();
			if( e.NewTab == form.tiRevision )
				InitializeRevisionPreview();
			if( e.NewTab == Form.tiBlueprints )
				LoadBlueprint();
		}

		#endregion

		#region Part family

		void updateFontExecutionClass( object sender, EventArgs e )
		{
			// Puts the execution class combobox in query mode and sets a query built for the
			// current company.
			Form.dbstbExcCls.ModeRequete = true;
			//Request for execution class combobox
			Form.dbstbExcCls.Requete = ExecutionClass_Factory.sRequeteExecutionClassesForCompany( CurrentCompany.ID );
		}

		private void updateFontExecutionClass()
		{
			// Builds a new font from the current one: bold when the part has an assigned execution
			// class, italic otherwise.
			Form.dbstbExcCls.Font = new System.Drawing.Font( Form.dbstbExcCls.Font, partviewRow.GetPartRow().IsAssignedExecutionClassId() ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Italic );
		}

		private void updateFontPreparationDegree()
		{
			Form.dbstbPrepDegree.Font = new System.Drawing.Font( Form.dbstbPrepDegree.Font, partviewRow.GetPartRow().IsAssignedPreparationDegree() ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Italic );
		}
		#endregion
	}
}
