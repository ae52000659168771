/*
 * Turns a profile's end cuts and its list of notches, holes and line cuts into point sequences for
 * each face level, then hands them on. First the corners of each end are set from the Break.cut
 * angles. Then each Grugeage item is passed through dbd (edge paths numbered 0 to 3) or dbe
 * (numbered contours), and the paths are read back with dba, dbb and dbf into deb_cou and fin_cou.
 * Next come the start and end offsets stored in das. Finally each face's closed path is sent to
 * dax and each numbered internal contour to dbc. Macro and Notch must be empty, and several
 * Grugeage fields (r, a, b, c, d, alpha, beta) are assigned while items are processed.
 */
using System;
using System.Text;
using ValvoNia.Cad.Cam.Blocs;

using Niv = ValvoNia.Cad.Cam.Niveau;

namespace ValvoNia.Cad.Cam
{
	/// <summary>
	/// Contient le code lié au module de dessin du profilé sur l'écran
	/// </summary>
	public partial class CCam : ICamFile
    {
		/// <summary>
		/// Dessine le contour du profil et des contours internes sur l'écran.
		/// </summary>
		private void DrawProfileContours()
		{
			// Precondition: when Macro or Notch holds anything, an InvalidOperationException
			// carrying the text of StringManger.GetString(65367) is thrown before any list or path
			// is touched.
			if (this.Macro.Count > 0 || Notch.Count > 0) { throw new InvalidOperationException(ValvoNia.Base.StringManger.GetString(65367)); }

			// i, j and k serve both as loop indices and as holders for dbb's return values. n, x
			// and y serve as a running length, as arc start and end angles for dbd and dbe, and
			// (x) as a loop variable. c, d and e are scratch for bevel offsets and later for
			// crossing points. cs flags the last point of a numbered contour.
			int i, j, k;
			double n = 0d, x = 0d, y = 0d, c, d, e;
			bool cs;
			// das keeps one start offset (xd) and one end offset (xf) per level, indexed by the
			// Niv value. In dasScaleComp, second index 0 goes with paths 0 and 3 and deb_cou, and
			// index 1 goes with paths 1 and 2 and fin_cou.
			des_face[] das = new des_face[(int)Niv.REL + 1];
			des_cou[,] dasScaleComp = new des_cou[(int)Niv.REL + 1, 2];
			// camCon and camC1 are reused buffers that dbb, dav, daw and daz fill by ref; each
			// stored entry is built with new CamContour from them.
			CamContour camCon = new CamContour();
			CamContour camC1 = new CamContour();
			// premier and dernier are set only by type 2, variant 8, in its GetString(65218)
			// branch; when true, the offset search for that end of das is skipped below.
			bool premier = false;
			bool dernier = false;

			// The loop that follows reads each of these four entries for every level from AME to
			// REL, so each must exist before it runs.
			das[(int)Niv.AME] = new des_face();
			das[(int)Niv.AILE_SUP] = new des_face();
			das[(int)Niv.AILE_INF] = new des_face();
			das[(int)Niv.REL] = new des_face();
			dasScaleComp[(int)Niv.AME, 0] = new des_cou();
			dasScaleComp[(int)Niv.AILE_SUP, 0] = new des_cou();
			dasScaleComp[(int)Niv.AILE_INF, 0] = new des_cou();
			dasScaleComp[(int)Niv.REL, 0] = new des_cou();
			dasScaleComp[(int)Niv.AME, 1] = new des_cou();
			dasScaleComp[(int)Niv.AILE_SUP, 1] = new des_cou();
			dasScaleComp[(int)Niv.AILE_INF, 1] = new des_cou();
			dasScaleComp[(int)Niv.REL, 1] = new des_cou();

			// Default state for every level: xf at Shape.Length, both corners at x 0, the first
			// corner's y from coin_haut and the second's from coin_bas. An uncut end therefore
			// yields a straight edge between those two heights.
			for (Niv niv = Niv.AME; niv <= Niv.REL; niv++)
			{
				das[(int)niv].xf = Shape.Length;
				dasScaleComp[(int)niv, 0].x1 = 0;
				dasScaleComp[(int)niv, 1].x1 = 0;
				dasScaleComp[(int)niv, 0].y1 = coin_haut(niv);
				dasScaleComp[(int)niv, 1].y1 = coin_haut(niv);
				dasScaleComp[(int)niv, 0].x2 = 0;
				dasScaleComp[(int)niv, 1].x2 = 0;
				dasScaleComp[(int)niv, 0].y2 = coin_bas(niv);
				dasScaleComp[(int)niv, 1].y2 = coin_bas(niv);
			}
			//--------Bissectrices-------------
			c = d = 0d;
			// Web start bevel: the horizontal run over height H is H·tan(|angle|). A positive
			// angle moves the coin_bas corner (x2) and a negative one moves the coin_haut corner
			// (x1). Example: H = 200 and cut 45° give e = 200, so x2 = 200 with x1 = 0; cut −45°
			// gives x1 = 200 and x2 = 0.
			e = Shape.H * Math.Tan(Math.Abs(Break.cut[0, 0]) * Math.PI / 180);
			if (Break.cut[0, 0] > 0)
				d = e;
			else
				c = e;
			dasScaleComp[(int)Niv.AME, 0].x1 = c;
			dasScaleComp[(int)Niv.AME, 0].x2 = d;

			c = d = 0d;
			// At the web's end the sign rule is reversed: a negative angle moves x2 and a positive
			// one moves x1, and the offset is stored negative. For example, H = 200 and cut 45°
			// give x1 = −200 and x2 = 0.
			e = Shape.H * Math.Tan(Math.Abs(Break.cut[0, 1]) * Math.PI / 180);
			if (Break.cut[0, 1] < 0)
				d = -e;
			else
				c = -e;
			dasScaleComp[(int)Niv.AME, 1].x1 = c;
			dasScaleComp[(int)Niv.AME, 1].x2 = d;

			c = d = 0d;
			// The upper flange follows the same two rules with Shape.B instead of H, using
			// cut[1,0] for the start and cut[1,1] for the end.
			e = Shape.B * Math.Tan(Math.Abs(Break.cut[1, 0]) * Math.PI / 180);
			if (Break.cut[1, 0] > 0)
				d = e;
			else
				c = e;
			dasScaleComp[(int)Niv.AILE_SUP, 0].x1 = c;
			dasScaleComp[(int)Niv.AILE_SUP, 0].x2 = d;

			c = d = 0d;
			e = Shape.B * Math.Tan(Math.Abs(Break.cut[1, 1]) * Math.PI / 180);
			if (Break.cut[1, 1] < 0)
				d = -e;
			else
				c = -e;
			dasScaleComp[(int)Niv.AILE_SUP, 1].x1 = c;
			dasScaleComp[(int)Niv.AILE_SUP, 1].x2 = d;

			// The lower flange copies the upper flange's offsets with x1 and x2 swapped, and REL
			// copies the web's the same way. These copies must therefore stay after the four
			// computations above.
			dasScaleComp[(int)Niv.AILE_INF, 0].x1 = dasScaleComp[(int)Niv.AILE_SUP, 0].x2;
			dasScaleComp[(int)Niv.AILE_INF, 0].x2 = dasScaleComp[(int)Niv.AILE_SUP, 0].x1;
			dasScaleComp[(int)Niv.AILE_INF, 1].x1 = dasScaleComp[(int)Niv.AILE_SUP, 1].x2;
			dasScaleComp[(int)Niv.AILE_INF, 1].x2 = dasScaleComp[(int)Niv.AILE_SUP, 1].x1;

			dasScaleComp[(int)Niv.REL, 0].x1 = dasScaleComp[(int)Niv.AME, 0].x2;
			dasScaleComp[(int)Niv.REL, 0].x2 = dasScaleComp[(int)Niv.AME, 0].x1;
			dasScaleComp[(int)Niv.REL, 1].x1 = dasScaleComp[(int)Niv.AME, 1].x2;
			dasScaleComp[(int)Niv.REL, 1].x2 = dasScaleComp[(int)Niv.AME, 1].x1;
			//----------------------

			//-------Découpes---------
			CamGrugeage camGrugeage = new CamGrugeage();
			// Numbers 0 and 1 are already used by the edge contours that dbe gets from a boolean
			// below. Free internal contours (holes, slots) are numbered from 3 so they never merge
			// into those, nor into the fixed contour 2 used by line cuts.
			int noContour = 3;
			// Points are placed at y1 + yFac·depth, so y1 is the edge a notch starts from and yFac
			// the direction its depth runs. deb_fin picks which edge path, 0 to 3, dbd appends to.
			double y1 = 0d;
			int yFac = 0;
			// granularity, h1, ax, p1 to p3, largeur, rCos, rSin, dec1, dec2, h2 and h3 are
			// scratch values used only by particular variants.
			double granularity = 0;
			double h1 = 0;
			double ax = 0d;
			double p1 = 0d, p2 = 0d, p3 = 0d;
			double largeur = 0d, rCos = 0d, rSin = 0d, dec1 = 0d, dec2 = 0d, h2 = 0d, h3 = 0d;
			char deb_fin = (char)0;

			// Items are handled in list order. Within an item, points reach dbd and dbe in the
			// order of the calls below.
			for (int iGrg = 0; iGrg < Grugeage.Count; iGrg++)
			{
				camGrugeage = Grugeage[iGrg];
				// htbas ('H' or 'B'), the level and debfin ('D', or anything else for the other
				// end) together set deb_fin, y1 and yFac. For example, a web item with 'B' and 'D'
				// gives deb_fin 3, y1 = Shape.H and yFac = −1, so a depth of 30 lands at H − 30.
				// Any other htbas, or a level outside these three cases, keeps the values left by
				// the previous item (0, 0 and 0 for the first).
				if (camGrugeage.htbas == 'H')
				{
					switch (camGrugeage.niv)
					{
						case Niv.AME:
							deb_fin = camGrugeage.debfin == 'D' ? (char)0 : (char)1;
							y1 = 0d;
							yFac = 1;
							break;
						case Niv.AILE_SUP:
							deb_fin = camGrugeage.debfin == 'D' ? (char)3 : (char)2;
							y1 = coin_bas(camGrugeage.niv);
							yFac = -1;
							break;
						case Niv.AILE_INF:
							deb_fin = camGrugeage.debfin == 'D' ? (char)0 : (char)1;
							y1 = coin_haut(camGrugeage.niv);
							yFac = -1;
							break;
					}
				}
				else if (camGrugeage.htbas == 'B')
				{
					switch (camGrugeage.niv)
					{
						case Niv.AME:
							deb_fin = camGrugeage.debfin == 'D' ? (char)3 : (char)2;
							y1 = Shape.H;
							yFac = -1;
							break;
						case Niv.AILE_SUP:
							deb_fin = camGrugeage.debfin == 'D' ? (char)0 : (char)1;
							y1 = coin_haut(camGrugeage.niv);
							yFac = 1;
							break;
						case Niv.AILE_INF:
							deb_fin = camGrugeage.debfin == 'D' ? (char)3 : (char)2;
							y1 = coin_bas(camGrugeage.niv);
							yFac = 1;
							break;
					}
				}
				// typ picks the family and sstyp the variant. A typ or sstyp value with no case
				// adds no points for that item.
				switch (camGrugeage.typ)
				{
					case 1:
						if (camGrugeage.sstyp >= 1 && camGrugeage.sstyp <= 9)
						{
							// Variants 1, 4 and 7 set r to 0 on the item, which skips the rounded
							// corner below. Variants 2, 5, 8 and 3, 6, 9 keep r.
							if (camGrugeage.sstyp == 1 || camGrugeage.sstyp == 4 || camGrugeage.sstyp == 7)
								camGrugeage.r = 0;
							// Basic notch path: (a, y1), then (a, y1+yFac(b−r)), an optional arc,
							// (c, y1+yFac·b), and, when c is not zero, (0, y1+yFac(b+c)). Example
							// on the web with 'H', a = 50, b = 30, r = 0, c = 10: (50,0), (50,30),
							// (10,30), (0,40).
							this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
							this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * (camGrugeage.b - camGrugeage.r), 0, 0, 0);
							if (camGrugeage.r != 0)
							{
								switch (camGrugeage.sstyp)
								{
									// For 2, 5 and 8 the arc centre is at (a − r, y1+yFac(b−r)),
									// one radius in from the corner. Start and end angles are
									// chosen per edge path; for deb_fin 0 the arc runs from 270 to
									// 0 degrees.
									case 2:
									case 5:
									case 8:
										switch (deb_fin)
										{
											case (char)0:
												x = 270;
												y = 0;
												break;
											case (char)1:
												x = 180;
												y = 270;
												break;
											case (char)2:
												x = 90;
												y = 180;
												break;
											default:
												x = 0;
												y = 90;
												break;
										}
										this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * (camGrugeage.b - camGrugeage.r), camGrugeage.r, x, y);
										break;
									// For 3, 6 and 9 the centre is on the corner (a, y1+yFac·b)
									// itself, and the angles cover the opposite quarter, for
									// example 180 to 90 for deb_fin 0.
									case 3:
									case 6:
									case 9:
										switch (deb_fin)
										{
											case (char)0:
												x = 180;
												y = 90;
												break;
											case (char)1:
												x = 90;
												y = 360;
												break;
											case (char)2:
												x = 0;
												y = 270;
												break;
											default:
												x = 270;
												y = 180;
												break;
										}
										this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * camGrugeage.b, camGrugeage.r, x, y);
										break;
								}
								// After either arc the path resumes at (a − r, y1+yFac·b).
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * camGrugeage.b, 0, 0, 0);
							}
							this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 + yFac * camGrugeage.b, 0, 0, 0);
							if (camGrugeage.c != 0)
								this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.b + camGrugeage.c), 0, 0, 0);

							// From variant 4 on, the flanges are also cut with angle alpha. n is
							// the shift of that cut line and stays 0 for variants 4 to 6.
							if (camGrugeage.sstyp >= 4)
							{
								if (camGrugeage.sstyp < 7)
									n = 0;
								else
								{
									// For 7 to 9, this.a is set as follows: Shape.B / 2 when
									// Shape.Category's character appears in GetString(65176);
									// Shape.B when alpha > 0 with debfin 'F' or alpha < 0 with
									// 'D'; else 0. n is then minus the smaller of camGrugeage.a
									// and this.a·tan|alpha|. Example: this.a = 100, alpha = 30 and
									// camGrugeage.a = 40 give 57.7 ≥ 40, so n = −40.
									if (ValvoNia.Base.StringManger.GetString(65176).IndexOf((char)(int)Shape.Category) != -1)
										this.a = Shape.B / 2;
									else if (camGrugeage.alpha > 0 && camGrugeage.debfin == 'F' || camGrugeage.alpha < 0 && camGrugeage.debfin == 'D')
										this.a = Shape.B;
									else
										this.a = 0;
									if (this.a * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) >= camGrugeage.a)
										n = -camGrugeage.a;
									else
										n = -this.a * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180);
								}
								// Each flange gets a straight cut running from n to n +
								// B·tan(alpha) across it. The sign of alpha decides which of the
								// flange's two paths (0 and 3 for 'D', 2 and 1 otherwise) takes
								// the larger offset, and the lower flange's offsets are swapped
								// relative to the upper one's.
								if (camGrugeage.alpha > 0)
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 2, n + Shape.B * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_SUP) : coin_bas(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 1, n, camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_SUP) : coin_haut(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 2, n, camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_INF) : coin_bas(Niv.AILE_INF), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 3 : 1, n + Shape.B * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_INF) : coin_haut(Niv.AILE_INF), 0, 0, 0);
								}
								else
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 2, n, camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_SUP) : coin_bas(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 1, n + Shape.B * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_SUP) : coin_haut(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 2, n + Shape.B * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_INF) : coin_bas(Niv.AILE_INF), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 3 : 1, n, camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_INF) : coin_haut(Niv.AILE_INF), 0, 0, 0);
								}
								// Variants 7 to 9 repeat the web notch on the opposite edge,
								// reusing a, b, c and r. 'B' switches to deb_fin 0 or 1 with y1 =
								// 0; otherwise the item uses 3 or 2 with y1 = Shape.H.
								if (camGrugeage.sstyp >= 7)
								{
									if (camGrugeage.htbas == 'B')
									{
										deb_fin = camGrugeage.debfin == 'D' ? (char)0 : (char)1;
										y1 = 0d;
										yFac = 1;
									}
									else
									{
										deb_fin = camGrugeage.debfin == 'D' ? (char)3 : (char)2;
										y1 = Shape.H;
										yFac = -1;
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * (camGrugeage.b - camGrugeage.r), 0, 0, 0);
									if (camGrugeage.r != 0)
									{
										// Only variant 8 uses the inset centre here. Variant 7 has
										// r = 0 and skips the arc, so the else branch serves
										// variant 9.
										if (camGrugeage.sstyp == 8)
										{
											switch (deb_fin)
											{
												case (char)0:
													x = 270;
													y = 0;
													break;
												case (char)1:
													x = 180;
													y = 270;
													break;
												case (char)2:
													x = 90;
													y = 180;
													break;
												default:
													x = 0;
													y = 90;
													break;
											}
											this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * (camGrugeage.b - camGrugeage.r), camGrugeage.r, x, y);
										}
										else
										{
											switch (deb_fin)
											{
												case (char)0:
													x = 180;
													y = 90;
													break;
												case (char)1:
													x = 90;
													y = 360;
													break;
												case (char)2:
													x = 0;
													y = 270;
													break;
												default:
													x = 270;
													y = 180;
													break;
											}
											this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * camGrugeage.b, camGrugeage.r, x, y);
										}
										this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * camGrugeage.b, 0, 0, 0);
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 + yFac * camGrugeage.b, 0, 0, 0);
									if (camGrugeage.c != 0)
										this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.b + camGrugeage.c), 0, 0, 0);
								}
							}
						}
						else
						{
							switch (camGrugeage.sstyp)
							{
								case 10:
									// Variant 10: a d of 0 falls back to a, which makes both
									// widths equal. The points form a trapezoid centred on e,
									// width a at y1 and width d at depth b, sent to dbe with
									// contour number 1 for 'H' and 0 otherwise.
									if (camGrugeage.d == 0d)
										camGrugeage.d = camGrugeage.a;

									this.dbe(camGrugeage.niv, Convert.ToInt32(camGrugeage.htbas == 'H'), camGrugeage.e - camGrugeage.a / 2, y1, 0, 0, 0);
									this.dbe(camGrugeage.niv, Convert.ToInt32(camGrugeage.htbas == 'H'), camGrugeage.e - camGrugeage.d / 2, y1 + yFac * camGrugeage.b, 0, 0, 0);
									this.dbe(camGrugeage.niv, Convert.ToInt32(camGrugeage.htbas == 'H'), camGrugeage.e + camGrugeage.d / 2, y1 + yFac * camGrugeage.b, 0, 0, 0);
									this.dbe(camGrugeage.niv, Convert.ToInt32(camGrugeage.htbas == 'H'), camGrugeage.e + camGrugeage.a / 2, y1, 0, 0, 0);
									break;
								case 11:
								case 12:
								case 13:
									// Variants 11 to 13 set r to b / 2, so the far end is a half
									// circle of diameter b. The first part differs per variant: 11
									// runs straight, 12 has one slanted segment over E − c, and 13
									// has slanted segments around a straight run of height c. All
									// three then continue to depth Shape.E + 5.
									camGrugeage.r = camGrugeage.b / 2;
									switch (camGrugeage.sstyp)
									{
										case 11:
											this.dbd(camGrugeage.niv, deb_fin, 0, y1, 0, 0, 0);
											this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E + 5d), 0, 0, 0);
											break;
										case 12:
											this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
											this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E - camGrugeage.c), 0, 0, 0);
											this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E + 5d), 0, 0, 0);
											break;
										case 13:
											this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) / 2 * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
											this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * ((Shape.E - camGrugeage.c) / 2), 0, 0, 0);
											this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.c + (Shape.E - camGrugeage.c) / 2), 0, 0, 0);
											this.dbd(camGrugeage.niv, deb_fin, ((Shape.E - camGrugeage.c) / 2 + 5) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * (Shape.E + 5d), 0, 0, 0);
											break;
									}
									// Common tail: from (a − r, depth E+5), an arc centred r
									// deeper, then (a − r, depth b+E+5) and back to x 0. deb_fin 0
									// and 3 use 270 to 90 degrees; 1 and 2 use 90 to 270. Example:
									// b = 20 gives r = 10 and a centre at depth E + 15.
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * (Shape.E + 5d), 0, 0, 0);
									switch (deb_fin)
									{
										case (char)0:
										case (char)3:
											x = 270;
											y = 90;
											break;
										default:
											x = 90;
											y = 270;
											break;
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * (camGrugeage.r + Shape.E + 5d), camGrugeage.r, x, y);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, y1 + yFac * (camGrugeage.b + Shape.E + 5d), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.b + Shape.E + 5d), 0, 0, 0);
									break;
								case 14:
									// Variant 14 runs from (a, y1) along a line slanted by alpha,
									// passes an arc of radius r near depth H − d, then goes to
									// depth H − b − c and ends at (0, depth H − b).
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - (Shape.H - camGrugeage.d - camGrugeage.r + camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * (Shape.H - camGrugeage.d - camGrugeage.r + camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)), 0, 0, 0);
									switch (deb_fin)
									{
										case (char)0:
										case (char)1:
											x = 180;
											y = 360;
											break;
										default:
											x = 0;
											y = 180;
											break;
									}
									if (deb_fin == 0 || deb_fin == 2)
									{
										x -= camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180);
										y -= camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180);
									}
									else
									{
										x += camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180);
										y += camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180);
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - ((Shape.H - camGrugeage.d - camGrugeage.r + camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) + camGrugeage.r * Math.Cos(Math.Abs(camGrugeage.alpha) * Math.PI / 180)), y1 + yFac * (Shape.H - camGrugeage.d - camGrugeage.r + camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180) - camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)), camGrugeage.r, x, y);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - ((Shape.H - camGrugeage.d - camGrugeage.r + camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) + 2 * camGrugeage.r * Math.Cos(Math.Abs(camGrugeage.alpha) * Math.PI / 180)), y1 + yFac * (Shape.H - camGrugeage.d - camGrugeage.r - camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)), 0d, 0d, 0d);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - ((Shape.H - camGrugeage.b - camGrugeage.c) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) + 2 * camGrugeage.r / Math.Cos(Math.Abs(camGrugeage.alpha) * Math.PI / 180)), y1 + yFac * (Shape.H - camGrugeage.b - camGrugeage.c), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.H - camGrugeage.b), 0, 0, 0);
									break;
								case 15:
									// Variant 15 first goes to x = a + d down to depth Shape.E and
									// back along the same line, then draws the a, b, c notch.
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d, y1 + yFac * Shape.E, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * camGrugeage.b, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 + yFac * camGrugeage.b, 0, 0, 0);

									if (camGrugeage.c == 0) break;
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.b + camGrugeage.c), 0, 0, 0);
									break;
								case 16:
									// Variant 16: a line at x = a + c down to depth Shape.E, then
									// straight to (c, depth b) and, when c is not zero, to (0,
									// depth b).
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.c, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.c, y1 + yFac * Shape.E, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 + yFac * camGrugeage.b, 0, 0, 0);

									if (camGrugeage.c == 0) break;
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * camGrugeage.b, 0, 0, 0);
									break;
								case 17:
									// Variant 17 slants from a + E·tan|alpha| at y1 to a at depth
									// E + 0.001, runs to a + d, descends by b when b is not zero,
									// then arcs with radius r centred at a + d − r, ending at a +
									// d − 2r before the c step.
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + Shape.E * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * (Shape.E + 0.001), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d, y1 + yFac * (Shape.E + 0.001), 0, 0, 0);
									if (camGrugeage.b != 0)
									{
										this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d, y1 + yFac * (Shape.E + camGrugeage.b + 0.001), 0, 0, 0);
									}
									switch (deb_fin)
									{

										case (char)0:
										case (char)1:
											x = 180;
											y = 360;
											break;
										default:
											x = 0;
											y = 180;
											break;
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d - camGrugeage.r, y1 + yFac * (Shape.E + camGrugeage.b + 0.001), camGrugeage.r, x, y);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.d - 2 * camGrugeage.r, y1 + yFac * (Shape.E + camGrugeage.b + 0.001), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 + yFac * (Shape.E + camGrugeage.b + 0.001), 0, 0, 0);

									if (camGrugeage.c == 0) break;
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E + camGrugeage.b + camGrugeage.c + 0.001), 0, 0, 0);
									break;
								case 18:
									// Variant 18 is four straight points built from a, b, g, d and
									// c.
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * camGrugeage.b, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.g, y1 + yFac * camGrugeage.d, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.d + camGrugeage.c), 0, 0, 0);
									break;
								case 19:
									// Variant 19 draws the same slanted cut on two opposite edges.
									// deb_fin = 3 − deb_fin maps 0↔3 and 1↔2; y1 becomes 0 for
									// paths 0 and 1 and Shape.H for 2 and 3; yFac flips. Example:
									// deb_fin 0, y1 0 and yFac 1 become 3, H and −1.
									this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) / 2 * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * ((Shape.E - camGrugeage.c) / 2), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.c + (Shape.E - camGrugeage.c) / 2), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) / 2 * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * Shape.E, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E + 1), 0, 0, 0);

									deb_fin = (char)(3 - deb_fin);

									if (deb_fin < (char)2)
										y1 = 0;
									else
										y1 = Shape.H;
									yFac *= -1;

									this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) / 2 * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * ((Shape.E - camGrugeage.c) / 2), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.c + (Shape.E - camGrugeage.c) / 2), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) / 2 * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * Shape.E, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E + 1), 0, 0, 0);
									break;
								case 20:
									// granularity is the vertical run of variant 20's slanted
									// flank before its arc: E − c + b − r − r·sin|alpha|. The
									// flank's x advances by that run times tan|alpha|.
									granularity = Shape.E - camGrugeage.c + camGrugeage.b - camGrugeage.r - camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180);

									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + camGrugeage.c * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * camGrugeage.c, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + granularity * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * (camGrugeage.c + granularity), 0, 0, 0);

									// The first arc's angles depend on alpha, so the arc meets the
									// slanted flank. For deb_fin 0 with alpha 10, it runs from 270
									// to 10 degrees.
									switch (deb_fin)
									{
										case (char)0:
											x = 270;
											y = Math.Abs(camGrugeage.alpha);
											break;
										case (char)1:
											x = 180 - Math.Abs(camGrugeage.alpha);
											y = 270;
											break;
										case (char)2:
											x = 90;
											y = 180 + Math.Abs(camGrugeage.alpha);
											break;
										default:
											x = 360 - Math.Abs(camGrugeage.alpha);
											y = 90;
											break;
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + granularity * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) - camGrugeage.r * Math.Cos(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * (Shape.E + camGrugeage.b - camGrugeage.r), camGrugeage.r, x, y);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + (Shape.E - camGrugeage.c + camGrugeage.b - camGrugeage.r - camGrugeage.r * Math.Sin(Math.Abs(camGrugeage.alpha) * Math.PI / 180)) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) - camGrugeage.r * Math.Cos(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 + yFac * (Shape.E + camGrugeage.b), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.d + camGrugeage.r, y1 + yFac * (Shape.E + camGrugeage.b), 0, 0, 0);

									switch (deb_fin)
									{
										case (char)0:
											x = 180;
											y = 270;
											break;
										case (char)1:
											x = 270;
											y = 0;
											break;
										case (char)2:
											x = 0;
											y = 90;
											break;
										default:
											x = 90;
											y = 180;
											break;
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.d + camGrugeage.r, y1 + yFac * (Shape.E + camGrugeage.b - camGrugeage.r), camGrugeage.r, x, y);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.d, y1 + yFac * (Shape.E + camGrugeage.b - camGrugeage.r), 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.d, y1 + yFac * camGrugeage.beta, 0, 0, 0);

									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.g, y1 + yFac * camGrugeage.beta, 0, 0, 0);
									switch (deb_fin)
									{
										case (char)0:
											x = 90;
											y = 180;
											break;
										case (char)1:
											x = 0;
											y = 90;
											break;
										case (char)2:
											x = 270;
											y = 0;
											break;
										default:
											x = 180;
											y = 270;
											break;
									}
									// When g is 0 the path stops at (g, depth beta). Otherwise it
									// adds a quarter arc of radius g centred at (g, depth beta+g)
									// and a final point at x 0.
									if (camGrugeage.g == 0)
										break;
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.g, y1 + yFac * (camGrugeage.beta + camGrugeage.g), camGrugeage.g, x, y);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.beta + camGrugeage.g), 0, 0, 0);
									break;
							}
						}
						break;
					case 2:
						switch (camGrugeage.sstyp)
						{
							case 1:
							case 2:
							case 3:
							case 4:
								// Type 2, variants 1 to 4. Variant 1 sets c to 0 and b to A/2 +
								// 0.001 when the category appears in GetString(65176), otherwise
								// to A + 0.001. Variants 1 and 2 set r to 0. Depth points here are
								// −yFac·(…) with no y1 added.
								if (camGrugeage.sstyp == 1)
								{
									if (ValvoNia.Base.StringManger.GetString(65176).IndexOf((char)(int)Shape.Category) != -1)
										camGrugeage.b = Shape.A / 2 + 0.001;
									else
										camGrugeage.b = Shape.A + 0.001;
									camGrugeage.c = 0;
								}
								if (camGrugeage.sstyp <= 2)
									camGrugeage.r = 0;
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, -yFac * (camGrugeage.b + camGrugeage.r), 0, 0, 0);
								if (camGrugeage.r != 0)
								{
									if (camGrugeage.sstyp == 3)
									{
										switch (deb_fin)
										{
											case (char)0:
												x = 270;
												y = 0;
												break;
											case (char)1:
												x = 180;
												y = 270;
												break;
											case (char)2:
												x = 90;
												y = 180;
												break;
											default:
												x = 0;
												y = 90;
												break;
										}
										this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, -yFac * (camGrugeage.b + camGrugeage.r), camGrugeage.r, x, y);
									}
									else
									{
										switch (deb_fin)
										{
											case (char)0:
												x = 180;
												y = 90;
												break;
											case (char)1:
												x = 90;
												y = 360;
												break;
											case (char)2:
												x = 0;
												y = 270;
												break;
											default:
												x = 270;
												y = 180;
												break;
										}
										this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, -yFac * camGrugeage.b, camGrugeage.r, x, y);
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a - camGrugeage.r, -yFac * camGrugeage.b, 0, 0, 0);
								}
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, -yFac * camGrugeage.b, 0, 0, 0);
								if (camGrugeage.c == 0)
									break;
								this.dbd(camGrugeage.niv, deb_fin, 0, -yFac * camGrugeage.b + yFac * camGrugeage.c, 0, 0, 0);
								break;
							case 5:
								// Variant 5 tilts the notch side by alpha. dec1 = (largeur −
								// b)·tan alpha is the start shift. With h2 = largeur − b − r, h3
								// reduces to r − rSin. Example: largeur 100, b 20, r 10, alpha 0
								// give dec1 = 0, rSin = 0 and h3 = 10.
								if (ValvoNia.Base.StringManger.GetString(65176).IndexOf((char)(int)Shape.Category) != -1)
									largeur = Shape.B / 2;
								else
									largeur = Shape.B;
								rCos = camGrugeage.r * Math.Cos(camGrugeage.alpha * Math.PI / 180);
								dec1 = (largeur - camGrugeage.b) * Math.Tan(camGrugeage.alpha * Math.PI / 180);
								rSin = camGrugeage.r * Math.Sin(camGrugeage.alpha * Math.PI / 180);
								h2 = largeur - camGrugeage.b - camGrugeage.r;
								dec2 = (rSin + h2) * Math.Tan(camGrugeage.alpha * Math.PI / 180);
								h3 = largeur - camGrugeage.b - rSin - h2;
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + dec1, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + dec1 - dec2, -yFac * (camGrugeage.b + h3), 0, 0, 0);
								// The arc is skipped when rCos is 0, that is when r = 0 or alpha
								// is 90°. Its angles use atan(rSin/rCos), which equals alpha for
								// alpha between −90 and 90.
								if (rCos != 0)
								{
									switch (deb_fin)
									{
										case (char)0:
											x = 270;
											y = 360 - Math.Atan(rSin / rCos) * 180 / Math.PI;
											break;
										case (char)1:
											x = Math.Atan(rSin / rCos) * 180 / Math.PI + 180;
											y = 270;
											break;
										case (char)2:
											x = 90;
											y = 180 - Math.Atan(rSin / rCos) * 180 / Math.PI;
											break;
										default:
											x = Math.Atan(rSin / rCos) * 180 / Math.PI;
											y = 90;
											break;
									}
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + dec1 - dec2 - rCos, -yFac * (camGrugeage.b + rSin + h3), camGrugeage.r, x, y);
								}
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + dec1 - dec2 - rCos, -yFac * camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, -yFac * camGrugeage.b, 0, 0, 0);
								if (camGrugeage.c == 0)
									break;
								this.dbd(camGrugeage.niv, deb_fin, 0, -yFac * camGrugeage.b + yFac * camGrugeage.c, 0, 0, 0);
								break;
							case 6:
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * camGrugeage.b, 0, 0, 0);
								break;
							case 7:
								if (ValvoNia.Base.StringManger.GetString(65176).IndexOf((char)(int)Shape.Category) != -1)
									largeur = Shape.B / 2;
								else
									largeur = Shape.B;
								// Variant 7: a rectangle of width a centred on e, reaching
								// −yFac(largeur − b). It goes to dbe with contour number 1 for
								// deb_fin 0 or 1 and 0 otherwise.
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e - camGrugeage.a / 2, y1, 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e - camGrugeage.a / 2, -yFac * (largeur - camGrugeage.b), 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e + camGrugeage.a / 2, -yFac * (largeur - camGrugeage.b), 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e + camGrugeage.a / 2, y1, 0, 0, 0);
								break;
							case 8:
								// Variant 8 adds cuts according to three category strings, tested
								// independently, so one category can match several.
								// GetString(65211) gives a band from y −b/2 to b/2 over length a
								// on both flanges. GetString(65230) and GetString(65218) give
								// b-wide cuts of length a.
								if (ValvoNia.Base.StringManger.GetString(65211).IndexOf((char)(int)Shape.Category) != -1)
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 1, 0, -Shape.B / 2, 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 1, 0, -camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, -camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 0 : 1, 0, camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, 0, Shape.B / 2, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, 0, camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, -camGrugeage.b / 2, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, 0, -camGrugeage.b / 2, 0, 0, 0);
								}

								if (ValvoNia.Base.StringManger.GetString(65230).IndexOf((char)(int)Shape.Category) != -1)
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 2, camGrugeage.a, 0, 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 2, camGrugeage.a, -camGrugeage.b, 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 2, 0, -camGrugeage.b, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, 0, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, -camGrugeage.b, 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? 0 : 1, 0, -camGrugeage.b, 0, 0, 0);
								}
								if (ValvoNia.Base.StringManger.GetString(65218).IndexOf((char)(int)Shape.Category) == -1)
									break;

								this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 2, camGrugeage.a, 0, 0, 0, 0);
								this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 2, camGrugeage.a, -camGrugeage.b, 0, 0, 0);
								this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? 3 : 2, 0, -camGrugeage.b, 0, 0, 0);
								this.dbd(Niv.AME, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, 0, 0, 0, 0);
								this.dbd(Niv.AME, camGrugeage.debfin == 'D' ? 0 : 1, camGrugeage.a, camGrugeage.b, 0, 0, 0);
								this.dbd(Niv.AME, camGrugeage.debfin == 'D' ? 0 : 1, 0, camGrugeage.b, 0, 0, 0);
								// Only this branch sets premier (debfin 'D') or dernier (any other
								// debfin).
								if (camGrugeage.debfin == 'D')
								{
									premier = true;
									break;
								}
								dernier = true;
								break;
							case 9:
								// Variant 9: a full circle of radius r centred at (e, −yFac·b).
								// The path starts on the circle's right, arcs 0 to 360 and returns
								// to the start, closing its own numbered contour.
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, -yFac * camGrugeage.b, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e, -yFac * camGrugeage.b, camGrugeage.r, 0, 360);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, -yFac * camGrugeage.b, 0, 0, 0);
								noContour++;
								break;
							case 10:
								// Variant 10 uses four contour numbers. Two are straight lines
								// across the web at e − r and e + r from 0 to Shape.H; the other
								// two are full circles of radius r at e, one on each flange at y
								// 0.
								this.dbe(Niv.AME, noContour, camGrugeage.e - camGrugeage.r, 0, 0, 0, 0);
								this.dbe(Niv.AME, noContour, camGrugeage.e - camGrugeage.r, Shape.H, 0, 0, 0);
								noContour++;
								this.dbe(Niv.AME, noContour, camGrugeage.e + camGrugeage.r, 0, 0, 0, 0);
								this.dbe(Niv.AME, noContour, camGrugeage.e + camGrugeage.r, Shape.H, 0, 0, 0);
								noContour++;
								this.dbe(Niv.AILE_SUP, noContour, camGrugeage.e + camGrugeage.r, 0, 0, 0, 0);
								this.dbe(Niv.AILE_SUP, noContour, camGrugeage.e, 0, camGrugeage.r, 0, 360);
								this.dbe(Niv.AILE_SUP, noContour, camGrugeage.e + camGrugeage.r, 0, 0, 0, 0);
								noContour++;
								this.dbe(Niv.AILE_INF, noContour, camGrugeage.e + camGrugeage.r, 0, 0, 0, 0);
								this.dbe(Niv.AILE_INF, noContour, camGrugeage.e, 0, camGrugeage.r, 0, 360);
								this.dbe(Niv.AILE_INF, noContour, camGrugeage.e + camGrugeage.r, 0, 0, 0, 0);
								noContour++;
								break;
							case 11:
								// Variant 11 is an oblong: half circles of radius r centred at e ±
								// a/2 (270 to 90 on the right, 90 to 270 on the left) joined by
								// straight sides. Its overall length is a + 2r.
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, -yFac * camGrugeage.b - camGrugeage.r, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, -yFac * camGrugeage.b, camGrugeage.r, 270, 90);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, -yFac * camGrugeage.b + camGrugeage.r, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, -yFac * camGrugeage.b + camGrugeage.r, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, -yFac * camGrugeage.b, camGrugeage.r, 90, 270);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, -yFac * camGrugeage.b - camGrugeage.r, 0, 0, 0);
								noContour++;
								break;
							case 12:
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, -yFac * (camGrugeage.b + camGrugeage.a), 0, 0, 0);
								// Variant 12: a slot of length a along y with half-circle ends.
								// The arcs run 180 to 0 and then 0 to 180 for the upper flange at
								// 'H' or the lower at 'B', and the reverse otherwise.
								if (camGrugeage.niv == Niv.AILE_SUP && camGrugeage.htbas == 'H' || camGrugeage.niv == Niv.AILE_INF && camGrugeage.htbas == 'B')
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e, -yFac * (camGrugeage.b + camGrugeage.a), camGrugeage.r, 180, 0);
								else
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e, -yFac * (camGrugeage.b + camGrugeage.a), camGrugeage.r, 0, 180);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.r, -yFac * (camGrugeage.b + camGrugeage.a), 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.r, -yFac * camGrugeage.b, 0, 0, 0);
								if (camGrugeage.niv == Niv.AILE_SUP && camGrugeage.htbas == 'H' || camGrugeage.niv == Niv.AILE_INF && camGrugeage.htbas == 'B')
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e, -yFac * camGrugeage.b, camGrugeage.r, 0, 180);
								else
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e, -yFac * camGrugeage.b, camGrugeage.r, 180, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, -yFac * camGrugeage.b, 0, 0, 0);
								noContour++;
								break;
							case 13:
								// Variant 13: a triangle with base a on y1 centred on e and its
								// tip at (e, −yFac(Shape.B − b)).
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e - camGrugeage.a / 2, y1, 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e, -yFac * (Shape.B - camGrugeage.b), 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e + camGrugeage.a / 2, y1, 0, 0, 0);
								break;
						}
						break;
					case 3:
						switch (camGrugeage.sstyp)
						{
							case 1:
								if (camGrugeage.alpha > 0)
								{
									// Type 3, variant 1: a bevel over the whole web height. A
									// positive alpha gives the H·tan alpha offset to path 3 ('D')
									// or path 1; a negative one gives it to path 0 or 2. Example:
									// H = 200 and alpha = 10 give about 35.3.
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)2, 0, camGrugeage.debfin == 'D' ? 0 : Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)3 : (char)1, Shape.H * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.debfin == 'D' ? Shape.H : 0, 0, 0, 0);
								}
								else
								{
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)2, Shape.H * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), camGrugeage.debfin == 'D' ? 0 : Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)3 : (char)1, 0, camGrugeage.debfin == 'D' ? Shape.H : 0, 0, 0, 0);
								}
								break;
							case 2:
								// Variant 2: one slanted segment with vertical extent E − c from
								// the edge.
								this.dbd(camGrugeage.niv, deb_fin, (Shape.E - camGrugeage.c) * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (Shape.E - camGrugeage.c), 0, 0, 0);
								break;
							case 3:
								if (camGrugeage.alpha > 0)
								{
									// Variant 3 applies variant 1's sign rule to both flanges over
									// Shape.B, using their coin_haut and coin_bas corners. The
									// lower flange takes the offset on the opposite path from the
									// upper one.
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)0 : (char)2, Shape.B * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_SUP) : coin_bas(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)3 : (char)1, 0, camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_SUP) : coin_haut(Niv.AILE_SUP), 0, 0, 0);

									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)0 : (char)2, 0, camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_INF) : coin_bas(Niv.AILE_INF), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)3 : (char)1, Shape.B * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_INF) : coin_haut(Niv.AILE_INF), 0, 0, 0);
								}
								else
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)0 : (char)2, 0, camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_SUP) : coin_bas(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)3 : (char)1, Shape.B * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_SUP) : coin_haut(Niv.AILE_SUP), 0, 0, 0);

									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)0 : (char)2, Shape.B * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_INF) : coin_bas(Niv.AILE_INF), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)3 : (char)1, 0, camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_INF) : coin_haut(Niv.AILE_INF), 0, 0, 0);
								}
								break;
							case 4:
								// Variant 4 combines a web bevel by alpha with flange bevels by
								// beta, each following the rules above.
								if (camGrugeage.alpha > 0)
								{
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)2, 0, camGrugeage.debfin == 'D' ? 0 : Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)3 : (char)1, Shape.H * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.debfin == 'D' ? Shape.H : 0, 0, 0, 0);
								}
								else
								{
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)2, Shape.H * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), camGrugeage.debfin == 'D' ? 0 : Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)3 : (char)1, 0, camGrugeage.debfin == 'D' ? Shape.H : 0, 0, 0, 0);
								}
								if (camGrugeage.beta > 0)
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)0 : (char)2, Shape.B * Math.Tan(camGrugeage.beta * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_SUP) : coin_bas(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)3 : (char)1, 0, camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_SUP) : coin_haut(Niv.AILE_SUP), 0, 0, 0);

									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)0 : (char)2, 0, camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_INF) : coin_bas(Niv.AILE_INF), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)3 : (char)1, Shape.B * Math.Tan(camGrugeage.beta * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_INF) : coin_haut(Niv.AILE_INF), 0, 0, 0);
								}
								else
								{
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)0 : (char)2, 0, camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_SUP) : coin_bas(Niv.AILE_SUP), 0, 0, 0);
									this.dbd(Niv.AILE_SUP, camGrugeage.debfin == 'D' ? (char)3 : (char)1, Shape.B * Math.Tan(Math.Abs(camGrugeage.beta) * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_SUP) : coin_haut(Niv.AILE_SUP), 0, 0, 0);

									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)0 : (char)2, Shape.B * Math.Tan(Math.Abs(camGrugeage.beta) * Math.PI / 180), camGrugeage.debfin == 'D' ? coin_haut(Niv.AILE_INF) : coin_bas(Niv.AILE_INF), 0, 0, 0);
									this.dbd(Niv.AILE_INF, camGrugeage.debfin == 'D' ? (char)3 : (char)1, 0, camGrugeage.debfin == 'D' ? coin_bas(Niv.AILE_INF) : coin_haut(Niv.AILE_INF), 0, 0, 0);
								}
								break;
							case 5:
								// Variant 5 fills in whichever of c, b, a, beta and alpha is zero,
								// in that order. c comes from a and alpha, and is replaced by H −
								// b/tan|beta| when b and beta are both set. Example: H 200, a 50,
								// alpha 45, others 0. Then c = 50 and b = 150·tan 0 = 0. beta = 90
								// − atan(150/0) = 90 − 90 = 0, because the division gives
								// infinity.
								if (camGrugeage.c == 0)
								{
									if (camGrugeage.a != 0 && camGrugeage.alpha != 0)
									{
										camGrugeage.c = camGrugeage.a * (1 / Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180));
									}
									if (camGrugeage.b != 0 && camGrugeage.beta != 0)
									{
										camGrugeage.c = Shape.H - camGrugeage.b * (1 / Math.Tan(Math.Abs(camGrugeage.beta) * Math.PI / 180));
									}
								}
								if (camGrugeage.b == 0)
								{
									camGrugeage.b = (Shape.H - camGrugeage.c) * Math.Tan(Math.Abs(camGrugeage.beta) * Math.PI / 180);
								}
								if (camGrugeage.a == 0)
								{
									camGrugeage.a = camGrugeage.c * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180);
								}
								if (camGrugeage.beta == 0)
								{
									camGrugeage.beta = 90 - Math.Atan((Shape.H - camGrugeage.c) / camGrugeage.b) * 180 / Math.PI;
								}
								if (camGrugeage.alpha == 0)
								{
									camGrugeage.alpha = Math.Atan(camGrugeage.a / camGrugeage.c) * 180 / Math.PI;
								}
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, 0, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.c, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)3 : (char)2, camGrugeage.b, Shape.H, 0, 0, 0);
								break;
							case 6:
								// Variant 6 puts a diagonal on contour 2 from ((H − E)tan alpha, H
								// − E) to (Length − (H − E)tan alpha, E). A non-zero alpha also
								// bevels both web ends through paths 0 to 3.
								this.dbe(camGrugeage.niv, 2, (Shape.H - Shape.E) * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.H - Shape.E, 0, 0, 0);
								this.dbe(camGrugeage.niv, 2, Shape.Length - (Shape.H - Shape.E) * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.E, 0, 0, 0);
								if (camGrugeage.alpha != 0)
								{
									this.dbd(camGrugeage.niv, (char)0, 0, 0, 0, 0, 0);
									this.dbd(camGrugeage.niv, (char)3, Shape.H * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, (char)2, 0, Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, (char)1, Shape.H * Math.Tan(camGrugeage.alpha * Math.PI / 180), 0, 0, 0, 0);
								}
								break;
							case 7:
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * camGrugeage.c, 0, 0, 0);
								break;
							case 8:
								// Variant 8: one notch on the chosen edge, then deb_fin is
								// mirrored with 3 − deb_fin and y1 is reset to 0 or H, and a
								// second notch is drawn offset by d. yFac is not flipped here, so
								// its depths use y1 − yFac·….
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a + Shape.E, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.a, y1 + yFac * camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 + yFac * camGrugeage.b, 0, 0, 0);

								if (camGrugeage.c != 0)
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 + yFac * (camGrugeage.b + camGrugeage.c), 0, 0, 0);

								if (deb_fin <= (char)3)
									deb_fin = (char)(3 - deb_fin);
								if (deb_fin < (char)2)
									y1 = 0;
								else
									y1 = Shape.H;
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.d, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.d + Shape.E, y1 - yFac * Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.d + Shape.E, y1 - yFac * camGrugeage.b, 0, 0, 0);

								if (camGrugeage.c != 0 && camGrugeage.d != 0)
								{
									this.dbd(camGrugeage.niv, deb_fin, camGrugeage.c, y1 - yFac * camGrugeage.b, 0, 0, 0);
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 - yFac * (camGrugeage.b + camGrugeage.c), 0, 0, 0);
								}

								else
									this.dbd(camGrugeage.niv, deb_fin, 0, y1 - yFac * camGrugeage.b, 0, 0, 0);
								break;
							case 9:
								this.dbd(camGrugeage.niv, deb_fin, Shape.E + Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) * (Shape.H - Shape.E), y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) * (Shape.H - Shape.E), y1 + yFac * Shape.E, 0, 0, 0);

								this.dbd(camGrugeage.niv, deb_fin, Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180) * (Shape.H - Shape.E), y1 + yFac * Shape.E, 0, 0, 0);

								// The same edge-mirroring rule as variant 8 moves the second half
								// of variant 9 to the opposite path.
								if (deb_fin <= (char)3)
									deb_fin = (char)(3 - deb_fin);
								if (deb_fin < (char)2)
									y1 = 0;
								else
									y1 = Shape.H;

								this.dbd(camGrugeage.niv, deb_fin, 0, y1, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.b, y1 - yFac * camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.b, y1 - yFac * camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.b * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 - yFac * camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, deb_fin, camGrugeage.b * Math.Tan(Math.Abs(camGrugeage.alpha) * Math.PI / 180), y1 - yFac * camGrugeage.b, 0, 0, 0);
								break;
							case 10:
								// Variant 10 puts notches on paths 0 and 2 and a diagonal on
								// contour 2 from (0, H − E) to (Length, E).
								this.dbd(camGrugeage.niv, (char)0, camGrugeage.a + camGrugeage.d, 0, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)0, camGrugeage.a + camGrugeage.d, Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)0, camGrugeage.a, Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)0, 0, Shape.H - Shape.E, 0, 0, 0);

								this.dbd(camGrugeage.niv, (char)2, camGrugeage.a + camGrugeage.d, Shape.H, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, camGrugeage.a + camGrugeage.d, Shape.H - Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, camGrugeage.a, Shape.H - Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, 0, Shape.E, 0, 0, 0);

								this.dbe(camGrugeage.niv, (char)2, 0, Shape.H - Shape.E, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, Shape.Length, Shape.E, 0, 0, 0);
								break;

							case 11:
								// Variant 11 derives a zero a or b from the other, using tan(π/2 −
								// atan2(p, q)), which equals q/p for positive p and q. The points
								// then go to all four paths and to contour 2.
								if (camGrugeage.a == 0)
								{
									camGrugeage.a = (camGrugeage.c - Shape.E) * Math.Tan(Math.PI / 2 - Math.Atan2(camGrugeage.b, Shape.H - Shape.E - camGrugeage.c));
								}
								if (camGrugeage.b == 0)
								{
									camGrugeage.b = (Shape.H - Shape.E - camGrugeage.c) * Math.Tan(Math.PI / 2 - Math.Atan2(camGrugeage.a, camGrugeage.c - Shape.E));
								}
								this.dbd(camGrugeage.niv, (char)0, camGrugeage.a, 0, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)0, camGrugeage.a, Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)0, 0, camGrugeage.c, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)0, camGrugeage.b, Shape.H - Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)1, camGrugeage.b, 0, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, camGrugeage.a, Shape.H, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, camGrugeage.a, Shape.H - Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, 0, Shape.H - camGrugeage.c, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)2, camGrugeage.b, Shape.E, 0, 0, 0);
								this.dbd(camGrugeage.niv, (char)3, camGrugeage.b, Shape.H, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, camGrugeage.b, Shape.H - Shape.E, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, Shape.Length - camGrugeage.b, Shape.E, 0, 0, 0);
								break;

							case 12:
								// Variant 12: a straight cut at x = a across the web, from y 0 to
								// Shape.H.
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, 0, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)3 : (char)2, camGrugeage.a, Shape.H, 0, 0, 0);
								break;
							case 13:
								// Variant 13: four points on contour 2 forming a band slanted by
								// alpha. When alpha is not zero it also gets variant 6's end
								// bevels.
								this.dbe(camGrugeage.niv, (char)2, camGrugeage.b * Math.Tan(camGrugeage.alpha * Math.PI / 180), camGrugeage.b, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, Shape.Length - (Shape.H - Shape.E) * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.E, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, Shape.Length - camGrugeage.b * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.H - camGrugeage.b, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, (Shape.H - Shape.E) * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.H - Shape.E, 0, 0, 0);
								if (camGrugeage.alpha != 0)
								{
									this.dbd(camGrugeage.niv, (char)0, 0, 0, 0, 0, 0);
									this.dbd(camGrugeage.niv, (char)3, Shape.H * Math.Tan(camGrugeage.alpha * Math.PI / 180), Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, (char)2, 0, Shape.H, 0, 0, 0);
									this.dbd(camGrugeage.niv, (char)1, Shape.H * Math.Tan(camGrugeage.alpha * Math.PI / 180), 0, 0, 0, 0);
								}
								break;
						}
						break;
					case 4:
						switch (camGrugeage.sstyp)
						{
							case 1:
								// Type 4, variant 1: a side notch at height t with an arc of
								// radius r centred at (a, t). The arc runs 270 to 90 at 'D' and 90
								// to 270 otherwise.
								if (camGrugeage.debfin == 'D')
								{
									x = 270;
									y = 90;
								}
								else
								{
									x = 90;
									y = 270;
								}
								// The corner (0, 0) is added first only when dba reports zero for
								// that web path, the value the contour section treats as an empty
								// path.
								if (camGrugeage.debfin == 'D' && this.dba(Niv.AME, 0) == 0 || camGrugeage.debfin == 'F' && this.dba(Niv.AME, 1) == 0)
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, 0, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.t - camGrugeage.r, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, camGrugeage.t - camGrugeage.r, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, camGrugeage.t, camGrugeage.r, x, y);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, camGrugeage.t + camGrugeage.r, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.t + camGrugeage.r, 0, 0, 0);
								break;
							case 2:
								// Variant 2: a full circle of radius r at (e, t) on its own
								// contour number.
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, camGrugeage.t, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e, camGrugeage.t, camGrugeage.r, 0, 360);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, camGrugeage.t, 0, 0, 0);
								noContour++;
								break;
							case 3:
								// Variant 3: a rectangle a by b centred at (e, t). When r is not
								// zero, each corner gets a quarter arc of radius r, and the
								// straight sides stop r short of the corners.
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2 - camGrugeage.r, camGrugeage.t - camGrugeage.b / 2, 0, 0, 0);
								if (camGrugeage.r != 0)
								{
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2 - camGrugeage.r, camGrugeage.t - camGrugeage.b / 2 + camGrugeage.r, camGrugeage.r, 0, 90);
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, camGrugeage.t - camGrugeage.b / 2 + camGrugeage.r, 0, 0, 0);
								}
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, camGrugeage.t + camGrugeage.b / 2 - camGrugeage.r, 0, 0, 0);
								if (camGrugeage.r != 0)
								{
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2 - camGrugeage.r, camGrugeage.t + camGrugeage.b / 2 - camGrugeage.r, camGrugeage.r, 270, 360);
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2 - camGrugeage.r, camGrugeage.t + camGrugeage.b / 2, 0, 0, 0);
								}
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2 + camGrugeage.r, camGrugeage.t + camGrugeage.b / 2, 0, 0, 0);
								if (camGrugeage.r != 0)
								{
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2 + camGrugeage.r, camGrugeage.t + camGrugeage.b / 2 - camGrugeage.r, camGrugeage.r, 180, 270);
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, camGrugeage.t + camGrugeage.b / 2 - camGrugeage.r, 0, 0, 0);
								}
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, camGrugeage.t - camGrugeage.b / 2 + camGrugeage.r, 0, 0, 0);
								if (camGrugeage.r != 0)
								{
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2 + camGrugeage.r, camGrugeage.t - camGrugeage.b / 2 + camGrugeage.r, camGrugeage.r, 90, 180);
									this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2 + camGrugeage.r, camGrugeage.t - camGrugeage.b / 2, 0, 0, 0);
								}
								noContour++;
								break;
							case 4:
								// Variant 4 is an oblong of overall length a + 2r centred at (e,
								// t), built like type 2 variant 11 but around t.
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, camGrugeage.t - camGrugeage.r, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, camGrugeage.t, camGrugeage.r, 270, 90);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.a / 2, camGrugeage.t + camGrugeage.r, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, camGrugeage.t + camGrugeage.r, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, camGrugeage.t, camGrugeage.r, 90, 270);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.a / 2, camGrugeage.t - camGrugeage.r, 0, 0, 0);
								noContour++;
								break;
							case 5:
								// Variant 5 builds a zigzag band on contour 2 between lo = (H −
								// b)/2 and hi = lo + b. It starts with a half step a/2 at hi, then
								// alternates slopes of length c and flats of length a. Example:
								// Length 100, H 200, b 40, a 20, c 10 give (0,120), (10,120),
								// (20,80), (40,80), (50,120), (70,120), (80,80), (100,80).
								n = k = 0;
								this.dbe(camGrugeage.niv, (char)2, 0, camGrugeage.b + (Shape.H - camGrugeage.b) / 2, 0, 0, 0);
								// n grows only by a and c. When a step reaches Shape.Length, n is
								// clamped and k is set; continue then re-tests n < Shape.Length,
								// which ends the loop.
								while (n < Shape.Length)
								{
									if (n == 0)
										n += camGrugeage.a / 2;
									else
										n += camGrugeage.a;

									y1 = camGrugeage.b + (Shape.H - camGrugeage.b) / 2;

									if (n >= Shape.Length)
									{
										n = Shape.Length;
										k = 1;
									}
									this.dbe(camGrugeage.niv, (char)2, n, y1, 0, 0, 0);

									if (k != 0)
										continue;
									n += camGrugeage.c;
									y1 = (Shape.H - camGrugeage.b) / 2;
									if (n >= Shape.Length)
									{
										// When a slope passes the end, y is interpolated along it.
										// With an overshoot of n − Length = 4, c = 10 and b = 40,
										// the slope ends at lo + 40 − 4·6 = lo + 16.
										y1 = (Shape.H - camGrugeage.b) / 2 + camGrugeage.b - camGrugeage.b / camGrugeage.c * (camGrugeage.c - (n - Shape.Length));
										n = Shape.Length;
										k = 1;
									}
									this.dbe(camGrugeage.niv, (char)2, n, y1, 0, 0, 0);

									if (k != 0)
										continue;
									n += camGrugeage.a;
									y1 = (Shape.H - camGrugeage.b) / 2;
									if (n >= Shape.Length)
									{
										n = Shape.Length;
										k = 1;
									}
									this.dbe(camGrugeage.niv, (char)2, n, y1, 0, 0, 0);

									if (k != 0)
										continue;
									n += camGrugeage.c;
									y1 = camGrugeage.b + (Shape.H - camGrugeage.b) / 2;
									if (n >= Shape.Length)
									{
										y1 = (Shape.H - camGrugeage.b) / 2 + camGrugeage.b / camGrugeage.c * (camGrugeage.c - (n - Shape.Length));
										n = Shape.Length;
										k = 1;
									}
									this.dbe(camGrugeage.niv, (char)2, n, y1, 0, 0, 0);
								}

								// The band is closed across the top edge through (Length, H) and
								// (0, H).
								this.dbe(camGrugeage.niv, (char)2, Shape.Length, Shape.H, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, 0, Shape.H, 0, 0, 0);
								break;
							case 6:
								// Variant 6: a straight line on contour 2 at height t over the
								// full length.
								this.dbe(camGrugeage.niv, (char)2, 0, camGrugeage.t, 0, 0, 0);
								this.dbe(camGrugeage.niv, (char)2, Shape.Length, camGrugeage.t, 0, 0, 0);
								break;
							case 7:
								// Variant 7: a web notch from the end edge reaching heights b and
								// b + d, using c and a along x.
								if (camGrugeage.debfin == 'D' && this.dba(Niv.AME, 0) == 0 || camGrugeage.debfin == 'F' && this.dba(Niv.AME, 1) == 0)
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, 0, 0, 0, 0);

								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.c, camGrugeage.b, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, camGrugeage.b + camGrugeage.d, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.b + camGrugeage.d, 0, 0, 0);
								break;
							case 8:
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, camGrugeage.t + camGrugeage.a, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e, camGrugeage.t + camGrugeage.a, camGrugeage.r, 180, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.r, camGrugeage.t + camGrugeage.a, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e - camGrugeage.r, camGrugeage.t, 0, 0, 0);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e, camGrugeage.t, camGrugeage.r, 0, 180);
								this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r, camGrugeage.t, 0, 0, 0);
								noContour++;
								break;
							case 9:
								// granularity and h1 are the angles, in degrees, whose sine is
								// (c/2)/d and (c/2)/r. They make the arcs of radius d and r meet
								// the straight sides at t ± c/2. Example: c = 10 and d = 10 give
								// asin(0.5) = 30°.
								granularity = Math.Asin(camGrugeage.c / 2 / camGrugeage.d) * 180 / Math.PI;
								h1 = Math.Asin(camGrugeage.c / 2 / camGrugeage.r) * 180 / Math.PI;
								if (camGrugeage.debfin == 'D')
								{
									x = granularity;
									y = 90;
								}
								else
								{
									x = 90;
									y = 180 - granularity;
								}
								if (camGrugeage.debfin == 'D' && this.dba(Niv.AME, 0) == 0 || camGrugeage.debfin == 'F' && this.dba(Niv.AME, 1) == 0)
									this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, 0, 0, 0, 0);

								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.t - camGrugeage.d, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.t, camGrugeage.d, x, y);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.d, camGrugeage.t - camGrugeage.c / 2, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a - camGrugeage.r, camGrugeage.t - camGrugeage.c / 2, 0, 0, 0);
								if (camGrugeage.debfin == 'D')
								{
									x = 180 + h1;
									y = 180 - h1;
								}
								else
								{
									x = h1;
									y = 360 - h1;
								}

								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a, camGrugeage.t, camGrugeage.r, x, y);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.a - camGrugeage.r, camGrugeage.t + camGrugeage.c / 2, 0, 0, 0);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, camGrugeage.d, camGrugeage.t + camGrugeage.c / 2, 0, 0, 0);

								if (camGrugeage.debfin == 'D')
								{
									x = 270;
									y = 360 - granularity;
								}
								else
								{
									x = 180 + granularity;
									y = 270;
								}

								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.t, camGrugeage.d, x, y);
								this.dbd(camGrugeage.niv, camGrugeage.debfin == 'D' ? (char)0 : (char)1, 0, camGrugeage.t + camGrugeage.d, 0, 0, 0);
								break;
							case 10:
								// Variant 10 places pockets every a + t along the length: a
								// seven-point closed contour near the top edge and, shifted by p3,
								// one near the bottom. p3 is clamped at 0. A pocket is placed only
								// while x + a fits within Shape.Length, and the lower one is
								// skipped when its shift passes the end.
								p1 = camGrugeage.a - camGrugeage.g - camGrugeage.d;
								p2 = (Shape.H - camGrugeage.b - camGrugeage.c - camGrugeage.r) * p1 / (camGrugeage.b - camGrugeage.c);
								p3 = camGrugeage.a - p1 - p2;
								if (p3 < 0)
									p3 = 0;

								for (x = 0; (x + camGrugeage.a <= Shape.Length); x += camGrugeage.a + camGrugeage.t)
								{
									this.dbe(camGrugeage.niv, noContour, x, Shape.H - Shape.E, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, x, Shape.H - camGrugeage.c, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, x + camGrugeage.d, Shape.H - camGrugeage.b, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, x + camGrugeage.d + camGrugeage.g, Shape.H - camGrugeage.b, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, x + camGrugeage.a, Shape.H - camGrugeage.c, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, x + camGrugeage.a, Shape.H - Shape.E, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, x, Shape.H - Shape.E, 0, 0, 0);
									noContour++;
									if (x + p3 + camGrugeage.a > Shape.Length)
										continue;
									this.dbe(camGrugeage.niv, noContour, p3 + x, Shape.E, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, p3 + x, camGrugeage.c, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, p3 + x + p1, camGrugeage.b, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, p3 + x + camGrugeage.a - camGrugeage.d, camGrugeage.b, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, p3 + x + camGrugeage.a, camGrugeage.c, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, p3 + x + camGrugeage.a, Shape.E, 0, 0, 0);
									this.dbe(camGrugeage.niv, noContour, p3 + x, Shape.E, 0, 0, 0);
									noContour++;
								}
								break;
							case 11:
								// Variant 11: a triangle like type 2 variant 13, reaching −yFac(H
								// − b).
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e - camGrugeage.a / 2, y1, 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e, -yFac * (Shape.H - camGrugeage.b), 0, 0, 0);
								this.dbe(camGrugeage.niv, Convert.ToInt32(deb_fin < (char)2), camGrugeage.e + camGrugeage.a / 2, y1, 0, 0, 0);
								break;
							case 12:
								// Variant 12: b points on a circle of radius r centred at (e, t),
								// starting at angle alpha and stepping 360/b degrees. For example,
								// b = 6 and alpha 0 give points at 0, 60, …, 300 degrees.
								if (camGrugeage.b != 0)
								{
									ax = camGrugeage.alpha * Math.PI / 180;
									for (int cp = 0; cp < camGrugeage.b; cp++)
									{
										this.dbe(camGrugeage.niv, noContour, camGrugeage.e + camGrugeage.r * Math.Cos(ax), camGrugeage.t + camGrugeage.r * Math.Sin(ax), 0, 0, 0);
										ax += 360 / camGrugeage.b * Math.PI / 180;
									}
									noContour++;
								}
								break;
						}
						break;
				}
			}
			//-------------------------

			//-------Contours----------
			Niv niveau = Niv.AME;
			// For each level from AME to REL, paths 0 and then 3 go into deb_cou and paths 1 and
			// then 2 into fin_cou. Paths 3 and 2 are read from last to first, so each pair forms
			// one run from the (x1,y1) corner to the (x2,y2) corner.
			int nbPoint;
			do
			{
				//--------Debut de contour-------
				if ((nbPoint = this.dba(niveau, 0)) == 0)
				{// contour vide
					// An empty path contributes only its corner from dasScaleComp: x1,y1 for path
					// 0 and x2,y2 for path 3.
					deb_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 0].x1, dasScaleComp[(int)niveau, 0].y1, 0d));
				}
				else
				{
					// When x1 equals x2 the end has no bevel and every point of the path is copied
					// in order. Otherwise the first point is kept only when its X lies beyond the
					// bevel corner x1, and the corner itself is stored instead.
					if (dasScaleComp[(int)niveau, 0].x1 != dasScaleComp[(int)niveau, 0].x2)
					{
						this.dbb(niveau, 0, 0, ref camCon);
						//-----------Portion linéaire accrochée à l'âme-------
						if (dasScaleComp[(int)niveau, 0].x1 < camCon.X)
						{
							deb_cou.Add(new CamContour(camCon));
						}
						else
						{
							deb_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 0].x1, dasScaleComp[(int)niveau, 0].y1, 0));
						}
						//----------------------------------------------------
						a = (dasScaleComp[(int)niveau, 0].y1 - dasScaleComp[(int)niveau, 0].y2) / (dasScaleComp[(int)niveau, 0].x1 - dasScaleComp[(int)niveau, 0].x2);
						b = dasScaleComp[(int)niveau, 0].y1 - a * dasScaleComp[(int)niveau, 0].x1;
						// Consecutive point pairs go through dbf. A negative result adds nothing,
						// a positive one adds the point (inter_x, inter_y), and zero adds camCon,
						// the later point of the pair.
						for (i = 0; i < nbPoint - 1; i++)
						{
							k = this.dbb(niveau, 0, i + 1, ref camCon);
							j = this.dbb(niveau, 0, i, ref camC1);
							int camConPosition = this.dbf(j, k);
							if (camConPosition >= 0)
							{
								if (camConPosition > 0)
								{
									deb_cou.Add(new CamContour(niveau, inter_x, inter_y, 0d));
								}
								else
								{
									if (camC1.Radius > 0)
									{
										deb_cou.Add(new CamContour(camCon));
									}
									else
									{
										if (camC1.Radius > 0)
										{
											deb_cou.Add(new CamContour(camC1));
										}
										deb_cou.Add(new CamContour(camCon));
									}
								}
							}
						}
					}
					//-----------Portion linéaire décollée de l'âme-------
					else
					{
						for (i = 0; i < nbPoint; i++)
						{
							this.dbb(niveau, 0, i, ref camCon);
							deb_cou.Add(new CamContour(camCon));
						}
					}
				}
				//--------Fin de contour-------
				if ((nbPoint = this.dba(niveau, 3)) == 0)
				{// contour vide
					// An empty path 3 closes the run at the x2,y2 corner.
					deb_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 0].x2, dasScaleComp[(int)niveau, 0].y2, 0));
				}
				else
				{
					if (dasScaleComp[(int)niveau, 0].x1 != dasScaleComp[(int)niveau, 0].x2)
					{
						a = (dasScaleComp[(int)niveau, 0].y1 - dasScaleComp[(int)niveau, 0].y2) / (dasScaleComp[(int)niveau, 0].x1 - dasScaleComp[(int)niveau, 0].x2);
						b = dasScaleComp[(int)niveau, 0].y1 - a * dasScaleComp[(int)niveau, 0].x1;
						// Path 3 is walked from its last point down to index 1. Index 0 is then
						// checked against the x2 corner in the same way path 0's first point was
						// checked against x1.
						for (i = nbPoint - 1; i > 0; i--)
						{
							k = this.dbb(niveau, 3, i - 1, ref camC1);
							j = this.dbb(niveau, 3, i, ref camCon);
							int camConPosition = this.dbf(j, k);
							if (camConPosition >= 0)
							{
								if (camConPosition > 0)
								{
									deb_cou.Add(new CamContour(niveau, inter_x, inter_y, 0d));
								}
								else
								{
									if (camCon.Radius > 0)
									{
										deb_cou.Add(new CamContour(camCon));
									}
									else
									{
										deb_cou.Add(new CamContour(camCon));
										if (camCon.Radius > 0)
										{
											deb_cou.Add(new CamContour(camC1));
										}
									}
								}
							}
						}
						//-----------Portion linéaire accrochée à l'âme-------
						this.dbb(niveau, 3, 0, ref camCon);
						if (dasScaleComp[(int)niveau, 0].x2 < camCon.X)
						{
							deb_cou.Add(new CamContour(camCon));
						}
						else
						{
							deb_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 0].x2, dasScaleComp[(int)niveau, 0].y2, 0));
						}
						//----------------------------------------------------
					}
					//-----------Portion linéaire décollée de l'âme-------
					else
					{
						for (i = nbPoint - 1; i >= 0; i--)
						{
							this.dbb(niveau, 3, i, ref camCon);
							deb_cou.Add(new CamContour(camCon));
						}
					}
				}
				//--------Debut de contour interne-------
				if ((nbPoint = this.dba(niveau, 1)) == 0)
				{// contour vide
					// An empty path 1 or 2 contributes its index-1 corner with X as stored. Points
					// read through dbb, by contrast, are negated before storing.
					fin_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 1].x1, dasScaleComp[(int)niveau, 1].y1, 0));
				}
				else
				{
					if (dasScaleComp[(int)niveau, 1].x1 != dasScaleComp[(int)niveau, 1].x2)
					{
						// The end side is stored mirrored: X of every point read from paths 1 and
						// 2 is negated before it goes into fin_cou. The test against −x1 is made
						// before that flip.
						this.dbb(niveau, 1, 0, ref camCon);
						//-----------Portion linéaire accrochée à l'âme-------
						if (-dasScaleComp[(int)niveau, 1].x1 < camCon.X)
						{
							camCon.X *= -1;
							fin_cou.Add(new CamContour(camCon));
						}
						else
						{
							fin_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 1].x1, dasScaleComp[(int)niveau, 1].y1, 0));
						}
						//----------------------------------------------------
						a = (dasScaleComp[(int)niveau, 1].y1 - dasScaleComp[(int)niveau, 1].y2) / (-dasScaleComp[(int)niveau, 1].x1 + dasScaleComp[(int)niveau, 1].x2);
						b = dasScaleComp[(int)niveau, 1].y1 + a * dasScaleComp[(int)niveau, 1].x1;
						for (i = 0; i < nbPoint - 1; i++)
						{
							k = this.dbb(niveau, 1, i + 1, ref camCon);
							j = this.dbb(niveau, 1, i, ref camC1);

							int camConPosition = this.dbf(j, k);
							if (camConPosition >= 0)
							{
								if (camConPosition > 0)
								{
									// Intersections found by dbf on the end side are negated in X
									// like the stored points.
									fin_cou.Add(new CamContour(niveau, -inter_x, inter_y, 0d));
								}
								else
								{
									if (camC1.Radius > 0)
									{
										camCon.X *= -1;
										fin_cou.Add(new CamContour(camCon));
									}
									else
									{
										if (camC1.Radius > 0)
										{
											camC1.X *= -1;
											fin_cou.Add(new CamContour(camC1));
										}
										camCon.X *= -1;
										fin_cou.Add(new CamContour(camCon));
									}
								}
							}
						}
					}
					//-----------Portion linéaire décollée de l'âme-------
					else
					{
						for (i = 0; i < nbPoint; i++)
						{
							this.dbb(niveau, 1, i, ref camCon);
							camCon.X *= -1;
							fin_cou.Add(new CamContour(camCon));
						}
					}
				}
				//--------Fin de contour interne-------
				if ((nbPoint = this.dba(niveau, 2)) == 0)
				{// contour vide
					fin_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 1].x2, dasScaleComp[(int)niveau, 1].y2, 0));
				}
				else
				{
					if (dasScaleComp[(int)niveau, 1].x1 != dasScaleComp[(int)niveau, 1].x2)
					{
						a = (dasScaleComp[(int)niveau, 1].y1 - dasScaleComp[(int)niveau, 1].y2) / (-dasScaleComp[(int)niveau, 1].x1 + dasScaleComp[(int)niveau, 1].x2);
						b = dasScaleComp[(int)niveau, 1].y1 + a * dasScaleComp[(int)niveau, 1].x1;
						for (i = nbPoint - 1; i > 0; i--)
						{
							k = this.dbb(niveau, 2, i - 1, ref camC1);
							j = this.dbb(niveau, 2, i, ref camCon);
							int camConPosition = this.dbf(j, k);
							if (camConPosition >= 0)
							{
								if (camConPosition > 0)
								{
									fin_cou.Add(new CamContour(niveau, -inter_x, inter_y, 0));
								}
								else
								{
									if (camCon.Radius > 0)
									{
										camCon.X *= -1;
										fin_cou.Add(new CamContour(camCon));
									}
									else
									{
										camCon.X *= -1;
										fin_cou.Add(new CamContour(camCon));
										if (camCon.Radius > 0)
										{
											camC1.X *= -1;
											fin_cou.Add(new CamContour(camC1));
										}
									}
								}
							}
						}
						//-----------Portion linéaire accrochée à l'âme-------
						this.dbb(niveau, 2, 0, ref camCon);
						if (-dasScaleComp[(int)niveau, 1].x2 < camCon.X)
						{
							camCon.X *= -1;
							fin_cou.Add(new CamContour(camCon));
						}
						else
						{
							fin_cou.Add(new CamContour(niveau, dasScaleComp[(int)niveau, 1].x2, dasScaleComp[(int)niveau, 1].y2, 0));
						}
						//----------------------------------------------------
					}
					//-----------Portion linéaire décollée de l'âme-------
					else
					{
						for (i = nbPoint - 1; i >= 0; i--)
						{
							this.dbb(niveau, 2, i, ref camCon);
							camCon.X *= -1;
							fin_cou.Add(new CamContour(camCon));
						}
					}
				}
				// niveau steps through the enum. The do-while runs the body at least once and
				// stops after REL.
				niveau++;
			} while (niveau <= Niv.REL);
			//-------------------------

			if (!premier)
			{
				// Unless premier is set, start offsets are measured from stored points. The first
				// and last of the dat(Niv.AME) points that dav returns give das[1].xd and
				// das[2].xd.
				nbPoint = this.dat(Niv.AME);
				if (nbPoint != 0)
				{
					this.dav(Niv.AME, 0, ref camCon);
					das[1].xd = camCon.X;
					this.dav(Niv.AME, nbPoint - 1, ref camCon);
					das[2].xd = camCon.X;
				}
				if (Shape.NbFace > 1)
				{
					nbPoint = this.dat(Niv.AILE_SUP);
					for (i = 1; i < nbPoint; i++)
					{
						this.dav(Niv.AILE_SUP, i - 1, ref camC1);
						this.dav(Niv.AILE_SUP, i, ref camCon);
						if (camCon.Y == camC1.Y) continue;
						// Looks for where an upper-flange segment crosses Y = 0. c = (X1·Y2 −
						// X2·Y1)/(Y2 − Y1), and the dot-product test (≤ 1e-8) accepts c only when
						// it lies between the two points. Example: (10,−5) and (20,5) give c = 15,
						// and the test gives −25 − 25 = −50. Segments with equal Y are skipped
						// first, which also avoids dividing by zero.
						if ((camCon.Y >= 0 && camC1.Y <= 0) || (camCon.Y <= 0 && camC1.Y >= 0))
						{
							c = -(camC1.X * camCon.Y - camCon.X * camC1.Y) / (camC1.Y - camCon.Y);
							if ((camC1.X - c) * (camCon.X - c) + camC1.Y * camCon.Y <= 1e-8)
							{
								das[0].xd = c;
								break;
							}
						}

					}
				}

				if (Shape.NbFace > 3)
				{
					nbPoint = this.dat(Niv.AILE_INF);
					for (i = 1; i < nbPoint; i++)
					{
						this.dav(Niv.AILE_INF, i - 1, ref camC1);
						this.dav(Niv.AILE_INF, i, ref camCon);
						if (camCon.Y == camC1.Y) continue;
						// The same search runs on the lower flange against Y = −Shape.B by adding
						// Shape.B to each Y.
						if ((camCon.Y + Shape.B >= 0 && camC1.Y + Shape.B <= 0) || (camCon.Y + Shape.B <= 0 && camC1.Y + Shape.B >= 0))
						{
							c = (-Shape.B * (camC1.X - camCon.X) - (camC1.X * camCon.Y - camCon.X * camC1.Y)) / (camC1.Y - camCon.Y);
							if ((camC1.X - c) * (camCon.X - c) + (camC1.Y + Shape.B) * (camCon.Y + Shape.B) <= 1e-8)
							{
								das[3].xd = c;
								break;
							}
						}

					}
				}
			}
			// Unless dernier is set, end offsets come from the points daw returns, counted by dau,
			// with Shape.Length added to each X found.
			if (!dernier)
			{
				nbPoint = this.dau(Niv.AME);
				if (nbPoint != 0)
				{
					this.daw(Niv.AME, 0, ref camCon);
					das[1].xf = camCon.X + Shape.Length;
					this.daw(Niv.AME, nbPoint - 1, ref camCon);
					das[2].xf = camCon.X + Shape.Length;
				}
				nbPoint = this.dau(Niv.AILE_SUP);
				for (i = 1; i < nbPoint; i++)
				{
					this.daw(Niv.AILE_SUP, i - 1, ref camC1);
					this.daw(Niv.AILE_SUP, i, ref camCon);
					if (camCon.Y == camC1.Y) continue;
					if ((camCon.Y >= 0 && camC1.Y <= 0) || (camCon.Y <= 0 && camC1.Y >= 0))
					{
						c = -(camC1.X * camCon.Y - camCon.X * camC1.Y) / (camC1.Y - camCon.Y);
						if ((camC1.X - c) * (camCon.X - c) + camC1.Y * camCon.Y <= 1e-8)
						{
							das[0].xf = c + Shape.Length;
							break;
						}
					}
				}
				if (Shape.NbFace > 3)
				{
					nbPoint = this.dau(Niv.AILE_INF);
					for (i = 1; i < nbPoint; i++)
					{
						this.daw(Niv.AILE_INF, i - 1, ref camC1);
						this.daw(Niv.AILE_INF, i, ref camCon);
						if (camCon.Y == camC1.Y) continue;
						if ((camCon.Y + Shape.B >= 0 && camC1.Y + Shape.B <= 0) || (camCon.Y + Shape.B <= 0 && camC1.Y + Shape.B >= 0))
						{
							c = (-Shape.B * (camC1.X - camCon.X) - (camC1.X * camCon.Y - camCon.X * camC1.Y)) / (camC1.Y - camCon.Y);
							if ((camC1.X - c) * (camCon.X - c) + (camC1.Y + Shape.B) * (camCon.Y + Shape.B) <= 1e-8)
							{
								das[3].xf = c + Shape.Length;
								break;
							}
						}
					}
				}
			}

			// With two faces, both start offsets are shifted so the smaller becomes 0, and both
			// end offsets so the larger becomes Shape.Length. Example: xd 5 and 3 become 2 and 0;
			// xf 98 and 101 become 97 and 100.
			if (Shape.NbFace == 2)
			{
				c = das[0].xd;
				if (das[1].xd < c)
					c = das[1].xd;
				das[0].xd -= c;
				das[1].xd -= c;

				c = das[0].xf;
				if (das[1].xf > c)
					c = das[1].xf;
				das[0].xf += Shape.Length - c;
				das[1].xf += Shape.Length - c;
			}

			//---------Contours-----------------
			Outline.Clear();
			Inline.Clear();

			// For each of the first Shape.NbFace levels, one closed sequence goes to dax in this
			// order: the first start point offset by xd (or xd at coin_haut); daz entries with Z =
			// 1 forward; end points offset by xf (or the two xf corners); Z = 0 entries backward.
			// The remaining start points follow backward down to index 1, so index 0 is not sent
			// twice.
			for (Niv niv = Niv.AME; (int)niv < Shape.NbFace; niv++)
			{
				int nbDebut = this.dat(niv);
				nbPoint = this.dau(niv);
				i = this.day(niv);
				if (nbDebut != 0)
				{
					this.dav(niv, 0, ref camCon);
					this.dax(niv, camCon.X + das[(int)niv].xd, camCon.Y, camCon.Radius, camCon.StartAngle, camCon.EndAngle);
				}
				else
				{
					this.dax(niv, das[(int)niv].xd, coin_haut(niv), 0d, 0d, 0d);
				}
				for (j = 0; j < i; j++)
				{
					this.daz(niv, j, ref camCon);
					if (camCon.Z == 1)
						this.dax(niv, camCon.X, camCon.Y, camCon.Radius, camCon.StartAngle, camCon.EndAngle);
				}
				if (nbPoint == 0)
				{
					this.dax(niv, das[(int)niv].xf, coin_haut(niv), 0d, 0d, 0d);
					this.dax(niv, das[(int)niv].xf, coin_bas(niv), 0d, 0d, 0d);
				}
				else
				{
					for (j = 0; j < nbPoint; j++)
					{
						this.daw(niv, j, ref camCon);
						this.dax(niv, camCon.X + das[(int)niv].xf, camCon.Y, camCon.Radius, camCon.StartAngle, camCon.EndAngle);
					}
				}
				for (j = i - 1; j >= 0; j--)
				{
					this.daz(niv, j, ref camCon);
					if (camCon.Z == 0)
						this.dax(niv, camCon.X, camCon.Y, camCon.Radius, camCon.StartAngle, camCon.EndAngle);
				}
				if (nbDebut == 0)
				{
					this.dax(niv, das[(int)niv].xd, coin_bas(niv), 0d, 0d, 0d);
				}
				else
				{
					for (j = nbDebut - 1; j > 0; j--)
					{
						this.dav(niv, j, ref camCon);
						this.dax(niv, camCon.X + das[(int)niv].xd, camCon.Y, camCon.Radius, camCon.StartAngle, camCon.EndAngle);
					}
				}
			}

			for (Niv niv = Niv.AME; niv < Niv.REL; niv++)
			{
				i = this.day(niv);
				for (j = 0; j < i; j++)
				{
					this.daz(niv, j, ref camCon);
					// Entries with Z of 2 or more are the numbered contours. cs is true when the
					// next entry has a different Z or this is the last entry, which marks where
					// each numbered contour ends for dbc. This loop covers the levels below REL
					// regardless of NbFace.
					if (camCon.Z >= 2)
					{
						if (j < i - 1)
						{
							this.daz(niv, j + 1, ref camC1);
							cs = (camC1.Z == camCon.Z) ? false : true;
						}
						else
							cs = true;
						this.dbc(niv, camCon.X, camCon.Y, camCon.Radius, camCon.StartAngle, camCon.EndAngle, cs);
					}
				}
			}
			//-------------------------
			deb_cou.Clear();
			entraxe.Clear();
			fin_cou.Clear();
			coin.Clear();
		}
    }
}
