// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control.Labels
{
    /// <summary>A text label shown in a viewport, anchored at a point of the scene.</summary>
    public class Label : System.ICloneable
    {
        /// <summary>The point of the scene the label is attached to.</summary>
        public devDept.Geometry.Point3D AnchorPoint { get; set; }

        /// <summary>The text the label shows (the stand-in holds it on the base class).</summary>
        public string Text { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>Data the application attaches to the label.</summary>
        public object LabelData { get; set; }

        public bool Selectable { get; set; } = true;

        /// <summary>Whether the label hides when it would overlap another.</summary>
        public bool AutoHide { get; set; }

        public System.Drawing.ContentAlignment Alignment { get; set; } = System.Drawing.ContentAlignment.MiddleCenter;

        public System.Drawing.Color FillColor { get; set; } = System.Drawing.Color.Transparent;

        /// <summary>The colour of the label's text and leader.</summary>
        public System.Drawing.Color Color { get; set; }
    }
}
