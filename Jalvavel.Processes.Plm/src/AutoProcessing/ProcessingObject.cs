/*
 * Models a processing step that XML serialization stores as an Id attribute plus a PartTypes list,
 * and exposes that list as three boolean switches for binding. Each switch adds or removes one
 * ProcessingPartTypeTarget value and raises PropertyChanged only when the list actually changes.
 * Id doubles as the AutoProcessing enum value, which decides the order in CompareTo, while
 * equality and hashing use Id alone.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Plm.AutoProcessing
{
    /// <summary>
    /// Einzelner Arbeitsgang (Name / ID)
    /// Erlaubte Teile, also ob jedes, behälter oder masterteil
    /// </summary>
    [Serializable]
    public class ProcessingObject : INotifyPropertyChanged, IComparable<ProcessingObject>
    {

        #region Fields

        private int id;
        private System.String name;
        /// <summary>
        /// Starts null, so PartTypes must be assigned before any Active... property is read or set;
        /// those setters keep each target in the list at most once.
        /// </summary>
        private List<ProcessingPartTypeTarget> partTypes;

        #endregion Fields

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        [System.Xml.Serialization.XmlAttribute]
        public int Id
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Not serialized and recomputed from Id on every read, so changing Id changes this value
        /// too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public NormeLin.Plm.Enums.AutoProcessing AutoProcessing => (NormeLin.Plm.Enums.AutoProcessing)Id;

        /// <summary>
        /// Not written to XML, so a deserialized object keeps Name null until code sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get => name;
            set => name = value;
        }

        [System.Xml.Serialization.XmlArray("PartTypes")]
        [System.Xml.Serialization.XmlArrayItem("PartType")]
        public List<ProcessingPartTypeTarget> PartTypes
        {
            get => partTypes;
            set => partTypes = value;
        }

        /// <summary>
        /// Setting true while Master is already present, or false while it is absent, leaves the
        /// list unchanged and raises no event.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ActiveOnMasterParts
        {
            get => PartTypes.Contains(ProcessingPartTypeTarget.Master);
            set
            {
                if(value == true && PartTypes.Contains(ProcessingPartTypeTarget.Master) == false)
                {
                    PartTypes.Add(ProcessingPartTypeTarget.Master);
                    OnPropertyChanged("ActiveOnMasterParts");
                }
                if (value == false && PartTypes.Contains(ProcessingPartTypeTarget.Master) == true)
                {
                    PartTypes.Remove(ProcessingPartTypeTarget.Master);
                    OnPropertyChanged("ActiveOnMasterParts");
                }
            }
        }

        /// <summary>
        /// Same add/remove pattern as ActiveOnMasterParts, applied to FinishedPieces.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ActiveOnFinishedParts
        {
            get => PartTypes.Contains(ProcessingPartTypeTarget.FinishedPieces);
            set
            {
                if (value == true && PartTypes.Contains(ProcessingPartTypeTarget.FinishedPieces) == false)
                {
                    PartTypes.Add(ProcessingPartTypeTarget.FinishedPieces);
                    OnPropertyChanged("ActiveOnFinishedParts");
                }
                if (value == false && PartTypes.Contains(ProcessingPartTypeTarget.FinishedPieces) == true)
                {
                    PartTypes.Remove(ProcessingPartTypeTarget.FinishedPieces);
                    OnPropertyChanged("ActiveOnFinishedParts");
                }
            }
        }

        /// <summary>
        /// Same add/remove pattern as ActiveOnMasterParts, applied to Others.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ActiveOnOtherParts
        {
            get => PartTypes.Contains(ProcessingPartTypeTarget.Others);
            set
            {
                if (value == true && PartTypes.Contains(ProcessingPartTypeTarget.Others) == false)
                {
                    PartTypes.Add(ProcessingPartTypeTarget.Others);
                    OnPropertyChanged("ActiveOnOtherParts");
                }
                if (value == false && PartTypes.Contains(ProcessingPartTypeTarget.Others) == true)
                {
                    PartTypes.Remove(ProcessingPartTypeTarget.Others);
                    OnPropertyChanged("ActiveOnOtherParts");
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Objects with the same Id are equal even if Name or PartTypes differ; null or another
        /// type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objC = obj as ProcessingObject;
            if (objC == null)
                return false;
            return Id == objC.Id;
        }

        /// <summary>
        /// Uses only Id so the hash agrees with Equals when objects serve as set or dictionary
        /// keys.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();

        /// <summary>
        /// Haben beide Objekte einen automatischen Arbeitsgang (Wert größer 0), sind sie gleichrangig.
        /// Hat nur dieses Objekt einen automatischen Arbeitsgang, ist dieses relevanter.
        /// Hat nur das zu vergleichende Objekt einen automatischen Arbeitsgang, ist das zu vergleichende Objekt relevanter.
        /// Sonst wird per Arbeitsgang in umgekehrter Reihenfolge verglichen.
        /// </summary>
        /// <param name="processingObject"></param>
        /// <returns></returns>
        public int CompareTo(ProcessingObject processingObject)
        {
            // The argument must not be null, since its AutoProcessing is read at once. Any object
            // with a positive AutoProcessing value sorts before objects with zero or negative
            // values, and two positive values compare as 0 regardless of their Ids.
            var obj = processingObject;

            //Sonderfall für prüfungen / Dörren / Reiniugen / OPeration anzeige wird immer höher priorisiert als demontage und montage
            var objAutomaticTypeIndex = ((object)obj.AutoProcessing).ToInt32(0);

            if (((object)this.AutoProcessing).ToInt32(0) > 0 && objAutomaticTypeIndex > 0)
                return 0;

            //Sonnderfall für Montage demontage
            if (((object)this.AutoProcessing).ToInt32(0) > 0 && objAutomaticTypeIndex <= 0)
                return -1;

            //Wenn es der SOnderfall ist auf positi ausrichten nicht von hand machen
            if (((object)this.AutoProcessing).ToInt32(0) <= 0 && objAutomaticTypeIndex > 0)
                return 1;

            //Umwandlung in den autprocessing objekten
            var objAutomaticType = obj.AutoProcessing;


            // Both values are zero or negative here; comparing obj against this reverses the order
            // so larger values come first. Example: this = -2, obj = -1 gives (-1).CompareTo(-2) =
            // 1, placing this after obj.
            return objAutomaticType.CompareTo(this.AutoProcessing);
        }

        /// <summary>
        /// The setters pass property names explicitly; when the name is omitted, CallerMemberName
        /// supplies the calling member's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}
