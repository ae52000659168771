// Stand-in for SmartXLS.DataValidation (SmartXLS is not served by any registry): a validation rule that
// WorkBook.DataValidation attaches to the selected range; the stand-in keeps it and checks no entry against it.
namespace SmartXLS
{
    public class DataValidation
    {
        public const short eUser = 7;

        public short Type { get; set; }

        public string Formula1 { get; set; }
    }
}
