namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Another version's multi-pass result data (in no part); only its drive-wheel quadrant, which 116's Meba export options
    /// screen sets on its driving-quadrant control (an int over QuadrantType), is named. None = 0 (chosen): no QuadrantType
    /// member has it, so the control checks no button.
    /// </summary>
    public static class MultiPassResultData
    {
        public static class DriveWheelQuadrant
        {
            public const int None = 0; // chosen
        }
    }
}
