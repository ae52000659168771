/*
 * Presents the parameter rows of one company as a sortable, bindable list of ParamView_Row items.
 * The constructor filters a DataView over the shared Param_Table by CPY_ID, then LoadList fills
 * the list from that view. LoadList runs again whenever the table raises AfterCancel, so the list
 * follows a cancelled edit. Rows linked to another parameter through PRM_RAT_NAM are kept only
 * under a category condition, and they are attached to their parent after all rows are added.
 */
using NormeLin.Base.Param;

using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Base.ParamView;

public class ParamView_Table : ValvoNia.Base.Collections.SortableBindingList<ParamView_Row>
{
    #region Field


    private SP_DataTable paramEnumDataTable;
    private Param_Table paramTable;
    private DataView dataView;
    private string cpyNam;

    private int cpyId = -1;
    #endregion


    #region Accesseur
    public string CpyNam
    {
        get { return cpyNam; }
    }
    public int CpyId
    {
        get { return cpyId; }
    }

    public Param_Table ParamTable
    {
        get { return paramTable; }
    }
    /// <summary>
    /// Returns the whole underlying table, not the company-filtered DataView.
    /// </summary>
    internal SP_DataTable ParamDataTable
    {
        get { return paramTable.GetTable(); }
    }
    internal SP_DataTable ParamEnumDataTable
    {
        get { return paramEnumDataTable; }
    }
    internal DataView DataView
    {
        get { return this.dataView; }
    }
    #endregion

    #region Constructeur
    internal ParamView_Table(int cpyId, string cpyNam, Param_Table paramTable, SP_DataTable paramEnumDataTable)
    {
        this.cpyNam = cpyNam;
        this.cpyId = cpyId;
        this.paramEnumDataTable = paramEnumDataTable;
        this.dataView = new DataView(paramTable.GetTable());
        // For example, cpyId 0 gives "CPY_ID = 0", so the default view lists only rows stored
        // under company 0.
        this.dataView.RowFilter = "CPY_ID = " + cpyId.ToString();
        this.paramTable = paramTable;
        // This subscription keeps the view referenced by the shared table until Dispose removes
        // it.
        this.paramTable.AfterCancel += new EventHandler(On_paramTable_AfterCancel);
        this.LoadList();
    }
    #endregion
    #region Methode private
    private void On_paramTable_AfterCancel(Object sender, EventArgs e)
    {
        this.LoadList();
    }

    /// <summary>
    /// Clears first, so repeated calls after AfterCancel rebuild the list instead of adding
    /// duplicate entries.
    /// </summary>
    private void LoadList()
    {
        this.Clear();
        List<ParamView_Row> bradavanParamViewRowSNat = new List<ParamView_Row>();

        foreach (DataRowView RowView_OD in this.dataView)
        {
            Param.Param_Row paramRow = (Param.Param_Row)((SP_DataRow)RowView_OD.Row).Row;
            // Both null and DBNull mean the row has no linked parameter, so it becomes a top-level
            // entry.
            if (paramRow.PRM_RAT_NAM == System.DBNull.Value || paramRow.PRM_RAT_NAM == null)
            {
                ParamView_Row paramViewRow = new ParamView_Row(this, paramRow);
                this.Add(paramViewRow);
            }
            else
            {
                // The linked row is looked up within the same company. If it is missing, or its
                // PRM_CAT matches as text, the row is left out of the list entirely.
                Param_Row paramRowRat = this.paramTable.FindPrimaryKey(paramRow.CPY_ID, paramRow.PRM_RAT_NAM);
                if (paramRowRat != null)
                {
                    if (paramRowRat.PRM_CAT.ToString() != paramRow.PRM_CAT.ToString())
                    {
                        ParamView_Row paramViewRow = new ParamView_Row(this, paramRow);
                        bradavanParamViewRowSNat.Add(paramViewRow);
                        this.Add(paramViewRow);
                    }
                }
            }
        }
        // Parents are resolved only after the first pass, so a parent that comes later in the
        // DataView is still found. The first entry whose Nam equals NamRat wins, and a row with no
        // match keeps no parent. Each linked row scans the whole list.
        for (int i = 0; i < bradavanParamViewRowSNat.Count; i++)
        {
            ParamView_Row paramViewRowPere = null;
            for (int j = 0; j < this.Count; j++)
            {
                if (this[j].Nam == bradavanParamViewRowSNat[i].NamRat)
                {
                    paramViewRowPere = this[j];
                    break;
                }
            }
            if (paramViewRowPere != null)
            {
                bradavanParamViewRowSNat[i].SetParamViewRowPere(paramViewRowPere);
            }
        }
    }



    #endregion
    #region IDisposable Membres
    /// <summary>
    /// Unhooks the AfterCancel handler, so the shared table no longer holds a reference to this
    /// view.
    /// </summary>
    public void Dispose()
    {
        if (this.dataView != null)
        {
            this.dataView.Dispose();
            this.dataView = null;
            this.paramTable.AfterCancel -= new EventHandler(On_paramTable_AfterCancel);
            this.paramTable = null;
            this.cpyNam = null;
        }
    }
    #endregion

}
