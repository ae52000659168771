// Written from its one caller: Raw.InsertRaws bulk-saves its rows (Raw.Columns) under RW.Plasma.Nestings.TableName, and the
// only table holding those columns is the one Raw.CheckDataBase creates; no piece holds it.
namespace Jalvavel.Interfaces.Pronest.Feedback.File
{
    internal static class RW
    {
        internal static class Plasma
        {
            internal static class Nestings
            {
                public const string TableName = Raw.TableName;
            }
        }
    }
}
