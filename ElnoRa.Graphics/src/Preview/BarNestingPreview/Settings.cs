using System;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    /// <summary>
    /// The names of the layers that the Rensaren bar-nesting previews set up (BarNestingPreviewViewportRensaren2D and 3D);
    /// no part holds this class and its names did not come with the commit.
    /// </summary>
    internal static class Settings
    {
        internal static string ArrowLayerId => throw new NotSupportedException("Settings.ArrowLayerId: its body did not come with the commit");

        internal static string ArrowTextLayerId => throw new NotSupportedException("Settings.ArrowTextLayerId: its body did not come with the commit");

        internal static string BarIndexLayerId => throw new NotSupportedException("Settings.BarIndexLayerId: its body did not come with the commit");

        internal static string BarLayerId => throw new NotSupportedException("Settings.BarLayerId: its body did not come with the commit");

        internal static string BarNumberLayerId => throw new NotSupportedException("Settings.BarNumberLayerId: its body did not come with the commit");

        internal static string ChuteOneColorLayerId => throw new NotSupportedException("Settings.ChuteOneColorLayerId: its body did not come with the commit");

        internal static string ChuteThreeBottomColorLayerId => throw new NotSupportedException("Settings.ChuteThreeBottomColorLayerId: its body did not come with the commit");

        internal static string ChuteThreeColorLayerId => throw new NotSupportedException("Settings.ChuteThreeColorLayerId: its body did not come with the commit");

        internal static string ChuteTwoBottomColorLayerId => throw new NotSupportedException("Settings.ChuteTwoBottomColorLayerId: its body did not come with the commit");

        internal static string ChuteTwoTopColorLayerId => throw new NotSupportedException("Settings.ChuteTwoTopColorLayerId: its body did not come with the commit");

        internal static string CotationsLayerId => throw new NotSupportedException("Settings.CotationsLayerId: its body did not come with the commit");

        internal static string DefaultLayerId => throw new NotSupportedException("Settings.DefaultLayerId: its body did not come with the commit");

        internal static string FacesIdsLayerId => throw new NotSupportedException("Settings.FacesIdsLayerId: its body did not come with the commit");

        internal static string FacesTextNameLayerId => throw new NotSupportedException("Settings.FacesTextNameLayerId: its body did not come with the commit");

        internal static string HorizontalCutLayerId => throw new NotSupportedException("Settings.HorizontalCutLayerId: its body did not come with the commit");

        internal static string PiecesColorLayerId => throw new NotSupportedException("Settings.PiecesColorLayerId: its body did not come with the commit");

        internal static string PiecesColorLayerId2 => throw new NotSupportedException("Settings.PiecesColorLayerId2: its body did not come with the commit");

        internal static string PiecesIdsLayerId => throw new NotSupportedException("Settings.PiecesIdsLayerId: its body did not come with the commit");

        internal static string ShapeBorderLayerId => throw new NotSupportedException("Settings.ShapeBorderLayerId: its body did not come with the commit");

        internal static string ShapeIndexLayerId => throw new NotSupportedException("Settings.ShapeIndexLayerId: its body did not come with the commit");

        internal static string ShapeLayerId => throw new NotSupportedException("Settings.ShapeLayerId: its body did not come with the commit");

        internal static string ShapeNumberLayerId => throw new NotSupportedException("Settings.ShapeNumberLayerId: its body did not come with the commit");

        internal static string ShapePreformatedLayerId => throw new NotSupportedException("Settings.ShapePreformatedLayerId: its body did not come with the commit");
    }
}
