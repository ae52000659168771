/*
 * Holds the lead-cut settings and reports changes to them through INotifyPropertyChanged. The
 * settings are validity checking, grouping, automatic lead-in and its location mode, a minimum
 * lead-in length, and nested optimization, post-processor and lead-in options. Each setter raises
 * an event only when the value really differs. The three nested-object setters move their
 * subscription from the old child to the new one, so a change inside a child is raised again under
 * the child's property name. The constructor fills in defaults, and Serialize and Deserialize turn
 * the whole object into a UTF-16 XML string and back, with Deserialize falling back to a default
 * instance whenever its input cannot be used.
 */
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Robot
{
    [Serializable]
    public class LeadcutOptions : INotifyPropertyChanged
    {
        /// <summary>
        /// Every simple property here compares before storing, so assigning the current value again
        /// raises no event.
        /// </summary>
        public bool CheckValidity { get => checkValidity; set { if (checkValidity != value) { checkValidity = value; OnPropertyChanged(nameof(CheckValidity)); } } } private bool checkValidity;
        public bool GroupLeadcuts { get => groupLeadcuts; set { if (groupLeadcuts != value) { groupLeadcuts = value; OnPropertyChanged(nameof(GroupLeadcuts)); } } } private bool groupLeadcuts;
        /// <summary>
        /// Besides its own name, this also raises LeadinLocationModeLowestLengthActivated, because
        /// that derived flag reads AutomaticLeadIn and bound views of it would otherwise go stale.
        /// </summary>
        public bool AutomaticLeadIn { get => automaticLeadIn; set { if (automaticLeadIn != value) { automaticLeadIn = value;OnPropertyChanged(nameof(AutomaticLeadIn)); OnPropertyChanged(nameof(LeadinLocationModeLowestLengthActivated)); } }  } private bool automaticLeadIn;
        /// <summary>
        /// Raises the derived flag as well, for the same reason as AutomaticLeadIn.
        /// </summary>
        public LeadinLocationMode LeadinLocationMode { get => leadinLocationMode; set { if (leadinLocationMode != value) { leadinLocationMode = value; OnPropertyChanged(nameof(LeadinLocationMode)); OnPropertyChanged(nameof(LeadinLocationModeLowestLengthActivated)); } } } private LeadinLocationMode leadinLocationMode;
        /// <summary>
        /// Integer view of the mode, left out of the XML because LeadinLocationMode is already
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int LeadinLocationModeValue
        {
            get => (int)LeadinLocationMode;
            // Goes through the LeadinLocationMode setter so notifications still fire.
            // Enum.ToObject accepts any integer, so a number with no named member is stored as it
            // is.
            set { if (LeadinLocationModeValue != value) { LeadinLocationMode = (LeadinLocationMode)Enum.ToObject(typeof(LeadinLocationMode), value); } }
        }
        /// <summary>
        /// Derived and not stored, so it is left out of the XML. For example, AutomaticLeadIn false
        /// with LowestLength gives false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool LeadinLocationModeLowestLengthActivated => AutomaticLeadIn && LeadinLocationMode == LeadinLocationMode.LowestLength;
        public double LeadinPositionMinimumLength { get => leadinPositionMinimumLength; set { if (leadinPositionMinimumLength != value) { leadinPositionMinimumLength = value; OnPropertyChanged(nameof(LeadinPositionMinimumLength)); } } } private double leadinPositionMinimumLength;
        /// <summary>
        /// Unhooking the old child first stops a detached child from raising events on this
        /// instance. Null is accepted and leaves nothing subscribed.
        /// </summary>
        public LeadcutOptimizationOptions Optimization { get => optimization; set { if (optimization != value) { if (optimization != null) optimization.PropertyChanged -= Optimization_PropertyChanged; optimization = value; if (optimization != null) optimization.PropertyChanged += Optimization_PropertyChanged; OnPropertyChanged(nameof(Optimization)); } } } private LeadcutOptimizationOptions optimization;
        public LeadcutPostProcessorOptions PostProcessor { get => postProcessor; set { if (postProcessor != value) { if (postProcessor != null) postProcessor.PropertyChanged -= PostProcessor_PropertyChanged; postProcessor = value; if (postProcessor != null) postProcessor.PropertyChanged += PostProcessor_PropertyChanged; OnPropertyChanged(nameof(PostProcessor)); } } } private LeadcutPostProcessorOptions postProcessor;
        /// <summary>
        /// Same subscription handover as Optimization, applied to the lead-in list.
        /// </summary>
        public LeadcutLeadInOptionsBindingList LeadIns { get => leadIns; set { if (leadIns != value) { if (leadIns != null) leadIns.PropertyChanged -= LeadIns_PropertyChanged; leadIns = value; UpdateLeadInsIndex(); if (leadIns != null) leadIns.PropertyChanged += LeadIns_PropertyChanged; OnPropertyChanged(nameof(LeadIns)); } } } private LeadcutLeadInOptionsBindingList leadIns;

        /// <summary>
        /// XmlSerializer runs this constructor before reading, so any simple value the XML lacks
        /// keeps the default set here. Fields assigned directly raise no events, while
        /// PostProcessor, LeadIns and Optimization go through their setters so that the child
        /// subscriptions get hooked up.
        /// </summary>
        public LeadcutOptions()
        {
            checkValidity = false;

            PostProcessor = new LeadcutPostProcessorOptions();
            groupLeadcuts = true;
            leadinPositionMinimumLength = 10.0;
            // LeadIns must be set before ResetDefaultLeadIns runs, so the defaults land in the
            // list this instance is already subscribed to.
            LeadIns = new LeadcutLeadInOptionsBindingList();

            automaticLeadIn = false;

            ResetDefaultLeadIns();

            // DEFAULT
            leadinLocationMode = LeadinLocationMode.LowestLength;

            Optimization = new LeadcutOptimizationOptions();
        }

        /// <summary>
        /// Only the optimization options decide validity; the other settings are not checked.
        /// Deserialize relies on this to reject loaded settings.
        /// </summary>
        public bool Validate()
        {
            return Optimization.Validate();
        }

        /// <summary>
        /// Returns the stored options for None and Manual. Automatic
        /// gets a new default object, so later edits to it do not reach this instance. Any other
        /// value, or no options at all, gives null.
        /// </summary>
        public LeadcutOptimizationOptions GetOptimizationConfiguration()
        {
            if (optimization != null)
            {
                // This local shadows the field of the same name, which is why the field is reached
                // through this.optimization below.
                Optimization optimization = this.optimization.Configuration;

                switch (optimization)
                {
                    case ValvoNia.Cad.Robot.Optimization.None:
                    case ValvoNia.Cad.Robot.Optimization.Manual:

                        return this.optimization;

                    case ValvoNia.Cad.Robot.Optimization.Automatic:
                        return new LeadcutOptimizationOptions();
                    default:
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// The inner property name is dropped, so listeners learn only that something inside
        /// Optimization changed. The post-processor and lead-in handlers below work the same way.
        /// </summary>
        private void Optimization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Optimization));
        }

        private void PostProcessor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(PostProcessor));
        }

        private void LeadIns_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(LeadIns));
        }

        private void UpdateLeadInsIndex()
        {
            LeadcutLeadInOptionsBindingList index = leadIns;

            if (index != null)
                leadIns.LeadIns = index.LeadIns;
        }

        /// <summary>
        /// Installs defaults only when the inner list exists and is empty. A list that already has
        /// entries is kept. A null inner list makes the ?. chain yield null, which does not equal
        /// 0, so nothing is added in that case either.
        /// </summary>
        private void ResetDefaultLeadIns()
        {
            if(leadIns == null)
                leadIns = new LeadcutLeadInOptionsBindingList();

            BindingList<LeadcutLeadInOptions> leadInsDefaultValues = new BindingList<LeadcutLeadInOptions>();

            if (leadIns?.LeadIns?.Count == 0)
            {
                // All fifteen defaults use an arc lead-in and an arc lead-out of 10.0 with no
                // pre-hole. Only Thickness differs, rising from 5 to 60.
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 5, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 6, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 8, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 10, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 12, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 15, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 20, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 25, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 30, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 35, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 40, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 45, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 50, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 55, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });
                leadInsDefaultValues.Add(new LeadcutLeadInOptions() { Thickness = 60, LeadInType = LeadInType.Arc, LeadOutType = LeadOutType.Arc, LeadInDimension = 10.0, LeadOutDimension = 10.0, PreHoleDiameter = 0 });

                // Replaces the inner list with a new BindingList rather than adding entries to the
                // existing one.
                leadIns.LeadIns = leadInsDefaultValues;
            }
        }

        /// <summary>
        /// Public, so code outside the class can raise a notification under any property name.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Serializer

        /// <summary>
        /// The result is never null. Empty input, an exception while parsing, a null result or a
        /// failed Validate each give a fresh default instance. For example, an empty string gives
        /// LowestLength mode and fifteen lead-in entries.
        /// </summary>
        public static LeadcutOptions Deserialize(string xml)
        {
            LeadcutOptions leadcutOptions = null;

            // if xml argument is invalid (null or empty)
            if (string.IsNullOrEmpty(xml))
            {
                // configuration contains by default, the object of default optimization
                leadcutOptions = new LeadcutOptions();
            }
            else
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(LeadcutOptions));

                    // Turns the string back into UTF-16 bytes, the same encoding Serialize writes
                    // with.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml)))
                    {
                        new System.Xml.XmlTextWriter(ms, System.Text.Encoding.Unicode);

                        leadcutOptions = (LeadcutOptions)xmlSerializer.Deserialize(ms);

                        ms.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only written to the console, so callers cannot tell that a
                    // default instance came from a parse failure.
                    Console.WriteLine(ex);

                    leadcutOptions = new LeadcutOptions();
                }

                // This check sits after the try, so even XML that parsed without error is replaced
                // when its optimization options fail validation.
                if (leadcutOptions == null || leadcutOptions.Validate() == false)
                {
                    leadcutOptions = new LeadcutOptions();
                }
            }

            return leadcutOptions;
        }

        /// <summary>
        /// Returns null on any exception instead of throwing. The XML is written through a UTF-16
        /// writer and the buffer is decoded with the same encoding, giving the string form that
        /// Deserialize reads.
        /// </summary>
        public static string Serialize(LeadcutOptions leadcutOptions)
        {
            string xmlString = null;

            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(LeadcutOptions));
                System.Text.UnicodeEncoding unicodeEncoding = new System.Text.UnicodeEncoding();

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    using (System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(ms, System.Text.Encoding.Unicode))
                    {
                        xmlSerializer.Serialize(xmlTextWriter, leadcutOptions);

                        // Reads the bytes from the writer's underlying memory stream before the
                        // writer is closed.
                        xmlString = unicodeEncoding.GetString(((System.IO.MemoryStream)xmlTextWriter.BaseStream).ToArray());

                        xmlTextWriter.Close();
                    }

                    ms.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                xmlString = null;
            }

            return xmlString;
        }

        #endregion
    }
}
