namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The hidden-string table (L) that the employee screens read their texts through; it is in no part. It decodes
    /// nothing: L[id] hands the id on to the ResourceStrings runtime linked into this project, as aps does.
    /// </summary>
    internal static class EmployeeHiddenStrings
    {
        internal static readonly Table L = new Table();

        internal sealed class Table
        {
            public string this[int id] => ResourceStrings.Get(id);

            /// <summary>
            /// The table name the screen's lock is taken under: a hidden text with no id to hand on, so nothing is put
            /// in its place and reading it throws.
            /// </summary>
            public string Tag => throw new System.NotSupportedException("L.Tag: a hidden text with no id");
        }
    }
}
