/*
 * Compares a slot configuration built from the stored slot views and pallets with one built from
 * the workstation layout, and writes the user's import, update and delete choices into in-memory
 * slot, storage, location and workstation-storage tables. AfterOpenAndNew loads the slot and
 * pallet tables, builds both parameter lists and gives them to the comparer before the base class
 * opens the form. The storage, location and workstation-storage tables are loaded on first read
 * and registered in SpDatabase with links to the slot table and to each other. New slots can
 * therefore point at storages, locations and links created in the same pass. Tree nodes and
 * columns are slot-specific and grouped by warehouse and deposit area.
 */
using DevComponents.AdvTree;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Slot;
using NormeLin.Base.SlotView;
using NormeLin.Base.Pallet;
using NormeLin.Base.Storage;
using NormeLin.Base.Location;
using MM = NormeLin;
using NormeLin.Plm.Ws_Storage;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using Jalvavel.Forms.Plm.Palletizing.Helper;
using Jalvavel.Forms.Plm.Properties;
using ElnoRa;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalvavel.Forms.Plm.Palletizing.Model;
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Plm.Palletizing
{
  /// <summary>
  /// Derive de FormCompareStandard afin d'y ajouter la génération des données de la WS courante
  /// et de comparer avec les données de la configuration Solrozo.
  /// Autorise la mise à jour ou la création (bas niveau) des données applicatives en fonction de la comparaison avec Solrozo
  /// </summary>
  public class FormPalletizingCompareSlotsManager : FormPalletisingCompareBaseManager
  {
    /// <summary>
    /// Layout given to the constructor; AfterOpenAndNew reads it to build the workstation-side
    /// parameter list.
    /// </summary>
    private ConfigLayout _configLayout;

    #region table
    /// <summary>
    /// Loaded and registered in AfterOpenAndNew; the lazy table properties below name it in their
    /// dependencies, so they are first read only after that load.
    /// </summary>
    private Slot_Table _slot_Table;
    private NormeLin.Base.Storage.Storage_Table _storage_Table2;
    private NormeLin.Base.Location.Location_Table _location_Table2;
    private NormeLin.Plm.Ws_Storage.Ws_Storage_Table _wsStorage_Table2;

    /// <summary>
    /// On first read, loads the company's storages, replaces any registered copy in SpDatabase and
    /// links the slot STR_ID to it; later reads return the cached table.
    /// </summary>
    private NormeLin.Base.Storage.Storage_Table _storage_Table
    {
      get
      {
        if (_storage_Table2 is null)
        {
          _storage_Table2 = Storage_Factory.GetForCompany(CurrentCompany.ID);

          if (SpDatabase.Contains(_storage_Table2))
            SpDatabase.Remove(_storage_Table2);
          SpDatabase.Add(_storage_Table2);
          SpDatabase.AddDependency(_slot_Table, new[] { nameof(NormeLin.Base.Slot.Slot_Row.STR_ID) }, _storage_Table2, new[] { nameof(NormeLin.Base.Slot.Slot_Row.STR_ID) }, "");
        }
        return _storage_Table2;
      }
    }

    /// <summary>
    /// Same lazy pattern as the storage table, linking the slot LOC_ID to the locations.
    /// </summary>
    private NormeLin.Base.Location.Location_Table _location_Table
    {
      get
      {
        if (_location_Table2 is null)
        {
          _location_Table2 = Location_Factory.GetForCurrentCompany();
          
          if (SpDatabase.Contains(_location_Table2))
            SpDatabase.Remove(_location_Table2);
          SpDatabase.Add(_location_Table2);
          SpDatabase.AddDependency(_slot_Table, new[] { nameof(NormeLin.Base.Slot.Slot_Row.LOC_ID) }, _location_Table2, new[] { nameof(NormeLin.Base.Slot.Slot_Row.LOC_ID) }, "");
          // Uses the storage backing field, so the storage table must already have been read; the
          // import and update methods read it before the locations.
          SpDatabase.AddDependency(_location_Table2, new[] { "STR_ID" }, _storage_Table2, new[] { "STR_ID" }, "");
        }
        return _location_Table2;
      }
    }

    /// <summary>
    /// Loads the links for the current workstation on first read and ties their STR_ID and LOC_ID
    /// to the storage and location backing fields.
    /// </summary>
    private NormeLin.Plm.Ws_Storage.Ws_Storage_Table _wsStorage_Table
    {
      get
      {
        if (_wsStorage_Table2 is null)
        {
          _wsStorage_Table2 = Ws_Storage_Factory.GetByWsId(this.WsId);

          if (SpDatabase.Contains(_wsStorage_Table2))
            SpDatabase.Remove(_wsStorage_Table2);
          SpDatabase.Add(_wsStorage_Table2);
          SpDatabase.AddDependency(_wsStorage_Table2, new[] { nameof(NormeLin.Plm.Ws_Storage.Ws_Storage_Row.STR_ID) }, _storage_Table2, new[] { nameof(NormeLin.Plm.Ws_Storage.Ws_Storage_Row.STR_ID) }, "");
          SpDatabase.AddDependency(_wsStorage_Table2, new[] { nameof(NormeLin.Plm.Ws_Storage.Ws_Storage_Row.LOC_ID) }, _location_Table2, new[] { nameof(NormeLin.Plm.Ws_Storage.Ws_Storage_Row.LOC_ID) }, "");
        }
        return _wsStorage_Table2;
      }
    }

    /// <summary>
    /// Loaded with the slots and used to resolve a pallet external id to a PAL_ID.
    /// </summary>
    private Pallet_Table _pallet_table;
    #endregion

    #region Constructors
    public FormPalletizingCompareSlotsManager(WorkstationViewRow workstationViewRow, ConfigLayout configLayout) : base(workstationViewRow)
    {
      Form.Titre = "Configuration des profils d'emballage";

      _configLayout = configLayout;
    }
    #endregion
    #region Functions public
    #endregion

    #region Functions private
    #endregion

    #region Evènements

    /// <summary>
    /// Any failure while loading shows the error, switches the form to read-only and quits through
    /// the background loader, so the form never opens on partial data.
    /// </summary>
    protected override void AfterOpenAndNew()
    {
      GenericConfigParamsList solrozo;
      GenericConfigParamsList params_ws;
      try
      {
        _slot_Table = Slot_Factory.GetAll();
        _pallet_table = Pallet_Factory.GetAll();
        solrozo = SolrozoPalletizingHelper.CreateFrom(SlotView_Factory.GetAll(), _pallet_table);
        params_ws= SolrozoPalletizingHelper.CreateFrom(_configLayout);
        // The slot table and the comparer are set before the base call, which relies on both.
        SpDatabase.Add(_slot_Table);
        base.GenericPalletizingConfigurationComparer = new GenericPalletizingConfigurationComparer(solrozo, params_ws);
        base.AfterOpenAndNew();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex);
        this.Verrou = Verrou.ReadOnly;
        Form.bgwfLoad.InvokMethod(() =>
        {
          Action_Quit();
        });
      }
    }

    /// <summary>
    /// The base columns are built without their button, then each tree gets an "Emplacement" column
    /// 70 wide and the right tree also gets an unlabelled column 15 wide; nameof(column) makes
    /// every Name the literal "column".
    /// </summary>
    protected override void BuildColumns(bool addButton = true)
    {
      base.BuildColumns(false);

      // Création de la colonne du TreeView des paramètres de l'emplacement
      ColumnHeader column = new ColumnHeader();
      // On renseigne les attributs de la colonne
      column.Text = "Emplacement";
      column.Name = nameof(column);
      column.ColumnName = "Emplacement";
      column.SortingEnabled = false;
      const int width = 70;
      column.Width.Absolute = width;

      // Ajoute la colonne à l'arbre
      this.Form.compareControl1.AdvTreeLeft.Columns.Add(column);

      // Création de la colonne du TreeView des paramètres de l'emplacement
      column = new ColumnHeader();
      // On renseigne les attributs de la colonne
      column.Text = "Emplacement";
      column.Name = nameof(column);
      column.ColumnName = "Emplacement";
      column.SortingEnabled = false;
      column.Width.Absolute = width;

      // Ajoute la colonne à l'arbre
      this.Form.compareControl1.AdvTreeRight.Columns.Add(column);

      // Création de la colonne étroite de l'arbre de droite
      column = new ColumnHeader();
      // On renseigne les attributs de la colonne
      column.Name = nameof(column);
      column.SortingEnabled = false;
      const int width2 = 15;
      column.Width.Absolute = width2;

      // Ajoute la colonne à l'arbre
      this.Form.compareControl1.AdvTreeRight.Columns.Add(column);
    }

    /// <summary>
    /// Each node carries the warehouse/area group name from GetGroupNameFromConfigParams.
    /// </summary>
    protected override ConfigParamsNode CreateConfigParamsNode(GenericConfigParams configParams, UnitConverter unitMgr)
    {
      return new ConfigParamSlotNode(configParams, unitMgr,GetGroupNameFromConfigParams(configParams));
    }

    /// <summary>
    /// A new slot gets SLO_NAM equal to its external id and SLO_DES equal to the Solrozo name.
    /// </summary>
    protected override void ImportConfigNodeData(ConfigParamsNode configNode)
    {
      base.ImportConfigNodeData(configNode);
      // Only slot items add rows here; other item types are left to the base method.
      if (configNode.ConfigParams.ItemType == SolrozoConfigItemType.Slot && configNode.ConfigParams is SlotConfigParams slotConfig)
      {
        // The row is built on the table's schema but added only at the end, once its pallet,
        // storage and location references are set.
        Slot_Row slot = new Slot_Row(_slot_Table.GetTable())
        {
          SLO_ID_EXT = slotConfig.IdExterne,
          SLO_NAM = slotConfig.IdExterne,
          SLO_DES = slotConfig.Name
        };
        // PAL_ID is set only when a pallet with the same external id ("PAL_" and its id when it has
        // none) exists. Otherwise it stays unset.
        if (!string.IsNullOrEmpty(slotConfig.PalletIdExterne))
        {
          Pallet_Row pallet = _pallet_table?.FirstOrDefault(pal => SolrozoPalletizingHelper.PalletIdExterne(pal) == slotConfig.PalletIdExterne);
          if (pallet != null)
            slot.PAL_ID = pallet.PAL_ID;
        }
        // Storages are matched by name; with no match a storage for the current company is
        // created, so WareHouse "A" with no storage named "A" adds one and the slot takes its
        // STR_ID.
        Storage_Row storage = _storage_Table.FirstOrDefault(str => str.STR_NAM.ToString() == slotConfig.WareHouse);
        if (storage == null)
        {
          storage = new Storage_Row(_storage_Table.GetTable()) { CPY_ID = CurrentCompany.ID, STR_NAM = slotConfig.WareHouse };
          _storage_Table.NewRow(storage);
        }
        slot.STR_ID = storage.STR_ID;

        // Locations are matched by name across the whole table; a new one is attached to the
        // storage found just above.
        Location_Row location = _location_Table.FirstOrDefault(loc => loc.LOC_NAM.ToString() == slotConfig.DepositAreaName);
        if (location == null)
        {
          location = new Location_Row(_location_Table.GetTable()) { STR_ID = storage.STR_ID, LOC_NAM = slotConfig.DepositAreaName };
          _location_Table.NewRow(location);
        }
        slot.LOC_ID = location.LOC_ID;
        if (storage != null )
        {
          // ToInt32(0) turns DBNull into 0 for the comparison; for storage 5 and location 12 this
          // looks for a link with STR_ID 5 and LOC_ID 12 and otherwise creates one for this
          // workstation.
          Ws_Storage_Row wsStorage = _wsStorage_Table.FirstOrDefault(wss => wss.STR_ID.ToInt32(0) == storage.STR_ID.ToInt32(0) 
            && (wss.LOC_ID == DBNull.Value && location is null || wss.LOC_ID.ToInt32(0) == location.LOC_ID.ToInt32(0))); //le placement doit être le mm
          if (wsStorage == null)
          {
            wsStorage = new Ws_Storage_Row(_wsStorage_Table.GetTable()) {
              WS_ID = this.WsId,
              LOC_ID = location?.LOC_ID,
              STR_ID = storage.STR_ID
            };
            _wsStorage_Table.NewRow(wsStorage);
          }
        }

        // Added last, after every reference it needs exists in its table.
        _slot_Table.NewRow(slot);
      }
    }

    /// <summary>
    /// Finds the slot by external id and overwrites its name and description; with no matching slot
    /// the item is imported as new instead.
    /// </summary>
    protected override void UpdateConfigNodeData(ConfigParamsNode configNode)
    {
      base.UpdateConfigNodeData(configNode);

      if (configNode.ConfigParams.ItemType == SolrozoConfigItemType.Slot && configNode.ConfigParams is SlotConfigParams slotConfig)
      {
        Slot_Row slot = _slot_Table.FirstOrDefault(slo => slo.SLO_ID_EXT.ToString() == slotConfig.IdExterne);
        if (slot != null)
        {
          slot.SLO_NAM = slotConfig.IdExterne;
          slot.SLO_DES = slotConfig.Name;

          if (!string.IsNullOrEmpty(slotConfig.PalletIdExterne))
          {
            // With no matching pallet the current PAL_ID is kept, not cleared.
            Pallet_Row pallet = _pallet_table?.FirstOrDefault(pal => SolrozoPalletizingHelper.PalletIdExterne(pal) == slotConfig.PalletIdExterne);
            if (pallet != null)
              slot.PAL_ID = pallet.PAL_ID;
          }
          // With no warehouse in Solrozo, storage, location and link are left as they are.
          if (!string.IsNullOrEmpty(slotConfig.WareHouse))
          {
            Storage_Row storage = _storage_Table.FirstOrDefault(str => str.STR_NAM.ToString() == slotConfig.WareHouse);
            if (storage == null)
            {
              storage = new Storage_Row(_storage_Table.GetTable()) { CPY_ID = CurrentCompany.ID, STR_NAM = slotConfig.WareHouse };
              _storage_Table.NewRow(storage);
            }
            slot.STR_ID = storage.STR_ID;
            Location_Row location = null;
            //on a importer le placement donc obligément le lié à la slot et au storage
            if (!string.IsNullOrEmpty(slotConfig.DepositAreaName))
            {
              location = _location_Table.FirstOrDefault(loc => loc.LOC_NAM.ToString() == slotConfig.DepositAreaName);
              if (location == null)
              {
                location = new Location_Row(_location_Table.GetTable()) { STR_ID = storage.STR_ID, LOC_NAM = slotConfig.DepositAreaName };
                _location_Table.NewRow(location);
              }
              slot.LOC_ID = location.LOC_ID;
            }
            //pas d'emplacement de dépose on passe le champ à Null
            else slot.LOC_ID = DBNull.Value;

            // Location may be null here, so a link matches either with a null LOC_ID or with the
            // same location; with no deposit area and storage 5, a link with STR_ID 5 and no
            // location is found or created.
            Ws_Storage_Row wsStorage = _wsStorage_Table.FirstOrDefault(wss => wss.STR_ID.ToInt32(0) == storage.STR_ID.ToInt32(0)
              && (wss.LOC_ID == DBNull.Value && location is null || location != null && wss.LOC_ID.ToInt32(0) == location.LOC_ID.ToInt32(0))); //le placement doit être le mm
            if (wsStorage == null)
            {
              wsStorage = new Ws_Storage_Row(_wsStorage_Table.GetTable()) {
                WS_ID = this.WsId,
                LOC_ID = location?.LOC_ID,
                STR_ID = storage.STR_ID
              };
              _wsStorage_Table.NewRow(wsStorage);
            }
          }
        }
        else
          ImportConfigNodeData(configNode);
      }
    }

    /// <summary>
    /// The base method runs first; for non-slot items the result is false whatever it returned, and
    /// for slots it is the base result.
    /// </summary>
    protected override bool DeleteConfigNodeData(ConfigParamsNode configNode)
    {
      bool res;
      res = base.DeleteConfigNodeData(configNode);
      if (configNode.ConfigParams.ItemType != SolrozoConfigItemType.Slot)
        res = false;
      else
      {
        // A slot matches on its external id, or, when it has none, when its SLO_ID as text equals
        // it: IdExterne "42" also removes the slot with SLO_ID 42 and no external id. ToList lets
        // the table be changed inside the loop.
        List<Slot_Row> slots = _slot_Table.Where(slo => slo.SLO_ID_EXT.ToString() == configNode.ConfigParams.IdExterne ||
          (slo.SLO_ID_EXT == DBNull.Value && $"{slo.SLO_ID}".Equals(configNode.ConfigParams.IdExterne))).ToList();
        if (slots != null)
        {
          foreach (Slot_Row slt in slots)
          {
            _slot_Table.Remove(slt);
          }
        }
      }
      return res;
    }

    /// <summary>
    /// The group name is passed both as the node's name and as its text.
    /// </summary>
    protected override BaseCompareNode CreateConfigRootNode(GenericConfigParams configParams)
    {
      return new ConfigParamsSlotRootNode(GetGroupNameFromConfigParams(configParams),GetGroupNameFromConfigParams(configParams),configParams.ItemType);
    }

    /// <summary>
    /// Builds "warehouse - area", falling back to the area when the warehouse is empty: "W1" and
    /// "Z3" give "W1 - Z3", an empty warehouse gives "Z3 - Z3", and non-slot parameters give an
    /// empty string.
    /// </summary>
    private string GetGroupNameFromConfigParams(GenericConfigParams configParams)
    {
      string name = string.Empty;
      if (configParams is SlotConfigParams genericConfig)
      {
        name = genericConfig.WareHouse;
        if (string.IsNullOrEmpty(name))
          name = genericConfig.DepositAreaName;
        name += $" - {genericConfig.DepositAreaName}";
      }

      return name;
    }
    #endregion
  }
}
