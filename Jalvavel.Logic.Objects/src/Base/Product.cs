/*
 * Holds a product's catalogue data as plain fields: code, name, five free-text specifications,
 * unit, status, weight, class, norm, family, treatment and surcharge, plus a management mode. No
 * member checks or derives anything, so numbers default to 0, strings to null and enums to their
 * zero value until set.
 */
using ZalneBex.Enums.ProjectManager;
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// The debugger shows each instance by its Id, Code and Name instead of its type name.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Code={this.Code}, Name={this.Name}")]
    public class Product: IProduct, ILogicObject
    {
        private int _id;
        private string _code;
        private string _name;
        private string _spec1;
        private string _spec2;
        private string _spec3;
        private string _spec4;
        private string _spec5;
        private UnitCat _unitCategory;
        /// <summary>
        /// The unit is held as a category and a separate id; nothing here ties the two together.
        /// </summary>
        private int _unitId;
        private int _status;
        private double _weight;
        private string _class;
        private string _norm;
        private int _functionalFamilyId;
        private int _treatmentId;
        private string _treatmentName;
        /// <summary>
        /// Nullable so that no surcharge (null) stays distinct from a surcharge of 0.
        /// </summary>
        private double? _surchargePercentage;
        private ProductManagementMode _productManagementMode;

        public int Id { get => _id; set => _id = value; }
        public string Code { get => _code; set => _code = value; }
        public string Name { get => _name; set => _name = value; }
        public string Specification1 { get => _spec1; set => _spec1 = value; }
        public string Specification2 { get => _spec2; set => _spec2 = value; }
        public string Specification3 { get => _spec3; set => _spec3 = value; }
        public string Specification4 { get => _spec4; set => _spec4 = value; }
        public string Specification5 { get => _spec5; set => _spec5 = value; }
        public UnitCat UnitCategory { get => _unitCategory; set => _unitCategory = value; }
        public int UnitId { get => _unitId; set => _unitId = value; }
        public int Status { get => _status; set => _status = value; }
        /// <summary>
        /// UnitaryWeight is backed by _weight.
        /// </summary>
        public double UnitaryWeight { get => _weight; set => _weight = value; }
        public string Class { get => _class; set => _class = value; }
        public string Norm { get => _norm; set => _norm = value; }
        public int FunctionalFamilyId { get => _functionalFamilyId; set => _functionalFamilyId = value; }
        /// <summary>
        /// TreatmentId and TreatmentName are stored independently, so changing one does not refresh
        /// the other.
        /// </summary>
        public int TreatmentId { get => _treatmentId; set => _treatmentId = value; }
        public string TreatmentName { get => _treatmentName; set => _treatmentName = value; }
        public double? SurchargePercentage { get => _surchargePercentage; set => _surchargePercentage = value; }
        public ProductManagementMode ManagementMode { get => _productManagementMode; set => _productManagementMode = value; }
    }
}
