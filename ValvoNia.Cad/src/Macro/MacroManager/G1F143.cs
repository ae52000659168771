/*
 * Draws a closed front-web outline whose two inner corners are rounded with radius R when R is
 * nonzero, plus one straight cut across the bottom flange. The tangent points of both rounded
 * corners are solved before any point is built, so point6 and point11 land where the straight
 * edges meet the arcs. Drawing then walks from origin back to origin, and both regions are added
 * to the inherited list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using Math=System.Math;
namespace ValvoNia.Cad.Macro.MacroManager {
	[MacroModeler(RobotName="G1F143")]
	internal sealed class G1F143:MacroManagerBase {
		protected override void Draw2D() {
			var webRegion=new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
			var flangeRegion=new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft,webRegion);
			// A-(A-C+D) reduces to C-D, so (C-D-R, B-R) is the offset from point5 to the arc
			// centre (A-R, BottomFlangeThickness+B-R). The tangent length is Sqrt(distance squared
			// minus R squared), which is NaN if the distance is below R. The tangent runs at
			// angle2 minus angle1. Example: C-D=20, B=20, R=10 gives tangent 10 and both angles 45
			// degrees, so bottomDx=10, bottomDy=0.
			double bottomTangent=Math.Sqrt((A-(A-C+D)-R)*(A-(A-C+D)-R)+(B-R)*(B-R)-R*R);
			double bottomAngle1=Math.Asin(R/Math.Sqrt((A-(A-C+D)-R)*(A-(A-C+D)-R)+(B-R)*(B-R)));
			double bottomAngle2=Math.Asin((B-R)/Math.Sqrt((A-(A-C+D)-R)*(A-(A-C+D)-R)+(B-R)*(B-R)));
			double bottomDx=bottomTangent*Math.Cos(bottomAngle2-bottomAngle1);
			double bottomDy=bottomTangent*Math.Sin(bottomAngle2-bottomAngle1);
			// Same construction for the top corner, with I, J and K in place of A, C and D. topDy
			// is subtracted in point11 because this corner lies below
			// Height-BottomFlangeThickness.
			double topTangent=Math.Sqrt((I-(I-J+K)-R)*(I-(I-J+K)-R)+(B-R)*(B-R)-R*R);
			double topAngle1=Math.Asin(R/Math.Sqrt((I-(I-J+K)-R)*(I-(I-J+K)-R)+(B-R)*(B-R)));
			double topAngle2=Math.Asin((B-R)/Math.Sqrt((I-(I-J+K)-R)*(I-(I-J+K)-R)+(B-R)*(B-R)));
			double topDx=topTangent*Math.Cos(topAngle2-topAngle1);
			double topDy=topTangent*Math.Sin(topAngle2-topAngle1);
			var origin=new Point2D(0,0);
			var point1=new Point2D(A-C+(BottomFlangeThickness-F-E)*Math.Tan(G*System.Math.PI/180.0),0);
			var point2=new Point2D(A-C,BottomFlangeThickness-F-E);
			var point3=new Point2D(A-C,BottomFlangeThickness-F);
			var point4=new Point2D(A-C+F*Math.Tan(H*System.Math.PI/180.0),BottomFlangeThickness);
			var point5=new Point2D(A-C+D,BottomFlangeThickness);
			var point6=new Point2D(A-C+D+bottomDx,BottomFlangeThickness+bottomDy);
			var point7=new Point2D(A-R,BottomFlangeThickness+B);
			var point8=new Point2D(P,BottomFlangeThickness+B);
			var point9=new Point2D(Q,Height-BottomFlangeThickness-B);
			var point10=new Point2D(I-R,Height-BottomFlangeThickness-B);
			var point11=new Point2D(I-J+K+topDx,Height-BottomFlangeThickness-topDy);
			var point12=new Point2D(I-J+K,Height-BottomFlangeThickness);
			var point13=new Point2D(I-J+M*Math.Tan(O*System.Math.PI/180.0),Height-BottomFlangeThickness);
			var point14=new Point2D(I-J,Height-BottomFlangeThickness+M);
			var point15=new Point2D(I-J,Height-BottomFlangeThickness+M+L);
			var point16=new Point2D(I-J+(BottomFlangeThickness-M-L)*Math.Tan(N*System.Math.PI/180.0),Height);
			var point17=new Point2D(0,Height);
			webRegion.DrawLine(origin,point1);
			webRegion.DrawLine(point1,point2);
			webRegion.DrawLine(point2,point3);
			webRegion.DrawLine(point3,point4);
			webRegion.DrawLine(point4,point5);
			webRegion.DrawLine(point5,point6);
			// When R is zero, the angle1 terms vanish and the tangent equals the full offset, so
			// point6 coincides with point7 and no arc is needed. Point10 and point11 coincide the
			// same way.
			if(R!=0) {
				webRegion.DrawArc(point6,point7,R,false);
			}
			webRegion.DrawLine(point7,point8);
			webRegion.DrawLine(point8,point9);
			webRegion.DrawLine(point9,point10);
			if(R!=0) {
				webRegion.DrawArc(point10,point11,R,false);
			}
			webRegion.DrawLine(point11,point12);
			webRegion.DrawLine(point12,point13);
			webRegion.DrawLine(point13,point14);
			webRegion.DrawLine(point14,point15);
			webRegion.DrawLine(point15,point16);
			webRegion.DrawLine(point16,point17);
			webRegion.DrawLine(point17,origin);
			flangeRegion.DrawLine(point1.X,0,point1.X,BottomFlangeWidth);
			regions.Add(webRegion);
			regions.Add(flangeRegion);
		}
	}
}
