/*
 * Wraps a base Part with a source project name, a source part name, a tooling flag, a list of
 * candidate parts and the candidate chosen from it. Assigning a new candidate list first clears
 * the choice and raises SuggestionPartListChanged. It then picks a candidate automatically, but
 * only for parts without a source part name. SelectedPart raises SelectedPartChanged only when its
 * value actually changes, and it accepts only members of the current candidate list or Part.Null,
 * so the list must be assigned before a real part can be selected.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.SynchPart
{
    public class PartProcessed : Part
    {
        //*****************
        // Properties
        //*****************
        private string _projectSourceName;
        private string _partSourceName;
        private bool _haveToolings;
        /// <summary>
        /// The setter compares this by reference, so assigning a different collection with the same
        /// content still resets the selection.
        /// </summary>
        private IReadOnlyCollection<Part> _suggestionPartList;
        public event EventHandler SuggestionPartListChanged;
        public event EventHandler SelectedPartChanged;

        /// <summary>
        /// Part.Null stands for no choice, because the setter refuses null itself.
        /// </summary>
        private Part _selectedPart = Part.Null;

        //*****************
        // Methodes
        //*****************
        public PartProcessed(int id, string name, DbItem project, DbItem profile, DbItem material, double partLength, double partWidth,
            string partDescription, string partComment1, string partComment2, string partComment3, string partComment4, Unite partUnit,
            string projectSourceName, string partSourceName, bool haveToolings) : base(id, name, project, profile, material, partLength, partWidth,
            partDescription, partComment1, partComment2, partComment3, partComment4, partUnit)
        {
            _projectSourceName = projectSourceName;
            _partSourceName = partSourceName;
            _haveToolings = haveToolings;
        }

        public string PartSourceText
        {
            get
            {
                // For example, project source "P1" and part source "A" give "P1 / A". Without a
                // part source name the result is null, even if a project source name is set.
                if (HavePartSource) return ProjectSourceName + @" / " + PartSourceName;
                else return null;
            }
        }
        public bool HavePartSource => !string.IsNullOrEmpty(PartSourceName);

        public string ProjectSourceName => _projectSourceName;
        public string PartSourceName => _partSourceName;
        public bool HaveToolings => _haveToolings;
        public IReadOnlyCollection<Part> SuggestionPartList
        {
            get => _suggestionPartList;
            set
            {
                if (_suggestionPartList != value)
                {
                    // The choice is cleared before the list is replaced, so an old choice never
                    // carries over into a list it may not belong to.
                    SelectedPart = Part.Null;
                    _suggestionPartList = value;
                    OnSuggestionPartListChanged();

                    // A single candidate is taken outright. With several candidates, the first one
                    // whose Name equals this part's Name is taken. If no name matches, the choice
                    // stays Part.Null.
                    if (!HavePartSource)
                    {
                        if (_suggestionPartList != null && _suggestionPartList.Count > 0)
                        {
                            if (_suggestionPartList.Count == 1) SelectedPart = _suggestionPartList.First();
                            else
                            {
                                foreach (var part in _suggestionPartList)
                                {
                                    if (Name == part.Name)
                                    {
                                        SelectedPart = part;
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    else SelectedPart = Part.Null;
                }
            }
        }

        public Part SelectedPart
        {
            get => _selectedPart;
            set
            {
                // Part.Null, not null, is the way to clear the choice.
                if (value == null) throw new InvalidOperationException();

                if (_selectedPart != value)
                {
                    // A value outside the current candidate list is ignored silently, with no
                    // exception and no event.
                    if (_suggestionPartList.Contains(value) || value == Part.Null)
                    {
                        _selectedPart = value;
                        OnSelectedPartChanged();
                    }
                }
            }
        }

        protected virtual void OnSuggestionPartListChanged()
        {
            if (SuggestionPartListChanged != null) SuggestionPartListChanged(this, new EventArgs());
        }

        protected virtual void OnSelectedPartChanged()
        {
            if (SelectedPartChanged != null) SelectedPartChanged(this, new EventArgs());
        }
    }
}
