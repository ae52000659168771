namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Lock bias added to the search operation code of FindRec (Btrieve: +100 single wait, +200 single no wait,
    /// +300 multiple wait, +400 multiple no wait).
    /// </summary>
    public enum Lock
    {
        No = 0,
        SingleWait = 100,
        SingleNoWait = 200,
        MultipleWait = 300,
        MultipleNoWait = 400
    }
}
