using System;
using System.Collections.Generic;
using System.Linq;


namespace NormeLin.Base.PlateBizLen {
    /// <summary>
    /// Manages the list of possible combinations of length, width and thickness.
    /// Length, width and thicknesses are double.
    /// </summary>
    public class PlateBizLenList
    {

        #region Properties
        /// <summary>
        /// Available distinct case length.
        /// </summary>
        public SortedSet<double> Lengths { get; set; } = new SortedSet<double>();
        /// <summary>
        /// Available distinct case width.
        /// </summary>
        public SortedSet<double> Widths { get; set; } = new SortedSet<double>();

        /// <summary>
        /// Available combinations of case length and width. The thicknesses list containes all allowed thicknesses for this length-width combination.
        /// </summary>
        public Dictionary<PlateBizLenPair, SortedSet<double>> Selection { get; } = new Dictionary<PlateBizLenPair, SortedSet<double>>();
        /// <summary>
        /// Length-Width combinations that have been excluded. An empty thicknesses list excludes the whole combination,
        /// otherwise only the listed thicknesses are excluded.
        /// </summary>
        public Dictionary<PlateBizLenPair, SortedSet<double>> Exclusion { get; } = new Dictionary<PlateBizLenPair, SortedSet<double>>();

        #endregion Properties

        #region Events

        #region Empty
        /// <summary>
        /// Will be sent once the list is emptied by the Clear() datamethod. Event listeners may need to 
        /// empty or reset their UI lists in response.
        /// </summary>
        public event EventHandler Cleared;
        /// <summary>
        /// Every mutating notifier below also raises HasChanged, after its specific event.
        /// </summary>
        private void OnCleared() { Cleared?.Invoke(this, new EventArgs()); HasChanged?.Invoke(this, new EventArgs()); }
        #endregion Empty

        /// <summary>
        /// Will be sent once the list has changed.
        /// </summary>
        public event EventHandler HasChanged;


