using System.Linq;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Parametric profile item.
    /// There are two parameters for making the profile prefix that tell how to select the parametric profile shapes: Subtype
    /// and parametricProfileShapeContainer (exp. ParametricProfileShape_P_arglist_B). If the parameters are wrong, then the prefix will be empty.
    /// Prefix is made by the parametricProfileShapeContainer and Subtype parameters: Profiletype prefix (exp. PI) + real_value (value from the
    /// table) + space + ParameterString (ex.200 20) = ex. 'PI\\200 20'.
    /// The profile prefix depends on parametricProfileShapeContainer and Subtype.
    /// If both of the parameters are 0, then the prefix will always be empty
    /// </summary>
    public interface IParametricProfileItem : IProfileItem, ITekla
    {
        /// <summary>
        /// By the summary, the prefix is empty when Subtype and the shape container are wrong or
        /// both 0.
        /// </summary>
        string ProfilePrefix { get; set; }
        /// <summary>
        /// The result depends on Subtype; for example, the prefix PI with the parameters 200 20
        /// gives 'PI\\200 20'.
        /// </summary>
        string GetParametricProfilePrefix(int Subtype);
        bool Select(string ProfileName);
    }
}
