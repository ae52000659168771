/*
 * Holds the auto-marking options as five AutoMarkTypeOptions groups plus a switch that decides
 * whether parts are split by type, and reads and writes them as XML. Each group setter hooks the
 * child's change event, so a change inside a group is raised under the parent property's name and
 * one listener on the options object follows every nested edit. GetOptionsForPart picks the group
 * for a part, Validate checks the groups in turn, and Deserialize falls back to default options on
 * empty or unreadable input.
 */
using ValvoNia.Base;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;


namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    [Serializable()]
    public class AutoMarkOptions : INotifyPropertyChanged
    {
        #region Props

        /// <summary>
        /// When false, GetOptionsForPart returns AllPart for every part and the four typed groups
        /// are not used.
        /// </summary>
        private bool partTypeConfiguration;

        private AutoMarkTypeOptions allPart;

        private AutoMarkTypeOptions masterPart;

        private AutoMarkTypeOptions finishedPart;

        private AutoMarkTypeOptions subAssemblyComponentsPart;

        private AutoMarkTypeOptions otherPart;

        private PropertyChangedEventHandler onPropChange;

        public bool PartTypeConfiguration
        {
            get
            {
                return partTypeConfiguration;
            }
            set
            {
                if (partTypeConfiguration != value)
                {
                    partTypeConfiguration = value;
                    OnPropertyChanged("PartTypeConfiguration");
                }
            }

        }

        public AutoMarkTypeOptions AllPart
        {
            get
            {
                return allPart;
            }
            set
            {
                // The old group is unhooked before the new one is hooked; otherwise a replaced
                // group would still raise AllPart. Null is accepted and leaves nothing hooked.
                if (allPart != value)
                {
                    if (allPart != null)
                        allPart.PropertyChanged -= allPart_PropertyChanged;
                    allPart = value;
                    if (allPart != null)
                        allPart.PropertyChanged += allPart_PropertyChanged;
                    OnPropertyChanged("AllPart");
                }
            }

        }




        public AutoMarkTypeOptions MasterPart
        {
            get
            {
                return masterPart;
            }
            set
            {
                if (masterPart != value)
                {
                    if (masterPart != null)
                        masterPart.PropertyChanged -= masterPart_PropertyChanged;
                    masterPart = value;
                    if (masterPart != null)
                        masterPart.PropertyChanged += masterPart_PropertyChanged;
                    OnPropertyChanged("MasterPart");
                }
            }

        }


        public AutoMarkTypeOptions FinishedPart
        {
            get
            {
                return finishedPart;
            }
            set
            {
                if (finishedPart != value)
                {
                    if (finishedPart != null)
                        finishedPart.PropertyChanged -= finishedPart_PropertyChanged;
                    finishedPart = value;
                    if (finishedPart != null)
                        finishedPart.PropertyChanged += finishedPart_PropertyChanged;
                    OnPropertyChanged("FinishedPart");
                }
            }

        }

        public AutoMarkTypeOptions SubAssemblyComponentsPart
        {
            get
            {
                return subAssemblyComponentsPart;
            }
            set
            {
                if (subAssemblyComponentsPart != value)
                {
                    if (subAssemblyComponentsPart != null)
                        subAssemblyComponentsPart.PropertyChanged -= subAssemblyComponentsPart_PropertyChanged;
                    subAssemblyComponentsPart = value;
                    if (subAssemblyComponentsPart != null)
                        subAssemblyComponentsPart.PropertyChanged += subAssemblyComponentsPart_PropertyChanged;
                    OnPropertyChanged("SubAssemblyComponentsPart");
                }
            }

        }

        public AutoMarkTypeOptions OtherPart
        {
            get
            {
                return otherPart;
            }
            set
            {
                if (otherPart != value)
                {
                    if (otherPart != null)
                        otherPart.PropertyChanged -= otherPart_PropertyChanged;
                    otherPart = value;
                    if (otherPart != null)
                        otherPart.PropertyChanged += otherPart_PropertyChanged;
                    OnPropertyChanged("OtherPart");
                }
            }

        }
        #endregion

        #region Événement

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free add: the combined delegate is stored only if the field still holds the
                // value that was read. If another thread changed it in between, CompareExchange
                // returns that newer value and the loop retries with it, so no concurrent
                // subscription is lost.
                PropertyChangedEventHandler handler = this.onPropChange;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.onPropChange, value2, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // subscribed leaves the list unchanged.
                PropertyChangedEventHandler handler = this.onPropChange;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.onPropChange, value2, handler2);
                }
                while (handler != handler2);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Goes through the setters rather than the fields so that each default group gets its
        /// change handler hooked. PartTypeConfiguration is already false, so that assignment raises
        /// nothing.
        /// </summary>
        public AutoMarkOptions()
        {
            PartTypeConfiguration = false;
            AllPart = new AutoMarkTypeOptions();
            MasterPart = new AutoMarkTypeOptions();
            FinishedPart = new AutoMarkTypeOptions();
            SubAssemblyComponentsPart = new AutoMarkTypeOptions();
            OtherPart = new AutoMarkTypeOptions();
        }

        #endregion

        #region Event

        /// <summary>
        /// Bubbles any change inside the AllPart group up as a change of AllPart itself.
        /// </summary>
        private void allPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("AllPart");
        }

        private void masterPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This and the following child handlers raise the public property names, like
            // allPart_PropertyChanged.
            OnPropertyChanged("MasterPart");
        }

        private void finishedPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("FinishedPart");
        }

        private void subAssemblyComponentsPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SubAssemblyComponentsPart");
        }

        private void otherPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("OtherPart");
        }

        /// <summary>
        /// CallerMemberName fills in the name when a property calls this without an argument; the
        /// child handlers pass the public property name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (onPropChange != null)
                onPropChange(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Stops at the first group that fails, in the order AllPart, MasterPart, FinishedPart,
        /// SubAssemblyComponentsPart, OtherPart; once one returns false, the later groups are not
        /// validated.
        /// </summary>
        public bool Validate()
        {
            bool validateOK = true;
            if (validateOK) validateOK = AllPart.Validate();
            if (validateOK) validateOK = MasterPart.Validate();
            if (validateOK) validateOK = FinishedPart.Validate();
            if (validateOK) validateOK = SubAssemblyComponentsPart.Validate();
            if (validateOK) validateOK = OtherPart.Validate();
            return validateOK;
        }

        /// <summary>
        /// The checks are ordered by precedence. A sub-assembly component that is also finished and
        /// master gets SubAssemblyComponentsPart, and a finished part that is also master gets
        /// FinishedPart. MasterPart applies only when neither earlier case matches, and everything
        /// else falls to OtherPart.
        /// </summary>
        public AutoMarkTypeOptions GetOptionsForPart(MasterPartState masterPart, FinishedPieceState finishedPiece, bool isSubAssemblyComponent)
        {
            if (PartTypeConfiguration)
            {
                if (isSubAssemblyComponent)
                    return SubAssemblyComponentsPart;
                else if (finishedPiece == FinishedPieceState.Finish)
                    return FinishedPart;
                else if (masterPart == MasterPartState.Master)
                    return MasterPart;
                else
                    return OtherPart;
            }
            // Reached whenever per-type configuration is off, whatever the part's state.
            return AllPart;
        }

        /// <summary>
        /// Reads the XML stored on CurrentCompany and parses it with Deserialize, so a missing or
        /// unreadable value yields default options.
        /// </summary>
        public static AutoMarkOptions LoadFromCompany(int cpyId)
        {
            return Deserialize(CurrentCompany.AutoMarkingOptions);
        }

        /// <summary>
        /// Never returns null: empty input and any failure while parsing both give a new default
        /// AutoMarkOptions, and the error is only written to the console.
        /// </summary>
        public static AutoMarkOptions Deserialize(string xml)
        {
            AutoMarkOptions options = null;
            if (string.IsNullOrEmpty(xml))
                options = new AutoMarkOptions();
            else
            {
                try
                {
                    // The string is turned into UTF-16 bytes so the serializer can read it from a
                    // memory stream; this matches the UTF-16 text that Serialize produces.
                    XmlSerializer serializer = new XmlSerializer(typeof(AutoMarkOptions));
                    // on crée un flux de donnée vers l'objet qui devra contenir les données
                    using (Stream stream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        XmlTextWriter writer = new XmlTextWriter(stream, Encoding.Unicode);

                        // maintenant le flux de données xml est converti en un objet du type que l'on veut
                        options = (AutoMarkOptions)serializer.Deserialize(stream);
                        stream.Close();
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                    options = new AutoMarkOptions();
                }
            }
            return options;
        }

        /// <summary>
        /// Returns the options as UTF-16 XML text, or null if serialization throws; the exception
        /// is only written to the console.
        /// </summary>
        public static string Serialize(AutoMarkOptions autoMarkOptions)
        {
            string xml = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AutoMarkOptions));
                UnicodeEncoding encoding = new UnicodeEncoding();
                using (Stream stream = new MemoryStream())
                {
                    // The writer targets the memory stream in UTF-16. Its bytes are then read back
                    // from that stream and decoded with the same encoding to build the string.
                    using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.Unicode))
                    {
                        // on serialize
                        serializer.Serialize(writer, autoMarkOptions);
                        // on récupère les données sérialisées qui se trouvent dans le flux du XmlTextWriter
                        xml = encoding.GetString(((MemoryStream)((XmlTextWriter)writer).BaseStream).ToArray());
                        writer.Close();
                    }
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                xml = null;
            }
            return xml;
        }
        #endregion
    }

    /// <summary>
    /// Thrown by the auto-mark action when its parameter is not a usable AutoMarkOptions; carries a
    /// fixed message and the Error type.
    /// </summary>
    public class AutoMarkOptionsException : ValvoNia.Base.Exceptions.BaseException
    {
        #region Constructors

        public AutoMarkOptionsException()
            : base("Il n'y a pas d'option pour l'auto marquage !", ValvoNia.Base.Exceptions.ExceptionType.Error)
        {
        }
        #endregion
    }

}
