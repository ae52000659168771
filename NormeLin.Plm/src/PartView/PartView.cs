/*
 * Builds the PartView synthesis table for a project, drawing on part, key-assembly, key-assembly
 * item, GUID, sub-assembly and product data. The short GetPartView overloads all forward to the
 * full overload. That overload fills a PartView_Table_Source with the loaded tables and wraps it,
 * with the PartView_DefaultValues, in a PartView_Table. Which tables get loaded depends on the
 * global Param flags bPreAssemblage, GestionGuid and GestionProduit, and on whether both comId and
 * assId are positive. ProductList binds PartView_Row items, and removing one can also remove its
 * backing key-assembly and part rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.Feedback;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.SubAssembly_Guid;

namespace NormeLin.Plm.PartView
{
  /// <summary>
  /// Read-only holder for default ids and a unit, set once by the constructor and passed through
  /// GetPartView to PartView_Table; no value is checked.
  /// </summary>
  public class PartView_DefaultValues
  {

    #region Fields

    private int _prfId;
    private int _matId;
    private int _trtId;
    private int _pntId;
    private Unite _pceUni;

    #endregion
    #region Properties

    public int PrfId
    {
      get { return _prfId; }
    }

    public int MatId
    {
      get { return _matId; }
    }

    public int TrtId
    {
      get { return _trtId; }
    }

    public int PntId
    {
      get { return _pntId; }
    }

    public Unite PceUni
    {
      get { return _pceUni; }
    }

    #endregion

    public PartView_DefaultValues(int prfId, int matId, int trtId, int pntId, Unite pceUni)
    {
      _prfId = prfId;
      _matId = matId;
      _trtId = trtId;
      _pntId = pntId;
      _pceUni = pceUni;
    }

  }
  public static partial class PartView_Factory
	{

    #region GetPartView (Pce ou Dwg)
    /// <summary>
    ///   Renvoie les Parts/KeyAss/KeyAssItem/DwgGuid associés à un assemblage spécifié d'un dessin spécifié de tenue spécifiée.
    /// </summary>
    /// <remarks>
    /// Seules les pièces associées à des Keyassembly seront chargées.
    /// le Guid du dessin peut éventuellement être spécifiée. S'il n'est pas spécifié,
    /// tous les Shapes/Items seront modifiés en conséquence.
    /// (les assId et assGuid doivent correspondre à un seul assemblage)
    /// </remarks>
    public static PartView_Table GetPartView(
                                            SP_Database dataBase,
                                            int comId, int dwgId, int assId, ProjectGuid assGuid,
                                            PartView_DefaultValues defaultValues, 
                                            bool withPhaseQuantity, bool withItemQuantity = false,
                                            bool fromArchive = false, bool withToolList = false
                                            )
    {
      // Forwards with pceId = -1, so no single part is targeted; when bPreAssemblage is on, -1 is
      // still looked up by SubAssembly_Factory.GetByPceId.
      return GetPartView( dataBase,comId, dwgId, assId, assGuid,-1, defaultValues, withPhaseQuantity, withItemQuantity, fromArchive, withToolList);
    }
    /// <summary>
    /// Retourne tous les parts
    /// </summary>
    /// <param name="comId"></param>
    /// <returns></returns>
    public static PartView_Table GetPartView(
                                               SP_Database dataBase,
                                               int comId)
    {
      // With assId = -1 the full overload takes the non-assembly branch, with dwgId and pceId also
      // -1, no default values and no quantities.
      return GetPartView(dataBase, comId, -1,-1,ProjectGuid.Null, -1, null, false, false);
    }

    public static PartView_Table GetPartView(
                                             SP_Database dataBase,
                                             int comId, int assId
        )
    {
      // When comId and assId are both positive this reaches the assembly branch, with dwgId -1 and
      // no default values.
      return GetPartView(dataBase, comId, -1, assId, ProjectGuid.Null, -1, null, false, false);
    }
    #endregion GetPartView (Pce ou Dwg)

    #region GetPartView (Cmp)

 

    /// <summary>
    ///   Renvoie les Parts/KeyAss/KeyAssItem/DwgGuid associés à un assemblage spécifié d'un dessin spécifié de tenue spécifiée.
    /// </summary>
    /// <remarks>
    /// Seules les pièces associées à des Keyassembly seront chargées.
    /// le Guid du dessin peut éventuellement être spécifiée. S'il n'est pas spécifié,
    /// tous les Shapes/Items seront modifiés en conséquence.
    /// (les assId et assGuid doivent correspondre à un seul assemblage)
    /// </remarks>
    public static PartView_Table GetPartView(
                                            SP_Database dataBase,
                                             int comId, 
                                             int dwgId, 
                                             int assId, 
                                             ProjectGuid assGuid, 
                                             int pceId,
                                             PartView_DefaultValues defaultValues,
                                             bool withPhaseQuantity,
                                             bool withItemQuantity = false,
                                             bool fromArchive=false, bool withToolList=false,
                                             ConnectionFlavorBase cnxObject=null
                                             )
    {

      // With pre-assembly on, the given pceId is replaced by the PRE_ID of the first sub-assembly
      // found for it, and every later load in this method filters on that replaced id.
      if (Param.bPreAssemblage)
      {
        SubAssembly_Table susTable =
          NormeLin.Plm.SubAssembly.SubAssembly_Factory.GetByPceId(pceId);

        if (
             (susTable != null) &&
             (susTable.Count > 0)
           )
        {
          pceId = susTable[0].PRE_ID.ToInt32(0);
        }
      }

      

      // Both ids must be positive; for example comId = 12 and assId = 0 gives false, so the
      // part-based branch below runs with pceId.
      bool isAssId = (comId > 0 && assId > 0);

      PartView_Table_Source tableOut = new PartView_Table_Source();


      #region Corps de la méthode

      if (isAssId)
      {
        // In the assembly branch -1 is passed where the part id goes, so pceId does not filter the
        // part, item or GUID tables here; only this branch loads the assembly table with its
        // revisions.
        tableOut.PartTable = Part_Factory.GetPartForPartView(comId, dwgId, assId, -1, withPhaseQuantity,Param.bPreAssemblage, withItemQuantity, fromArchive, withToolList,Param.SubContracting, cnxObject);
        tableOut.AssemblyTable = Assembly_Factory.GetByIdWithRevision(assId, fromArchive);
        
        tableOut.KeyAssItemTable = KeyAss_Item_Factory.GetForPartView(comId, dwgId, assId, -1, fromArchive, cnxObject);

        // The same MaxCount of 50 is set on the part table's metadata manager in both branches.
        tableOut.PartTable.MetaDataManager.MaxCount = 50;

        // Quantities are requested for key assemblies when either phase or item quantities are
        // asked for.
        tableOut.KeyAssTable = KeyAss_Factory.GetByAssId(dwgId, assId, withPhaseQuantity||withItemQuantity,fromArchive, cnxObject);

        // The guard is required because the GUID table setters throw InvalidOperationException
        // when GestionGuid is off.
        if (Param.GestionGuid)
        {
          tableOut.KeyAssGuidTable = KeyAss_Guid_Factory.GetForPartView(comId, dwgId, assId, -1, assGuid, fromArchive, cnxObject);
          tableOut.KeyDwgGuidTable = KeyDwg_Guid_Factory.GetForPartView(comId, dwgId, assId, -1, assGuid, fromArchive, cnxObject);
        }

      }
      else
      {
        tableOut.PartTable = Part_Factory.GetPartForPartView(comId, dwgId, assId, pceId, withPhaseQuantity, Param.bPreAssemblage, withItemQuantity, fromArchive, withToolList, Param.SubContracting, cnxObject);

        tableOut.KeyAssItemTable = KeyAss_Item_Factory.GetForPartView(comId, dwgId, assId, pceId, fromArchive, cnxObject);

        tableOut.PartTable.MetaDataManager.MaxCount = 50;


        // The part-based branch always uses the summed-quantity loader, whatever withPhaseQuantity
        // and withItemQuantity are.
        tableOut.KeyAssTable = KeyAss_Factory.GetByAssIdWithSumQty(comId, dwgId, assId, pceId, fromArchive, cnxObject);

        if (Param.GestionGuid)
        {
          tableOut.KeyAssGuidTable = KeyAss_Guid_Factory.GetForPartView(comId, dwgId, assId, pceId, assGuid, fromArchive, cnxObject);
          tableOut.KeyDwgGuidTable = KeyDwg_Guid_Factory.GetForPartView(comId, dwgId, assId, pceId, assGuid, fromArchive, cnxObject);
        }


        // No assembly table exists in this branch, so consumers of AssemblyTable get null.
        tableOut.AssemblyTable = null;
      }

      if (Param.bPreAssemblage)
      {
        // The sub-assembly tables are filtered by pceId in both branches, including the PRE_ID
        // substitution made above.
        tableOut.SubAssemblyTable = NormeLin.Plm.SubAssembly.SubAssembly_Factory.GetForPartView(comId, dwgId, assId, pceId, fromArchive, cnxObject);
        tableOut.SubAssemblyItemTable = NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Factory.GetForPartView(comId, dwgId, assId, pceId, fromArchive, cnxObject);

        if (Param.GestionGuid)
        {
          tableOut.SubAssemblyGuidTable = NormeLin.Plm.SubAssembly_Guid.SubAssembly_Guid_Factory.GetForPartView(comId, dwgId, assId, pceId, assGuid, fromArchive, cnxObject);
        }

        // This needs GetForPartView to return a table, since AssId is written on it directly.
        tableOut.SubAssemblyTable.AssId = assId;
      }

      if (Param.GestionProduit)
      {
       // Product information is loaded by project and drawing only, not by assembly or part.
       var productInfos= NormeLin.Base.Product.Product_Factory.GetProductListInfo(comId,dwgId);

        tableOut.ProductInfos = productInfos;
      }




      // The source tables and all the filter arguments go to PartView_Table; AffecteGrpProfilAuto
      // is set on the part table only after this constructor has run.
      PartView_Table table = new PartView_Table(dataBase, tableOut, defaultValues, comId, dwgId, assId, assGuid, pceId, withPhaseQuantity, withItemQuantity,fromArchive, cnxObject);
      tableOut.PartTable.AffecteGrpProfilAuto = true;
      #endregion Corps de la méthode
      // Copies the part query text onto the result for debugging.
      table.DebugQuery = tableOut.PartTable?.DebugQuery;
      return table;
    }

    #endregion GetPartView (Cmp)

  }

  /// <summary>
  /// Contient les tables sources (structures évoluées) pour la construction de la vue de synthèse PartView
  /// </summary>
  internal partial class PartView_Table_Source
  {


    #region Properties
    /// <summary>
    /// Retourne ou définit la table des attributs de type Assembly(Structure évoluée) contenant
    /// les infos su frame geometry et les revision
    /// </summary>
    public Assembly_Table AssemblyTable { get; set; }

    /// <summary>
    /// Retourne ou définit la table des attributs de type Part (Structure évoluée) associée à la vue de synthèse
    /// </summary>
    public NormeLin.Plm.Part.Part_Table PartTable { get; set; }


    /// <summary>
    /// Stays null unless GetPartView sets it, which it does only when GestionGuid is on.
    /// </summary>
    private KeyDwg_Guid_Table _KeyDwgGuidTable;
    /// <summary>
    /// Retourne ou définit la table des attributs de type DwgGuid(Structure évoluée) associée à la vue de synthèse
    /// </summary>
    public NormeLin.Plm.KeyDwg_Guid.KeyDwg_Guid_Table KeyDwgGuidTable
    {
      get { return _KeyDwgGuidTable; }
      // Setting the table when GestionGuid is off throws InvalidOperationException, so the GUID
      // tables exist only in GUID management mode.
      set
      {
        if (Param.GestionGuid)
        {
          _KeyDwgGuidTable = value;
        }
        else
        {
          throw new System.InvalidOperationException("Invalid service_fr.BadInitializationInvalidKeyDwgGuidTableForGestionGuid");
        }
      }
    }

    public KeyAss_Table KeyAssTable { get; set; }


    public NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table KeyAssItemTable { get; set; }


    private KeyAss_Guid_Table _KeyAssGuidTable;
    /// <summary>
    /// Retourne ou définit la table des attributs de type AssGuid(Structure évoluée) associée à la vue de synthèse
    /// </summary>
    public NormeLin.Plm.KeyAss_Guid.KeyAss_Guid_Table KeyAssGuidTable
    {
      get
      {
        return _KeyAssGuidTable;
      }
      set
      {
        // Same GestionGuid guard as KeyDwgGuidTable: without GUID management the setter throws.
        if (Param.GestionGuid)
        {
          _KeyAssGuidTable = value;
        }
        else
        {
          throw new System.InvalidOperationException("Invalid service_fr.BadInitializationInvalidKeyAssGuidTableForGestionGuid");
        }
      }
    }


    public SubAssembly_Table SubAssemblyTable { get; set; }

    public SubAssembly_Item_Table SubAssemblyItemTable { get; set; }

    private SubAssembly_Guid_Table _SubAssemblyGuidTable;

    public SubAssembly_Guid_Table SubAssemblyGuidTable
    {
      get
      {
        return _SubAssemblyGuidTable;
      }
      set
      {
        // Setting this throws unless GestionGuid is on, like the other GUID tables.
        if (Param.GestionGuid)
        {
          _SubAssemblyGuidTable = value;
        }
        else
        {
          throw new System.InvalidOperationException("Invalid service_fr.BadInitializationInvalidKeyAssGuidTableForGestionGuid");
        }
      }
    }
    /// <summary>
    /// No setter exists, so the value is always Product.
    /// </summary>
    private  ProjectProductsMajorationType _ProjectProductsMajorationType = ProjectProductsMajorationType.Product ;
    public ProjectProductsMajorationType ProjectProductsMajorationType
    {
      get { return _ProjectProductsMajorationType; }
    }

    private System.Data.DataTable   _ProductInfos;
    public    System.Data.DataTable  ProductInfos
    {
      get { return _ProductInfos; }
      set { _ProductInfos = value; }
    }

    #endregion Properties

  }

  /// <summary>
  /// Définir la liste des produits (PartView_Table)
  /// </summary>
  public class ProductList : ValvoNia.Base.Collections.SortableBindingList<PartView_Row>
  {
    #region Const
    /// <summary>
    /// The PartView_Table whose key-assembly and part tables back the listed rows.
    /// </summary>
    PartView_Table _ProductTable;
    #endregion Const
    public ProductList(PartView_Table partViewTable)
    {
      this._ProductTable = partViewTable;
      // Rows cannot be added through data binding.
      this.AllowNew = false;
    }

    protected override void RemoveItem(int index)
    {
      // Removal happens only when the view has no assembly GUID; otherwise the call returns and
      // the row stays in the list.
      if (this._ProductTable.GetAssGuId() == ProjectGuid.Null)
      {
        // For a non-virtual row the backing key-assembly row and part row are removed from the
        // view's tables first, then the row is marked virtual, disposed and dropped from the list.
        if (!this[index].RowIsVirtuelle)
        {
          ((Collection<KeyAss_Row>)this._ProductTable.GetKeyAssTable()).Remove(this[index].GetKeyAssRow());

          // The part row is flagged SkipSaving before it leaves the part table, so it is excluded
          // from saving.
          this[index].GetPartRow().SkipSaving = true;
          ((Collection<Part_Row>)this._ProductTable.GetPartTable()).Remove(this[index].GetPartRow());
          this[index].RowIsVirtuelle = true;

          // this[index] must be used before base.RemoveItem, since after removal the index points
          // at the next row.
          this[index].Dispose();
          base.RemoveItem(index);
          return;
        }

        // A virtual row has no backing rows to remove, so it is only disposed and dropped.
        this[index].Dispose();
        base.RemoveItem(index);
      }
    }
  }
}
