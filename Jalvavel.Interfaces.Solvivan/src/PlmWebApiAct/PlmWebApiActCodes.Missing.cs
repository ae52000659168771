// The command codes of the PLM web API actions, named by the web API's controller and held by no part; each is the command
// text that PlmWebApiActMainRouter dispatches on (its switch holds these texts).
namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    internal static class PlmWebApiActCodes
    {
        public const string ACT_CODE_GUID_2_PRJ_INFO_SIMPLE = "GUID";
        public const string ACT_CODE_GET_PNI_SIMPLE = "GETPNI";
        public const string ACT_CODE_SET_PNI_SIMPLE = "SETPNI";
        public const string ACT_CODE_SET_PNI_PRJ_SIMPLE = "SETPNIPRJ";
        public const string ACT_CODE_GET_PNI_PRJ_SIMPLE = "GETPNIPRJ";
        public const string ACT_CODE_GET_PRJ_STATUS_SIMPLE = "GETPNI_PRJINFO";
        public const string ACT_CODE_SET_PRJ_STATUS_SIMPLE = "SETPNI_PRJINFO";
        public const string ACT_CODE_GET_CPYID_SIMPLE = "GETCPYID";
        public const string ACT_CODE_EXIST_DATA_SIMPLE = "EXISTS_DATA";
    }
}
