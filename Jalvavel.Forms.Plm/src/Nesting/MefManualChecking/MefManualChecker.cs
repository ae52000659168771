/*
 * Collects the checker items for the dialog and records whether any of them differs. Each added
 * item compares itself against the given nest stock, profile, material and equivalence rows, and
 * the result is OR-ed into HasChanges.
 */
using System.Collections.Generic;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;

namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
  internal class MefManualChecker
  {
    #region Variables
    private List<MefManualCheckerItem> _bradavanMefs;
    #endregion
    #region Properties
    internal List<MefManualCheckerItem> MefList
    {
      get { return _bradavanMefs; }
    }

    private bool _hasChanges;

    internal bool HasChanges
    {
      get { return _hasChanges; }
    }


    #endregion

    #region Contructors
    public MefManualChecker()
    {
      _bradavanMefs = new List<MefManualCheckerItem>();
    }
    #endregion

    #region Methods
    internal void AddManualCheckerItem(MefManualCheckerItem mefLeaf, Neststk_Row neststk, Profile_Row profile, Material_Row material, Equivalence_Row equivalenceMaterial, bool checkProfile)
    {
      if (mefLeaf == null) return;
      // Because of the OR, HasChanges stays true once any item differs. Items without differences
      // are still added, so MefList holds every non-null item.
      _hasChanges |= mefLeaf.CompareProperties(neststk, profile, material, equivalenceMaterial, checkProfile);
      MefList.Add(mefLeaf);
    }
    #endregion
  }
}
