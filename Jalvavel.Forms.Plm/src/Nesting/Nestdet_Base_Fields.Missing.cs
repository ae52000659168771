// The part-list column names NormeLin.Plm.Nestdet.Nestdet_Base_Fields (another version's class, in no part) that the linear
// nesting manager's haunch check filters and writes by, written from that caller (FormLinearNestingManager.ErrorSynthese). Each is the
// column 030's Nestdet_Row reads for that member (chosen): PRF_ID, and BOOL_HAUNCH behind BOO_HAUNCH.
namespace NormeLin.Plm.Nestdet
{
    internal static class Nestdet_Base_Fields
    {
        public const string PRF_ID = "PRF_ID"; // chosen
        public const string BOO_HAUNCH = "BOOL_HAUNCH"; // chosen: the column Nestdet_Row.BOO_HAUNCH reads
    }
}
