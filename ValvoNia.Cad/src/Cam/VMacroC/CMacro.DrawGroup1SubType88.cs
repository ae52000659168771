using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		private void DrawGroup1SubType88(CCam Cam, int type)
		{
			if (type == 0)
			{
				double rr = 0;
				if (this.macro.d > (Cam.Shape.B / 2) - (Cam.Shape.A / 2))
				{
					rr = (this.macro.e * (this.macro.d - (Cam.Shape.B / 2) - (Cam.Shape.A / 2))) / this.macro.d;
				}
				else
				{
					rr = (this.macro.c * ((Cam.Shape.B / 2) + (Cam.Shape.A / 2) - this.macro.d)) / (Cam.Shape.B - this.macro.d);
				}
				if (this.macro.beta == 0)
				{
					un_point(Niveau.AME, this.edge, this.macro.a, this.y, 0, 0, 0,
						ContourChamfer.None, 0, 0, 0, 0);
				}
				else
				{
					un_point(Niveau.AME, this.edge,
						this.macro.a + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * Cam.Shape.E), 0, 0,
						0, ContourChamfer.None, 0, 0, 0, 0);
				}
				if (this.macro.r < 0)
				{
					switch (this.edge)
					{
						case 0:
							this.ad = 270;
							this.aa = 0;
							break;
						case 1:
							this.ad = 180;
							this.aa = 270;
							break;
					}
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * (this.macro.b + this.macro.r)), 0, 0, 0,
						ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a + this.macro.r, this.y + (this.sgn * (this.macro.b + this.macro.r)), -this.macro.r, this.ad,
						this.aa, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a + this.macro.r, this.y + (this.sgn * this.macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				}
				else if (this.macro.r > 0)
				{
					switch (this.edge)
					{
						case 0:
							this.ad = 180;
							this.aa = 90;
							break;
						case 1:
							this.ad = 90;
							this.aa = 0;
							break;
					}
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * (this.macro.b - this.macro.r)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * this.macro.b), this.macro.r, this.ad, this.aa,
						ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * this.macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				}
				else
				{
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0, 0, 0, 0);
				}
				if (this.macro.s > 0)
				{
					switch (this.edge)
					{
						case 0:
							this.ad = 270;
							this.aa = 0;
							break;
						case 1:
							this.ad = 180;
							this.aa = 270;
							break;
					}
					un_point(Niveau.AME, this.edge, rr + this.macro.s, this.y + (this.sgn * this.macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * this.macro.b), this.macro.s, this.ad, this.aa,
						ContourChamfer.None, 0, 0, 0, 0);
				}
				un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * (this.macro.b + this.macro.s)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				if (this.macro.s > 0)
				{
					switch (this.edge)
					{
						case 0:
							this.ad = 0;
							this.aa = 90;
							break;
						case 1:
							this.ad = 90;
							this.aa = 180;
							break;
					}
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E - this.macro.s)),
						0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
#if ! MCTOR
                    un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E)),
                        this.macro.s, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, this.edge, rr + this.macro.s, this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))
                        , 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
