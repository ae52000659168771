/*
 * Drives a tracking-id editing form on top of a standard manager base. It loads or creates a
 * TrackingId_Row, binds it to the form and registers its table and a document-link table with
 * SpDatabase so they are saved together. It also keeps the row's TRI_DOC_FLG in step with
 * attachments being added or removed. The constructor picks one of three layouts: stock mode,
 * stock-link mode (StockLinkId > 0) or the plain editable mode. Open or New runs before
 * AfterOpenAndNew, and New reads _castingRow without a null check, so CastingRow must be assigned
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Base.Document;
using NormeLin.Base.Lock;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.TrackingId;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Analysis;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Jalvavel.Forms.Plm.Analysis;

public class FormTrackingIdManager : FormStandardManager<FormTrackingId>{
    #region Constructeurs

    public FormTrackingIdManager()
    {
        DisableBtnNew = true;
        Form.expandableSplitter1.Expanded = false;
        Form.expandableSplitter1.Visible = false;

        // UsingStock requires StockLinkId <= 0, so stock mode and stock-link mode never both
        // apply.
        UsingStock = (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) &&
                      CurrentCompany.StockManagement && Param.StockLinkId <= 0);

        // Both stock layouts make the form read-only by disabling cancel, delete and save, and
        // show the certificate and heat fields that the editable layout hides.
        if (Param.StockLinkId > 0 || UsingStock)
        {
            DisableBtnCancel = true;
            DisableBtnDelete = true;
            DisableBtnSave = true;
            Form.tiInfo.Visible = false;

            if (UsingStock)
            {
                Form.tiAttachments.Visible = true;
                Form.tiStockAttachments.Visible = false;
                // The key control starts on the casting side of tracking_id; Open switches it to
                // the application table, and New switches it back.
                Form.ecCle0.ChampCle = "CAS_ID";
                Form.ecCle0.Table = "tracking_id";
                Form.ecCle0.Champ = "casting_id";
                Form.commentControl1.Enabled = false;
            }
            else
            {
                Form.tiAttachments.Visible = false;
                Form.tiStockAttachments.Visible = true;
            }

            Form.lblTraCertif.Visible = true;
            Form.tbTraCertif.Visible = true;
            Form.lblTraHeat.Visible = true;
            Form.tbTraHeat.Visible = true;
        }
        else
        {
            Form.tiInfo.Visible = true;
            Form.tiAttachments.Visible = true;
            Form.tiStockAttachments.Visible = false;
            Form.lblTraCertif.Visible = false;
            Form.tbTraCertif.Visible = false;
            Form.lblTraHeat.Visible = false;
            Form.tbTraHeat.Visible = false;
        }

        // The lock key is only assigned once a TRI_ID exists, in Open or in AfterSave for a new
        // record.
        LockStandard = new LockStandard(Name, "tracking_id");
    }

    #endregion

    #region Fields

    private DocLink_Table _doclinkTable;
    private TrackingId_Table _trackingIdTable;
    private TrackingId_Row _selectedTrackingIdRow;
    private Casting_Row _castingRow;
    /// <summary>
    /// UsingStock is fixed in the constructor and selects the factory variant, the document-link
    /// entity and the key-control setup.
    /// </summary>
    private bool UsingStock;

    #endregion

    #region Properties

    public TrackingId_Table TrackingIdTable
    {
        get => _trackingIdTable;
        set => _trackingIdTable = value;
    }

    public TrackingId_Row SelectedTrackingIdRow => _selectedTrackingIdRow;

    public Casting_Row CastingRow
    {
        get => _castingRow;
        set => _castingRow = value;
    }

    #endregion

    #region Methodes

    protected override void BeforeCancelNew()
    {
        base.BeforeCancelNew();
        // An abandoned new row must not keep a "has documents" flag.
        if (_selectedTrackingIdRow != null)
            _selectedTrackingIdRow.TRI_DOC_FLG = 0;
    }

    protected override void BeforeClose()
    {
        base.BeforeClose();

        if (_selectedTrackingIdRow != null)
            _selectedTrackingIdRow.PropertyChanged -= OnTriCertifChanged;
    }

    protected override void AfterCancelNew()
    {
        base.AfterCancelNew();

        // After a new record is cancelled, the documents held by _doclinkTable are deleted
        // directly in the database, since the record they belonged to will not be saved;
        // source-row handlers are cleared first.
        if (_doclinkTable != null)
        {
            _doclinkTable.ClearSourceRowPropertyChangedEvent();
            ConnexionManager.Default.ExecDbCommandNonQuery(
                Document_Factory.GetCommandToDeleteWithDocNumList(_doclinkTable.GetDocNumList()), true);
        }
    }

    protected override void Cancel()
    {
        base.Cancel();

        // A row that is still Detached belongs to the cancelled creation, so the form falls back
        // to the table's first row and rebinds to it.
        if (_selectedTrackingIdRow.State == DataRowState.Detached)
        {
            _selectedTrackingIdRow = _trackingIdTable.GetFirst();
            Form.bsTrackingIdRow.DataSource = _selectedTrackingIdRow;
        }

        // Unregistering the link table discards its pending attachment changes; it is rebuilt the
        // next time attachments are shown.
        if (_doclinkTable != null)
        {
            _doclinkTable.ListChanged -= OnSelectedDocLinkTableChanged;
            SpDatabase.Remove(_doclinkTable);
            _doclinkTable = null;
        }

        // If the attachments tab is already visible, it is rebuilt immediately instead of waiting
        // for a tab change.
        if (Form.tsGeneral.SelectedTab == Form.tiAttachments)
            OnRepresentativeFileRepresentationTableChanged();
    }

    protected override void AfterSave()
    {
        // A new row only has its TRI_ID after the first save, so the lock key can be set only at
        // that point.
        if (bEnCreation)
            LockStandard.Key = LockKey.Key(_selectedTrackingIdRow.TRI_ID.ToString());
    }

    protected override void New(string trackingId)
    {
        if (UsingStock)
        {
            Form.ecCle0.ChampCle = "CAS_ID";
            Form.ecCle0.Table = "tracking_id";
            Form.ecCle0.Champ = "casting_id";
        }

        //TrackingId
        if (_trackingIdTable == null)
        {
            // Id -1 yields an empty table for new rows; it is created once and reused across later
            // New calls.
            _trackingIdTable = TrackingId_Factory.GetById(-1, UsingStock);

            _trackingIdTable.StockPlm = UsingStock;
        }

        _selectedTrackingIdRow = new TrackingId_Row(_trackingIdTable.GetTable());

        // The id is cut to the 60 characters that tbTraNumber allows, so a 75-character id keeps
        // its first 60; a null id passes through unchanged.
        if (trackingId != null && trackingId.Length > 60)
            trackingId = trackingId.Substring(0, 60);

        _selectedTrackingIdRow.TRI_CL = trackingId;

        // Supplier, certificate and heat are copied from the casting row only when it supplies
        // them.
        if (_castingRow.CST_SUP != null)
            _selectedTrackingIdRow.TRI_FO = _castingRow.CST_SUP;

        if (_castingRow.CST_CERTIF != null)
            _selectedTrackingIdRow.TriCertif = _castingRow.CST_CERTIF.ToString();

        if (_castingRow.CST_HEAT != null)
            _selectedTrackingIdRow.TriHeat = _castingRow.CST_HEAT.ToString();

        _trackingIdTable.NewRow(_selectedTrackingIdRow);
    }

    protected override void Open(string triId)
    {
        if (UsingStock)
        {
            Form.ecCle0.ChampCle = "APP_ID";
            Form.ecCle0.Table = "application";
            Form.ecCle0.Champ = "TRI_CASTINGID";
        }

        // A triId that cannot be parsed becomes 0 through ToInt32(0).
        _trackingIdTable = TrackingId_Factory.GetById(triId.ToInt32(0), UsingStock);
        _selectedTrackingIdRow = _trackingIdTable.GetFirst();
        LockStandard.Key = LockKey.Key(_selectedTrackingIdRow.TRI_ID.ToString());

        // In stock mode, certificate and heat always come from the casting row and override the
        // stored values.
        if (UsingStock)
        {
            if (_castingRow.CST_CERTIF != null)
                _selectedTrackingIdRow.TriCertif = _castingRow.CST_CERTIF.ToString();
            if (_castingRow.CST_HEAT != null)
                _selectedTrackingIdRow.TriHeat = _castingRow.CST_HEAT.ToString();
        }
    }

    protected override void AfterOpenAndNew()
    {
        Form.tbTraNumber.ReadOnly = true;

        Form.bsTrackingIdRow.DataSource = _selectedTrackingIdRow;
        Form.tbTraSupplier.ReadOnly = true;

        if (_trackingIdTable != null)
        {
            // The Contains check prevents registering the same table twice when this runs again
            // for the same table.
            if (!SpDatabase.Contains(_trackingIdTable))
                SpDatabase.Add(_trackingIdTable);
        }

        // Stock mode reads attachments from the document-link table; otherwise the traceability
        // folder is tried first, with the link table as a fallback.
        if (Param.StockLinkId <= 0 && UsingStock)
            GetRfr();
        else
            _getDocLinkTable();

        if (_doclinkTable != null)
            SpDatabase.Add(_doclinkTable);

        Form.tbTraNumber.MaxLength = 60;
        Form.tbTraSupplier.MaxLength = 31;

        if (_selectedTrackingIdRow != null)
            _selectedTrackingIdRow.PropertyChanged +=  OnTriCertifChanged;
    }

    /// <summary>
    /// Clear drops any previously queued commands, then the document delete is queued to run after
    /// the last table, so the documents go only after their link rows are deleted.
    /// </summary>
    protected override void Delete(CancelEventArgs e)
    {
        if (_doclinkTable != null)
        {
            SpDatabase.dbcExecAfterLastTable.Clear();
            SpDatabase.dbcExecAfterLastTable.Add(
                Document_Factory.GetCommandToDeleteWithDocNumList(_doclinkTable.GetDocNumList()));
            _doclinkTable.Delete(false);
        }

        if (_selectedTrackingIdRow != null)
        {
            _selectedTrackingIdRow.TRI_DOC_FLG = 0;
            // The flag is reset before the current row is marked deleted.
            _trackingIdTable.DeleteRowCourant();
        }
    }

    protected override void FormVisible()
    {
        Form.tsGeneral.SelectedTabIndex = 0;
        Form.tbTraNumber.Focus();
    }

    protected override void HandleEvents()
    {
        base.HandleEvents();

        Form.tvTrackingIds.AfterNodeSelect += OnTrackingIdSelected;
        Form.tsGeneral.SelectedTabChanged += OnSelectedTabChanged;
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
        Form.tvTrackingIds.AfterNodeSelect -= OnTrackingIdSelected;
        Form.tsGeneral.SelectedTabChanged -= OnSelectedTabChanged;

        if (_doclinkTable != null)
            _doclinkTable.ListChanged -= OnSelectedDocLinkTableChanged;
    }

    /// <summary>
    /// Only TRI_CERTIF changes are forwarded, re-raised as TriDocFlgChanged with the same property
    /// name.
    /// </summary>
    private void OnTriCertifChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "TRI_CERTIF")
            TriDocFlgChanged?.Invoke(this, new PropertyChangedEventArgs(e.PropertyName));
    }

    public event PropertyChangedEventHandler TriDocFlgChanged;
    /// <summary>
    /// A source row and source values are passed only during creation, so that new links can update
    /// the unsaved row; outside creation both are null. The link table is keyed by the row's
    /// TRI_ID.
    /// </summary>
    private void GetRfr()
    {
        var sourceRow = bEnCreation ? _selectedTrackingIdRow : null;
        Dictionary<string, string> sourceValues = null;

        if (UsingStock)
        {
            if (bEnCreation)
                sourceValues = new Dictionary<string, string> { { "STOCK_DOC_FLAG_FIELD", "DOC_FLAG_VALUE" } };

            _doclinkTable = DocLink_Factory.GetForEntity(sourceRow, sourceValues, "CasArc/TrackingId",
                _selectedTrackingIdRow.TRI_ID.ToInt32(0));
            // Stock attachments can be viewed but not edited.
            Form.dlAttachments.ViewOnly = true;
        }
        else
        {
            if (bEnCreation)
                sourceValues = new Dictionary<string, string> { { "DOC_FLAG_FIELD", "DOC_FLAG_VALUE" } };

            _doclinkTable = DocLink_Factory.GetForEntity(sourceRow, sourceValues, "DOC_LINK_ENTITY",
                _selectedTrackingIdRow.TRI_ID.ToInt32(0));
        }
    }

    /// <summary>
    /// Any exception from the traceability lookup falls back to GetRfr; on success _doclinkTable is
    /// left unchanged, which may mean null.
    /// </summary>
    private void _getDocLinkTable()
    {
        try
        {
            var docFileList =
                GenerateTracabilityFolder.GetTraceabilityFiles(_selectedTrackingIdRow.TRI_CL.ToString());
            Form.docFileList.DocumentFileDescriptionList = docFileList;
        }
        catch
        {
            GetRfr();
        }
    }

    private void OnRepresentativeFileRepresentationTableChanged()
    {
        if (_selectedTrackingIdRow != null)
        {
            // The table is rebuilt when none exists or its ColKey1 no longer matches the selected
            // row. For example, a table loaded for id 12 while row 15 is selected is unhooked,
            // unregistered and reloaded for 15.
            if (_doclinkTable == null || _doclinkTable.ColKey1.ToInt32(0) !=
                _selectedTrackingIdRow.TRI_ID.ToInt32(0))
            {
                if (_doclinkTable != null)
                {
                    _doclinkTable.ListChanged -= OnSelectedDocLinkTableChanged;
                    SpDatabase.Remove(_doclinkTable);
                }

                GetRfr();
            }
        }

        if (_doclinkTable != null)
        {
            if (SpDatabase.Contains(_doclinkTable) == false)
            {
                SpDatabase.Add(_doclinkTable);

                Form.dlAttachments.SpDatabase = SpDatabase;
            }

            // Unsubscribing before subscribing keeps a single handler however often this method
            // runs.
            _doclinkTable.ListChanged -= OnSelectedDocLinkTableChanged;
            Form.dlAttachments.DocLinkTable = _doclinkTable;
            _doclinkTable.ListChanged += OnSelectedDocLinkTableChanged;
        }
    }

    private void OnSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
    {
        if (e.NewTab == Form.tiAttachments)
            OnRepresentativeFileRepresentationTableChanged();
    }

    private void OnTrackingIdSelected(object sender, AdvTreeNodeEventArgs e)
    {
        if (e.Node != null && e.Node.DataKey != null)
        {
            // The certificate subscription moves from the old row to the new one, so only the
            // bound row raises TriDocFlgChanged.
            if (_selectedTrackingIdRow != null)
                _selectedTrackingIdRow.PropertyChanged -= OnTriCertifChanged;
            // A DataKey that is not a TrackingId_Row gives null, and the form is then bound to
            // null.
            _selectedTrackingIdRow = e.Node.DataKey as TrackingId_Row;
            if (_selectedTrackingIdRow != null)
                _selectedTrackingIdRow.PropertyChanged += OnTriCertifChanged;
            Form.bsTrackingIdRow.DataSource = _selectedTrackingIdRow;
            OnRepresentativeFileRepresentationTableChanged();
        }
    }

    private void OnSelectedDocLinkTableChanged(object sender, ListChangedEventArgs e)
    {
        if (_selectedTrackingIdRow != null)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Any added link sets the flag to 1, but it is written only if it differs, so
                    // no needless change events are raised.
                    if (_selectedTrackingIdRow.TRI_DOC_FLG.ToInt32(0) != 1)
                        _selectedTrackingIdRow.TRI_DOC_FLG = 1;
                    return;
                case ListChangedType.ItemDeleted:
                {
                    // The flag drops to 0 only when the last link is removed. For example,
                    // deleting one of two links leaves Count at 1, so the flag stays 1.
                    if (_doclinkTable.Count == 0)
                    {
                        if (_selectedTrackingIdRow.TRI_DOC_FLG.ToInt32(0) != 0)
                            _selectedTrackingIdRow.TRI_DOC_FLG = 0;
                    }

                    break;
                }
            }
        }
    }

    #endregion
}
