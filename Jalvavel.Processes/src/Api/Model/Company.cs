using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

namespace Jalvavel.Processes.Api.Model
{
    /// <summary>
    /// Model Company
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Company")]
    [Description("Company")]
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Company : IModelEntity
    {
        /// <summary>
        ///Gets the Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        [DataMember]
        [Description("Company Id")]
        public int Id { get; set; }

        /// <summary>
        ///Gets the EmployeeId.
        /// </summary>
        /// <value>
        /// The EmployeeId.
        /// </value>
        [DataMember]
        [Description("Employee Id")]
        public int EmployeeId { get; set; }

        /// <summary>
        ///Gets the Name.
        /// </summary>
        /// <value>
        /// The Name.
        /// </value>
        [DataMember]
        [Description("Company Name")]
        public string Name { get; set; }
        /// <summary>
        ///Gets the HasOperation.
        /// </summary>
        /// <value>
        /// The HasOperation.
        /// </value>
        [DataMember]
        [Description("Has Operation")]
        public bool HasOperation { get; set; }

        /// <summary>
        ///Gets the PriorityMode.
        /// </summary>
        /// <value>
        /// The PriorityMode.
        /// </value>
        [DataMember]
        [Description("Priority Mode")]
        public string PriorityMode { get; set; }
        
        /// <summary>
        ///Gets the PackageComponent.
        /// </summary>
        /// <value>
        /// The PackageComponent.
        /// </value>
        [DataMember]
        [Description("Package Component")]
        public string PackageComponent { get; set; }

        [DataMember]
        [Description("Package Auto")]
        public string PackageAuto { get; set; }
        [DataMember]
        [Description("Package Management")]
        public bool PackageManagement { get; set; }
        [DataMember]
        [Description("Contract Management")]
        public bool Contract { get; set; }
        /// <summary>
        /// Gets or sets the 'document management' flag
        /// </summary>
        [DataMember]
        [Description("Gestion des documents")]
        public bool DocumentManagement { get; internal set; }
        /// <summary>
        /// Gets or sets the representation mode of package components
        /// </summary>
        [DataMember]
        [Description("Mode de représentation des repères pour les expéditions et le colisage")]
        public string PackageComponentsView { get; set; }

        /// <summary>
        /// Parameters
        /// </summary>
        public CompanyParam Parameters { get; set; }

        /// <summary>
        /// Created on the first AddOption call and stays null until then, so every reader below
        /// checks for null first. Not a DataMember, so options are not carried by the data contract
        /// and a deserialized Company starts with none.
        /// </summary>
        private HashSet<CompanyOption> _options;


        /// <summary>
        /// Add an option
        /// </summary>
        /// <param name="option"></param>
        public void AddOption(CompanyOption option)
        {
            if (_options == null)
                _options = new HashSet<CompanyOption>();

            // A duplicate is ignored by the set, so adding the same option twice keeps one entry.
            // What counts as equal depends on CompanyOption's Equals and GetHashCode.
            _options.Add(option);
        }

        /// <summary>
        /// Get the options
        /// </summary>
        /// <returns></returns>
        public List<CompanyOption> GetOptions()
        {
            // Returns null, not an empty list, when no option was ever added; callers must check
            // for null. Otherwise the result is a new list, so changing it does not change the
            // stored options.
            List<CompanyOption> options = null;
            if (_options != null)
                options = _options.ToList();

            return options;
        }

        /// <summary>
        /// Get the option of the given type
        /// </summary>
        /// <returns></returns>
        public CompanyOption GetOption(CompanyOptionType optionType)
        {
            CompanyOption option = null;
            // With several options of the same type, the set's order decides which one is
            // returned, and that order is not guaranteed.
            if (_options != null)
                option = _options.FirstOrDefault(opt => opt.OptionType == optionType);

            return option;
        }

        /// <summary>
        /// Returns whether option exists or not
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public bool HasOption(CompanyOption option)
        {
            // Unlike the type overload, this matches the option by set equality rather than by
            // OptionType.
            return _options != null && _options.Contains(option);
        }

        /// <summary>
        /// Returns whether option exists or not
        /// </summary>
        /// <param name="optionType"></param>
        /// <returns></returns>
        public bool HasOption(CompanyOptionType optionType)
        {
            // An option stored as null would count as absent here.
            return _options != null && _options.FirstOrDefault(opt => opt.OptionType == optionType) != null;
        }

        /// <summary>
        /// Returns true if param exists
        /// </summary>
        /// <returns></returns>
        public bool HasParameters()
        {
            // Parameters is not a DataMember either, so a Company rebuilt from the data contract
            // reports false here until Parameters is set.
            return Parameters != null;
        }
    }
}