#endif
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
				un_point(Niveau.AME, (3 - this.edge), rr, this.y + (this.sgn * Cam.Shape.H), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				int num1 = 0;
				if (this.macro.beta > 0)
				{
					num1 = 1;
				}
				else if (this.macro.beta < 0)
				{
					num1 = 2;
				}
				if (this.edge == 0)
				{
					un_point(Niveau.AILE_SUP, this.edge,
						this.macro.a + (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, (ContourChamfer) num1, Math.Abs(this.macro.beta), Math.Abs(this.macro.beta),
						0, 0);
					un_point(Niveau.AILE_SUP, (3 - this.edge),
						this.macro.a - (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_INF, this.edge, this.macro.c, this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_INF, this.edge, 0, this.y + (this.sgn * (-(Cam.Shape.B / 2) + this.macro.d)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_INF, (3 - this.edge), this.macro.e, this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					this.bInteraction0 = this.bInteraction3 = true;
				}
				else
				{
					un_point(Niveau.AILE_SUP, this.edge,
						this.macro.a - (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, (ContourChamfer) num1, Math.Abs(this.macro.beta), Math.Abs(this.macro.beta),
						0, 0);
					un_point(Niveau.AILE_SUP, (3 - this.edge),
						this.macro.a + (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_INF, this.edge, this.macro.c, this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_INF, this.edge, 0, this.y + (this.sgn * (-(Cam.Shape.B / 2) + this.macro.d)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_INF, (3 - this.edge), this.macro.e, this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					this.bInteraction2 = this.bInteraction1 = true;
				}
			}
			else
			{
				double rr = 0;
				if (this.macro.d > (Cam.Shape.B / 2) - (Cam.Shape.A / 2))
				{
					rr = (this.macro.e * (this.macro.d - (Cam.Shape.B / 2) - (Cam.Shape.A / 2))) / this.macro.d;
				}
				else
				{
					rr = (this.macro.c * ((Cam.Shape.B / 2) + (Cam.Shape.A / 2) - this.macro.d)) / (Cam.Shape.B - this.macro.d);
				}
				un_point(Niveau.AME, this.edge, rr, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0, 0, 0, 0);
				if (this.macro.s > 0)
				{
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, rr + this.macro.s, this.y + (this.sgn * Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0,
						0);
					switch (this.edge)
					{
						case 0:
							this.ad = 270;
							this.aa = 0;
							break;
						case 1:
							this.ad = 180;
							this.aa = 270;
							break;
					}
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * Cam.Shape.E), this.macro.s, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * (Cam.Shape.E + this.macro.s)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					switch (this.edge)
					{
						case 0:
							this.ad = 0;
							this.aa = 90;
							break;
						case 1:
							this.ad = 90;
							this.aa = 180;
							break;
					}
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * ((Cam.Shape.H - this.macro.b) - this.macro.s)), 0, 0, 0,
						ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, rr, this.y + (this.sgn * (Cam.Shape.H - this.macro.b)), this.macro.s, this.ad,
						this.aa, ContourChamfer.None, 0, 0, 0, 0);
				}
				un_point(Niveau.AME, this.edge, rr + this.macro.s, this.y + (this.sgn * (Cam.Shape.H - this.macro.b)), 0, 0, 0,
					ContourChamfer.None, 0, 0, 0, 0);
				if (this.macro.r < 0)
				{
					switch (this.edge)
					{
						case 0:
							this.ad = 0;
							this.aa = 90;
							break;
						case 1:
							this.ad = 90;
							this.aa = 180;
							break;
					}
					un_point(Niveau.AME, this.edge, this.macro.a + this.macro.r, this.y + (this.sgn * (Cam.Shape.H - this.macro.b)),
						0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a + this.macro.r, this.y + (this.sgn * ((Cam.Shape.H - this.macro.b) - this.macro.r)),
						-this.macro.r, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * ((Cam.Shape.H - this.macro.b) - this.macro.r)),
						0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
				else if (this.macro.r > 0)
				{
					switch (this.edge)
					{
						case 0:
							this.ad = 270;
							this.aa = 180;
							break;
						case 1:
							this.ad = 0;
							this.aa = 270;
							break;
					}
					un_point(Niveau.AME, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * (Cam.Shape.H - this.macro.b)),
						0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.H - this.macro.b)), this.macro.r,
						this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * ((Cam.Shape.H - this.macro.b) + this.macro.r)),
						0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				}
				else
				{
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.H - this.macro.b)), 0.0, 0.0, 0.0,
						ContourChamfer.None, 0, 0, 0, 0);
				}
				if (this.macro.beta == 0)
				{
					un_point(Niveau.AME, (3 - this.edge), this.macro.a, this.y + (this.sgn * Cam.Shape.H), 0.0, 0.0, 0.0, ContourChamfer.None, 0, 0,
						0, 0);
				}
				else
				{
					un_point(Niveau.AME, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E)), 0, 0, 0,
						ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AME, (3 - this.edge),
						this.macro.a + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)), this.y + (this.sgn * Cam.Shape.H), 0, 0,
						0, ContourChamfer.None, 0, 0, 0, 0);
				}
				int num1 = 0;
				if (this.macro.beta > 0)
				{
					num1 = 1;
				}
				else if (this.macro.beta < 0)
				{
					num1 = 2;
				}
				if (this.edge == 0)
				{
					un_point(Niveau.AILE_INF, this.edge,
						this.macro.a - (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, (ContourChamfer) num1, Math.Abs(this.macro.beta),
						Math.Abs(this.macro.beta), 0, 0);
					un_point(Niveau.AILE_INF, (3 - this.edge),
						this.macro.a + (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_SUP, this.edge, this.macro.e, this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0,
						0);
					un_point(Niveau.AILE_SUP, this.edge, 0, this.y + (this.sgn * (-(Cam.Shape.B / 2) + this.macro.d)), 0, 0, 0,
						ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_SUP, (3 - this.edge), this.macro.c, this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None,
						0, 0, 0, 0);
					this.bInteraction0 = this.bInteraction3 = true;
				}
				else
				{
					un_point(Niveau.AILE_INF, this.edge,
						this.macro.a + (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, (ContourChamfer) num1, Math.Abs(this.macro.beta),
						Math.Abs(this.macro.beta), 0, 0);
					un_point(Niveau.AILE_INF, (3 - this.edge),
						this.macro.a - (Cam.Shape.B / 2 * Math.Tan((this.macro.alpha * Math.PI) / 180)) + (Cam.Shape.E * Math.Tan((this.macro.beta * Math.PI) / 180)),
						this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_SUP, this.edge, this.macro.e, this.y + (this.sgn * -(Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0,
						0);
					un_point(Niveau.AILE_SUP, this.edge, 0, this.y + (this.sgn * (-(Cam.Shape.B / 2) + this.macro.d)), 0, 0, 0,
						ContourChamfer.None, 0, 0, 0, 0);
					un_point(Niveau.AILE_SUP, (3 - this.edge), this.macro.c, this.y + (this.sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None,
						0, 0, 0, 0);
					this.bInteraction2 = this.bInteraction1 = true;
				}
			}
		}
	}
}
