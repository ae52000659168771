/*
 * Extension methods on Part that check their inputs and hand the bench, magnet, plate-nesting and
 * probing calculations to BenchWithMagnetsHelper. On a missing or invalid input they return null,
 * or (false, null) for the nesting pair. GetTranslationVector and OrientWithProbing both take the
 * first Outline contour, clone it and polygonize the clone with 1. They then read one member of
 * the tuple from GetPartOriginAndTranslation. OrientWithProbing calls the helper's probing
 * orientation first, so the origin is read from the part as the helper leaves it.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Services.Cad.Plate;
using ProfileItem = ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem;

namespace ValvoNia.Services.Cad.Extensions.BenchWithMagnetsExtensions
{
    public static class PartBenchWithMagnetsExtensions
    {
        /// <summary>
        /// Compute magnets positions for part on bench
        /// </summary>
        /// <param name="part"></param>
        /// <param name="configuration">Magnets Configuration</param>
        /// <param name="offset">offset</param>
        /// <returns>BenchWithMagnets</returns>
        public static BenchWithMagnets ComputeMagnetsPositions(this Part part, BenchWithMagnetsConfiguration configuration, Point3D offset = null)
        {
            // Each guard returns null before any bench is built, so a null result cannot tell
            // which input was rejected.
            if (part is null)
                return null;
            if (configuration is null)
                return null;
            if (!configuration.IsValid())
                return null;

            // A null offset is replaced by a default-constructed Point3D, so the helper always
            // receives an offset.
            if (offset is null)
                offset = new Point3D();
            
            // The bench built from the configuration is returned even if no magnets were moved,
            // for example when the part lacks a profile item or profile.
            var magnetsBench = new BenchWithMagnets(configuration);
            if (part.GetProfileItem() is not null && part.GetProfile() is not null)
            {
                // Only linear profiles get their magnets moved; any other ProfileType returns the
                // bench as constructed.
                if (part.GetProfileItem().ProfileType == ProfileType.Linear)
                    BenchWithMagnetsHelper.MoveMagnets(part, magnetsBench, offset);
            }

            return magnetsBench;
        }
        
        public static Vector3D GetTranslationVector(this Part part, Point3D offset = null)
        {
            if (part is null)
                return null;
            
            if (offset is null)
                offset = new Point3D();
            
            var toolings = part.GetToolings().Contours;
            // Only Outline contours are used and just the first match is taken; with no outline
            // the method returns null.
            var contours = toolings.Where(c => c.Type is PartContourType.Outline).ToList(); // PROFILE: chosen, the outer contour
            if (contours is not null && contours.Count > 0)
            {
                // The cast requires Clone to return a PartContour, and polygonizing happens on
                // this clone rather than on the part's contour.
                var contour = (PartContour)contours[0].Clone();

                contour.Path3D.Polygonize(1);
                // Only the offset member of the helper's tuple is returned here; OrientWithProbing
                // uses the origin member instead.
                return BenchWithMagnetsHelper.GetPartOriginAndTranslation(contour.Path3D, offset).offset;
            }

            return null;
        }
        
        public static (bool isZCorrect, Transformation3D plateTransformation) DoPlateContourNesting(this Part part, Path3D contour, double rotationMax = 0.0, double translationMax = 0.0, Transformation3D fixTransformation = null)
        {
            if (part is null)
                return (false, null);
            // A non-null contour whose Curves is null passes this check and goes on to the helper.
            if (contour is null || contour?.Curves?.Count == 0)
                return (false, null);
            return BenchWithMagnetsHelper.CalculatePlateTransformation(part, contour, rotationMax, translationMax, fixTransformation);
        }
        
        public static Point3D ComputeOriginFromStopPositions(this Part part, BenchWithMagnetsConfiguration configuration, BenchWorkArea area = BenchWorkArea.Middle, List<double> positions = null)
        {
            if (part is null)
                return null;
            // A null positions list is allowed and passed through to the helper; only an empty
            // list is rejected.
            if (positions is not null && positions.Count is 0)
                return null;
            if (configuration is null)
                return null;
            if (!configuration.IsValid())
                return null;
            
            var magnetsBench = new BenchWithMagnets(configuration);
            return BenchWithMagnetsHelper.GetOriginFromPositions(part, magnetsBench, area, positions);
        }
        
        public static Point3D OrientWithProbing(this Part part, string json, double fixAngle = 0.0)
        {
            if (part is null)
                return null;
            if (string.IsNullOrEmpty(json))
                return null;
            BenchWithMagnetsHelper.OrientWithProbing(part, json, fixAngle);
            var toolings = part.GetToolings().Contours;
            var contours = toolings.Where(c => c.Type is PartContourType.Outline).ToList(); // PROFILE: chosen, the outer contour
            if (contours is not null && contours.Count > 0)
            {
                var contour = (PartContour)contours[0].Clone();
                contour.Path3D.Polygonize(1);
                // No offset is given here, so the helper's own default offset applies.
                return BenchWithMagnetsHelper.GetPartOriginAndTranslation(contour.Path3D).origin;
            }

            return null;
        }
        
        public static Dictionary<int, double> GetDistanceBetweenPartAndProbing(this Part part, Path3D probing, bool getMax = true)
        {
            if (part is null)
                return null;
            // A null probing path gives null from the conditional chain, which is not equal to 0,
            // so it reaches the helper.
            if (probing?.Curves?.Count == 0)
                return null;

            Dictionary<int, double> distances = BenchWithMagnetsHelper.GetDistanceBetweenPartAndProbing(part, probing, getMax);

            // An empty dictionary is turned into null, so callers see a single value for no
            // distances.
            if (distances is not null && distances.Count is > 0)
                return distances;

            return null;
        }
    }
}
