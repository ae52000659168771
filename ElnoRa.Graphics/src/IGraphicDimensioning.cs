using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A viewport that measures (ViewportEyeshot), as the dimensioning toolbar drives it: the current
    /// dimensioning action, whether measuring is allowed, and which snap points are used and shown.
    /// Written from its callers (ToolbarDimensioning) and its implementer.
    /// </summary>
    public interface IGraphicDimensioning
    {
        DimensioningAction DimensioningAction { get; set; }

        event EventHandler DimensioningActionChanged;

        bool DimensioningActivated { get; }

        bool ActivateSnapPointsEnd { get; set; }

        bool ShowSnapPointsEnd { get; set; }

        bool ActivateSnapPointsMid { get; set; }

        bool ShowSnapPointsMid { get; set; }

        bool ActivateSnapPointsCenter { get; set; }

        bool ShowSnapPointsCenter { get; set; }

        bool ActivateSnapPointsPerpendicular { get; set; }

        bool ShowSnapPointsPerpendicular { get; set; }

        // Jalvavel.Viewer (114) hands the viewport the dimensioning settings its options dialog gives (ViewportEyeshot holds it).
        void SetDimensioningOptions(ElnoRa.Graphics.Options.DimensioningOptions options);
    }
}
