namespace Jalvavel.Forms.Data.Link.Exceptions
{
    /// <summary>
    /// One column of the error details grid: the error member it shows, its header text and width.
    /// </summary>
    public class ErrorDetailsColumnInfo
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public int Width { get; set; }
    }
}
