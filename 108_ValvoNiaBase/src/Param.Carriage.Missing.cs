// Other-version member of Param that 053's carriage screen (FormCarriageManager) names, written from its caller: the name of
// the carriage counter parameter it reads before taking a new number and puts back when the new carriage is abandoned; no
// piece shows its value (chosen: named after itself, as 137's package counter Fields.PrmValuePkgCounter).
namespace ValvoNia.Base;

public static partial class Param
{
    public const string CstParamctrlauto = "CstParamctrlauto";
}
