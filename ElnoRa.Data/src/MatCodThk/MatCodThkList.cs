/*
 * Tracks a set of material codes, a set of thicknesses and a list of selected (material code,
 * thickness) pairs, and raises events whenever any of them changes. The add methods skip values
 * already present and raise events only when something is actually added. Removing a material code
 * or thickness also drops its selected pairs, and emptying either set clears the other. Each add,
 * delete and clear event is followed by HasChanged, so a listener that only needs to refresh can
 * subscribe to that one event. CreateFrom builds an instance from table rows and marks every row's
 * pair as selected.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material_Cod_Thk;
using System;
using System.Collections.Generic;

namespace ElnoRa.Data.MatCodThk
{
    public delegate void MatCodEventHandler(object sender, int matCodId);
    public delegate void ThicknessEventHandler(object sender, double thickness);
    public delegate void MatCodThkSelectionEventHandler(object sender, int matCodId, double thickness);
    /// <summary>
    /// Carries both the source pair and the target pair of a copy, raised after the target pair has
    /// been selected.
    /// </summary>
    public delegate void MatCodThkCopyEventHandler(object sender, int sourceMatCodId, double sourceThickness, int targetMatCodId, double targetThickness);

    public class MatCodThkList
    {
        /// <summary>
        /// Duplicate detection and ordering here come from MatCod's own comparison, not from Id
        /// alone, while RemoveMatCod matches by Id.
        /// </summary>
        private SortedSet<MatCod> matCodes = new SortedSet<MatCod>();
        private SortedSet<double> thicknesses = new SortedSet<double>();
        /// <summary>
        /// A plain list, so Contains scans every entry and relies on MatCodThkPair's Equals to
        /// decide whether two pairs match.
        /// </summary>
        private List<MatCodThkPair> selection = new List<MatCodThkPair>();

        /// <summary>
        /// The setters replace the whole collection without raising any event.
        /// </summary>
        public SortedSet<MatCod> MaterialCodes
        {
            get
            {
                return matCodes;
            }
            set
            {
                matCodes = value;
            }
        }

        public SortedSet<double> Thicknesses
        {
            get
            {
                return thicknesses;
            }
            set
            {
                thicknesses = value;
            }
        }

        public List<MatCodThkPair> Selection
        {
            get
            {
                return selection;
            }
            set
            {
                selection = value;
            }
        }

        public event EventHandler Cleared;

        public event EventHandler HasChanged;

        public event MatCodEventHandler MatCodAdded;

        public event MatCodEventHandler MatCodDeleted;

        public event ThicknessEventHandler ThicknessAdded;

        public event ThicknessEventHandler ThicknessDeleted;

        public event MatCodThkSelectionEventHandler SelectionAdded;

        public event MatCodThkSelectionEventHandler SelectionDeleted;

        public event MatCodThkCopyEventHandler AfterCopy;

        private void RaiseMatCodAdded(object sender, int matCodId)
        {
            MatCodAdded?.Invoke(sender, matCodId);
            RaiseHasChanged();
        }

        private void RaiseMatCodDeleted(object sender, int matCodId)
        {
            MatCodDeleted?.Invoke(sender, matCodId);
            RaiseHasChanged();
        }

        private void RaiseThicknessAdded(object sender, double thickness)
        {
            ThicknessAdded?.Invoke(sender, thickness);
            RaiseHasChanged();
        }

        private void RaiseThicknessDeleted(object sender, double thickness)
        {
            ThicknessDeleted?.Invoke(sender, thickness);
            RaiseHasChanged();
        }

        private void RaiseSelectionAdded(object sender, int matCodId, double thickness)
        {
            SelectionAdded?.Invoke(sender, matCodId, thickness);
            RaiseHasChanged();
        }

        private void RaiseSelectionDeleted(object sender, int matCodId, double thickness)
        {
            SelectionDeleted?.Invoke(sender, matCodId, thickness);
            RaiseHasChanged();
        }

        private void RaiseCleared()
        {
            Cleared?.Invoke(this, new EventArgs());
            RaiseHasChanged();
        }

        private void RaiseHasChanged()
        {
            HasChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Unlike the other raisers this does not raise HasChanged itself; Copy gets that from
        /// AddSelection, and only when the target pair was new.
        /// </summary>
        private void RaiseAfterCopy(int sourceMatCodId, double sourceThickness, int targetMatCodId, double targetThickness)
        {
            AfterCopy?.Invoke(this, sourceMatCodId, sourceThickness, targetMatCodId, targetThickness);
        }

        /// <summary>
        /// One Cleared event replaces the per-item delete events, so listeners must reset their
        /// whole view here.
        /// </summary>
        public void Clear()
        {
            matCodes.Clear();
            thicknesses.Clear();
            selection.Clear();
            RaiseCleared();
        }

        public void Copy(int sourceMatCodId, double sourceThickness, int targetMatCodId, double targetThickness)
        {
            // The target selection is added before AfterCopy fires, so SelectionAdded and
            // HasChanged reach listeners first. If the target was already selected, only AfterCopy
            // fires.
            AddSelection(targetMatCodId, targetThickness);
            RaiseAfterCopy(sourceMatCodId, sourceThickness, targetMatCodId, targetThickness);
        }

        public void AddMatCod(MatCod matCod)
        {
            if (!matCodes.Contains(matCod))
            {
                matCodes.Add(matCod);
                RaiseMatCodAdded(this, matCod.Id);
            }
        }

        public void RemoveMatCod(int matCodId)
        {
            if (matCodes.RemoveWhere(m => m.Id == matCodId) > 0)
            {
                // Selected pairs for this code are removed silently, with no SelectionDeleted
                // events, before MatCodDeleted fires.
                selection.RemoveAll(m => m.MatCodId == matCodId);
                RaiseMatCodDeleted(this, matCodId);
                // MatCodDeleted has already fired at this point, so its handlers still see the old
                // thicknesses. Clearing them afterwards raises no ThicknessDeleted events.
                if (matCodes.Count == 0)
                {
                    thicknesses.Clear();
                }
            }
        }

        public void AddThickness(double thickness)
        {
            if (!thicknesses.Contains(thickness))
            {
                thicknesses.Add(thickness);
                RaiseThicknessAdded(this, thickness);
            }
        }

        public void RemoveThickness(double thickness)
        {
            if (thicknesses.Contains(thickness))
            {
                thicknesses.Remove(thickness);
                // Pairs are matched with exact double equality, so a thickness of 2.0 does not
                // remove a pair stored as 2.0000001.
                selection.RemoveAll(m => m.Thickness == thickness);
                RaiseThicknessDeleted(this, thickness);
                // This mirrors RemoveMatCod: once no thickness is left, all material codes are
                // dropped without MatCodDeleted events.
                if (thicknesses.Count == 0)
                {
                    matCodes.Clear();
                }
            }
        }

        /// <summary>
        /// Maps the selection to 1 or 0, for example 1 for a pair added through AddSelection and 0
        /// once it has been toggled off.
        /// </summary>
        public int GetSelectionValue(int matCodId, double thickness)
        {
            int value = 0;
            if (IsSelected(matCodId, thickness))
            {
                value = 1;
            }
            return value;
        }

        public bool IsSelected(int matCodId, double thickness)
        {
            return selection.Contains(new MatCodThkPair(matCodId, thickness));
        }

        public void AddSelection(int matCodId, double thickness)
        {
            MatCodThkPair pair = new MatCodThkPair(matCodId, thickness);
            if (!selection.Contains(pair))
            {
                selection.Add(pair);
                RaiseSelectionAdded(this, matCodId, thickness);
            }
        }

        public void RemoveSelection(int matCodId, double width)
        {
            MatCodThkPair pair = new MatCodThkPair(matCodId, width);
            if (selection.Contains(pair))
            {
                selection.Remove(pair);
                RaiseSelectionDeleted(this, matCodId, width);
            }
        }

        /// <summary>
        /// Two calls with the same pair return the list to its original state, each raising either
        /// SelectionAdded or SelectionDeleted plus HasChanged.
        /// </summary>
        public void ToggleSelection(int matCodId, double width)
        {
            if (IsSelected(matCodId, width))
            {
                RemoveSelection(matCodId, width);
            }
            else
            {
                AddSelection(matCodId, width);
            }
        }

        public static MatCodThkList CreateFrom(Material_Cod_Thk_Table matCodThkTable)
        {
            if (matCodThkTable is null)
            {
                // No parameter name is passed, so the exception does not say which argument was
                // null.
                throw new ArgumentNullException();
            }

            MatCodThkList matCodThkList = new MatCodThkList();
            // Repeated values across rows are skipped by the add methods. For example, rows (1,
            // 2.0) and (1, 3.0) give one material code, two thicknesses and two selected pairs.
            foreach (Material_Cod_Thk_Row matCodThkRow in matCodThkTable)
            {
                int matCodId = matCodThkRow.MAT_COD_ID.ToInt32();
                double thickness = matCodThkRow.MCTH_THK.ToDouble();
                MatCod matCod = new MatCod()
                {
                    Id = matCodId,
                    Name = matCodThkRow.MAT_COD_NAM.ToString()
                };

                matCodThkList.AddMatCod(matCod);
                matCodThkList.AddThickness(thickness);
                // Every pair read from the table starts out selected. The events raised here reach
                // no one, because the new list has no subscribers yet.
                matCodThkList.AddSelection(matCodId, thickness);
            }
            return matCodThkList;
        }
    }
}
