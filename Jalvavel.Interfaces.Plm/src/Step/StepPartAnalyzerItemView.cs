/*
 * Wraps one 3D analyzer result item as a row for data binding, turning its profile, length and
 * width into display strings and exposing a single editable complex flag. The getters read through
 * to the wrapped item and the unit chosen at construction on each access, with no caching. Setting
 * ComplexPart writes the item's force flag and raises a change notification only when the item's
 * effective complex state actually changes. IsReadOnlyProperty and CanDeleteObject tell a property
 * editor which members may be edited and that the row cannot be deleted.
 */
using Core = ValvoNia;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using System.ComponentModel;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Analyzer3D;
namespace Jalvavel.Interfaces.Plm.Step
{
    public class StepPartAnalyzerItemView : INotifyPropertyChanged, IReadOnlyPropertyObject
    {
        #region fields
        /// <summary>
        /// Stays -1 unless the three-argument constructor sets it; GetIndex returns it unchanged.
        /// </summary>
        int _index = -1;
        Analyzer3DResultItem _item;
        Unite _uni;
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region CTors
        public StepPartAnalyzerItemView()
        {

        }

        public StepPartAnalyzerItemView(Unite unit, int index, Analyzer3DResultItem item)
        {
            _index = index;
            _item = item;
            _uni = unit;
        }



        #endregion
        #region properties
        public Core.Base.Enums.Profile_Category Profile
        {
            get { return _item.Profile.GetProfileCategory(); }
        }
        public string ProfileCategoryLetter
        {
            // The enum value is cast straight to a char, so the letter is the character code
            // stored in each category value.
            get { return ((char)Profile).ToString(); }
        }
        public string Label
        {
            get
            {
                var result = _item.Profile.Name;
                if (string.IsNullOrEmpty(result))
                    result = Traduction.TradWord("Cad");
                return result;
            }
        }
        public string Length
        {
            get
            {
                // Metric shows the raw length with an mm suffix; every other unit goes through
                // ConversionFunctions.SetPiedPouce.
                if (_uni == Unite.Metric)
                    return $"{_item.PartProfileItem.Length} mm";
                else return ConversionFunctions.SetPiedPouce(_item.PartProfileItem.Length, 2);
            }
        }
        public string Width
        {
            get
            {
                // Width is given only for rectangular sections, always with an mm suffix whatever
                // the unit; other sections get an empty string.
                if (_item.Profile.Type == Core.Cad.Cam3D.SectionType.Rectangular)
                {
                    return $"{_item.PartProfileItem.Width} mm";
                }
                return string.Empty;
            }
        }
        public bool ComplexPart
        {
            get { return _item.IsComplex; }
            set
            {
                // The old value is kept because forcing an item that is already complex leaves
                // IsComplex the same, and then no event is raised; the event names "Item", not
                // ComplexPart.
                var old = _item.IsComplex;
                _item.ForceComplex = value;
                if (old != _item.IsComplex)
                    OnPropertyChanged("Item");
            }
        }
        public Analyzer3DResultItem Item => _item;
       
        #endregion
        #region functions
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public int GetIndex()
        {
            return _index;
        }

        /// <summary>
        /// Every property except "Complex" (ComplexPart) is read-only. It is locked only when the item is
        /// complex by itself without being forced, so a forced flag can always be cleared again.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "Complex" || propertyName == nameof(ComplexPart))
            {
                if (_item.IsComplex)
                {
                    if (_item.ForceComplex == false)
                        return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always false, so these rows can never be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
        #endregion

        
    }
}
