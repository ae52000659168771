/*
 * Supplies the tube case of the generic rotation analysis: GetRotations returns four candidate
 * rotations, and Transform maps a face under one of them to another face. Web and Flange swap
 * under either quarter turn and stay put under None and Pos180. The four sided faces form a cycle,
 * FrontWeb, TopFlange, BackWeb, BottomFlange. Pos90 steps a face one place forward in that cycle,
 * Neg90 one place back, and Pos180 two places.
 */
using ValvoNia.Base;
using ValvoNia.Services.Cad;
using NormeLin.Plm;
using System;

namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public class TubeRotationAnalyseProcess : RotationAnalyseProcess<TubeRotation>
    {
        /// <summary>
        /// A new array is built on each call, so a caller that changes it does not affect later
        /// calls.
        /// </summary>
        protected override TubeRotation[] GetRotations()
        {
            return new TubeRotation[] { TubeRotation.None, TubeRotation.Pos90, TubeRotation.Neg90, TubeRotation.Pos180 };
        }

        /// <summary>
        /// For example, FrontWeb under Pos90 gives TopFlange, and TopFlange under Pos90 gives
        /// BackWeb, which matches FrontWeb under Pos180. Likewise, Pos90 followed by Neg90 returns
        /// any sided face to itself.
        /// </summary>
        protected override ToolingFace Transform(ToolingFace face, TubeRotation rotate)
        {
            switch (face)
            {
                case ToolingFace.Web:
                    switch (rotate)
                    {
                        case TubeRotation.None: return ToolingFace.Web;
                        case TubeRotation.Pos90: return ToolingFace.Flange;
                        case TubeRotation.Neg90: return ToolingFace.Flange;
                        case TubeRotation.Pos180: return ToolingFace.Web;
                        // A rotation outside the four listed throws ArgumentOutOfRangeException
                        // instead of falling back to a default face.
                        default: throw new ArgumentOutOfRangeException(nameof(rotate));
                    }
                case ToolingFace.Flange:
                    switch (rotate)
                    {
                        case TubeRotation.None: return ToolingFace.Flange;
                        case TubeRotation.Pos90: return ToolingFace.Web;
                        case TubeRotation.Neg90: return ToolingFace.Web;
                        case TubeRotation.Pos180: return ToolingFace.Flange;
                        default: throw new ArgumentOutOfRangeException(nameof(rotate));
                    }
                case ToolingFace.FrontWeb:
                    switch (rotate)
                    {
                        case TubeRotation.None: return ToolingFace.FrontWeb;
                        case TubeRotation.Pos90: return ToolingFace.TopFlange;
                        case TubeRotation.Neg90: return ToolingFace.BottomFlange;
                        case TubeRotation.Pos180: return ToolingFace.BackWeb;
                        default: throw new ArgumentOutOfRangeException(nameof(rotate));
                    }
                case ToolingFace.BackWeb:
                    switch (rotate)
                    {
                        case TubeRotation.None: return ToolingFace.BackWeb;
                        case TubeRotation.Pos90: return ToolingFace.BottomFlange;
                        case TubeRotation.Neg90: return ToolingFace.TopFlange;
                        case TubeRotation.Pos180: return ToolingFace.FrontWeb;
                        default: throw new ArgumentOutOfRangeException(nameof(rotate));
                    }
                case ToolingFace.TopFlange:
                    switch (rotate)
                    {
                        case TubeRotation.None: return ToolingFace.TopFlange;
                        case TubeRotation.Pos90: return ToolingFace.BackWeb;
                        case TubeRotation.Neg90: return ToolingFace.FrontWeb;
                        case TubeRotation.Pos180: return ToolingFace.BottomFlange;
                        default: throw new ArgumentOutOfRangeException(nameof(rotate));
                    }
                case ToolingFace.BottomFlange:
                    switch (rotate)
                    {
                        case TubeRotation.None: return ToolingFace.BottomFlange;
                        case TubeRotation.Pos90: return ToolingFace.FrontWeb;
                        case TubeRotation.Neg90: return ToolingFace.BackWeb;
                        case TubeRotation.Pos180: return ToolingFace.TopFlange;
                        default: throw new ArgumentOutOfRangeException(nameof(rotate));
                    }
                // Faces outside the six handled here are rejected, so a new ToolingFace value
                // needs its own case before tubes can be analysed with it.
                default:
                    throw new ArgumentOutOfRangeException(nameof(face));
            }
        }
    }
}
