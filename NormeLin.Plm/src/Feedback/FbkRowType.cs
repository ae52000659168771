/*
 * Row kinds numbered implicitly 0 to 3, with Unknown as default.
 */
namespace NormeLin.Plm.Feedback
{
    public enum FbkRowType
    {
        Unknown,
        Bar,
        Part,
        LonePart,
    }
}
