using ValvoNia.Cad.Dstv.Export;

namespace ValvoNia.Cad.Dstv
{
    public static partial class DstvConverter
    {
        /// <summary>
        /// The CAM head key under which a DSTV header comment is written: the name of the slot chosen
        /// in the options (Description, Comment1 ... NextWSDes).
        /// </summary>
        internal static string ConvertHEaderCommentToString(DstvHeaderComment comment)
        {
            return comment.ToString();
        }
    }
}
