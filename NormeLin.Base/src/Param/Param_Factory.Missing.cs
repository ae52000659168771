// The company overload without a default value that Jalvavel.Forms.Data's data checker (143 FormDataCheckerManager)
// calls and that no piece holds: the company's value of the parameter, null when it has none.
namespace NormeLin.Base.Param
{
    public static partial class Param_Factory
    {
        public static object ValeurParam(int iCompany, string sParam)
        {
            return ValeurParam(iCompany, sParam, null);
        }
    }
}
