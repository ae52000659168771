/*
 * Exposes a single public string constant, AutoNumberTag, through the Helper class.
 */
namespace ZalneBex.Enums
{
    public class Helper
    {
        public const string AutoNumberTag = "{AUTONUMBER}";
    }
}
