/*
 * Decides which frozen image columns to append to a feedback grid, based on the form's editing,
 * busy and paused flags, whether a CNC manager exists, the production lock and a workstation
 * parameter. Each method tests its own condition and, when it holds, creates a column with
 * SP_DataGridViewColumn.AddImageColumn, adds it to the grid and then freezes it. None of them
 * removes columns.
 */
using Jalvavel.Forms.Base;
using NormeLin.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa;
using VelviLor;
using Jalvavel.Edition;
using ElnoRa.Graphics;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms;
using NormeLin.Plm.WSPARAM;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        private void SetGridViewQuandieLogic(SP_DataGridView paramGrid)
        {
			// The second half of this condition is the same test SetGridViewCncLogic uses, so when
			// it holds both icon sets appear; LockCheckInProduction() alone is also enough here.
			if (LockCheckInProduction() || (_isEditing && (_cncManager == null || _isBusy) && !_isPaused))
			{
				SP_ImageColumn columnGali = SP_DataGridViewColumn.AddImageColumn(ResourcesText.WSFlrFeedb17Gali_Lype, SP_ImageColumnType.Gali, true, true, !Context.CncMode);
				paramGrid.Columns.Add(columnGali);
				columnGali.Frozen = true;

				SP_ImageColumn columnLype = SP_DataGridViewColumn.AddImageColumn(ResourcesText.WSFlrFeedb17Lype, SP_ImageColumnType.Lype, true, true, !Context.CncMode);
				paramGrid.Columns.Add(columnLype);
				columnLype.Frozen = true;
			}
        }

        private void SetGridViewCncLogic(SP_DataGridView paramGrid)
        {
			if (_isEditing && (_cncManager == null || _isBusy) && !_isPaused)
			{
				SP_ImageColumn columnPal = SP_DataGridViewColumn.AddImageColumn(ResourcesText.WSFlrFeedb28Pal, SP_ImageColumnType.PalletType, true, false, !Context.CncMode);
				paramGrid.Columns.Add(columnPal);
				// Unlike the Gali, Lype and note columns, the pallet and recap columns get an
				// empty header.
				columnPal.HeaderText = "";
				columnPal.Frozen = true;
			}

		}

        private void SetGridViewDetailsLogic(SP_DataGridView paramGrid)
        {
			// A WsId of zero or below skips the parameter lookup, so no note column is added.
			if (Context.WsId > 0)
			{
				WSPARAM_Table table = WSPARAM_Factory.GetByWsIdAndWplNam(Context.WsId, ModuleConsts.WSPARAM_NOTE);

				if (table != null)
				{
					// The note column needs exactly one parameter row whose WPM_N reads as an
					// integer above zero. An empty table or several rows add nothing.
					if (table.Count == 1 && table[0].WPM_N.ToInt32(0) > 0)
					{
						SP_ImageColumn columnLastNote = SP_DataGridViewColumn.AddImageColumn(ResourcesText.WSFlrFeedb17Note, SP_ImageColumnType.Note, true, true, !Context.CncMode);
						paramGrid.Columns.Add(columnLastNote);
						columnLastNote.Frozen = true;
					}
				}
			}
		}

        private void SetGridViewColorLogic(SP_DataGridView paramGrid)
        {
			// This complements the pallet test. With a CNC manager present, the pallet column
			// appears only while busy, but this recap column appears whenever a manager exists,
			// whatever the editing or pause state.
			if (_cncManager != null)
			{
				SP_ImageColumn recapColumn = SP_DataGridViewColumn.AddImageColumn(ResourcesText.WSFlrFeedb12RecapPrg, SP_ImageColumnType.Recap, true, true, !Context.CncMode);
				paramGrid.Columns.Add(recapColumn);
				recapColumn.HeaderText = "";
				recapColumn.Frozen = true;
			}
		}
	}
}
