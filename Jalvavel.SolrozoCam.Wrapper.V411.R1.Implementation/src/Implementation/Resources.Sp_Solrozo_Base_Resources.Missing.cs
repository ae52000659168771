using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.Resources
{
    /// <summary>
    /// The engine entity's field names the user interface reads (a part's material); the resource did not come with the
    /// commit: reading one throws.
    /// </summary>
    internal static class Sp_Solrozo_Base_Resources
    {
        internal static string EntityResource_Field_Material => throw new NotSupportedException("Resources.Sp_Solrozo_Base_Resources.EntityResource_Field_Material: its text did not come with the commit");
    }
}
