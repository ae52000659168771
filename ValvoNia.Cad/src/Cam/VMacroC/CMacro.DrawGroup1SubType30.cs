/*
 * Builds cam profile contours point by point through un_point, which both methods call with a
 * level, an edge index and coordinates, and for one point per rounded corner also a radius with
 * start and end angles. Both read dimensions from macro and Cam.Shape and depend on the shared
 * fields niv, edge, y and sgn: x runs along the edge and each height is written as y+sgn*h, so one
 * set of formulas mirrors onto either side. DrawGroup1SubType30 emits one side chosen by type,
 * then stores cut flags and angles in face[1] and face[2]. DrawGroup1SubType36 emits flange points
 * and then two notches, switching edge, y and sgn between the notches and leaving them switched on
 * return.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Cam.VMacroC {
	partial class CMacro
	{
		/// <summary>
		/// Any type other than 0 takes the second branch. When macro.r is zero the corner between
		/// the b and a segments is a single sharp point. Otherwise three points replace it: the arc
		/// start, the point carrying radius r with angles ad/aa, and the arc end.
		/// </summary>
		private void DrawGroup1SubType30(CCam Cam,int type)
		{
			double psi1,psi2,c;
			double x21,y21,x22,y22,x23,y23;
			double xa;
			bool specialShape;
		
			// Hexagone, Clei and Simple_Queue_Hironde profiles take different angle handling and
			// face assignments below.
			specialShape=(((Cam.Shape.Category==Profile_Category.Hexagone)||(Cam.Shape.Category==Profile_Category.Clei)||(Cam.Shape.Category==Profile_Category.Simple_Queue_Hironde))?true:false);
		
			if (type==0)		// cote alesage
			{
				// This side runs from x=0 at the base height y to x=a+b+c at full height H.
				un_point((Niveau)niv,edge,0d,y,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,macro.c,y+sgn*(Cam.Shape.H-macro.e),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				if(macro.r>0d)
				{
					// The angles are in radians; a zero macro.a or macro.b makes the division
					// infinite and Atan gives 90 degrees instead of throwing.
					c=Math.Atan(macro.d/macro.a);
					psi1=Math.Atan((macro.d-macro.e)/macro.b);
					// x21 and x22 are the two arc ends offset from the corner at x=b+c by r along
					// each segment's angle, and x23 combines both offsets.
					x21=macro.b+macro.c+macro.r*Math.Cos(c);
					y21=Cam.Shape.H-(macro.d-macro.r*Math.Sin(c));
					x22=macro.b+macro.c-macro.r*Math.Cos(psi1);
					y22=Cam.Shape.H-(macro.d-macro.r*Math.Sin(psi1));
					x23=macro.b+macro.c-macro.r*Math.Cos(psi1)+macro.r*Math.Cos(c);
					y23=Cam.Shape.H-(macro.d-macro.r*Math.Sin(c)-macro.r*Math.Sin(psi1));
					un_point((Niveau)niv,edge,x22,y+sgn*y22,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
		
					// The angles are computed on the unmirrored heights y21..y23, so the per-edge
					// corrections below undo the orientation.
					aa=Angle_2_Points(x21,y21,x23,y23);
					ad=Angle_2_Points(x22,y22,x23,y23);
		
					// Edge 0 swaps and negates the two angles, for example ad=30, aa=120 becomes
					// ad=-120, aa=-30; edge 2 does the same and then subtracts 180; edges 1 and 3
					// add 180 only for shapes that are not special.
					if(edge==0)
					{
						xa=ad;
						ad=-aa;
						aa=-xa;
					}
					else if(edge==2)
					{
						xa=ad;
						ad=-aa-180;
						aa=-xa-180;
					}
					else if(!specialShape)
					{
						ad=180+ad;
						aa=180+aa;
					}
					
					// The radius point is always written on Niveau.AME, whatever niv is.
					un_point(Niveau.AME,edge,x23,y+sgn*y23,macro.r,ad,aa,ContourChamfer.None,0d,0d,0d,0d);
					un_point(Niveau.AME,edge,x21,y+sgn*y21,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					
				}
				else
				{
					if(!specialShape)
					{
						un_point((Niveau)niv,edge,macro.b+macro.c,y+sgn*(Cam.Shape.H-macro.d),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					}
					else
					{
						// For special shapes this height is macro.d used directly, without y+sgn.
						un_point((Niveau)niv,edge,macro.b+macro.c,macro.d,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					}
				}
				// The closing point goes on edge 3-edge, which maps 0 to 3 and 1 to 2 and back.
				un_point((Niveau)niv,3-edge,macro.a+macro.b+macro.c,y+sgn*Cam.Shape.H,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				
				// Edges 0 and 3 fill the Deb fields and edges 1 and 2 the Fin fields, so drawing
				// both ends sets both sets.
				if (edge==0 || edge==3)
				{
					// usi is 2 when c is positive, else 0; the angle is atan(c/(H-e)) in degrees,
					// for example c=5, H-e=5 gives 45.
					face[1].usiDeb=(macro.c>0 ? 2 : 0);face[1].v1Deb=Math.Atan(macro.c/(Cam.Shape.H-macro.e))*180/Math.PI;
					// Convert.ToInt32 turns the bool into 1 or 0; a=10, d=10 gives v0=45 degrees.
					face[2].usiDeb=Convert.ToInt32((macro.a>0));face[2].v0Deb=Math.Atan(macro.a/macro.d)*180/Math.PI;
				}
				else
				{

					if (!specialShape)
					{
						face[1].usiFin=(macro.c>0 ? 2 : 0);face[1].v1Fin=Math.Atan(macro.c/(Cam.Shape.H-macro.e))*180/Math.PI;
						face[2].usiFin=Convert.ToInt32((macro.a>0));face[2].v0Fin=Math.Atan(macro.a/macro.d)*180/Math.PI;
					}
					else
					{
						// For special shapes the two angle formulas are stored on the opposite
						// faces from the non-special branch above.
						face[1].usiFin=(macro.c>0 ? 2 : 0);face[1].v1Fin=Math.Atan(macro.a/macro.d)*180/Math.PI;
						face[2].usiFin=Convert.ToInt32((macro.a>0));face[2].v0Fin=Math.Atan(macro.c/(Cam.Shape.H-macro.e))*180/Math.PI;
					}
				}
				
			}
			else		// cote > Vp
			{
				// This side runs the other way, from x=a+b+c at the base to x=0 at full height, so
				// face[1] and face[2] trade formulas below.
				un_point((Niveau)niv,edge,macro.a+macro.b+macro.c,y,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				if(macro.r>0d)
				{					
					// Here x22 and y22 lie along the a segment and x21 and y21 along the b
					// segment, the reverse of the type 0 naming.
					psi2=Math.Atan(macro.d/macro.a);
					psi1=Math.Atan((macro.d-macro.e)/macro.b);
					x22=macro.b+macro.c+macro.r*Math.Cos(psi2);
					y22=macro.d-macro.r*Math.Sin(psi2);
					x21=macro.b+macro.c-macro.r*Math.Cos(psi1);
					y21=macro.d-macro.r*Math.Sin(psi1);
					x23=macro.b+macro.c-macro.r*Math.Cos(psi1)+macro.r*Math.Cos(psi2);
					y23=macro.d-macro.r*Math.Sin(psi2)-macro.r*Math.Sin(psi1);
					un_point((Niveau)niv,edge,x22,y+sgn*y22,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					
					// The angle order differs from the type 0 branch because the arc is traversed
					// in the opposite direction.
					aa=Angle_2_Points(x22,y22,x23,y23);
					ad=Angle_2_Points(x21,y21,x23,y23);
		
					if(edge==0)
					{
						ad=-ad;
						aa=-aa;
					}
					else if(edge==2)
					{
						ad=-ad-180;
						aa=-aa-180;
					}
					else if(!specialShape)
					{
						// For edges 1 and 3 on non-special shapes the two angles are swapped and
						// each is shifted by 180.
						xa=ad;
						ad=aa+180;
						aa=xa+180;
					}
					// Special shapes on edges 1 and 3 receive the angles in reversed order; edge 2
					// keeps ad before aa.
					if(!specialShape || edge==2)
					{
						un_point(Niveau.AME,edge,x23,y+sgn*y23,macro.r,ad,aa,ContourChamfer.None,0d,0d,0d,0d);
					}
					else
					{
						un_point(Niveau.AME,edge,x23,y+sgn*y23,macro.r,aa,ad,ContourChamfer.None,0d,0d,0d,0d);
					}
					un_point(Niveau.AME,edge,x21,y+sgn*y21,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				}
				else
				{
					un_point((Niveau)niv,edge,macro.b+macro.c,y+sgn*macro.d,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				}
				un_point((Niveau)niv,edge,macro.c,y+sgn*macro.e,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				// As on the other side, the last point is placed on the opposite edge 3-edge at
				// full height H.
				un_point((Niveau)niv,3-edge,0d,y+sgn*Cam.Shape.H,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				if (edge==0 || edge==3)
				{
					face[2].usiDeb=(macro.c>0 ? 2 : 0);face[2].v1Deb=Math.Atan(macro.c/(Cam.Shape.H-macro.e))*180/Math.PI;
					face[1].usiDeb=Convert.ToInt32((macro.a>0));face[1].v0Deb=Math.Atan(macro.a/macro.d)*180/Math.PI;
				}
				else
				{
					face[2].usiFin=(macro.c>0 ? 2 : 0);face[2].v1Fin=Math.Atan(macro.c/(Cam.Shape.H-macro.e))*180/Math.PI;
					face[1].usiFin=Convert.ToInt32((macro.a>0));face[1].v0Fin=Math.Atan(macro.a/macro.d)*180/Math.PI;
				}
			}
		}
		
		//case 36
		private void DrawGroup1SubType36(CCam Cam,int type)
		{
			// ch holds the ContourChamfer value cast from 0, 1 or 2, derived from the sign of
			// macro.beta.
			int ch;
			
			if (type==0)		// cote inferieur du profil
			{
				// The XOR puts the tan(alpha) offset at the +B/2 end when alpha is negative or the
				// edge is 1, but not both; otherwise it goes at the -B/2 end.
				if((macro.alpha>=0)^(edge==1))
				{
					// With beta zero ch stays 0 for both flange points; the two flange levels get
					// opposite codes for the same sign of beta.
					ch=0;
					if(macro.beta>0) 
					{
						ch=2;
					}
					else if(macro.beta<0)
					{
						ch=1;
					}
					un_point(Niveau.AILE_SUP,3-edge,   0d,Cam.Shape.B/2d,                                                    0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					// Example: B=20 and alpha=10 degrees give an x of about 20*0.1763=3.53; alpha
					// is used as an absolute value, so its sign only selects the branch.
					un_point(Niveau.AILE_SUP,edge,   Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),-Cam.Shape.B/2d,       0d,0d,0d,(ContourChamfer)ch,Math.Abs(macro.beta),Math.Abs(macro.beta),0d,0d);
					if(macro.beta<0) 
					{
						ch=2;
					}
					else if(macro.beta>0)
					{
						ch=1;
					}
					un_point(Niveau.AILE_INF,edge,   0d,Cam.Shape.B/2d,                                                  0d,0d,0d,(ContourChamfer)ch,Math.Abs(macro.beta),Math.Abs(macro.beta),0d,0d);
					un_point(Niveau.AILE_INF,3-edge, Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),-Cam.Shape.B/2d,       0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				}
				else
				{
					ch=0;
					if(macro.beta>0) 
					{
						ch=2;
					}
					else if(macro.beta<0)
					{
						ch=1;
					}
					un_point(Niveau.AILE_SUP,3-edge, Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180), Cam.Shape.B/2d,       0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					un_point(Niveau.AILE_SUP,edge, 0d, -Cam.Shape.B/2,                                                       0d,0d,0d,(ContourChamfer)ch,Math.Abs(macro.beta),Math.Abs(macro.beta),0d,0d);
					if(macro.beta<0) 
					{
						ch=2;
					}
					else if(macro.beta>0)
					{
						ch=1;
					}
					un_point(Niveau.AILE_INF,edge, Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),Cam.Shape.B/2,            0d,0d,0d,(ContourChamfer)ch,Math.Abs(macro.beta),Math.Abs(macro.beta),0d,0d);
					un_point(Niveau.AILE_INF,3-edge,   0d,-Cam.Shape.B/2,                                                    0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				}
		
				// a1 is half the flange offset, about 1.76 for the example above, and shifts every
				// notch x coordinate.
				a1=Cam.Shape.B/2*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180);
		
				// Edges 0 and 3 share one angle pair and edges 1 and 2 the other; any other edge
				// value leaves ad and aa unchanged.
				switch (edge)
				{
				case 0:
					ad=270;aa=90;
					break;
				case 1:
					ad=90;aa=270;
					break;
				case 2:
					ad=90;aa=270;
					break;
				case 3:
					ad=270;aa=90;
					break;	
				}
		
				un_point((Niveau)niv,edge,0d,y,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,Cam.Shape.E*Math.Tan(macro.beta*Math.PI/180),y+sgn*Cam.Shape.E,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				// This point sits 0.001 beyond E, so it never shares its height with the point at
				// E.
				un_point((Niveau)niv,edge,-a1+macro.b+macro.d-macro.s,y+sgn*(Cam.Shape.E+0.001),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				// The radius-s point is centred s beyond E, between points at E+0.001 and E+2s;
				// s=2, E=5 gives heights 5.001, 7 and 9.
				un_point((Niveau)niv,edge,-a1+macro.b+macro.d-macro.s,y+sgn*(Cam.Shape.E+macro.s),macro.s,ad,aa,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b+macro.d-macro.s,y+sgn*(Cam.Shape.E+2*macro.s),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b,y+sgn*(Cam.Shape.E+2*macro.s),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				
				// Switching to the opposite edge, setting y to H for edges 2 and 3 or to 0
				// otherwise, and negating sgn draw the second notch on the far side.
				edge=3-edge;
				if (edge>=2) y=Cam.Shape.H;
				else y=0d;
				
				sgn*= -1;//multipication par -1
				
				// The second notch uses quarter-turn angle pairs, unlike the half-turn pairs of
				// the first.
				switch (edge)
				{
				case 0:
					ad=270;aa=0;
					break;
				case 1:
					ad=180;aa=270;
					break;
				case 2:
					ad=90;aa=180;
					break;
				case 3:
					ad=0;aa=90;
					break;	
				}
		
				un_point((Niveau)niv,edge,-a1+macro.b+macro.a-Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180)+Cam.Shape.E*Math.Tan(macro.beta*Math.PI/180),y,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b+macro.a-Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),y+sgn*Cam.Shape.E,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b,y+sgn*(Cam.Shape.E+0.001),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b,y+sgn*(macro.c-macro.r),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				// The radius-r point is centred at height c-r, one r inside the top corner at
				// height c.
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b-macro.r,y+sgn*(macro.c-macro.r),macro.r,ad,aa,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b-macro.r,y+sgn*macro.c,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b,y+sgn*macro.c,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
			}
			else		// cote superieur du profil
			{
				// The upper side repeats the same flange points, but uses chamfer codes 1 and 2
				// for any nonzero beta and passes the signed beta in different argument slots.
				if((macro.alpha>=0)^(edge==1))
				{
					ch=0;
					if(macro.beta!=0) ch=1;
					un_point(Niveau.AILE_SUP,3-edge,   0d,Cam.Shape.B/2d,0d,0d,0d,(ContourChamfer)ch,macro.beta,0d,0d,0d);
					un_point(Niveau.AILE_SUP,edge,   Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),-Cam.Shape.B/2d,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					ch=0;
					if(macro.beta!=0) ch=2;
					un_point(Niveau.AILE_INF,edge,   0d,Cam.Shape.B/2d,0d,0d,0d,(ContourChamfer)ch,0d,macro.beta,0d,0d);
					un_point(Niveau.AILE_INF,3-edge, Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),-Cam.Shape.B/2d,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);				
				}
				else
				{
					ch=0;
					if(macro.beta!=0) ch=1;
					un_point(Niveau.AILE_SUP,3-edge, Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180), Cam.Shape.B/2d,0d,0d,0d,(ContourChamfer)ch,macro.beta,0d,0d,0d);
					un_point(Niveau.AILE_SUP,edge, 0d, -Cam.Shape.B/2,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
					ch=0;
					if(macro.beta!=0) ch=2;
					un_point(Niveau.AILE_INF,edge, Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),Cam.Shape.B/2,0d,0d,0d,(ContourChamfer)ch,0d,macro.beta,0d,0d);
					un_point(Niveau.AILE_INF,3-edge,   0d,-Cam.Shape.B/2,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				}
		
				// The upper side draws the radius-r notch first and the radius-s notch second, the
				// reverse of the lower side.
				a1=Cam.Shape.B/2*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180);
		
				switch (edge)
				{
				case 0:
					ad=270;aa=0;
					break;
				case 1:
					ad=180;aa=270;
					break;
				case 2:
					ad=90;aa=180;
					break;
				case 3:
					ad=0;aa=90;
					break;	
				}
				un_point((Niveau)niv,edge,-a1+macro.b+macro.a-Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180)+Cam.Shape.E*Math.Tan(macro.beta*Math.PI/180),y,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b+macro.a-Cam.Shape.B*Math.Tan(Math.Abs(macro.alpha)*Math.PI/180),y+sgn*Cam.Shape.E,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b,y+sgn*(Cam.Shape.E+0.001),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b,y+sgn*(macro.c-macro.r),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b-macro.r,y+sgn*(macro.c-macro.r),macro.r,ad,aa,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.a+macro.b-macro.r,y+sgn*macro.c,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b,y+sgn*macro.c,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				// The same switch of edge, y and sgn as on the lower side, so the caller sees the
				// opposite edge afterwards.
				edge=3-edge;
				if (edge>=2) y=Cam.Shape.H;
				else y=0d;
				sgn*= -1;//multipication par -1
				switch (edge)
				{
				case 0:
					ad=270;aa=90;
					break;
				case 1:
					ad=90;aa=270;
					break;
				case 2:
					ad=90;aa=270;
					break;
				case 3:
					ad=270;aa=90;
					break;	
				}
				// From here the points match the first notch of the lower side, now placed on the
				// switched edge.
				un_point((Niveau)niv,edge,0d,y,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,Cam.Shape.E*Math.Tan(macro.beta*Math.PI/180),y+sgn*Cam.Shape.E,0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b+macro.d-macro.s,y+sgn*(Cam.Shape.E+0.001),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b+macro.d-macro.s,y+sgn*(Cam.Shape.E+macro.s),macro.s,ad,aa,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b+macro.d-macro.s,y+sgn*(Cam.Shape.E+2*macro.s),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
				un_point((Niveau)niv,edge,-a1+macro.b,y+sgn*(Cam.Shape.E+2*macro.s),0d,0d,0d,ContourChamfer.None,0d,0d,0d,0d);
			}
		}
	}
}
