/*
 * Holds a three-level selection of integer ids for data binding, where MefId is the parent of
 * NesId and NesId is the parent of BarId. Changing a parent id resets its child to -1, so a new
 * parent choice clears stale picks below it. Each change recomputes IsValid and raises
 * PropertyChanged for both the int property and its object-typed twin, which lets bound controls
 * use null for no selection.
 */
using System.ComponentModel;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.ProjectManager.Xls
{
    public class SelectedBarBinder: INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Bridges to bound controls, as do the two properties below: a non-positive id reads back
        /// as null, and a null or DBNull value is stored as -1. Other values go through int.Parse
        /// on their string form, so "12" becomes 12 and non-numeric text throws FormatException.
        /// </summary>
        public object MefIdObj {
            get => MefId > 0 
                ? MefId 
                : null;
            set =>  
                MefId = value.IsNullOrDbNull() 
                ? -1 
                : int.Parse(value.ToString());
        }
        public object NesIdObj { 
            get =>  NesId > 0 
                ? NesId 
                : null;
            set => 
                NesId = value.IsNullOrDbNull() 
                ? -1 
                : int.Parse(value.ToString());
        }
        public object BarIdObj { 
            get => BarId > 0 
                ? BarId 
                : null;
            set =>
                BarId = value.IsNullOrDbNull()
                ? -1
            : int.Parse(value.ToString());
        }

        private int mefId = -1;

        public int MefId
        {
            get => mefId;
            set
            {
                // Assigning -1 to NesId runs its setter, which in turn clears BarId when NesId
                // actually changes; those nested change events fire before MefId's own.
                if (mefId != value)
                {
                    mefId = value;
                    NesId = -1;
                    VaL();
                    OnPropertyChanged(nameof(MefId));
                    OnPropertyChanged(nameof(MefIdObj));
                }
            }
        }

        private int nesId = -1;

        public int NesId
        {
            get => nesId;
            set
            {
                if (nesId != value)
                {
                    nesId = value;
                    BarId = -1;
                    VaL();
                    OnPropertyChanged(nameof(NesId));
                    OnPropertyChanged(nameof(NesIdObj));
                }
            }
        }

        private int barId=-1;

        public int BarId { 
            get=>barId;
            set
            {
                if (barId != value)
                {
                    barId = value;
                    VaL();
                    OnPropertyChanged(nameof(BarId));
                    OnPropertyChanged(nameof(BarIdObj));
                }
            } 
        }

        /// <summary>
        /// True only while all three ids are positive; VaL updates it after every id change.
        /// </summary>
        private bool isValid;

        public bool IsValid { 
            get => isValid; 
            set
            {
                if (isValid != value)
                {
                    isValid = value;
                    OnPropertyChanged(nameof(IsValid));
                }
            } 
        }
        #endregion// Properties End
        public event PropertyChangedEventHandler PropertyChanged;

        public SelectedBarBinder()
        {

        }

        #region PropertyChanged
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// The setters call this for its effect on IsValid, which raises its own change event only
        /// when the flag flips.
        /// </summary>
        private bool VaL()
        {
            if (mefId > 0 && nesId > 0 && barId > 0)
            {
                IsValid = true;
                return true;
            }
            IsValid = false;
            return false;
        }
    }
}
