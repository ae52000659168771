/*
 * Describes one workstation as a data-contract entity, covering its identity, company, feedback
 * settings, machine brand and type, and role flags. All of these are plain auto-properties that
 * serializers and callers set directly. Only two methods compute anything, and the second builds
 * on the first: a machine counts as Rensaren or Xblade only when it is a Telsazo brand with a high
 * enough CN type. WorkstationList stores these entities in a collection indexed by each one's Id,
 * so callers can fetch a workstation by Id as well as by position.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.Processes.Api.Model.Interfaces;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Jalvavel.Processes.Api.Model
{
    /// <summary>
    /// Namespace and Name fix the serialized contract, so renaming the class leaves the wire format
    /// unchanged, while editing these strings breaks compatibility with peers that expect the
    /// current contract.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Workstation")]
    [Description("Workstation")]
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, WsAlias={this.WsAlias}, "
        + "LastWorkstationActivity={this.LastWorkstationActivity}, "
        + "IsHandlingLoadingWs={this.IsHandlingLoadingWs}")]
    public class Workstation : IModelEntity
    {
        /// <summary>
        /// This property is internal but marked DataMember, and DataContractSerializer includes
        /// non-public members that carry the attribute. This id and the next two therefore travel
        /// with the entity, even though code outside the assembly cannot read them.
        /// </summary>
        [DataMember]
        [Description("Last feedback Id for consolidation")]
        internal int LastFeebackCslId { get; set; }

        [DataMember]
        [Description("Last feedback Id of raw data")]
        internal int LastFeebackRawId { get; set; }

        [DataMember]
        [Description("Id of interface set up to workstation.")]
        internal int LinkId { get; set; }

        [DataMember]
        [Description("Workstation Id")]
        public int Id { get; set; }

        [DataMember]
        [Description("Workstation Name")]
        public string Name { get; set; }

        [DataMember]
        [Description("Employee Id")]
        public int EmpId { get; set; }

        [DataMember]
        [Description("Company Id")]
        public int CompanyId { get; set; }

        [DataMember]
        [Description("Company Name")]
        public string CompanyName { get; set; }

        [DataMember]
        [Description("Has Part Processing")]
        public bool HasPartProcessing { get; set; }

        [DataMember]
        [Description("Has Bar Processing")]
        public bool HasBarProcessing { get; set; }

        [DataMember]
        [Description("Has Bundle Processing")]
        public bool HasBundleProcessing { get; set; }

        [DataMember]
        [Description("Workstation Description")]
        public string Description { get; set; }

        [DataMember]
        [Description("Workstation Alias")]
        public int WsAlias { get; set; }

        [DataMember]
        [Description("Load Parameters")]
        public bool LoadParameters { get; set; }

        [DataMember]
        [Description("Feedback right")]
        public bool FbkRight { get; set; }

        /// <summary>
        /// Operation Right
        /// </summary>
        [DataMember]
        [Description("Operations right")]
        public bool OpeRight { get; set; }

        [DataMember]
        [Description("Max Entity")]
        public int FbkMaxEntity { get; set; }

        [DataMember]
        [Description("Max Time")]
        public int FbkMaxTime { get; set; }

        // Other-version setting that the mobile feedback service (145) fills from the workstation parameters.
        [DataMember]
        [Description("Only Order Outline")]
        public bool FbkOnlyOrderOutline { get; set; }

        [DataMember]
        [Description("Production Time Input")]
        public int FbkProTimeInput { get; set; }

        [DataMember]
        [Description("Production Cast Input")]
        public int FbkProCastInput { get; set; }

        [DataMember]
        [Description("Production Display Previous Next")]
        public int FbkProAffPreviousNext { get; set; }

        [DataMember]
        [Description("Production Filter Previous Quantity")]
        public FbkPreviousWsFilter FbkPreviousWsFilter { get; set; }

        [DataMember]
        [Description("Checking Production")]
        public int FbkCheckingProduction { get; set; }

        [DataMember]
        [Description("Keep Cast Input")]
        public int FbkKeepCastInput { get; set; }

        [DataMember]
        [Description("Fbk WA Scan")]
        public bool FbkWaScan { get; set; }

        [DataMember]
        [Description("Feedback Auto Control")]
        public int FbkAutoControl { get; set; }

        [DataMember]
        [Description("Last Tracking Id")]
        public string LastTrackingId { get; set; }

        [DataMember]
        [Description("Last Supplier")]
        public string LastSupplier { get; set; }

        [DataMember]
        [Description("Last Workstation Activity")]
        public string LastWorkstationActivity { get; set; }

        /// <summary>
        /// Without DataMember this image is left out of data contract serialization, so it stays
        /// null on a deserialized copy unless it is set separately.
        /// </summary>
        public Image Image { get; set; }

        [DataMember]
        [Description("Feedback Auto Control Message")]
        public string FbkAutoControlMessage { get; set; }

        [DataMember]
        [Description("Bench Entry")]
        public bool BenchEntry { get; set; }

        [DataMember]
        [Description("Bench Entry Len Max")]
        public double BenchEntryLenMax { get; set; }

        [DataMember]
        [Description("Is Assembly Workstation")]
        public bool IsAssemblyWorkstation { get; set; }

        [DataMember]
        [Description("Is SubAssembly Workstation")]
        public bool IsSubAssemblyWorkstation { get; set; }

        [DataMember]
        [Description("Is GUID Detail")]
        public bool IsGuidDetail { get; set; }

        [DataMember]
        [Description("Is Create Manual Bar Workstation")]
        public bool IsCreateManualBarWorkstation { get; set; }

        [DataMember]
        [Description("Is Schedule Workstation")]
        public bool IsScheduleWorkstation { get; set; }

        [DataMember]
        [Description("IP Address")]
        public string IpAddress { get; set; }

        [DataMember]
        [Description("Brand of the machine")]
        public WorkstationBrand Brand { get; set; }

        [DataMember]
        [Description("Type of the machine")]
        public ValvoNia.Base.WorkstationType.WsType WsType { get; set; }

        [DataMember]
        [Description("Type of the CN")]
        public int CnType { get; set; }

        [DataMember]
        [Description("Indicates if it's the handling loading workstation.")]
        public bool IsHandlingLoadingWs { get; set; }

        [DataMember]
        [Description("Indicates if it's a subcontracting workstation.")]
        public bool IsSubContractingWs { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors when it deserializes, so initialization
        /// placed here would not apply to objects read from a stream.
        /// </summary>
        public Workstation()
        {
        }

        /// <summary>
        /// This is true only for the Telsazo brand (value 0); every other brand returns false.
        /// </summary>
        public bool IsTelsazoMachine()
        {
            return this.Brand == WorkstationBrand.Telsazo;
        }

        /// <summary>
        /// Both conditions must hold. CnType 5 or higher on a Telsazo gives true; CnType 4 on a
        /// Telsazo, or CnType 7 on any other brand, gives false.
        /// </summary>
        public bool IsRensarenOrXblade()
        {
            // The && short-circuits, so CnType is only consulted once the brand check has passed.
            return IsTelsazoMachine() && this.CnType >= 5;
        }
    }

    /// <summary>
    /// With Id as the key, adding a second workstation whose Id is already present throws
    /// ArgumentException.
    /// </summary>
    public class WorkstationList : KeyedCollection<int, Workstation>
    {
        protected override int GetKeyForItem(Workstation ws)
        {
            // The key is read when an item is added and cached in the collection's lookup.
            // Changing a stored workstation's Id afterwards leaves the lookup stale, so retrieval
            // by the new Id misses it.
            return ws.Id;
        }
    }
}