        /// <summary>
        /// Triggered by AddLength, if the length didn't already exist in the list.
        /// Allows the receiver to dynamically add UI elements reflecting the change.
        /// </summary>
        public event BizLenEventHandler LengthAdded;
        /// <summary>
        /// Delegate method of the 'LengthAdded' event.
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="length">Length that has been added</param>
        private void OnLengthAdded(object sender, double length) { LengthAdded?.Invoke(sender, length); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenEventHandler LengthDeleted;
        private void OnLengthDeleted(object sender, double length) { LengthDeleted?.Invoke(sender, length); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenEventHandler WidthAdded;
        private void OnWidthAdded(object sender, double width) { WidthAdded?.Invoke(sender, width); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenEventHandler WidthDeleted;
        private void OnWidthDeleted(object sender, double width) { WidthDeleted?.Invoke(sender, width); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenSelectionEventHandler SelectionAdded;
        private void OnSelectionAdded(object sender, double length, double width) { SelectionAdded?.Invoke(sender, length, width); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenSelectionEventHandler SelectionDeleted;
        private void OnSelectionDeleted(object sender, double length, double width) { SelectionDeleted?.Invoke(sender, length, width); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenThicknessEventHandler ThicknessAdded;
        private void OnThicknessAdded(object sender, double length, double width, double thickness) { ThicknessAdded?.Invoke(sender, length, width, thickness); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenThicknessEventHandler ThicknessDeleted;
        private void OnThicknessDeleted(object sender, double length, double width, double thickness) { ThicknessDeleted?.Invoke(sender, length, width, thickness); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenSelectionEventHandler AllThicknessesDeleted;
        private void OnAllThicknessesDeleted(object sender, double length, double width) { AllThicknessesDeleted?.Invoke(sender, length, width); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenCopyEventHandler AfterCopy;
        /// <summary>
        /// AfterCopy always passes this as sender and does not raise HasChanged.
        /// </summary>
        private void OnAfterCopy(double sourceLength, double sourceWidth, double targetLength, double targetWidth, List<double> addedThicknesses) { AfterCopy?.Invoke(this, sourceLength, sourceWidth, targetLength, targetWidth, addedThicknesses); }

        public event BizLenSelectionEventHandler ExclusionAdded;
        private void OnooExclusionAdded(object sender, double length, double width) { ExclusionAdded?.Invoke(sender, length, width); HasChanged?.Invoke(this, new EventArgs()); }

        public event BizLenSelectionEventHandler ExclusionDeleted;
        private void OnooExclusionDeleted(object sender, double length, double width) { ExclusionDeleted?.Invoke(sender, length, width); HasChanged?.Invoke(this, new EventArgs()); }

        #endregion Events

        /// <summary>
        /// Remove all lengths, widths and selections.
        /// </summary>
        public void Clear()
        {
            // Exclusion is not part of this reset, so exclusions remain after Clear.
            Lengths.Clear();
            Widths.Clear();
            Selection.Clear();

            // Cleared is raised before HasChanged so listeners can reset their lists before
            // redrawing.
            OnCleared();
        }

        /// <summary>
        ///     Copy the thicknesses from the source cell sorted set that are missing in the target cell sorted set.
        /// </summary>
        /// <param name="sourceLength">Source cell length</param>
        /// <param name="sourceWidth">Source cell width</param>
        /// <param name="targetLength">Target cell length</param>
        /// <param name="targetWidth">Target cell width</param>
        /// <param name="thicknesses">List of thicknesses already ordered</param>
        public void Copy(double sourceLength, double sourceWidth, double targetLength, double targetWidth, List<double> thicknesses)
        {
            // The target combination is created before the lookup below, so Selection[newCombo]
            // never throws for a new target.
            AddSelection(targetLength, targetWidth);

            if (thicknesses == null)
            {
                // With no list given, the source thicknesses are used; this lookup throws
                // KeyNotFoundException when the source combination has no selection entry.
                thicknesses = Selection[new PlateBizLenPair(sourceLength, sourceWidth)].ToList();
            }
            PlateBizLenPair newCombo = new PlateBizLenPair(targetLength, targetWidth);
            // Only thicknesses missing in the target are added and reported; for example, source
            // {2, 3, 4} onto target {3} adds and reports {2, 4}.
            var diffThicknesses = thicknesses.Except(Selection[newCombo]).ToList();
            foreach (var thick in diffThicknesses)
                Selection[newCombo].Add(thick);

            // AfterCopy does not raise HasChanged itself; HasChanged fires only if AddSelection
            // created the target.
            OnAfterCopy(sourceLength, sourceWidth, targetLength, targetWidth, diffThicknesses);
        }

        #region Method AddLength
        /// <summary>
        /// Add a new Length entry, if it doesn't already exist.
        /// 
        /// If modified the list, send a 'LengthAdded' event. UI elements like grid columns can be created in
        /// response.
        /// </summary>
        /// <param name="length"></param>
        public void AddLength(double length)
        {
            if (!Lengths.Contains(length))
            {
                Lengths.Add(length);

                OnLengthAdded(this, length);
            }
        }
        #endregion Method AddLength

        #region Method RemoveLength
        /// <summary>
        /// Remove a Length entry.
        /// </summary>
        /// <param name="length"></param>
        public void RemoveLength(double length)
        {
            if (Lengths.Contains(length) == true)
            {
                // Send the event only if the length had to be removed ...
                Lengths.Remove(length);

                // The event is raised before Widths may be cleared, and no WidthDeleted events
                // follow for the widths dropped below.
                OnLengthDeleted(this, length);

                // Verify if now the Length set is clear.
                if (Lengths.Count == 0)
                { Widths.Clear(); }
            }
        }
        #endregion Method RemoveLength

        #region Method AddWidth
        /// <summary>
        /// Add a new Width entry, if it doesn't already exist.
        /// 
        ///  If modified the list, send a 'WidthAdded' event. UI elements grid columns can be created in
        ///  response.
        /// </summary>
        /// <param name="width"></param>
        public void AddWidth(double width)
        {
            if (!Widths.Contains(width))
            {
                Widths.Add(width);

                OnWidthAdded(this, width);
            }
        }
        #endregion Method AddWidth

        #region Method RemoveWidth
        /// <summary>
        /// Remove a Width entry.
        /// </summary>
        /// <param name="width"></param>
        public void RemoveWidth(double width)
        {
            if (Widths.Contains(width) == true)
            {
                // Send the event only if the width had to be removed ...
                Widths.Remove(width);

                // The event is raised before Lengths may be cleared, and no LengthDeleted events
                // follow for the lengths dropped below.
                OnWidthDeleted(this, width);

                // Verify if now the Width set is clear.
                if (Widths.Count == 0)
                { Lengths.Clear(); }
            }
        }
        #endregion Method RemoveWidth

        #region Method GetOriginalSelectionValue
        /// <summary>
        /// Returns the sector code of the selection alone, 0 when the combination has no selection
        /// entry.
        /// </summary>
        public int GetOriginalSelectionValue(double length, double width)
        {
            int CASE_TypeOfCellContent = 0;

            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            if (Selection.ContainsKey(combo))
            {
                // This reads the raw selection and ignores exclusions; for example, a combination
                // with thicknesses {2, 3} yields 3 even when both are excluded.
                CASE_TypeOfCellContent = GetIntSectorValue(Selection[combo].ToList());
            }

            return CASE_TypeOfCellContent;
        }
        #endregion Method GetOriginalSelectionValue
        
        #region Method GetSelectionValue
        /// <summary>
        /// Returns the sector code with exclusions applied, defaultValue when the combination is
        /// neither selected nor excluded.
        /// </summary>
        public int GetSelectionValue(double length, double width, int defaultValue=0)
        {
            int CASE_TypeOfCellContent = defaultValue;

            if (IsSelected(length, width))
            {
                // GetThicknesses also adds excluded thicknesses, so a combination with one
                // selected thickness and one excluded extra counts as two entries and yields 3,
                // not 2.
                CASE_TypeOfCellContent = GetIntSectorValue(GetThicknesses(length, width));
            }
            else if (IsExcluded(length, width))
            {
                // A fully excluded combination always reads 0, whatever default the caller passed.
                CASE_TypeOfCellContent = 0;
            }

            return CASE_TypeOfCellContent;
        }
        #endregion Method GetSelectionValue

        #region Method GetThicknesses
        /// <summary>
        /// Builds the thickness list for a cell, marking selected thicknesses that are excluded and
        /// appending excluded ones not in the selection as extra.
        /// </summary>
        public List<PlateBizLenThickness> GetThicknesses(double length, double width)
        {
            // The result stays null when the combination is neither selected nor carries excluded
            // thicknesses, and callers such as GetIntSectorValue read null as 0.
            List<PlateBizLenThickness> rslt = null;

            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            if (Selection.ContainsKey(combo))
            {
                rslt = new List<PlateBizLenThickness>();
                foreach (double thickness in Selection[combo])
                {
                    PlateBizLenThickness blt = new PlateBizLenThickness(thickness);
                    rslt.Add(blt);
                }
            }
            // An empty exclusion set means the whole combination is excluded, so only a non-empty
            // set contributes thickness entries here.
            if (Exclusion.ContainsKey(combo) && Exclusion[combo].Count > 0)
            {
                if (rslt == null)
                {
                    rslt = new List<PlateBizLenThickness>();
                }
                foreach (double thickness in Exclusion[combo])
                {
                    PlateBizLenThickness blt = new PlateBizLenThickness(thickness);

                    // Equality of PlateBizLenThickness decides whether an excluded thickness is
                    // found in the list, so Contains and IndexOf must match on the thickness value
                    // for this branch to mark an existing entry rather than add a duplicate.
                    if (rslt.Contains(blt))
                    {
                        // Set it as excluded if already existing
                        rslt[rslt.IndexOf(blt)].Status = PlateBizLenThicknessStatus.Excluded;
                    }
                    else
                    {
                        // Otherwise add it as extra
                        blt.Status = PlateBizLenThicknessStatus.Extra;
                        rslt.Add(blt);
                    }
                }
            }

            return rslt;
        } 
        #endregion Method GetThicknesses

        #region Method IsSelected
        public bool IsSelected(double length, double width)
        {
            // A combination is selected only while it has a selection entry and is not wholly
            // excluded; a partial exclusion with listed thicknesses leaves it selected.
            return Selection.ContainsKey(new PlateBizLenPair(length, width)) && !IsExcluded(length, width);
        }
        public bool IsSelected(double length, double width, double thickness)
        {
            if (IsSelected(length, width))
            {
                // The thickness must be listed in the selection; an empty set here yields false,
                // unlike IsThicknessAllowed.
                return Selection[new PlateBizLenPair(length, width)].Contains(thickness) && !IsExcluded(length, width, thickness);
            }

            return false;
        }

        /// <summary>
        /// Check if the Length,Width combination with or without explicit selected Thicknesses are containing 
        /// the given thickness.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public bool IsThicknessAllowed(double length, double width, double thickness)
        {
            if (IsSelected(length, width))
            {
                // An empty thickness set on a selected combination allows every thickness, so the
                // exclusion list is not consulted in that case.
                if(Selection[new PlateBizLenPair(length, width)].Count > 0)
                {
                    return Selection[new PlateBizLenPair(length, width)].Contains(thickness) && !IsExcluded(length, width, thickness);
                }
                else
                {
                    return true;
                }
            }

            return false;
        } 
        #endregion Method IsSelected

        // Length,Width
        #region Method AddSelection
        /// <summary>
        /// Add a new length,width combination in the selection
        /// </summary>
        /// <param name="length">Length in mm</param>
        /// <param name="width">Width in mm</param>
        public void AddSelection(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            if (!Selection.ContainsKey(combo))
            {
                // A new combination starts with an empty thickness set, which IsThicknessAllowed
                // reads as allowing every thickness.
                Selection.Add(combo, new SortedSet<double>());
                OnSelectionAdded(this, length, width);
            }
        }

        /// <summary>
        /// Add a new length,width combination in the selection, if it doesn't already exist.
        /// The thickness is added to its SortedSet.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="thickness"></param>
        public void AddSelection(double length, double width, double thickness)
        {
            AddSelection(length, width);

            // ThicknessAdded is raised even when the thickness was already in the set.
            Selection[new PlateBizLenPair(length, width)].Add(thickness);
            // When the combination is new, SelectionAdded has already fired, so listeners see two
            // events.
            OnThicknessAdded(this, length, width, thickness);
        }
        #endregion Method AddSelection

        #region Method RemoveSelection
        public void RemoveSelection(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            if (Selection.ContainsKey(combo))
            {
                Selection.Remove(combo);
                OnSelectionDeleted(this, length, width);
            }
        }

        public void RemoveSelection(double length, double width, double thickness)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            if (Selection.ContainsKey(combo))
            {
                // ThicknessDeleted is raised whether or not the thickness was present; removing
                // the last one leaves an empty set that allows every thickness.
                Selection[combo].Remove(thickness);
                OnThicknessDeleted(this, length, width, thickness);
            }
        }
        public void ToggleSelection(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            // A wholly excluded combination counts as not selected, so toggling it only adds a
            // selection entry if none exists and it stays excluded.
            if (IsSelected(length,width))
            {
                RemoveSelection(length, width);
            }
            else
            {
                AddSelection(length,width);
            }
        }

        public void RemoveAllThicknesses(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            if (Selection.ContainsKey(combo))
            {
                // The combination stays selected with an empty set, so afterwards every thickness
                // is allowed.
                Selection[combo].Clear();
                OnAllThicknessesDeleted(this, length, width);
            }
        }
        #endregion Method RemoveSelection

        public void AddExclusion(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            // Removing first raises ExclusionDeleted before ExclusionAdded and replaces any
            // thickness-only exclusion with an empty set, which turns it into a whole-combination
            // exclusion.
            if (Exclusion.ContainsKey(combo))
            {
                RemoveExclusion(length, width);
            }

            Exclusion.Add(combo, new SortedSet<double>());
            OnooExclusionAdded(this, length, width);
        }


        public void AddExclusion(double length, double width, double thickness)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            if (!Exclusion.ContainsKey(combo))
            {
                Exclusion.Add(combo, new SortedSet<double>());
            }

            Exclusion[combo].Add(thickness);
            // Excluding a thickness is announced as ThicknessDeleted, so listeners treat it like a
            // removed thickness.
            OnThicknessDeleted(this, length, width, thickness);
        }

        public void AddExclusion(double length, double width, List<double> thicknesses)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            if (!Exclusion.ContainsKey(combo))
            {
                Exclusion.Add(combo, new SortedSet<double>());
            }

            foreach (var thickness in thicknesses)
            {
                Exclusion[combo].Add(thickness);
                // One ThicknessDeleted event is raised per listed thickness, including thicknesses
                // that were already excluded.
                OnThicknessDeleted(this, length, width, thickness);
            }
        }

        /// <summary>
        /// Check if the Length,Width combination is excluded from available sizes for combination.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public bool IsExcluded(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            // A thickness-only exclusion does not exclude the combination itself.
            return Exclusion.ContainsKey(combo) && Exclusion[combo].Count == 0;
        }

        /// <summary>
        /// Check if the Length,Width combination with explicitly excluded thickness list contains the thickness.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public bool IsExcluded(double length, double width, double thickness)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            return Exclusion.ContainsKey(combo) && Exclusion[combo].Contains(thickness);
        }

        public void RemoveExclusion(double length, double width)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);
            if (Exclusion.ContainsKey(combo))
            {
                Exclusion.Remove(combo);
                OnooExclusionDeleted(this, length, width);
            }
        }

        public void RemoveExclusion(double length, double width, List<double> thicknesses)
        {
            PlateBizLenPair combo = new PlateBizLenPair(length, width);

            if (Exclusion.ContainsKey(combo))
            {
                bool hadThicknesses = Exclusion[combo].Count > 0;
                foreach (var thickness in thicknesses)
                {
                    Exclusion[combo].Remove(thickness);
                    // Lifting an exclusion is announced as ThicknessAdded, one event per listed
                    // thickness, even if it was not in the set. If the set becomes empty, the
                    // exclusion entry is dropped so the combination is no longer excluded.
                    OnThicknessAdded(this, length, width, thickness);
                }
                if (hadThicknesses && Exclusion[combo].Count == 0)
                {
                    Exclusion.Remove(combo);
                }
            }
        }

        /// <summary>
        /// Compute an integer value from the number of thicknesses:
        /// 0 for no list, 1 for an empty list, 2 for a single thickness, 3 for more.
        /// </summary>
        public static int GetIntSectorValue(System.Collections.IList bradavan)
        {
            // Values map by count: null gives 0, empty gives 1, one entry gives 2, two or more
            // give 3.
            int rslt = 0;
            if (bradavan != null)
            {
                if (bradavan.Count == 0)
                {
                    rslt = 1; // No thickness
                }
                else if (bradavan.Count == 1)
                {
                    rslt = 2; // One thickness
                }
                else
                {
                    rslt = 3; // Several thicknesses
                }
            }

            return rslt;
        }
    }
}
