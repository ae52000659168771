namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// What a replace process swaps: the row id to replace, the id that takes its place and,
    /// where the caller asks, the stock rows too.
    /// </summary>
    public class ReplaceArgs
    {
        public int OldId { get; set; }

        public int NewId { get; set; }

        public bool ReplaceInStock { get; set; }
    }
}
