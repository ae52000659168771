/*
 * Edits one free-product line that hangs either under a package (a PackageDet row) or under a
 * shipment (a ShipmentDet row). The constructor flag picks the mode, and every later step branches
 * on it. Before New or Open, the caller must hand over the detail table that matches the mode, and
 * may also set PackageId or CarriageId. New adds a detail row to that table and a
 * ShippingFreeProduct row, then links them through SFP_ID. Open finds the detail row whose SFP_ID
 * matches the key. AfterOpenAndNew binds the free-product row to the form and registers the tables
 * with SpDatabase, and BeforeClose or BeforeCancelNew unregisters them.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Commons;

using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShippingFreeProduct;
using Jalvavel.Forms.Data;
using NormeLin.Base.Lock;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Jalvavel.Forms.Plm.Ship;

public class FormShippingFreeProductManager : FormStandardManager<FormShippingFreeProduct>
{

    #region Variables

    /// <summary>
    /// Enregistrement de la table Shipment
    /// </summary>
    private ShipmentDet_Row _ShipmentRow;

    /// <summary>
    /// Enregistrement de la table Shipment
    /// </summary>
    public ShipmentDet_Row ShipmentRow
    {
        get => _ShipmentRow;
        set => _ShipmentRow = value;
    }

    /// <summary>
    /// Table
    /// </summary>
    private ShipmentDet_Table _ShipmentDetTable;

    /// <summary>
    /// Table
    /// </summary>
    public ShipmentDet_Table ShipmentDetTable
    {
        get => _ShipmentDetTable;
        set => _ShipmentDetTable = value;
    }

    /// <summary>
    /// Enregistrement de la table
    /// </summary>
    private ShipmentDet_Row _SessionShippingFreeProductRow;

    /// <summary>
    /// Table
    /// </summary>
    private ShipmentDet_Table _SessionShipmentDetTable;

    /// <summary>
    /// Table
    /// </summary>
    private ShippingFreeProduct_Table _ShippingFreeProductTable;

    /// <summary>
    /// Enregistrement de la table
    /// </summary>
    private ShippingFreeProduct_Row _ShippingFreeProductRow;

    /// <summary>
    /// Enregistrement de la table
    /// </summary>
    public ShippingFreeProduct_Row ShippingFreeProductRow => _ShippingFreeProductRow;

    /// <summary>
    /// id du shipment
    /// </summary>
    private int _ShipId;

    /// <summary>
    /// id du carriage
    /// </summary>
    private int _CarriageId;

    /// <summary>
    /// id du carriage
    /// </summary>
    public int CarriageId
    {
        // Write-only. It is read only by Open in shipment mode, so it must be set before Open to
        // have any effect.
        set => _CarriageId = value;
    }

    /// <summary>
    /// sfp_id du ShippingFreeProduct
    /// </summary>
    private int _sfpid;

    /// <summary>
    /// ecart
    /// </summary>
    private double _EcartCalcul;

    /// <summary>
    /// Ecart de poids depuis l'ouverture
    /// </summary>
    public double WeightDiff => _ShippingFreeProductRow.SFP_QTY.ToInt32(0) * _ShippingFreeProductRow.SFP_PDS.ToDouble(0) - _EcartCalcul;


    /// <summary>
    /// Pallet ou Package
    /// </summary>
    private bool _IsPackage;

    /// <summary>
    /// id du package
    /// </summary>
    private int _PckId;

    /// <summary>
    /// id du package
    /// </summary>
    public int PackageId
    {
        // Write-only. It replaces the id given to the constructor, and a value of 0 makes Open
        // switch off modification and deletion in package mode.
        set => _PckId = value;
    }

    /// <summary>
    /// Detail table owned by the caller. New and Open in package mode work on this same instance,
    /// so rows added or removed here show up in the caller's table.
    /// </summary>
    private PackageDet_Table _PackageDetTable;

    /// <summary>
    /// Must be set before New or Open in package mode, because New throws ArgumentNullException
    /// when it is null.
    /// </summary>
    public PackageDet_Table PackageDetTable
    {
        get => _PackageDetTable;
        set => _PackageDetTable = value;
    }


    /// <summary>
    /// PackageDet_Row
    /// </summary>
    private PackageDet_Row _PackageDetRow;

    /// <summary>
    /// Refers to the same table object as _PackageDetTable once New or Open has run. It is the one
    /// removed from SpDatabase on close.
    /// </summary>
    private PackageDet_Table _SessionPackageDetTable;

    #endregion //Variables

    #region Constructeurs

    /// <summary>
    /// pckId is a package id when isPackage is true and a shipment id otherwise. The two branches
    /// set up the same form fields and differ only in the edition key query and the lock name.
    /// </summary>
    public FormShippingFreeProductManager(int pckId, bool isPackage)
    {
        _IsPackage = isPackage;
        if (_IsPackage)
        {
            _PckId = pckId;
            //Clé pour les éditions
            form.ecCle0.Requete = aps.aicm(237051) + _PckId;


            ((System.Windows.Forms.TextBoxBase)((FormShippingFreeProduct)form).tbxSFP_NAM).MaxLength = NormeLin.Plm.Ship.Shipment.Shipment_Table.SHP_NAM_LENGTH;

            form.tbmLongueur.SP_Unite = ValvoNia.Base.Param.Unite;
            form.tbmLargeur.SP_Unite = ValvoNia.Base.Param.Unite;
            form.tmbSurface.SP_Unite = ValvoNia.Base.Param.Unite;
            form.tmbWeight.SP_Unite = ValvoNia.Base.Param.Unite;


            ChampObligatoire(((FormShippingFreeProduct)form).tbxSFP_NAM);

            //Initialise le verrou
            LockStandard = new LockStandard(Name, aps.aicm(236747));
        }
        else
        {
            // In shipment mode _PckId stays 0, and in package mode _ShipId stays 0.
            _ShipId = pckId;
            //Clé pour les éditions
            form.ecCle0.Requete = aps.aicm(235800) + _ShipId;


            ((System.Windows.Forms.TextBoxBase)((FormShippingFreeProduct)form).tbxSFP_NAM).MaxLength = NormeLin.Plm.Ship.Shipment.Shipment_Table.SHP_NAM_LENGTH;

            form.tbmLongueur.SP_Unite = ValvoNia.Base.Param.Unite;
            form.tbmLargeur.SP_Unite = ValvoNia.Base.Param.Unite;
            form.tmbSurface.SP_Unite = ValvoNia.Base.Param.Unite;
            form.tmbWeight.SP_Unite = ValvoNia.Base.Param.Unite;


            ChampObligatoire(((FormShippingFreeProduct)form).tbxSFP_NAM);
           
            //Initialise le verrou
            LockStandard = new LockStandard(Name, aps.aicm(235633));
        }
    }
    #endregion    //Constructeurs

    #region Destructeurs

    protected override void Cancel()
    {
        base.Cancel();
    }


    protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
    {
        base.BeforeSave(e);
    }

    /// <summary>
    /// The order matters. The detail row is created and added first, then the free-product row, and
    /// only then is the free-product SFP_ID copied back onto the detail row.
    /// </summary>
    protected override void New(string Nom)
    {
        base.New(Nom);
        if (_IsPackage)
        {
            //Permet de recuperer la table des datas en cours
            if (_PackageDetTable != null)
            {
                _SessionPackageDetTable = _PackageDetTable;
            }
            else
            {
                throw new ArgumentNullException(aps.aicm(235642));
            }
            // The row is built against the session table's underlying table. PKG_ID is assigned
            // before SetDefaultValue runs, and then the row is appended to the session table.
            _PackageDetRow = new PackageDet_Row(_SessionPackageDetTable.GetTable());

            _PackageDetRow.PKG_ID = _PckId;
            _PackageDetRow.SetDefaultValue();

            _SessionPackageDetTable.NewRow(_PackageDetRow);

            // Loads the package's existing free products so that the new row joins the same table
            // that AfterOpenAndNew searches by _sfpid.
            _ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdPackage(_PckId);
        }
        else
        {
            //Permet de recuperer la table des datas en cours
            if (_ShipmentDetTable != null)
            {
                _SessionShipmentDetTable = _ShipmentDetTable;
            }
            else
            {
                throw new ArgumentNullException(aps.aicm(235681));
            }
            _SessionShippingFreeProductRow = new ShipmentDet_Row(_SessionShipmentDetTable.GetTable());

            _SessionShippingFreeProductRow.SHP_ID = _ShipId;
            _SessionShippingFreeProductRow.SetDefaultValue();

            _SessionShipmentDetTable.NewRow(_SessionShippingFreeProductRow);

            _ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdShipment(_ShipId);
        }
        // A new free-product row starts with quantity 1 and takes the name passed to New.
        ShippingFreeProduct_Row ShippingFreeProductRow = new ShippingFreeProduct_Row(_ShippingFreeProductTable.GetTable());
        ShippingFreeProductRow.SFP_QTY = 1;
        ShippingFreeProductRow.SFP_NAM = Nom;


        _ShippingFreeProductTable.NewRow(ShippingFreeProductRow);

        if (_IsPackage)
        {
            // SFP_ID is read only after NewRow, so the detail row receives whatever identifier the
            // new free-product row holds at that point.
            _PackageDetRow.SFP_ID = ShippingFreeProductRow.SFP_ID;
        }
        else
        {
            _SessionShippingFreeProductRow.SFP_ID = ShippingFreeProductRow.SFP_ID;
        }
        // Falls back to 0 when SFP_ID cannot be converted. AfterOpenAndNew uses this value to find
        // the row again.
        _sfpid = ShippingFreeProductRow.SFP_ID.ToInt32(0);
    }
    
    /// <summary>
    /// The key is the free-product SFP_ID as text. It is trimmed and parsed with Convert.ToInt32,
    /// which throws on non-numeric text.
    /// </summary>
    protected override void Open(string Key)
    {
        base.Open(Key);

        _sfpid = Convert.ToInt32(Key.Trim());

        if (_IsPackage)
        {
            //Permet de lire les datas
            _SessionPackageDetTable = _PackageDetTable;
            // Takes the first detail row in the caller's table whose SFP_ID equals the parsed key.
            _PackageDetRow = _SessionPackageDetTable.FirstOrDefault(a => a.SFP_ID.ToInt32(0) == _sfpid);
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_PackageDetRow.PKG_ID.ToString());

            _ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdPackage(_PackageDetRow.PKG_ID.ToInt32(0));
            // A zero package id opens the line read-only: both the modification right and the
            // deletion right are cleared.
            if (_PckId == 0)
            {
                bDroitModification = false;
                bDroitSuppression = false;
            }

        }
        else
        {
            //Permet de lire les datas
            _SessionShipmentDetTable = _ShipmentDetTable;

            _SessionShippingFreeProductRow = _SessionShipmentDetTable.FirstOrDefault(a => a.SFP_ID.ToInt32(0) == _sfpid);
            // A positive carriage id takes precedence, so the free products are loaded per
            // carriage instead of per shipment.
            if(_CarriageId > 0)
            {
                _ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdCarriage(_CarriageId);
            }
            else
            {
                // When no detail row matches, the free-product table is not reloaded and keeps
                // whatever it held before.
                if (_SessionShippingFreeProductRow != null)
                {
                    _ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdShipment(_SessionShippingFreeProductRow.SHP_ID.ToInt32(0));
                }
            }
            if (_SessionShippingFreeProductRow != null)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_SessionShippingFreeProductRow.SHP_ID.ToString());
            }
        }
    }

    /// <summary>
    /// Undoes the detail row that New added and clears the reference, so a later Delete or
    /// AfterSave skips it.
    /// </summary>
    protected override void AfterCancelNew()
    {
        if (_IsPackage)
        {
            if (_SessionPackageDetTable != null)
            {
                if (_PackageDetRow != null)
                {
                    _SessionPackageDetTable.Remove(_PackageDetRow);
                }
            }
            _PackageDetRow = null;
        }
        else
        {
            if (_SessionShipmentDetTable != null)
            {
                if (_SessionShippingFreeProductRow != null)
                {
                    _SessionShipmentDetTable.Remove(_SessionShippingFreeProductRow);
                }
            }
            _SessionShippingFreeProductRow = null;
        }
    }

    protected override void AfterOpenAndNew()
    {
        // Looks up the free-product row by the id set in New or Open, then makes it the form's
        // binding source.
        _ShippingFreeProductRow = _ShippingFreeProductTable.FindPrimaryKey(_sfpid);

        ((FormShippingFreeProduct)form).bsShippingFreeProduct.DataSource = _ShippingFreeProductRow;

        // Each table registered here is removed again in BeforeClose or BeforeCancelNew.
        SpDatabase.Add(_ShippingFreeProductTable);

        if (_IsPackage)
        {
            // During creation the lock key is not set here. AfterSave sets it once no lock is
            // held.
            if (bEnCreation == false)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_PackageDetRow.PKG_ID.ToString());
            }
            // Snapshot of the total weight when the form opens, used by WeightDiff. For example,
            // quantity 3 × weight 2.5 gives 7.5. If the quantity is later edited to 4, WeightDiff
            // returns 10 − 7.5 = 2.5.
            _EcartCalcul = _ShippingFreeProductRow.SFP_QTY.ToInt32(0) * _ShippingFreeProductRow.SFP_PDS.ToDouble(0);


            SpDatabase.Add(_PackageDetTable);
            // The package detail table is tied to the free-product table only when the package id
            // is positive. The dependency uses the same column name on both sides.
            if (_PckId > 0)
            {
                SpDatabase.AddDependency(_PackageDetTable, new string[] { aps.aicm(239366) }, _ShippingFreeProductTable, new string[] { aps.aicm(239366) }, "");
            }
        }
        else
        {
            if (bEnCreation == false && _SessionShippingFreeProductRow != null)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_SessionShippingFreeProductRow.SHP_ID.ToString());
            }
            _EcartCalcul = _ShippingFreeProductRow.SFP_QTY.ToInt32(0) * _ShippingFreeProductRow.SFP_PDS.ToDouble(0);


            SpDatabase.Add(_SessionShipmentDetTable);

            // In shipment mode the dependency is always added, with no id check.
            SpDatabase.AddDependency(_SessionShipmentDetTable, new string[] { aps.aicm(239366) }, _ShippingFreeProductTable, new string[] { aps.aicm(239366) }, "");
        }
    }

    protected override void FormVisible()
    {
        base.FormVisible();

        // ToInt32(-1) turns a missing or non-numeric key value into -1. In that case focus goes to
        // the name box instead of the second key field.
        if (form.ecCle0.ValeurCleInt.ToInt32(-1) > 0)
        {
            form.ecCle1.Select();
            form.ecCle1.Focus();
        }
        else
        {
            ((System.Windows.Forms.Control)((FormShippingFreeProduct)base.Form).tbxSFP_NAM).Select();

            ((System.Windows.Forms.Control)((FormShippingFreeProduct)base.Form).tbxSFP_NAM).Focus();
        }
    }

    protected override void BeforeClose()
    {
        base.BeforeClose();
        // Unregisters the same tables that AfterOpenAndNew registered, using the session
        // references set by New or Open.
        SpDatabase.Remove(_ShippingFreeProductTable);

        if (_IsPackage)
        {
            SpDatabase.Remove(_SessionPackageDetTable);

        }
        else
        {
            SpDatabase.Remove(_SessionShipmentDetTable);

        }
    }

    protected override void BeforeCancelNew()
    {
        base.BeforeCancelNew();
        // Does the same removals as BeforeClose, for a creation that is abandoned before it is
        // saved.
        SpDatabase.Remove(_ShippingFreeProductTable);

        if (_IsPackage)
        {
            SpDatabase.Remove(_SessionPackageDetTable);

        }
        else
        {
            SpDatabase.Remove(_SessionShipmentDetTable);
        }
    }


    /// <summary>
    /// In package mode, the saved free-product quantity is copied into PKG_DET_QTY, so the package
    /// detail follows the free-product quantity. Shipment detail rows get no quantity update here.
    /// </summary>
    protected override void AfterSave()
    {
        if (_IsPackage)
        {
            if (_PackageDetRow != null)
            {
                _PackageDetRow.PKG_DET_QTY = _ShippingFreeProductRow.SFP_QTY;
            }
        }

        if(_IsPackage)
        {
        // The lock key is set to the package id only when no lock is currently held.
        if (m_Lock == null)
        {
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_PackageDetRow.PKG_ID.ToString());
        }
        }
        else
        {
            // In shipment mode the key also needs a matching detail row, because its SHP_ID
            // supplies the key.
            if (m_Lock == null && _SessionShippingFreeProductRow != null)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_SessionShippingFreeProductRow.SHP_ID.ToString());
            }
        }
    }

    protected override void HandleEvents()
    {
        base.HandleEvents();
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
    }

    public override bool Dispose()
    {
        return base.Dispose();
    }
    /// <summary>
    /// The detail row is removed from the caller's table before base.Delete runs. The reference is
    /// cleared whether or not a row was present.
    /// </summary>
    protected override void Delete(System.ComponentModel.CancelEventArgs e)
    {
        if (_IsPackage)
        {
            if (_SessionPackageDetTable != null)
            {
                if (_PackageDetRow != null)
                {
                    _SessionPackageDetTable.Remove(_PackageDetRow);
                }
            }
            _PackageDetRow = null;
        }
        else
        {
            if (_SessionShipmentDetTable != null)
            {
                if (_SessionShippingFreeProductRow != null)
                {
                    _SessionShipmentDetTable.Remove(_SessionShippingFreeProductRow);
                }
            }
            _SessionShippingFreeProductRow = null;
        }
        base.Delete(e);
    }
    #endregion    //Destructeurs
}
