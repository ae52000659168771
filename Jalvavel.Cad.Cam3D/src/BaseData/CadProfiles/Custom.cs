/*
 * A profile whose outline is not computed but held as a list of paths set by the caller.
 */
using Jalvavel.Cad.Geometry.Curves;
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<Custom>))]
    public sealed class Custom : UnknowElement
    {
        // Read-only properties
        public override ProfileCategory? Category => ProfileCategory.CustomProfile;

        //Properties
        public List<Path> Contours { get; set; } = null!;

        //Constructors
        public Custom() : this(string.Empty) { }

        public Custom(string name) : base(name)
        {
            Contours = new List<Path>();
        }

        public Custom(Custom clone) : base(clone)
        {
            // Contours is still null here because its initializer runs before this body, so a
            // fresh list is made first.
            if (Contours == null) Contours = new List<Path>();
            Contours.Clear();

            if (clone.Contours != null) Contours.AddRange(clone.Contours);
        }

        public override object Clone() => new Custom(this);

        //Public methods
        //Compute the contours
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
        {
            // ToList returns a new list, so callers cannot add or remove entries in Contours; both
            // arguments are ignored.
            return Contours.ToList();
        }
    }
}
