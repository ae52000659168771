/*
 * Gives the base rotation analysis two rotation states, unrotated and rotated, and maps each
 * tooling face under a rotation onto one of two plain faces, Web or Flange. Front, back and plain
 * web faces map to Web when unrotated and to Flange when rotated, and the flange faces do the
 * reverse. Any other face, or any other rotation value, throws ArgumentOutOfRangeException.
 */
namespace Jalvavel.Processes.Plm.RotationAnalyse {
    using System;


    public class AngleRotationAnalyseProcess : RotationAnalyseProcess<AngleRotation> {
        protected override AngleRotation[] GetRotations() {
            return new AngleRotation[] { AngleRotation.None, AngleRotation.Rotation };
        }

        protected override ToolingFace Transform(ToolingFace face, AngleRotation rotate) {
            switch (face) {
                case ToolingFace.FrontWeb:
                case ToolingFace.BackWeb:
                case ToolingFace.Web:
                    switch (rotate) {
                        case AngleRotation.None:
                            return ToolingFace.Web;
                        case AngleRotation.Rotation:
                            return ToolingFace.Flange;
                        default:
                            // Reached only by an AngleRotation value outside the two listed cases,
                            // such as an unnamed cast integer.
                            throw new ArgumentOutOfRangeException(abc.lch(19222));
                    }
                case ToolingFace.TopFlange:
                case ToolingFace.BottomFlange:
                case ToolingFace.Flange:
                    switch (rotate) {
                        case AngleRotation.None:
                            return ToolingFace.Flange;
                        // For example, TopFlange with Rotation yields Web.
                        case AngleRotation.Rotation:
                            return ToolingFace.Web;
                        default:
                            throw new ArgumentOutOfRangeException(abc.lch(19222));
                    }
                default:
                    throw new ArgumentOutOfRangeException(abc.lch(19238));
            }
        }
    }
}
