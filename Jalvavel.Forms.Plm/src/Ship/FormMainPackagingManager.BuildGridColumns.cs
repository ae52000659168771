/*
 * Manages the packaging screen's grids and actions. Column setup runs once per grid, and refreshes
 * run as a chain that stops at the first failed step. A status change adds one history row per
 * selected package to a status table kept in SpDatabase. Lock release empties the lock fields and
 * managers, and panel visibility follows the selected tab, the component view setting and the
 * current filter. Package creation and empty-package deletion run as background processes whose
 * completion handlers refresh the screen.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Ship;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
  public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
  {
    /// <summary>
    /// Each grid's columns are built before its flags are set, and the assemblies and parts grids
    /// are then made read-only: no adding, deleting or editing.
    /// </summary>
    private void BuildGridColumns()
    {
      BuildPackageColumns.Packages(form.dgvPackages, null, true, false);
      BuildPackageColumns.PackageComposition(form.dgvComposition, false, null);
      BuildPackageColumns.ProjectFilter(form.dgvProjectFilter);
      BuildPackageColumns.MefFilter(form.dgvMefFilter);
      BuildPackageColumns.Assemblies(form.dgvAssemblies, base.Form.ilCheckBox16);
      form.dgvAssemblies.AllowUserToAddRows = false;
      form.dgvAssemblies.AllowUserToDeleteRows = false;
      form.dgvAssemblies.CanEditGrid = false;
      form.dgvAssemblies.EditGrid = false;
      BuildPackageColumns.Parts(form.dgvParts, base.Form.ilCheckBox16);
      form.dgvParts.AllowUserToAddRows = false;
      form.dgvParts.AllowUserToDeleteRows = false;
      form.dgvParts.CanEditGrid = false;
      form.dgvParts.EditGrid = false;
    }

    /// <summary>
    /// Runs the steps in list order and returns false at the first one that fails, so the later
    /// steps don't run. For example, if UpdateGUIRoutine returns false, RefreshAs is never called.
    /// </summary>
    private bool RunRefreshRoutines(SP_DataGridViewX dgvSource)
    {
      foreach (Func<bool> item in new List<Func<bool>>
             {
                 () => SetQuantityRoutine(),
                 () => UpdateGUIRoutine(dgvSource),
                 () => form.RefreshAs(SP_Forms_RefreshType.PlmLoadElements, false)
             })
      {
        if (!item())
        {
          return false;
        }
      }
      return true;
    }

    private void ChangeSelectedPackagesStatus(PackageStatus status)
    {
      // ForceUserToSave is only called while the cancel button is enabled. If it is still enabled
      // afterwards, the method stops without changing any status.
      if (base.Form.tsBtnCancel.Enabled)
      {
        base.ForceUserToSave();
      }
      if (base.Form.tsBtnCancel.Enabled)
      {
        return;
      }
      List<Package_Row> selectedPackages = base.Form.dgvPackages.SelectedRow.Cast<DataGridViewRow>().Select((DataGridViewRow row) => row.DataBoundItem as Package_Row).ToList();
      if (selectedPackages.Count == 0)
      {
        return;
      }
      string text8 = null;
      SP_Message_Image iD = SP_Message_Image.Information;
      // If any selected package is invalid, a warning line is prepared and the icon becomes a
      // question.
      if (selectedPackages.Any((Package_Row pkgRow) => pkgRow.IsInvalid()))
      {
        text8 = Traduction.TradWord("Des éléments sélectionnés sont déjà Confirmés (Validé). Il se peut que vous ne soyez pas autorisés à faire un changement de statut.") + Environment.NewLine;
        iD = SP_Message_Image.Question;
      }
      DialogResult dialogResult = DialogResult.Yes;
      // The user is asked only when a warning exists and the target status is Validated. In every
      // other case the answer stays Yes and the change goes ahead without a prompt.
      if (text8 != null && status == PackageStatus.Validated)
      {
        text8 += Traduction.TradWord("Êtes-vous sûr de vouloir changer le statut ?");
        dialogResult = ElnoRa.MessageBox.Show(text8, Traduction.TradWord("Changement de Statut ?"), iD, MessageBoxButtons.YesNo);
      }
      if (dialogResult != DialogResult.Yes)
      {
        return;
      }
      // The previous status table is unregistered from SpDatabase before it is replaced, so only
      // the latest one stays registered.
      if (_packageStatusTable != null)
      {
        if (SpDatabase.Contains((SOLVEVAN_Table)_packageStatusTable))
        {
          SpDatabase.Remove((SOLVEVAN_Table)_packageStatusTable);
        }
      }
      // Status rows are loaded for the selected package IDs, and the new table is registered
      // before any rows are added.
      _packageStatusTable = PackageStatus_Factory.GetByPkgIds(selectedPackages.Select((Package_Row pkgRow) => pkgRow.PKG_ID.ToInt32(0)).ToList());
      SpDatabase.Add((SOLVEVAN_Table)_packageStatusTable);
      DateTime? lastStatusDate = SetDateTimeEmployee(selectedPackages, _packageStatusTable);
      DateTime now = DateTime.Now;
      // Proposed date: if the last status date is already past, or there is none, now is used; if
      // it lies in the future, it is kept. Example: last status yesterday gives now, last status
      // tomorrow gives tomorrow.
      bool isPast = lastStatusDate.HasValue && now > lastStatusDate.Value;
      DateTime? statusDate = isPast ? DateTime.Now : lastStatusDate;
      if (!statusDate.HasValue)
      {
        statusDate = DateTime.Now;
      }
      using (FormSetEmp formSetEmp = new FormSetEmp(lastStatusDate, null, statusDate, false, true))
      {
        // If the dialog is cancelled, the new status table stays registered but gets no new rows,
        // and no package status changes.
        if (formSetEmp.ShowDialog() != DialogResult.OK)
        {
          return;
        }
        // Each package takes the new status, and one history row records it with the employee and
        // date chosen in the dialog. PKS_STA is read from PKG_STA after PKG_STA_Int has been
        // assigned.
        foreach (Package_Row item in selectedPackages)
        {
          item.PKG_STA_Int = (int)status;
          PackageStatus_Row packageStatus_Row = new PackageStatus_Row(_packageStatusTable.GetTable());
          packageStatus_Row.PKG_ID = item.PKG_ID;
          packageStatus_Row.PKS_STA = item.PKG_STA;
          packageStatus_Row.EMP_ID = formSetEmp.EmployeeId;
          packageStatus_Row.PKS_DAT = formSetEmp.StatusDate;
          _packageStatusTable.NewRow(packageStatus_Row);
        }
      }
    }

    /// <summary>
    /// A null or DBNull type ID passes. An ID missing from the cached type table reloads the cache
    /// and returns false, and the row is not checked again against the reloaded table.
    /// </summary>
    private bool CheckPackageType(Package_Row pkgRow)
    {
      bool result = true;
      if (!pkgRow.PKG_TYP_ID.IsNullOrDbNull())
      {
        if (_packageTypeTable.GetTable().Rows.Find(pkgRow.PKG_TYP_ID) == null)
        {
          _packageTypeTable = getPackageTypeTable();
          result = false;
        }
      }
      return result;
    }

    private void ReleaseLocks()
    {
      // Locks that exist but are not set keep their field values, and only set locks are deleted
      // and nulled. The detail locks are released last.
      if (_productionLockManager != null)
      {
        _productionLockManager.Clear();
      }
      if (_packageDetLock != null && _packageDetLock.IsSet)
      {
        _packageDetLock.Delete();
        _packageDetLock = null;
      }
      if (_packageLock != null && _packageLock.IsSet)
      {
        _packageLock.Delete();
        _packageLock = null;
      }
      ReleaseDetailLocks();
    }

    private void ReleaseDetailLocks()
    {
      if (_catalogLockManager != null)
      {
        _catalogLockManager.Clear();
      }
      // Only set generic locks are deleted, but the list itself is always emptied.
      // _processedDocIds is cleared on every call, so it must not be null.
      if (_genericLocks != null && _genericLocks.Count > 0)
      {
        foreach (LockRequete lockRequete in _genericLocks)
        {
          if (lockRequete != null && lockRequete.IsSet)
          {
            lockRequete.Delete();
          }
        }
        _genericLocks.Clear();
      }
      _processedDocIds.Clear();
    }

    private void UpdatePanelsVisibility()
    {
      // Dock properties are fetched again on each call, so both fields follow the current panels.
      _mefDockPanel = base.Form.spDockingExtender.GetSpDockProperties(base.Form.pnlAssemblies);
      _varPanel = base.Form.spDockingExtender.GetSpDockProperties(base.Form.pnlParts);
      if (ReferenceEquals(base.Form.spTabStrip1.SelectedTab, base.Form.btnLevelPackage))
      {
        _mefDockPanel.DockPanel.SetVisibility(false);
        _varPanel.DockPanel.SetVisibility(false);
      }
      else if (ReferenceEquals(base.Form.spTabStrip1.SelectedTab, base.Form.btnLevelComposition))
      {
        // On the composition tab, the parts panel is hidden only when the view is Assemblies and
        // the filter is not MefFilter. The assemblies panel shows unless the view is Parts or the
        // filter is MefFilter. Example: view Parts with another filter shows parts and hides
        // assemblies.
        bool flag = ValvoNia.Base.Param.PackageComponentsView != PackageComponentsView.Assemblies || _filter == MainShippingFilter.MefFilter;
        bool flag2 = ValvoNia.Base.Param.PackageComponentsView != PackageComponentsView.Parts && !(_filter == MainShippingFilter.MefFilter);
        _mefDockPanel.DockPanel.SetVisibility(flag2);
        _varPanel.DockPanel.SetVisibility(flag);
        // Deleting rows from the composition grid is allowed only while a package detail row is
        // current.
        if (_currentPackageDetRow != null)
        {
          form.dgvComposition.AllowUserToDeleteRows = true;
        }
        else
        {
          form.dgvComposition.AllowUserToDeleteRows = false;
        }
      }
      else
      {
        _mefDockPanel.DockPanel.SetVisibility(false);
        _varPanel.DockPanel.SetVisibility(false);
      }
      // Bar code input is enabled only on the composition tab, with a current package that is
      // pending or prepared.
      bool enabled = ReferenceEquals(base.Form.spTabStrip1.SelectedTab, base.Form.btnLevelComposition) && _currentPackageRow != null && _currentPackageRow.IsPendingOrPrepared();
      base.Form.btnBarCodeInput.Enabled = enabled;
      // The 2D preview is created only when the panel is empty, normally on the first call, and
      // the camera position is reloaded right after.
      if (base.Form.pnlPreview.Controls.Count == 0)
      {
        base.Form.pnlPreview.Controls.Add(create2DControl());
        ReloadCameraPosition();
      }
    }

    private void CreateNewPackages()
    {
      // The quantity dialog must return OK before anything is created, and its Quantity becomes
      // the number of packages requested.
      FormShpSetQuantity formSetQuantity = new FormShpSetQuantity(_currentElement.Name, 1, 100);
      formSetQuantity.SaveQuantity = true;
      formSetQuantity.SetLabelText(Traduction.TradWord("Confirmer pour créer un nouveau Colis ?"));
      if (formSetQuantity.ShowDialog() != DialogResult.OK)
      {
        return;
      }
      using (CreateNewPackageProcess createNewPackageProcess = new CreateNewPackageProcess())
      {
        CreateNewPackageProcessArgs createNewPackageProcessArgs = new CreateNewPackageProcessArgs();
        createNewPackageProcessArgs.ComId = _currentElement.ID;
        createNewPackageProcessArgs.CpyId = CurrentCompany.ID;
        createNewPackageProcessArgs.AutoNumMode = ValvoNia.Base.Param.PackageAutoNumMode;
        createNewPackageProcessArgs.Quantity = formSetQuantity.Quantity;
        createNewPackageProcessArgs.ComName = _currentElement.Name;
        // The completion handler is attached before the worker starts so the result is not missed.
        // The process and the form are disposed when their using blocks end.
        using (FormProcess formProcess = new FormProcess(createNewPackageProcess, false, true, false, false))
        {
          formProcess.RunWorkerCompleted += OnLevelPackageWorkerCompleted;
          formProcess.RunWorkerAsync(createNewPackageProcessArgs);
        }
      }
    }

    private void DeleteEmptyPackages()
    {
      DeletedData deletedData = new DeletedData(Traduction.TradWord("Supprimer"), _currentElement.Name, Traduction.TradWord("Id:"), "MacPkgId");
      // The message lists the action label, the element name and the ID label on separate lines,
      // then asks for confirmation. The dialog must return OK.
      string message = string.Format("{0}\n", Traduction.TradWord("L'élément à Supprimer est ")) + string.Format("{0}: {1}.\n", deletedData.Label, deletedData.DataName) + string.Format("{0}.\n\nConfirmer pour Supprimer définitivement les données ?", deletedData.Label2);
      if (ElnoRa.MessageBox.Show(message, Traduction.TradWord("Confirmer Suppression ?"), SP_Message_Image.Warning, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
      {
        return;
      }
      using (DeleteEmptyPackageProcess deleteEmptyPackageProcess = new DeleteEmptyPackageProcess())
      {
        DeleteEmptyPackageProcessArgs deleteEmptyPackageProcessArgs = new DeleteEmptyPackageProcessArgs();
        deleteEmptyPackageProcessArgs.ComName = _currentElement.Name;
        deleteEmptyPackageProcessArgs.ComId = _currentElement.ID;
        // Unlike creation, completion here goes to OnLevelPackageRefreshCompleted.
        using (FormProcess formProcess = new FormProcess(deleteEmptyPackageProcess, false, true, false, false))
        {
          formProcess.RunWorkerCompleted += OnLevelPackageRefreshCompleted;
          formProcess.RunWorkerAsync(deleteEmptyPackageProcessArgs);
        }
      }
    }

    /// <summary>
    /// With no current package this returns true. With a current package but no detail table it
    /// returns false, and otherwise the table checks that package's ID.
    /// </summary>
    private bool PackageContainsAssemblies()
    {
      if (_currentPackageRow != null)
      {
        return _packageDetTable != null && _packageDetTable.ContainsAssemblies(_currentPackageRow.PKG_ID.ToInt32(0));
      }
      return true;
    }

    /// <summary>
    /// Same rules as PackageContainsAssemblies, but checking for parts: true with no current
    /// package, false with no detail table.
    /// </summary>
    private bool PackageContainsParts()
    {
      if (_currentPackageRow != null)
      {
        return _packageDetTable != null && _packageDetTable.ContainsParts(_currentPackageRow.PKG_ID.ToInt32(0));
      }
      return true;
    }
  }
}
