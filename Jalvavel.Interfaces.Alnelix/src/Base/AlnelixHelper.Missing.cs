// Written from its callers (the data factories and the job export); no part holds it.
namespace Jalvavel.Interfaces.Alnelix.Base
{
    /// <summary>
    /// Helpers of the Alnelix interface.
    /// </summary>
    public static class AlnelixHelper
    {
        /// <summary>
        /// The attribute codes of a work order. Their names are what is stored (SinglePartProgramAttribute.Code) and what
        /// the work-order procedure receives (ERPOrder_Factory.GetNotProcess), as ERPOrderAttribute_Table's field names.
        /// </summary>
        public enum WorkOrderCode
        {
            ChassisNumber,
            HolePatternNumber,
            SequenceNumber,
            HolePatternData
        }
    }
}
