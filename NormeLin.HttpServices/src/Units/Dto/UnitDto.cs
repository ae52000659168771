/*
 * Carries one unit of measure's data: identity, naming, category, base-unit and metric flags,
 * conversion coefficient, system and active flags, and creation and modification audit fields. One
 * constructor takes every value and the parameterless one fills in defaults, while all properties
 * stay settable afterwards. The Description attributes give each property a readable label.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace NormeLin.HttpServices.Units.Dto
{
    /// <summary>
    /// Being a record, two instances compare equal when every property value is equal, so a change
    /// to any property also changes equality and hash code.
    /// </summary>
    public record UnitDto
    {
        /// <summary>
        /// Parameters share the property names, so each assignment needs this. to set the property
        /// rather than reassign the parameter.
        /// </summary>
        public UnitDto(int Id, string Code, string Name, string Symbol, UnitCategoryDto Category, bool IsBaseUnit, bool IsMetricUnitSystem, double Coefficient, bool IsSystemUnit, bool IsActive, DateTime CreationDate, DateTime ModificationDate, int CreationUserId, int ModificationUserId)
        {
            this.Id = Id;
            this.Code = Code;
            this.Name = Name;
            this.Symbol = Symbol;
            this.Category = Category;
            this.IsBaseUnit = IsBaseUnit;
            this.IsMetricUnitSystem = IsMetricUnitSystem;
            this.Coefficient = Coefficient;
            this.IsSystemUnit = IsSystemUnit;
            this.IsActive = IsActive;
            this.CreationDate = CreationDate;
            this.ModificationDate = ModificationDate;
            this.CreationUserId = CreationUserId;
            this.ModificationUserId = ModificationUserId;
        }

        /// <summary>
        /// Defaults describe an unsaved, active, metric unit with a neutral coefficient of 1.0 and
        /// user ids of -1. DateTime.Now is read twice in local time, so the two dates can differ
        /// slightly.
        /// </summary>
        public UnitDto() : this(0, string.Empty, string.Empty, string.Empty, UnitCategoryDto.Unknown, false, true, 1.0, false, true, DateTime.Now, DateTime.Now, -1, -1)
        {
        }

        [Description("ID")]
        public int Id { get; set; }

        [Description("Unit code")]
        public string Code { get; set; }

        [Description("Name")]
        public string Name { get; set; }

        [Description("Unit symbol")]
        public string Symbol { get; set; }

        [Description("Unit category")]
        public UnitCategoryDto Category { get; set; }

        [Description("Is a base unit")]
        public bool IsBaseUnit { get; set; }

        [Description("Is in the metric unit system")]
        public bool IsMetricUnitSystem { get; set; }

        [Description("Multiplier coefficient from base unit to this unit")]
        public double Coefficient { get; set; }

        [Description("Is this unit a system unit that can't be deleted")]
        public bool IsSystemUnit { get; set; }

        [Description("Is this unit active")]
        public bool IsActive { get; set; }

        [Description("Creation date")]
        public DateTime CreationDate { get; set; }

        [Description("Modification date")]
        public DateTime ModificationDate { get; set; }

        [Description("Id of creation user")]
        public int CreationUserId { get; set; }

        [Description("Id of modification user")]
        public int ModificationUserId { get; set; }
    }
}
