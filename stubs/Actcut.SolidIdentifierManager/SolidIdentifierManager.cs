// Stand-in for Actcut.SolidIdentifierManager (the CAM engine's solid identifier), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolidIdentifierManager
{
    /// <summary>The solid identifier's field names: a reference tube's link to the part it was made for (the field the 4.1.2 wrapper (178) writes the part's nest detail id to).</summary>
    public static class SolidIdentifierManager
    {
        public static class Solid2DModel
        {
            public static class Fields
            {
                public const string ToId = "nestdet_id";
            }
        }
    }
}
