/*
 * Builds the 2D cutting geometry for one macro: a closed outline on the front web, one straight
 * cut across the bottom flange, and four triangular notches. Each notch is drawn on a web region
 * and paired with a half-length line on a flange region. Draw2D first computes every point from
 * the inherited parameters. It then traces the web contour from origin back to origin, draws the
 * notches and the flange lines, and finally appends all ten regions to the inherited regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using Math=System.Math;
namespace ValvoNia.Cad.Macro.MacroManager {
	[MacroModeler(RobotName="G1F142")]
	internal sealed class G1F142:MacroManagerBase {
		protected override void Draw2D() {
			var webRegion=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var flangeRegion=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,webRegion);
			var lowerNotchWeb1=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var lowerNotchFlange1=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,lowerNotchWeb1);
			var lowerNotchWeb2=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var lowerNotchFlange2=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,lowerNotchWeb2);
			var upperNotchWeb1=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var upperNotchFlange1=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,upperNotchWeb1);
			var upperNotchWeb2=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var upperNotchFlange2=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,upperNotchWeb2);
			var origin=new Point2D(0,0);
			var point1=new Point2D(I+(BottomFlangeThickness-C-D)*Math.Tan(A*System.Math.PI/180.0),0);
			var point2=new Point2D(I,BottomFlangeThickness-D-C);
			var point3=new Point2D(I,TopFlangeThickness);
			// J is scaled by (N-O)/(Height-2*BottomFlangeThickness-K-J), and point9 uses the same
			// ratio with K. If that denominator is zero, the double division yields infinity or
			// NaN instead of throwing.
			var point4=new Point2D(N+P+J*(N-O)/(Height-2*BottomFlangeThickness-K-J),BottomFlangeThickness);
			var point5=new Point2D(N+P,BottomFlangeThickness+J);
			var point6=new Point2D(N,BottomFlangeThickness+J);
			var point7=new Point2D(O,Height-TopFlangeThickness-K);
			var point8=new Point2D(O+Q,Height-TopFlangeThickness-K);
			var point9=new Point2D(O+Q-K*(N-O)/(Height-2*BottomFlangeThickness-K-J),Height-TopFlangeThickness);
			var point10=new Point2D(L,Height-TopFlangeThickness);
			var point11=new Point2D(L,Height-TopFlangeThickness+H+G);
			var point12=new Point2D(L+(BottomFlangeThickness-H-G)*Math.Tan(E*System.Math.PI/180.0),Height);
			var point13=new Point2D(0,Height);
			var lowerNotch1=new Point2D(I,BottomFlangeThickness-D);
			var lowerNotch2=new Point2D(I+D*Math.Tan(B*System.Math.PI/180.0),TopFlangeThickness);
			var lowerNotch3=new Point2D(I,BottomFlangeThickness);
			var upperNotch1=new Point2D(L,Height-BottomFlangeThickness+H);
			var upperNotch2=new Point2D(L+H*Math.Tan(F*System.Math.PI/180.0),Height-TopFlangeThickness);
			var upperNotch3=new Point2D(L,Height-BottomFlangeThickness);
			// Both arcs are computed even when R is zero, but their StartPoint, EndPoint and
			// Radius are read only inside the R!=0 branches below.
			var bottomArc=MacroRegion.GetArcFromLines(point4,point5,point6,R);
			var topArc=MacroRegion.GetArcFromLines(point7,point8,point9,R);
			webRegion.DrawLine(origin,point1);
			webRegion.DrawLine(point1,point2);
			webRegion.DrawLine(point2,point3);
			webRegion.DrawLine(point3,point4);
			// With a nonzero R, the corner at point5 becomes line, arc, line through the arc's end
			// points. With zero R, the contour passes straight through point5. The corner at
			// point8 follows the same pattern.
			if(R!=0) {
				webRegion.DrawLine(point4,bottomArc.StartPoint);
				webRegion.DrawArc(bottomArc.StartPoint,bottomArc.EndPoint,bottomArc.Radius,false);
				webRegion.DrawLine(bottomArc.EndPoint,point6);
			} else {
				webRegion.DrawLine(point4,point5);
				webRegion.DrawLine(point5,point6);
			}
			webRegion.DrawLine(point6,point7);
			if(R!=0) {
				webRegion.DrawLine(point7,topArc.StartPoint);
				webRegion.DrawArc(topArc.StartPoint,topArc.EndPoint,topArc.Radius,false);
				webRegion.DrawLine(topArc.EndPoint,point9);
			} else {
				webRegion.DrawLine(point7,point8);
				webRegion.DrawLine(point8,point9);
			}
			webRegion.DrawLine(point9,point10);
			webRegion.DrawLine(point10,point11);
			webRegion.DrawLine(point11,point12);
			webRegion.DrawLine(point12,point13);
			webRegion.DrawLine(point13,origin);
			// Both lower web notch regions hold the same triangle lowerNotch1-2-3, and each is
			// paired with one flange half below; the two upper ones work the same way.
			lowerNotchWeb1.DrawLine(lowerNotch1,lowerNotch2);
			lowerNotchWeb1.DrawLine(lowerNotch2,lowerNotch3);
			lowerNotchWeb1.DrawLine(lowerNotch3,lowerNotch1);
			lowerNotchWeb2.DrawLine(lowerNotch1,lowerNotch2);
			lowerNotchWeb2.DrawLine(lowerNotch2,lowerNotch3);
			lowerNotchWeb2.DrawLine(lowerNotch3,lowerNotch1);
			upperNotchWeb1.DrawLine(upperNotch1,upperNotch2);
			upperNotchWeb1.DrawLine(upperNotch2,upperNotch3);
			upperNotchWeb1.DrawLine(upperNotch3,upperNotch1);
			upperNotchWeb2.DrawLine(upperNotch1,upperNotch2);
			upperNotchWeb2.DrawLine(upperNotch2,upperNotch3);
			upperNotchWeb2.DrawLine(upperNotch3,upperNotch1);
			flangeRegion.DrawLine(point1.X,0,point1.X,BottomFlangeWidth);
			// The two flange halves leave a gap around the web. With BottomFlangeWidth=200,
			// WebThickness=10 and M=5, the lines run from 0 to 90 and from 110 to 200, a gap of 20
			// centred at 100.
			lowerNotchFlange1.DrawLine(lowerNotch2.X,0,lowerNotch2.X,BottomFlangeWidth/2-WebThickness/2-M);
			lowerNotchFlange2.DrawLine(lowerNotch2.X,BottomFlangeWidth/2+WebThickness/2+M,lowerNotch2.X,BottomFlangeWidth);
			// The upper notch flange lines use upperNotch2.X, so they land at the upper notch's X
			// position.
			upperNotchFlange1.DrawLine(upperNotch2.X,0,upperNotch2.X,BottomFlangeWidth/2-WebThickness/2-M);
			upperNotchFlange2.DrawLine(upperNotch2.X,BottomFlangeWidth/2+WebThickness/2+M,upperNotch2.X,BottomFlangeWidth);
			regions.Add(webRegion);
			regions.Add(flangeRegion);
			regions.Add(lowerNotchWeb1);
			regions.Add(lowerNotchFlange1);
			regions.Add(lowerNotchWeb2);
			regions.Add(lowerNotchFlange2);
			regions.Add(upperNotchWeb1);
			regions.Add(upperNotchFlange1);
			regions.Add(upperNotchWeb2);
			regions.Add(upperNotchFlange2);
		}
	}
}
