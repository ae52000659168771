/*
 * Handles several events of the linear nesting manager: opening the file tied to the selected
 * cutting row, reporting export results, collecting export output lines, gathering tube-edit
 * responses, and switching an edit mode for the part grid. OnExportOutputLine appends text to
 * _sum, which OnExportPartCompleted reads on failure to decide whether to show a message.
 * ShowEditCurrentNesting calls ApplyEditNestingFilter when the mode turns on, and clears the part
 * filter when it turns off.
 */
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Jalvavel.Forms.Plm.Nesting;

public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
{
    private void OpenNestBarFile_Click( object sender, EventArgs e )
    {
         
        Log.WriteLog( LogEventType.Information, aps.aicm( 399178 ) );
        // Work is done only when exactly one bound row is selected, it is an OptimizeCutting, and
        // its BAR_GUID is not DBNull; otherwise only the log entry is written.
        if ( this.selectedOptimizeCutting != null && base.dgvOptimizeCutting.SelectedRow.Count == 1 && base.dgvOptimizeCutting.SelectedRow[0].DataBoundItem != null && base.dgvOptimizeCutting.SelectedRow[0].DataBoundItem is OptimizeCutting optimizeCutting && optimizeCutting.NestBarRow.BAR_GUID != DBNull.Value )
        {
            try
            {
                // dataDDX is fetched once and kept in the field for later clicks.
                if ( this.dataDDX == null )
                {
                    this.dataDDX = WSPARAM_Factory.GetWSEnabledForDDX( CurrentCompany.ID );
                }
                // arg comes from the first row of fabjobTable; an empty table throws and lands in
                // the catch.
                string arg = this.fabjobTable[0][aps.aicm( 399197 )].ToString();
                // Every row whose id matches the bar's WS_ID starts its own process, so several
                // matching rows open several files.
                foreach ( DataRow dataRow in this.dataDDX.Rows )
                {
                    if ( optimizeCutting.NestBarRow.WS_ID.ToInt32( 0 ) != dataRow[aps.aicm( 399293 )].ToInt32( 0 ) )
                    {
                        continue;
                    }
                    // A BAR_GUID whose text is empty skips the row.
                    if ( optimizeCutting.NestBarRow.BAR_GUID.ToString().Length <= 0 )
                    {
                        continue;
                    }
                    string input = optimizeCutting.NestBarRow.BAR_GUID.ToString();
                    // Left keeps all but the last four characters, e.g. a 9-character value
                    // "ABCDE.xyz" gives "ABCDE".
                    string barName = input.Left( input.Length - 4 );
                    // A star at any position, the very start included, triggers the
                    // replacement.
                    if ( barName.IndexOf( '*' ) >= 0 )
                    {
                        barName = barName.Replace( '*', 'x' );
                    }
                    // The path is built as the row's root column, arg, a fixed folder and barName,
                    // plus a fixed suffix.
                    string text = Path.Combine(dataRow[aps.aicm( 399328 )].ToString(), arg, aps.aicm( 399353 ), barName) + aps.aicm( 399324 );
                    if ( !System.IO.File.Exists( text ) )
                    {
                        // This second folder is used whether or not the file exists there.
                        text = Path.Combine(dataRow[aps.aicm( 399328 )].ToString(), arg, aps.aicm( 398909 ), barName) + aps.aicm( 399324 );
                    }
                    // The path is started with a hidden window; any failure to start is handled by
                    // the catch below.
                    new Process
                    {
                        StartInfo = 
                        {
                            WindowStyle = ProcessWindowStyle.Hidden,
                            FileName = text
                        }
                    }.Start();
                }
            }
            catch ( Exception e2 )
            {
                // Any exception shows in a message box and ends the loop, so later matching rows
                // are not opened.
                ElnoRa.MessageBox.Show( e2 );
            }
        }
         
    }

    private void OnExportPartCompleted( string nom, string machineName, ExportPartResult result, List<RemoteTool> tools )
    {
         
        // Only Success and Failed produce output; any other result is ignored.
        if ( result == ExportPartResult.Success )
        {
            Log.WriteLog( LogEventType.Debug, aps.aicm( 398984 ) + nom + aps.aicm( 399077 ), aps.aicm( 399103 ) );
            ElnoRa.MessageBox.Show( Traduction.TradWord( aps.aicm( 399060 ) ) + aps.aicm( 399068 ) + machineName + aps.aicm( 399068 ) + Traduction.TradWord( aps.aicm( 398624 ) ), Traduction.TradWord( aps.aicm( 398641 ) ), SP_Message_Image.Information );
        }
        else if ( result == ExportPartResult.Failed )
        {
            Log.WriteLog( LogEventType.Debug, aps.aicm( 398984 ) + nom + aps.aicm( 398619 ), aps.aicm( 399103 ) );
            // A failure message appears only when no output line has been appended to _sum.
            if ( this._sum == string.Empty )
            {
                ElnoRa.MessageBox.Show( Traduction.TradWord( aps.aicm( 399060 ) ) + aps.aicm( 399068 ) + Traduction.TradWord( aps.aicm( 398805 ) ), Traduction.TradWord( aps.aicm( 398641 ) ), SP_Message_Image.Information );
            }
        }
         
    }

    private void OnExportOutputLine( string line )
    {
         
        // Each line is prefixed with a newline, so _sum begins with a newline once anything is
        // appended.
        this._sum = this._sum + Environment.NewLine + line;
        Console.WriteLine( line );
         
    }

    private void OnNestingTubeEditData( string data )
    {
         
        // Null data is ignored, and a failed Deserialize shows the error and adds nothing.
        if ( data != null )
        {
            try
            {
                NestingTubeEditResponse item = NestingTubeEditResponse.Deserialize( data );
                // The list is created on the first response.
                if ( this._tubeEditResponses == null )
                {
                    this._tubeEditResponses = new List<NestingTubeEditResponse>();
                }
                this._tubeEditResponses.Add( item );
            }
            catch ( Exception e )
            {
                ElnoRa.MessageBox.Show( e );
            }
        }
         
    }

    private void ShowEditCurrentNesting( bool show )
    {
         
        // Turning the mode on needs a selected cutting; turning it off always proceeds.
        if ( this.selectedOptimizeCutting != null || !show )
        {
            base.Form.btnEditCurrentNesting.Checked = show;
            // The button state is updated first, then the filter work is skipped when neither the
            // mode nor btnAllowPart has changed since the last call.
            if ( this._isForceOFFCUTIN == show && this._isUpdatingStock == base.Form.btnAllowPart.Checked )
            {
                return;
            }
            this._isForceOFFCUTIN = show;
            this._isUpdatingStock = base.Form.btnAllowPart.Checked;
            if ( this._isForceOFFCUTIN )
            {
                this.ApplyEditNestingFilter();
                this.nestdetTable.SetFilteredPropertyList( new string[]{ aps.aicm( 398547 ) } );
            }
            else
            {
                this.dgvPart.SetFilterString( string.Empty, null, false );
                this.nestdetTable.SetFilteredPropertyList( (string[])null );
            }
        }
         
    }

    private void ApplyEditNestingFilter()
    {
         
        string columnName = aps.aicm( 398180 );
        // The int column is added only once, when it is missing.
        if ( !this.nestdetTable.GetTable().Columns.Contains( columnName ) )
        {
            DataColumn column = new DataColumn(columnName, typeof(int));
            this.nestdetTable.GetTable().Columns.Add(column);
        }
        foreach ( DataRow dataRow in this.nestdetTable.GetTable().Rows )
        {
            // Only live rows whose column is null or DBNull are filled, so values already set are
            // kept.
            if ( dataRow.RowState != DataRowState.Detached && dataRow.RowState != DataRowState.Deleted && dataRow[columnName].IsNullOrDbNull() )
            {
                Nestdet_Row row = dataRow.ToSpRow<Nestdet_Row>();
                if ( row != null )
                {
                    RatInfo ratInfo = row.GetRatInfo();
                    this.SuspendBindingNormeLinBase = true;
                    // The value is the RatInfo project id when RatInfo exists, otherwise the other
                    // column's value as int, with 0 as the fallback.
                    row.UpdateField(columnName, ratInfo != null ? ratInfo.ProjectId : dataRow[aps.aicm( 397744 )].ToInt32( 0 ), true);
                    this.SuspendBindingNormeLinBase = false;
                }
            }
        }
        // The normal part filter is reused with every occurrence of the other column's name
        // replaced by the new column, so it matches the values filled above.
        string filterString = this.GetPartGridFilter( this.selectedOptimizeCutting ).Replace( aps.aicm( 397744 ), columnName );
        this.dgvPart.SetFilterString( filterString, null, false );
         
    }
}
