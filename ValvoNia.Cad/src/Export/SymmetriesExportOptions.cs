/*
 * Holds the symmetry type that export uses for each profile section type, in one dictionary that
 * the constructor fills with defaults. Each named property reads or writes a single entry of that
 * dictionary and raises PropertyChanged with its own name. The dictionary itself is marked
 * XmlIgnore, so XML serialization stores and restores the settings only through the per-type
 * properties. Changing an entry through one property does not notify listeners of
 * ProfileSymmetriesCollection. Replacing the whole dictionary does not notify listeners of the
 * per-type properties either.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Export
{
    /// <summary>
    /// Настройки экспорта типов симметрии профилей.
    /// </summary>
    public class SymmetriesExportOptions : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Типы симметрии профилей.
        /// </summary>
        private Dictionary<SectionType, SymmetryType> profileSymmetriesCollection;

        #endregion

        #region Properties

        /// <summary>
        /// Получает типы симметрии профиля.
        /// </summary>
        [XmlIgnore]
        public Dictionary<SectionType, SymmetryType> ProfileSymmetriesCollection
        {
            get
            {
                // Returns the same dictionary the per-type properties use, so editing entries
                // through it changes those properties without raising PropertyChanged.
                return profileSymmetriesCollection;
            }
            set
            {
                // The value is taken as is. With null, every per-type property throws
                // NullReferenceException. With a dictionary that lacks a section type, that type's
                // getter throws KeyNotFoundException.
                profileSymmetriesCollection = value;
                // Only the name ProfileSymmetriesCollection is reported, so bindings to the
                // per-type properties are not refreshed by a replacement.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии I-профиля.
        /// </summary>
        public SymmetryType IProfileSymmetry
        {
            get
            {
                // The constructor seeds this key, so the lookup can only fail after
                // ProfileSymmetriesCollection has been replaced by a dictionary without it.
                return profileSymmetriesCollection[SectionType.I];
                
            }
            set
            {
                // The dictionary indexer overwrites the entry, or adds it if it is missing. For a
                // non-null dictionary this setter therefore never throws on a missing key.
                profileSymmetriesCollection[SectionType.I] = value;
                // CallerMemberName supplies "IProfileSymmetry" here, so each setter reports its
                // own property name without passing it explicitly.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля U.
        /// </summary>
        public SymmetryType UProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.U];
            }
            set
            {
                profileSymmetriesCollection[SectionType.U] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля L.
        /// </summary>
        public SymmetryType LProfileSymmetry
        {
            get
            {
                // L defaults to SymmetryX, so a fresh instance returns SymmetryX here rather than
                // None.
                return profileSymmetriesCollection[SectionType.L];
            }
            set
            {
                profileSymmetriesCollection[SectionType.L] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля M.
        /// </summary>
        public SymmetryType MProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.M];
            }
            set
            {
                profileSymmetriesCollection[SectionType.M] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля RU.
        /// </summary>
        public SymmetryType RUProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.RU];
            }
            set
            {
                profileSymmetriesCollection[SectionType.RU] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля RO.
        /// </summary>
        public SymmetryType ROProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.RO];
            }
            set
            {
                profileSymmetriesCollection[SectionType.RO] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля Plate.
        /// </summary>
        public SymmetryType PlateProfileSymmetry
        {
            get
            {
                // Plate has no special default and reads None until it is set.
                return profileSymmetriesCollection[SectionType.Plate];
            }
            set
            {
                profileSymmetriesCollection[SectionType.Plate] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля B.
        /// </summary>
        public SymmetryType BProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.B];
            }
            set
            {
                profileSymmetriesCollection[SectionType.B] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля T.
        /// </summary>
        public SymmetryType TProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.T];
            }
            set
            {
                profileSymmetriesCollection[SectionType.T] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля C.
        /// </summary>
        public SymmetryType CProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.C];
            }
            set
            {
                profileSymmetriesCollection[SectionType.C] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля W.
        /// </summary>
        public SymmetryType WProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.W];
            }
            set
            {
                profileSymmetriesCollection[SectionType.W] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля BF.
        /// </summary>
        public SymmetryType BFProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.BF];
            }
            set
            {
                // The setter notifies even when the new value equals the stored one, so listeners
                // may receive repeated events.
                profileSymmetriesCollection[SectionType.BF] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля Z.
        /// </summary>
        public SymmetryType ZProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.Z];
            }
            set
            {
                profileSymmetriesCollection[SectionType.Z] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля E.
        /// </summary>
        public SymmetryType EProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.E];
            }
            set
            {
                profileSymmetriesCollection[SectionType.E] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля FB.
        /// </summary>
        public SymmetryType FBProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.FB];
            }
            set
            {
                profileSymmetriesCollection[SectionType.FB] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Получает или задаёт тип симметрии профиля HB.
        /// </summary>
        public SymmetryType HBProfileSymmetry
        {
            get
            {
                return profileSymmetriesCollection[SectionType.HB];
            }
            set
            {
                // HB is the last of the sixteen section types that the constructor seeds, and
                // every per-type property follows this same read and write pattern.
                profileSymmetriesCollection[SectionType.HB] = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer creates the object through this parameterless constructor before applying
        /// stored values. Any property absent from the XML keeps the default set here.
        /// </summary>
        public SymmetriesExportOptions()
        {
            // The field is assigned directly rather than through the property, so construction
            // raises no PropertyChanged.
            profileSymmetriesCollection = new Dictionary<SectionType, SymmetryType>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so each section type
            // must appear exactly once in this list.
            profileSymmetriesCollection.Add(SectionType.I, SymmetryType.None);
            // U, L, T and C start as SymmetryX. The other twelve types start as None.
            profileSymmetriesCollection.Add(SectionType.U, SymmetryType.SymmetryX);
            profileSymmetriesCollection.Add(SectionType.L, SymmetryType.SymmetryX);
            profileSymmetriesCollection.Add(SectionType.M, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.RO, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.RU, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.Plate, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.B, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.T, SymmetryType.SymmetryX);
            profileSymmetriesCollection.Add(SectionType.C, SymmetryType.SymmetryX);
            profileSymmetriesCollection.Add(SectionType.W, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.BF, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.Z, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.E, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.FB, SymmetryType.None);
            profileSymmetriesCollection.Add(SectionType.HB, SymmetryType.None);
        }

        #endregion

        #region Invokes

        /// <summary>
        /// Raised once per per-type setter call or dictionary replacement, with the changed
        /// property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// ptyName defaults to the calling member's name, so callers inside property setters pass
        /// nothing.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string ptyName = null)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(ptyName));
        }

        #endregion
    }
}
