/*
 * Holds the switches that choose which machining features go into a 3D model, with realProfiles
 * acting as a master override. While realProfiles is true, every feature getter reads true,
 * AddHolesAsWire reads false and the enable flags used by a bound UI read false. The stored fields
 * keep their own values, so clearing realProfiles brings back the earlier choices within the same
 * object. Each setter raises PropertyChanged for itself and for any derived property that reads
 * the same field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm
{
    [Serializable]
    public class Modelling3DOptions : INotifyPropertyChanged
    {
        protected bool addAllToolings;
        protected bool addChamfers;
        protected bool addCoping ;
        protected bool addCuts;
        protected bool addInlines;
        protected bool addHoles;
        protected bool addMarkingTexts;
        protected bool addScribings;
        protected bool addLeadcuts;
        protected bool addFolds;
        protected bool addPocketings;
        protected bool addToolpaths;

        protected bool addHolesAsWire;
        protected bool realProfiles;

        public bool AddAllToolings
        {
            // Returns the effective value rather than the stored one: with addAllToolings false
            // and realProfiles true this returns true.
            get => addAllToolings || realProfiles;
            set
            {
                addAllToolings = value;
                OnPropertyChanged(nameof(AddAllToolings));
                // DoNotAddAllToolings reads the same field, so a binding to it would go stale
                // without this second notification.
                OnPropertyChanged(nameof(DoNotAddAllToolings));
            }
        }

        [XmlIgnore]
        public bool EnableAddAllToolings => !realProfiles;

        [XmlIgnore]
        public bool DoNotAddAllToolings => !addAllToolings && !realProfiles;
        
        public bool AddChamfers
        {
            get => addChamfers || realProfiles;
            set { addChamfers = value; OnPropertyChanged(nameof(AddChamfers)); }
        }
        public bool AddCoping
        {
            get => addCoping || realProfiles;
            set { addCoping = value; OnPropertyChanged(nameof(AddCoping)); }
        }
        public bool AddCuts
        {
            get => addCuts || realProfiles;
            set { addCuts = value; OnPropertyChanged(nameof(AddCuts)); }
        }
        public bool AddInlines
        {
            get => addInlines || realProfiles;
            set { addInlines = value; OnPropertyChanged(nameof(AddInlines)); }
        }
        public bool AddHoles
        {
            get => addHoles  || realProfiles;
            // EnabledHolesAsWire depends on addHoles, so it is notified here as well.
            set { addHoles = value; OnPropertyChanged(nameof(AddHoles)); OnPropertyChanged(nameof(EnabledHolesAsWire)); }
        }
        public bool AddMarkingTexts
        {
            get => addMarkingTexts || realProfiles;
            set { addMarkingTexts = value; OnPropertyChanged(nameof(AddMarkingTexts)); }
        }
        public bool AddScribings
        {
            get => addScribings || realProfiles;
            set { addScribings = value; OnPropertyChanged(nameof(AddScribings)); }
        }
        public bool AddLeadcuts
        {
            get => addLeadcuts || realProfiles;
            set { addLeadcuts = value; OnPropertyChanged(nameof(AddLeadcuts)); }
        }
        public bool AddFolds
        {
            get => addFolds || realProfiles;
            set { addFolds = value; OnPropertyChanged(nameof(AddFolds)); }
        }
        public bool AddPocketings
        {
            get => addPocketings || realProfiles;
            set { addPocketings = value; OnPropertyChanged(nameof(AddPocketings)); }
        }
        public bool AddToolpaths
        {
            get => addToolpaths || realProfiles;
            set { addToolpaths = value; OnPropertyChanged(nameof(AddToolpaths)); }
        }

        public bool AddHolesAsWire
        {
            // Inverted override: a stored true still reads false while realProfiles is on.
            get => addHolesAsWire && !realProfiles;
            set { addHolesAsWire = value; OnPropertyChanged(nameof(AddHolesAsWire)); }
        }

        /// <summary>
        /// Reads the raw addHoles field, not AddHoles, so realProfiles cannot switch it on and
        /// instead forces it false.
        /// </summary>
        [XmlIgnore]
        public bool EnabledHolesAsWire => addHoles && !realProfiles;
        public bool RealProfiles
        {
            get => realProfiles;
            // An empty property name tells PropertyChanged listeners that all properties may have
            // changed, which is needed because realProfiles feeds almost every getter.
            set { realProfiles = value; OnPropertyChanged(nameof(RealProfiles)); OnPropertyChanged(string.Empty); }
        }
        /// <summary>
        /// Defaults turn every feature on, with holes as wire and realProfiles off.
        /// </summary>
        public Modelling3DOptions()
        {
            addAllToolings = true;
            addFolds = true;
            addMarkingTexts = true;
            addCoping = true;
            addLeadcuts = true;
            addScribings = true;
            addChamfers = true;
            addToolpaths = true;
            addPocketings = true;
            addInlines = true;
            addCuts = true;
            realProfiles = false;
            addHoles = true;
            addHolesAsWire = false;
        }
        public void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes this a no-op when nothing has subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
