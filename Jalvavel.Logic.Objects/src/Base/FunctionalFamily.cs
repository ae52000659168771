using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Product family row; families form a tree through ParentId.
    /// </summary>
    public class FunctionalFamily : IFunctionalFamily, ILogicObject
    {
        /// <summary>
        /// Get the family id from the database.
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// Get the parent family id from the database.
        /// </summary>
        public int? ParentId
        {
            // Null marks a family with no parent, that is a root of the tree.
            get;
            set;
        }
        /// <summary>
        /// Get the family name from the database.
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Get the family description from the database.
        /// </summary>
        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Get the family additional specification #1 from the database.
        /// </summary>
        public string Specification1
        {
            get;
            set;
        }
        /// <summary>
        /// Get the family additional specification #2 from the database.
        /// </summary>
        public string Specification2
        {
            get;
            set;
        }
        /// <summary>
        /// Get the family additional specification #3 from the database.
        /// </summary>
        public string Specification3
        {
            get;
            set;
        }
        /// <summary>
        /// Get the family additional specification #4 from the database.
        /// </summary>
        public string Specification4
        {
            get;
            set;
        }
        /// <summary>
        /// Get the family additional specification #5 from the database.
        /// </summary>
        public string Specification5
        {
            get;
            set;
        }
        /// <summary>
        /// Type of the family.
        /// </summary>
        public FunctionalFamilyType FamilyType
        {
            get;
            set;
        }
        /// <summary>
        /// Dimension count (kg, kgm, kgm², kgm³).
        /// </summary>
        public int DimensionCount
        {
            // Number of dimensions the family is measured in, matching the unit list kg, kgm,
            // kgm², kgm³.
            get;
            set;
        }
        /// <summary>
        /// Get the surcharge percentage
        /// </summary>
        public double SurchargePercentage
        {
            // Stored as a double percentage, not a factor.
            get;
            set;
        }
    }
}
