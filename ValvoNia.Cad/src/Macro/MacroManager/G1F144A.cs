using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using Math=System.Math;
namespace ValvoNia.Cad.Macro.MacroManager {
	[MacroModeler(RobotName="G1F144A")]
	internal sealed class G1F144A:MacroManagerBase {
		protected override void Draw2D() {
			var webRegion=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var flangeRegion=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,webRegion);
			var flangeNotchRegion=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft);
			var notchWebRegion=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft,flangeNotchRegion);
			var origin=new Point2D(0,0);
			// The bevel starts at x = 0, so the cut end itself is the reference. D in degrees sets
			// the slope over the drop BottomFlangeThickness-G-F.
			var point1=new Point2D((BottomFlangeThickness-G-F)*Math.Tan(D*System.Math.PI/180.0),0);
			var point2=new Point2D(0,BottomFlangeThickness-G-F);
			var point3=new Point2D(0,BottomFlangeThickness-G);
			var point4=new Point2D(G*Math.Tan(D*System.Math.PI/180.0),BottomFlangeThickness);
			var point5=new Point2D(A,BottomFlangeThickness);
			var point6=new Point2D(A,Height-C);
			// This X is where the arc of radius R meets the line y = Height-C. It needs
			// |C-TopFlangeThickness| <= R, or Asin returns NaN. When R is zero the point is
			// taken at X = A+B, the sharp corner.
			var point7=new Point2D(R==0?A+B:A+B-R*Math.Cos(Math.Asin((C-TopFlangeThickness)/R)),Height-C);
			var point8=new Point2D(A+B+R,Height-TopFlangeThickness);
			var point9=new Point2D(A+B+K*Math.Tan(I*System.Math.PI/180.0),Height-BottomFlangeThickness);
			var point10=new Point2D(A+B,Height-BottomFlangeThickness+K);
			var point11=new Point2D(A+B,Height-BottomFlangeThickness+K+J);
			var point12=new Point2D(A+B+(BottomFlangeThickness-K-J)*Math.Tan(H*System.Math.PI/180.0),Height);
			var point13=new Point2D(0,Height);
			// The notch points sit at, so the notch outline starts 0.2 behind the web face
			// at X = A.
			var notch1=new Point2D(A-0.2,BottomFlangeWidth/2-WebThickness/2);
			// The flange notch is built across the web thickness band, centred on half the flange
			// width. BETA and ALFA are the bevel angles in degrees over the depths
			// WebThickness-M-L and L.
			var notch2=new Point2D(A+(WebThickness-M-L)*Math.Tan(BETA*System.Math.PI/180.0),BottomFlangeWidth/2-WebThickness/2);
			var notch3=new Point2D(A-0.2,BottomFlangeWidth/2+WebThickness/2-L-M);
			var notch4=new Point2D(A-0.2,BottomFlangeWidth/2+WebThickness/2-L);
			var notch5=new Point2D(A+L*Math.Tan(ALFA*System.Math.PI/180.0),BottomFlangeWidth/2+WebThickness/2);
			var notch6=new Point2D(A-0.2,BottomFlangeWidth/2+WebThickness/2);
			webRegion.DrawLine(origin,point1);
			webRegion.DrawLine(point1,point2);
			webRegion.DrawLine(point2,point3);
			webRegion.DrawLine(point3,point4);
			webRegion.DrawLine(point4,point5);
			webRegion.DrawLine(point5,point6);
			webRegion.DrawLine(point6,point7);
			if(R!=0) {
				webRegion.DrawArc(point7,point8,R,false);
			} else {
				webRegion.DrawLine(point7,point8);
			}
			webRegion.DrawLine(point8,point9);
			webRegion.DrawLine(point9,point10);
			webRegion.DrawLine(point10,point11);
			webRegion.DrawLine(point11,point12);
			webRegion.DrawLine(point12,point13);
			webRegion.DrawLine(point13,origin);
			flangeRegion.DrawLine(point1.X,0,point1.X,BottomFlangeWidth);
			flangeNotchRegion.DrawLine(notch1,notch2);
			flangeNotchRegion.DrawLine(notch2,notch3);
			flangeNotchRegion.DrawLine(notch3,notch4);
			flangeNotchRegion.DrawLine(notch4,notch5);
			flangeNotchRegion.DrawLine(notch5,notch6);
			flangeNotchRegion.DrawLine(notch6,notch1);
			// This vertical line extends from -BottomFlangeThickness to Height, so it spans the
			// full section depth at the notch tip's X.
			notchWebRegion.DrawLine(notch2.X,-BottomFlangeThickness,notch2.X,Height);
			regions.Add(webRegion);
			regions.Add(flangeNotchRegion);
			regions.Add(notchWebRegion);
			regions.Add(flangeRegion);
		}
	}
}
