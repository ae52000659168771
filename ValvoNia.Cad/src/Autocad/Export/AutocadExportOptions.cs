/*
 * Holds the settings for exporting a drawing: scale, unit type, flags for drillings, markings,
 * scribings, bendings, leadcuts and millings, marker type and length, header options, toolings and
 * tapping tools. It tells bound listeners about each change. Each settable property writes its
 * field and then raises PropertyChanged through OnPropertyChanged, which calls the delegate chain
 * in subscriptions that the custom add/remove accessors maintain. The parameterless constructor
 * fills in defaults, and the copy constructor copies values into new Toolings and TappingOptions
 * containers. Integer mirror properties, left out of XML serialization, let controls bind to the
 * two enums.
 */
using ValvoNia.Cad.Tapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using static ValvoNia.Base.Extensions.ObjectExtensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Collections;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Autocad.Export
{
    /// <summary>
    /// Opzioni di esportazione autocad
    /// </summary>
    public class AutocadExportOptions : INotifyPropertyChanged

    {
        #region Campi

        private DxfExportUnitType dxfExportUnitType;
        private double scale;
        private bool exportAsPolyline;
        private bool createHeader;
        private double headerHeight;
        private bool drillings;
        private bool markings;
        private bool scribings;
        private bool bendings;
        private bool leadcuts;
        private bool millings;
        private DxfExportPointingType markerType;
        private double pointingLength;
        private HeaderOptions headerOptions;
        private TappingOptions tappingOptions;

        /// <summary>
        /// Delegate chain behind the PropertyChanged event; it is null while nobody is subscribed
        /// and is replaced only through compare-and-exchange in the event accessors.
        /// </summary>
        private PropertyChangedEventHandler subscriptions;

        #endregion

        #region Proprieta

        /// <summary>
        /// Scala di esportazione
        /// </summary>
        public double Scale {
            get => this.scale;
            // Like every setter in this class, it raises PropertyChanged even when the new value
            // equals the old one, since no comparison is made; CallerMemberName supplies the
            // property's own name as the event name.
            set {
                this.scale = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Spline da esportare a liste di linee
        /// </summary>
        public bool ExportAsPolyline {
            get => this.exportAsPolyline;
            set {
                this.exportAsPolyline = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Crea l'intestazione
        /// </summary>
        public bool CreateHeader {
            get => this.createHeader ;
            set {
                this.createHeader = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Intestazione grafica
        /// </summary>
        public double HeaderHeight {
            get => this.headerHeight;
            set{
                this.headerHeight = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fori
        /// </summary>
        public bool Drillings { get => drillings;
            set{
                drillings = value;
                this.OnPropertyChanged();
            } 
        }

        /// <summary>
        /// Markings;
        /// </summary>
        public bool Markings { get => markings;
            set
            {
                markings = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Incisioni
        /// </summary>
        public bool Scribings { get => scribings;
            set
            {
                scribings = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Piegature
        /// </summary>
        public bool Bendings { get => bendings;
            set {
                bendings = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tagli di inzio
        /// </summary>
        public bool Leadcuts { get => leadcuts;
            set
            {
                leadcuts = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fresature
        /// </summary>
        public bool Millings { get => millings;
            set {
                millings = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tipologia di marcatori
        /// </summary>
        public DxfExportPointingType PointingType {
            get => this.markerType;
            set{
                this.markerType = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Lunghezza del markers
        /// </summary>
        public double PointingLength
        {
            get => pointingLength;
            set {
                pointingLength = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Utensili
        /// </summary>
        public SortableBindingList<ToolingOption> Toolings { get; set; } = new SortableBindingList<ToolingOption>();
        /// <summary>
        /// Opzioni di visualizzazione dell'intestazione grafica
        /// </summary>
        public HeaderOptions HeaderOptions { get => headerOptions;
            set {
                this.headerOptions = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Tipologia di unità di misura
        /// </summary>
        public DxfExportUnitType UnitType {
            get => dxfExportUnitType;
            set { dxfExportUnitType = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Opzioni di visualizzazione dei fori filettati
        /// </summary>
        public TappingOptions TappingOptions {
            get => this.tappingOptions;
            set {
                this.tappingOptions = value;
                this.OnPropertyChanged();
            }
        }

        #endregion

        #region Funzioni
        /// <summary>
        /// Assegna default parameters
        /// </summary>
        public AutocadExportOptions() {
            // Scale is written to the field directly, while the rest go through their setters,
            // which raise nothing yet because no handler can be attached during construction.
            // Resulting defaults: scale 1, metric units, point markers of length 1, header height
            // 5 with header creation off, polyline export on and all six include flags on.
            this.scale = 1;
            this.Drillings = true;
            this.Scribings = true;
            this.ExportAsPolyline = true;
            this.PointingType = DxfExportPointingType.ByPoint;
            this.Markings = true ;
            // Replaces the list already created by the property initializer, so a new instance
            // starts with an empty tooling list.
            this.Toolings = new SortableBindingList<ToolingOption>() ;
            this.Millings = true ;
            this.HeaderOptions = new HeaderOptions();
            this.UnitType = DxfExportUnitType.Metric;
            this.HeaderHeight = 5;
            this.PointingLength = 1;
            this.Leadcuts = true ;
            this.TappingOptions = new TappingOptions();
            this.Bendings = true;
            this.CreateHeader = false;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone"></param>
        public AutocadExportOptions(AutocadExportOptions clone) {
            // A null clone makes this first read throw NullReferenceException, as does a null
            // clone.TappingOptions further down.
            this.Scale = clone.Scale;
            this.Drillings = clone.Drillings ;
            this.Scribings = clone.Scribings ;
            this.ExportAsPolyline = clone.ExportAsPolyline ;
            this.PointingType = clone.PointingType ;
            this.PointingLength = clone.PointingLength;
            this.Markings = clone.Markings ;
            this.Toolings = new SortableBindingList<ToolingOption>();
            this.Millings = clone.Millings ;
            this.HeaderOptions = clone.HeaderOptions ;
            this.UnitType = clone.UnitType ;
            this.HeaderHeight = clone.HeaderHeight ;
            this.Leadcuts = clone.Leadcuts ;
            //Cloning toolings
            foreach (ToolingOption toolingOption in clone.Toolings) {
                // Items are added as read from the source list; only the list container is created
                // fresh here.
                this.Toolings.Add(toolingOption);
            }
            //Cloning TappingOptions
            this.TappingOptions = new TappingOptions();
            // Each source TappingTool is rebuilt from its tapped diameter, pre-hole diameter and
            // step into the new TappingOptions, so the Tools collection is all that is carried
            // over from the source's TappingOptions.
            foreach(TappingTool tappingTool in clone.TappingOptions.Tools) {
                this.TappingOptions.Tools.Add(new TappingTool(tappingTool.TappedDiameter, tappingTool.PreHoleDiameter, tappingTool.Step));
            }
            this.Bendings = clone.Bendings;
            this.CreateHeader = clone.CreateHeader;
        }

        #endregion
        /// <summary>
        /// Sottoscrizione a notifica di variazione di un solo campo
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            // Lock-free subscribe: combine the handler with the chain last read and store it only
            // if subscriptions still holds that chain. CompareExchange returns what it found, so a
            // mismatch means another thread changed the chain in between, and the loop retries on
            // that newer value instead of dropping the other thread's change. Combine with a null
            // chain yields just the new handler.
            add {
                PropertyChangedEventHandler current;
                PropertyChangedEventHandler original = subscriptions;
                while (true) {
                    current = original;
                    var the_subscriptions = Interlocked.CompareExchange<PropertyChangedEventHandler>(
                        ref subscriptions, (PropertyChangedEventHandler)System.Delegate.Combine(current, value),
                        current
                        );
                    if (the_subscriptions == current) {
                        break;
                    }
                    original = the_subscriptions;
                }
            }
            // Same retry loop as add, using Delegate.Remove; removing the last handler leaves
            // null, and removing a handler that is not subscribed leaves the chain as it was.
            remove {
                PropertyChangedEventHandler current;
                PropertyChangedEventHandler original = subscriptions;
                while (true) {
                    current = original;
                    var the_subscriptions = Interlocked.CompareExchange<PropertyChangedEventHandler>(
                        ref subscriptions, (PropertyChangedEventHandler)System.Delegate.Remove(current, value),
                        current
                        );
                    if (the_subscriptions == current) {
                        break;
                    }
                    original = the_subscriptions;
                }
            }
        }


        /// <summary>
        /// Serve a notificare ai listeners il cambio di un campo dell'oggetto
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call reads the field once, so with no subscribers nothing
            // happens, and a concurrent removal cannot turn it null between the test and the
            // invoke.
            this.subscriptions?.Invoke(this, new PropertyChangedEventArgs(propertyName));
       }

        #region Properties to resolve enum problems
        /// <summary>
        /// Uso in bind control
        /// </summary>
        [XmlIgnore]
        public int DxfExportPointingTypeIntValue {
            // The casts let a control bind an int to the enum; the setter goes through
            // PointingType, so the raised notification names PointingType rather than this
            // property.
            get => (int)this.PointingType;
            set => this.PointingType = (DxfExportPointingType)value;
        }
        /// <summary>
        /// Abilita o meno le opzioni di segnaazione mediante linea
        /// </summary>
        [XmlIgnore]
        public bool EnablePointingByLine => PointingType == DxfExportPointingType.ByLine && Drillings;

        /// <summary>
        /// Uso in bind control
        /// </summary>
        [XmlIgnore]
        public int DxfExportUnitTypeIntValue
        {
            // Same int mirror for UnitType; XmlIgnore keeps these mirrors out of XmlSerializer
            // output, so the enum properties carry the stored value.
            get => (int)this.UnitType;
            set => this.UnitType = (DxfExportUnitType)value;
        }
        #endregion
    }
}
