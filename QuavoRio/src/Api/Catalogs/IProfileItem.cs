/*
 * Read-only view of one profile catalog entry: its parameter list, parameter string, type and
 * subtype, checks for user-defined or user-parametric profiles, and a Select call.
 */
using QuavoRio.Api.Geometry3d;
using System.Collections;

namespace QuavoRio.Api.Catalogs
{
    public interface IProfileItem : ITekla
    {
        /// <summary>
        /// Gets profile instance's parameters.
        /// </summary>
        ArrayList aProfileItemParameters { get; }
        string ParameterString { get; }
        TProfileItem.ProfileItemSubTypeEnum ProfileItemSubType { get; }
        TProfileItem.ProfileItemTypeEnum ProfileItemType { get; }
        bool IsProfileUserDefined();
        bool IsProfileUserParametric();
        bool Select();
    }
}
