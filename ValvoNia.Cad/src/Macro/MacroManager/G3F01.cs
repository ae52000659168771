/*
 * Places one circle of diameter C on the top flange at x = A and adds it to regions. Its y
 * position depends on the section type. W sections use the profile's C value plus B minus
 * WebThickness. I, M and U sections measure B back from the flange midline, and every other type
 * uses B directly.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F01", MillName = "INTAB01", DDXName = "INTAB01")]
    sealed class G3F01 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            Point2D cordePt1;

            double newBottomFlangeWidth;



            // The profile is fetched again for each type test; only the W branch casts it, so the
            // cast is reached only when Type is W.
            if (macro.Part.GetProfile().Type == SectionType.W)
            {
                newBottomFlangeWidth = ((Cam3D.BaseData.W_Profile)macro.Part.GetProfile()).C + B - WebThickness;


            }
            else if (macro.Part.GetProfile().Type == SectionType.I || macro.Part.GetProfile().Type == SectionType.M || macro.Part.GetProfile().Type == SectionType.U)
            {
                // Example: TopFlangeWidth = 200 and B = 30 give y = 100 − 30 = 70.
                newBottomFlangeWidth = TopFlangeWidth / 2 - B;

            }
            else
            {
                newBottomFlangeWidth = B;
            }

            var bottomFlange_Pos_1_Measured = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeWidth);

            cordePt1 = new Point2D(A, newBottomFlangeWidth);
            // C is halved because DrawCircle takes a radius here.
            bottomFlange_Pos_1_Measured.DrawCircle(cordePt1, C / 2);

            regions.Add(bottomFlange_Pos_1_Measured);

            
        }
    }

}
