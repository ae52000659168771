using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace Jalvavel.Psr
{
    /// <summary>
    /// Beinhaltet Informationen über die Produktion eines Stabes
    /// </summary>
    [System.Serializable]
    [DebuggerDisplay("{this.MachineProgram}")]
    public class BarInfo
    {
        #region Fields

        /// <summary>
        /// ID des Rückmeldung (NC-Programm (Stab))
        /// </summary>
        private int feedbackId;

        //////////   Allgemeine Daten des Stabes   ////////////////////mmmmm

        /// <summary>
        /// Name der Einzelteilauf(Nesting)-Gruppe wo dieser NC-Programm aktiv ist / war
        /// </summary>
        private string nestingsName;

        /// <summary>
        /// Kommentat eins Einzelteilauf(Nesting) wo dieser NC-Programm aktiv ist / war
        /// </summary>
        private string nestingComment;

        /// <summary>
        /// Name des Einzelteilauf(Nesting) wo dieser NC-Programm aktiv ist / war
        /// </summary>
        private string nestingName;

        /// <summary>
        /// Name der Maschine
        /// </summary>
        private string machineName;

        /// <summary>
        /// Teileprogram
        /// </summary>
        private string machineProgram;

        /// <summary>
        /// Name der Nesting
        /// </summary>
        private string nestingProgram;

        /// <summary>
        /// Ist-Länge des Stabes
        /// </summary>
        private Measurement length;

        /// <summary>
        /// Ist-Breite des Stabes
        /// </summary>
        private Measurement width;

        /// <summary>
        /// Gewicht des Stabes
        /// </summary>
        private Weight weight;

        /// <summary>
        /// Anzal der gleichen Stäbe
        /// </summary>
        private int quantity;

        /// <summary>
        /// Profilbezeichnung, das im Nesting verwendet wird
        /// </summary>
        private string profile;

        /// <summary>
        /// Qualität des Profiles
        /// </summary>
        private string grade;

        /// <summary>
        /// Der Nachname und Vorname des Bedieners im Format: "Nachname, Vorname"
        /// </summary>
        private string @operator;

        /// <summary>
        /// Die Id des Bedieners
        /// </summary>
        private string operatorId;

        /// <summary>
        /// Anmerkungen des Bedieners
        /// </summary>
        private string remarks;

        /// <summary>
        /// Schmelznummer des letzen Teits
        /// </summary>
        private string heatNumber;

        /// <summary>
        /// Gesamte geschätzte Wärmezahl (alle Teilen)
        /// </summary>
        private string heatNumberEst;

        /// <summary>
        /// Bestellnummer des letzten Teils
        /// </summary>
        private string pONumber;

        /// <summary>
        /// Position des letzten Teils im Lager
        /// </summary>
        private string location;

        /// <summary>
        /// Fertigsdatum des Stabes
        /// </summary>
        private string endDate;

        /// <summary>
        /// Fertigsgezeit des Stabes
        /// </summary>
        private string endTime;

        /// <summary>
        /// Definierbarer Bedienerkommentar
        /// </summary>
        private string userComment;

        /// <summary>
        /// Dauer der Fertigung des Stabes mit der Uhrzeit der ({Tage.Stunden:Minuten:Sekunden})
        /// </summary>
        private string duration;

        /// <summary>
        /// Serialized as its own element next to Duration; nothing in this class keeps it in step
        /// with the Duration string, so both must be set if both are to agree.
        /// </summary>
        [XmlElement("TmDuration")]
        public TimeManager TmDuration { get; set; }

        /// <summary>
        /// Timespan representation of the duration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan DurationTimeSpan
        {
            // Reads and writes the Duration string, so the XML keeps the text form and this
            // property is only a typed view; the parse and format rules, and what an empty or null
            // string yields, are those of Helper.
            get => Helper.TimeSpanFromDurationString(Duration);
            set => Duration = Helper.TimeSpanToDurationString( value);
        }

        /// <summary>
        /// Ist der Rest-Typ verschrottet?
        /// </summary>
        private bool? remnantType;

        /// <summary>
        /// Länge des Abfalle
        /// </summary>
        private Measurement scrapLength;

        /// <summary>
        /// Breite des Restes
        /// </summary>
        private Measurement scrapWidth;

        /// <summary>
        /// Gewicht des Restes
        /// </summary>
        private Weight scrapWeight;

        /// <summary>
        /// Jetziger Zustand des Stabes
        /// </summary>
        private BarStatus status;

        /// <summary>
        /// Rechnungswesen Abteilung
        /// </summary>
        private string sectionName;

        //////////   Informationen über die Profil   ////////////////////mmmmm

        /// <summary>
        /// Informationen über die geschweissten Teilen
        /// </summary>
        private List<BarPartInfo> parts;

        /// <summary>
        /// Herstellungsinformationen(Innenliste DSTV)
        /// </summary>
        private PsrInventoryInfo inventoryInfo;

        /// <summary>
        /// Zeitaufzeichnung für nicht produktive Vorgänge
        /// </summary>
        private List<TimeTrackingElement> timeTrackingElements;
        /// <summary>
        /// Dauer/Zeit einer Produktion für diesen Stab
        /// </summary>
        private string productionDuration;

        /// <summary>
        /// Timespan representation of the ProductionDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan ProductionDurationTimeSpan
        {
            // Same pattern as DurationTimeSpan: ProductionDuration stays the serialized value and
            // this property only converts through Helper.
            get => Helper.TimeSpanFromDurationString(ProductionDuration);
            set => ProductionDuration = Helper.TimeSpanToDurationString(value);
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im bohren
        /// </summary>
        private string drillingDuration;

        /// <summary>
        /// Timespan representation of the DrillingDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan DrillingDurationTimeSpan
        {
            get => Helper.TimeSpanFromDurationString(DrillingDuration);
            set => DrillingDuration = Helper.TimeSpanToDurationString(value);
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im schneiden
        /// </summary>
        private string cuttingDuration;

        /// <summary>
        /// Timespan representation of the CuttingDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan CuttingDurationTimeSpan
        {
            get => Helper.TimeSpanFromDurationString(CuttingDuration);
            set => CuttingDuration = Helper.TimeSpanToDurationString(value);
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im anreissen
        /// </summary>
        private string scribingDuration;

        /// <summary>
        /// Timespan representation of the ScribingDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan ScribingDurationTimeSpan
        {
            get => Helper.TimeSpanFromDurationString(ScribingDuration);
            set => ScribingDuration = Helper.TimeSpanToDurationString(value);
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im gravieren
        /// </summary>
        private string markingDuration;

        /// <summary>
        /// Timespan representation of the MarkingDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan MarkingDurationTimeSpan
        {
            get => Helper.TimeSpanFromDurationString(MarkingDuration);
            set => MarkingDuration = Helper.TimeSpanToDurationString(value);
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im Padmarken
        /// </summary>
        private string alarmDuration;

        /// <summary>
        /// Timespan representation of the AlarmDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan AlarmDurationTimeSpan
        {
            get => Helper.TimeSpanFromDurationString(AlarmDuration);
            set => AlarmDuration = Helper.TimeSpanToDurationString(value);
        }
        /// <summary>
        /// Backing field for MillingDuration, which uses the same Tage.Stunden:Minuten:Sekunden
        /// string format as the other phase durations.
        /// </summary>
        private string millingDuration;

        /// <summary>
        /// Timespan representation of the MillingDuration
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan MillingDurationTimeSpan
        {
            get => Helper.TimeSpanFromDurationString(MillingDuration);
            set => MillingDuration = Helper.TimeSpanToDurationString(value);
        }
        #endregion Fields

        #region Properties

        #region BasicData

        /// <summary>
        /// ID des Rückmeldung (NC-Programm (Stab))
        /// </summary>
        [XmlElement("FeedbackId")]
        public int FeedbackId
        {
            get => feedbackId;
            set => feedbackId = value;
        }

        [XmlElement("NestingsName")]
        public string NestingsName
        {
            get => nestingsName;
            set => nestingsName = value;
        }

        [XmlElement("NestingComment")]
        public string NestingComment
        {
            get => nestingComment;
            set => nestingComment = value;
        }

        [XmlElement("NestingName")]
        public string NestingName
        {
            get => nestingName;
            set => nestingName = value;
        }

        [XmlElement("MachineName")]
        public string MachineName
        {
            get => this.machineName;
            set => machineName = value;
        }

        [XmlElement("MachineProgram")]
        public string MachineProgram
        {
            get => machineProgram;
            set => machineProgram = value;
        }

        [XmlElement("NestingProgram")]
        public string NestingProgram
        {
            get => nestingProgram;
            set => nestingProgram = value;
        }

        [XmlElement("ActualLength")]
        public Measurement Length
        {
            get => length;
            set => this.length = value;
        }

        [XmlElement("ActualWidth")]
        public Measurement Width
        {
            get => this.width;
            set => width = value;
        }

        [XmlElement("ActualWeight")]
        public Weight Weight
        {
            get => weight;
            set => weight = value;
        }

        [XmlElement("Quantity")]
        public int Quantity
        {
            get => quantity;
            set => quantity = value;
        }

        [XmlElement("Profile")]
        public string Profile
        {
            get => profile;
            set => profile = value;
        }

        [XmlElement("Grade")]
        public string Grade
        {
            get => grade;
            set => grade = value;
        }

        [XmlElement("Operator")]
        public string Operator
        {
            get => @operator;
            set => @operator = value;
        }

        [XmlElement("OperatorId")]
        public string OperatorId
        {
            get => operatorId;
            set => operatorId = value;
        }

        [XmlElement("Remarks")] 
        public string Remarks
        {
            get => remarks;
            set => remarks = value;
        }

        [XmlElement("HeatNumber")]
        public string HeatNumber
        {
            get => heatNumber;
            set => heatNumber = value;
        }

        [XmlElement("HeatNumberEst")]
        public string HeatNumberEst
        {
            get => heatNumberEst;
            set => heatNumberEst = value;
        }

        [XmlElement("PONumber")]
        public string PONumber
        {
            get => pONumber;
            set => pONumber = value;
        }

        [XmlElement("Location")]
        public string Location
        {
            get => location;
            set => location = value;
        }

        #region Completion

        [XmlElement("EndDate")]
        public string EndDate
        {
            get => endDate;
            set => endDate = value;
        }

        [XmlElement("EndTime")]
        public string EndTime
        {
            get => endTime;
            set => endTime = value;
        }

        [XmlElement("UserComment")]
        public string UserComment
        {
            get => userComment;
            set => userComment = value;
        }

        /// <summary>
        /// Dauer der Fertigung des Stabes (Tage.Stunden:Minuten:Sekunden)
        /// </summary>
        [XmlElement("Duration")]
        public string Duration
        {
            get => duration;
            set => duration = value;
        }
        #endregion Completion

        #region Scrap

        [XmlElement("RemnantType")]
        public bool? RemnantType
        {
            get => remnantType;
            set => remnantType = value;
        }

        [XmlElement("ScrapLength")]
        public Measurement ScrapLength
        {
            get => scrapLength;
            set => scrapLength = value;
        }

        [XmlElement("ScrapWidth")]
        public Measurement ScrapWidth
        {
            get => scrapWidth;
            set => scrapWidth = value;
        }



        [XmlElement("ScrapWeight")]
        public Weight ScrapWeight
        {
            get => scrapWeight;
            set => scrapWeight = value;
        }

        #endregion Scrap

        #region State

        [XmlElement("Status")]
        public BarStatus Status
        {
            get => status;
            set => status = value;
        }

        [XmlElement("SectionName")]
        public string SectionName
        {
            get => sectionName;
            set => sectionName = value;
        }
        #endregion State

        #endregion BasicData

        #region PositionInfo

        /// <summary>
        /// Informationen über die geschweissten Teilen
        /// </summary>
        [System.Xml.Serialization.XmlArray("Parts")]
        [System.Xml.Serialization.XmlArrayItem("Part")]
        public List<BarPartInfo> Parts
        {
            get => parts;
            set => parts = value;
        }

        /// <summary>
        /// Herstellungsinformationen(Innenliste DSTV)
        /// </summary>
        [XmlElement("InventoryInfo")]
        public PsrInventoryInfo InventoryInfo
        {
            get => inventoryInfo;
            set => inventoryInfo = value;
        }

        #endregion PositionInfo

        /// <summary>
        /// Zeitaufzeichnung für nicht produktive Vorgänge
        /// </summary>
        [System.Xml.Serialization.XmlArray("TimeTrackingElements")]
        [System.Xml.Serialization.XmlArrayItem("TimeTrackingElement")]
        public List<TimeTrackingElement> TimeTrackingElements
        {
            get => timeTrackingElements;
            set => timeTrackingElements = value;
        }

        #region Duration

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im verlaufenen Buhuer
        /// Format Tage.Stunden:Minuten:Sekunden
        /// </summary>
        [XmlElement("ProductionDuration")]
        public string ProductionDuration
        {
            get => productionDuration;
            set => productionDuration = value;
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im bohren
        /// Format Tage.Stunden:Minuten:Sekunden
        /// </summary>
        [XmlElement("DrillingDuration")]
        public string DrillingDuration
        {
            get => drillingDuration;
            set => drillingDuration = value;
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im schneiden
        /// Format Tage.Stunden:Minuten:Sekunden
        /// </summary>
        [XmlElement("CuttingDuration")]
        public string CuttingDuration
        {
            get => cuttingDuration;
            set => cuttingDuration = value;
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im anreißem
        /// Format Tage.Stunden:Minuten:Sekunden
        /// </summary>
        [XmlElement("ScribingDuration")]
        public string ScribingDuration
        {
            get => scribingDuration;
            set => scribingDuration = value;
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im gravieren
        /// Format Tage.Stunden:Minuten:Sekunden
        /// </summary>
        [XmlElement("MarkingDuration")]
        public string MarkingDuration
        {
            get => markingDuration;
            set => markingDuration = value;
        }

        /// <summary>
        /// Dauer/Zeit der reine Produktion nur im Padmarken
        /// Format Tage.Stunden:Minuten:Sekunden
        /// </summary>
        [XmlElement("AlarmDuration")]
        public string AlarmDuration
        {
            get => alarmDuration;
            set => alarmDuration = value;
            
        }

        [XmlElement("MillingDuration")]
        public string MillingDuration
        {
            get => millingDuration;
            set => millingDuration = value;
        }
        #endregion Duration

        #endregion Properties
        #region Constructor

        /// <summary>
        /// Defaults are chosen to match the ShouldSerialize rules: FeedbackId -1 keeps the element
        /// out of the XML until a real id above zero is set, and the lists start empty so callers
        /// can add without a null check.
        /// </summary>
        public BarInfo()
        {
            // A default of "---" is not whitespace, so UserComment is always written unless a
            // caller sets it back to null.
            UserComment = "---";
            TmDuration = new TimeManager();
            FeedbackId = -1;
            Parts = new List<BarPartInfo>();
            // InventoryInfo starts non-null, but it is only written once DSTVProgarlaVel is set,
            // so a fresh record carries no InventoryInfo element.
            InventoryInfo = new PsrInventoryInfo();
            TimeTrackingElements = new List<TimeTrackingElement>();
        }
        #endregion Constructor
        #region Serialization

        /// <summary>
        /// XmlSerializer finds this by name for InventoryInfo; renaming the property without
        /// renaming this method makes the element always serialize.
        /// </summary>
        public bool ShouldSerializeInventoryInfo()
        {
            return (InventoryInfo != null && (InventoryInfo.DSTVProgarlaVel != null));
        }

        /// <summary>
        /// The serializer pairs ShouldSerialize methods with properties by name, and the property
        /// here is TimeTrackingElements, so ShouldSerializeTimeTrackingElements below carries this
        /// rule to the serializer.
        /// </summary>
        public bool ShouldSerializeTimeTracking()
        {
            return (TimeTrackingElements != null && TimeTrackingElements.Count > 0);
        }

        public bool ShouldSerializeTimeTrackingElements()
        {
            return ShouldSerializeTimeTracking();
        }

        /// <summary>
        /// A weight of zero or less is treated as not measured and omitted; on reading, an omitted
        /// element leaves the property at its default.
        /// </summary>
        public bool ShouldSerializeWeight()
        {
            return (Weight != null && (Weight.Value > 0));
        }

        /// <summary>
        /// Only width is filtered; ScrapLength has no such method and is always written, even when
        /// zero or null.
        /// </summary>
        public bool ShouldSerializeScrapWidth()
        {
            return (ScrapWidth != null && (ScrapWidth.Value > 0));
        }
        /// <summary>
        /// Ignore the Serialization if the member RemnantType==Null
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRemnantType()
        {
            // A null RemnantType is left out entirely instead of being written as an xsi:nil
            // element, so "unknown" and "absent" read back the same.
            return RemnantType!=null;
        }

        public bool ShouldSerializeScrapWeight()
        {
            return (ScrapWeight != null && (ScrapWeight.Value > 0));
        }
        /// <summary>
        /// Whitespace-only names are treated as missing, so "  " is dropped just like null or
        /// empty.
        /// </summary>
        public bool ShouldSerializeNestingsName()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !string.IsNullOrWhiteSpace(NestingsName);
        }

        public bool ShouldSerializeDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(Duration);
        }

        public bool ShouldSerializeProductionDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(ProductionDuration);
        }

        public bool ShouldSerializeNestingComment()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(NestingComment);
        }
        public bool ShouldSerializeDrillingDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(DrillingDuration);
        }
        public bool ShouldSerializeCuttingDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(CuttingDuration);
        }
        public bool ShouldSerializeScribingDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(ScribingDuration);
        }
        public bool ShouldSerializeMarkingDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(MarkingDuration);
        }
        public bool ShouldSerializeAlarmDuration()
        {
            // Helper to make sure the information has a non-empty value
            // Sometimes the inner names was set to always empty strings.
            return !String.IsNullOrWhiteSpace(AlarmDuration);
        }

        /// <summary>
        /// Same rule as the other duration strings: whitespace-only or null values are not written.
        /// </summary>
        public bool ShouldSerializeMillingDuration()
        {
            return !String.IsNullOrWhiteSpace(MillingDuration);
        }
        /// <summary>
        /// Ids of zero or below, including the -1 default, are not written.
        /// </summary>
        public bool ShouldSerializeFeedbackId()
        {
            // Check if the FeedbackId is relevant
            // The value will be always -1 in the
            // second BarInfo object in the _barInfoList of the ProductionStatusReport.
            return FeedbackId>0;
        }
        #endregion Serialization
    }
}
