/*
 * Gathers geometry helpers that a CMacro uses when building a CCam. intersection_coupe intersects
 * a segment between two coin points with the line y = a·x + b, storing the point in inter_x and
 * inter_y. compte_deb, compte_fin, lire_deb and lire_fin count and fetch deb_cou and fin_cou
 * entries by level. un_inline appends points to Cam.Inline, and RetourneJarret compares the
 * AILE_SUP and AILE_INF outlines, may call SymX, then drops AILE_INF. LeadCutTest splits a point
 * list into closed groups and turns each group into CamPath entries in Cam.Path.
 */
#pragma warning disable 1591

namespace ValvoNia.Cad.Cam.VMacroC
{
	using System;
	using System.Collections.Generic;

	#region ProgramCompilateur
	internal partial class CMacro
	{
		/// <summary>
		/// Returns -1 for a vertical segment or one whose slope a_p equals a, otherwise 1 if
		/// inter_x lies between the two X values (inclusive, either order) and 0 if not. Example:
		/// points (0,0) and (4,4) with a=0, b=2 give a_p=1, valx=0, inter_x=2, inter_y=2, so it
		/// returns 1.
		/// </summary>
		private int intersection_coupe(int seg1,int seg2)
		{
			double valx=0;
			ValvoNia.Cad.Cam.Blocs.CamContour elt1;
			ValvoNia.Cad.Cam.Blocs.CamContour elt2;
			double a_p;
			bool dedans;

			elt1 =coin[seg1];
			elt2 =coin[seg2];
			if(elt1.X  == elt2.X )
				return -1 ;
			// The X check above rules out a division by zero here.
			a_p=(elt1.Y -elt2.Y )/(elt1.X -elt2.X );
			if(a_p ==a)
				return -1 ;
			valx=elt1.Y -a_p *elt1.X ;
			inter_x=(b-valx)/(a_p-a);
			inter_y=a*inter_x +b;

			// The three branches together make dedans true exactly when inter_x is between elt1.X
			// and elt2.X, whichever is larger.
			if (elt2.X >= inter_x && elt1.X <= inter_x)
				dedans = true;
			else if (elt1.X >= inter_x)
				dedans = elt2.X <= inter_x;
			else
				dedans = false;

			return Convert.ToInt32(dedans);
		}

		/// <summary>
		/// Counts deb_cou entries at the given level; returns 0 for an empty list.
		/// </summary>
		private int compte_deb (Niveau niveau)
		{
			int n=0,nb=0;
			while (nb < deb_cou.Count)
			{
				if (deb_cou[nb].niv == niveau)
					n++;
				nb++;
			}
			return n;
		}

		private int compte_fin (Niveau niveau)
		{
			int n=0,nb=0;
			while (nb < fin_cou.Count)
			{
				if (fin_cou[nb].niv == niveau)
					n++;
				nb++;
			}
			return n;
		}
		
		/// <summary>
		/// Returns the deb_cou index of the num-th (zero-based) entry at the level, with elt set to
		/// a clone of that entry. With no such entry it returns deb_cou.Count, and elt holds a
		/// clone of the last entry, or is left unchanged if the list is empty.
		/// </summary>
		private int lire_deb (Niveau niveau, int num, ref ValvoNia.Cad.Cam.Blocs.CamContour elt)
		{
			int n=0,nb=0;
			while (nb < deb_cou.Count)
			{
				// elt is cloned for every visited entry, not just matches, so it only means the
				// hit when the return value is below Count.
				elt=deb_cou[nb].Clone() as ValvoNia.Cad.Cam.Blocs.CamContour;
				if (deb_cou[nb].niv == niveau)
				{
					if (n++ == num)
						return nb;
				}
				nb++;
			}
			return nb;
		}

		/// <summary>
		/// Same lookup as lire_deb, over fin_cou.
		/// </summary>
		private int lire_fin (Niveau niveau, int num, ref ValvoNia.Cad.Cam.Blocs.CamContour elt)
		{
			int n=0,nb=0;
			while (nb < fin_cou.Count)
			{
				elt=fin_cou[nb].Clone() as ValvoNia.Cad.Cam.Blocs.CamContour;
				if (fin_cou[nb].niv == niveau)
				{
					if (n++ == num)
						return nb;
				}
				nb++;
			}
			return nb;
		}

		/// <summary>
		/// For flange levels the incoming y is stored as Z and Y is set to 0. Web levels keep x and
		/// y with Z = 0.
		/// </summary>
		private void un_inline(CCam Cam, Niveau niveau, double x, double y, double r = 0, double d = 0, double f = 0, bool fin = false, ValvoNia.Cad.Cam.Blocs.ContourChamfer usi = ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, double v0 = 0, double v1 = 0, double v2 = 0, double v3 = 0)
		{
			double z=0;

			switch (niveau)
			{
				case Niveau.AILE_SUP:
				case Niveau.AILE_INF:
					z = y;
					y = 0;
					goto default;

				case Niveau.AME:
				case Niveau.AME_ARRIERE:
				default:
					Cam.Inline.Add (new ValvoNia.Cad.Cam.Blocs.CamContour (niveau, x, y, z, r, d, f, fin));
					// The chamfer and V0..V3 are set on the element just added, which is always
					// the last one in Inline.
					Cam.Inline[Cam.Inline.Count - 1].Chamfer = usi;
					Cam.Inline[Cam.Inline.Count - 1].V0 = v0;
					Cam.Inline[Cam.Inline.Count - 1].V1 = v1;
					Cam.Inline[Cam.Inline.Count - 1].V2 = v2;
					Cam.Inline[Cam.Inline.Count - 1].V3 = v3;
					return;
			}
		}

		/// <summary>
		/// Returns true only when SymX was applied. Returns false early, leaving Outline untouched,
		/// when there are AILE_SUP points but no AILE_INF points.
		/// </summary>
		private bool RetourneJarret (CCam cam)
		{
			bool cood;
			List<ValvoNia.Cad.Cam.Blocs.CamContour> elt_ldown = new List<ValvoNia.Cad.Cam.Blocs.CamContour> ();
			List<ValvoNia.Cad.Cam.Blocs.CamContour> elt_lup = new List<ValvoNia.Cad.Cam.Blocs.CamContour> ();
			bool fait = false;
			double up_xmax=0, up_xmin=0;
			double up_ymax=0, up_ymin=0;
			double down_xmax=0, down_xmin=0;
			double down_ymax=0, down_ymin=0;
			double largeur_ligne, largeur_contour;
			double hauteur_ligne, hauteur_contour;
			int nb = 0, m = 0;

			while (nb < cam.Outline.Count)
			{
				switch (cam.Outline[nb].niv)
				{
					case Niveau.AILE_SUP:
						elt_lup.Add (cam.Outline[nb]);
						break;
	
					case Niveau.AILE_INF:
						elt_ldown.Add (cam.Outline[nb]);
						break;
				}
				nb++;
			}
			if (elt_lup.Count > 0)
			{
				if (elt_ldown.Count == 0)
					return false;
			}
			cood = true;
			if (elt_lup.Count > 0 && elt_ldown.Count > 0)
			{
				// Builds the X and Z bounding box of the AILE_SUP points, seeding from the first
				// point so no sentinel values are needed.
				while (m < elt_lup.Count)
				{
					if (m != 0)
					{
						if (elt_lup[m].X < up_xmin)
							up_xmin = elt_lup[m].X;
						if (elt_lup[m].X > up_xmax)
							up_xmax = elt_lup[m].X;
						if (elt_lup[m].Z < up_ymin)
							up_ymin = elt_lup[m].Z;
						if (elt_lup[m].Z > up_ymax)
							up_ymax = elt_lup[m].Z;
					}
					else
					{
						up_xmin = up_xmax = elt_lup[m].X;
						up_ymin = up_ymax = elt_lup[m].Z;
					}
					m++;
				}
				largeur_ligne = Math.Abs(up_xmax - up_xmin);
				hauteur_ligne = Math.Abs(up_ymax - up_ymin);

				nb = 0;
				while (nb < elt_ldown.Count)
				{
					if (nb != 0)
					{
						if (elt_ldown[nb].X < down_xmin)
							down_xmin = elt_ldown[nb].X;
						if (elt_ldown[nb].X > down_xmax)
							down_xmax = elt_ldown[nb].X;
						if (elt_ldown[nb].Z < down_ymin)
							down_ymin = elt_ldown[nb].Z;
						if (elt_ldown[nb].Z > down_ymax)
							down_ymax = elt_ldown[nb].Z;
					}
					else
					{
						down_xmin = down_xmax = elt_ldown[nb].X;
						down_ymin = down_ymax = elt_ldown[nb].Z;
					}
					nb++;
				}
				largeur_contour = Math.Abs(down_xmax - down_xmin);
				hauteur_contour = Math.Abs(down_ymax - down_ymin);

				// Widths within 1 unit count as equal and the heights decide. Example: up width
				// 100 and down width 100.5 differ by 0.5, so a taller AILE_SUP box clears cood.
				// Otherwise a wider AILE_SUP box clears it.
				if (Math.Abs(largeur_ligne - largeur_contour) < 1)
				{
					if (hauteur_ligne > hauteur_contour)
						cood = false;
				}
				else
				{
					if (largeur_ligne>largeur_contour)
						cood = false;
				}
			}
			if (cood == false)
			{
				fait = true;
				SymX(cam, VMacro.hOriginal);
			}
			// AILE_INF entries are removed after the possible SymX. nb-- offsets the following
			// nb++, so the element shifted into the freed slot is still checked.
			nb = 0;
			while (nb < cam.Outline.Count)
			{
				if (cam.Outline[nb].niv == Niveau.AILE_INF)
				{
					cam.Outline.RemoveAt(nb);
					nb--;
				}
				nb++;
			}
			return fait;
		}
	
		/// <summary>
		/// Splits ptLine into groups. A group ends at an End flag, at the last point, or where the
		/// next point (wrapping to the first) has another level. Each group is closed by repeating
		/// its first point, then emitted as CamPath points, with extra points for arcs.
		/// </summary>
		private void LeadCutTest(CCam Cam, List<ValvoNia.Cad.Cam.Blocs.CamContour> ptLine, List<ValvoNia.Cad.Cam.Blocs.CamContour> ptCam, bool inlines = false)
		{
			ValvoNia.Cad.Cam.Blocs.CamPath lcut;
			double Col=0;
			ValvoNia.Cad.Cam.Blocs.CamContour elt12, elt22;
			List<ValvoNia.Cad.Cam.Blocs.CamContour> elt = new List<ValvoNia.Cad.Cam.Blocs.CamContour> ();
			ValvoNia.Cad.Cam.Blocs.CamContour elt1;
			ValvoNia.Cad.Cam.Blocs.CamContour elt2;
			double G;
			int i;

			bool att=true;
			int nb;
			for (nb = 0; nb < ptLine.Count; nb++)
			{
				elt12 = new ValvoNia.Cad.Cam.Blocs.CamContour (ptLine[nb % ptLine.Count]);
				elt22 = new ValvoNia.Cad.Cam.Blocs.CamContour (ptLine[(nb + 1) % ptLine.Count]);
				if (elt12.niv == Niveau.AME_ARRIERE)
				{
					// AME_ARRIERE points are kept only when categ is "B" or "C". A skipped point
					// also skips the group-end check below.
					if (categ != "B" && categ != "C")
						continue;
				}
				elt.Add (new ValvoNia.Cad.Cam.Blocs.CamContour(elt12));
				if ((elt12.End == true) || (nb == ptLine.Count - 1) || (elt22.niv != elt12.niv))
				{
					elt12.End = false;
					// att is the negation of GetTrigo for the current group and only chooses which
					// of two constants is added to Chamfer.
					att = !GetTrigo (Cam, elt);
					if (elt.Count > 0)
					{
						elt[elt.Count - 1].End = false;
						elt12 = new ValvoNia.Cad.Cam.Blocs.CamContour(elt[0]);
						elt12.End = true;
						elt.Add (new ValvoNia.Cad.Cam.Blocs.CamContour(elt12));
					}
					for (i = 0; i < elt.Count; i++)
					{
						elt12 = new ValvoNia.Cad.Cam.Blocs.CamContour(elt[i]);
						// The first element and near-zero-radius elements become plain points.
						// They carry Col, the signed radius left by the preceding arc element,
						// which is then reset.
						if (Math.Abs(elt12.Radius) < 0.01 || i == 0)
						{
							lcut = new ValvoNia.Cad.Cam.Blocs.CamPath
							{
								niv = elt12.niv,
								X = elt12.X,
								Y = elt12.Y,
								Z = elt12.Z,
								Radius = Col,
								End = elt12.End,
								Probe = ValvoNia.Cad.Cam.Blocs.PathProbe.Bas,
							};
							if (ValvoNia.Base.Param.Leadcut == ValvoNia.Base.Enums.Leadcut.FermerPasIncrementNumBloc)
							{
								lcut.Chamfer = (ValvoNia.Cad.Cam.Blocs.PathChamfer)elt12.Chamfer;
								lcut.V0 = elt12.V0;
								lcut.V1 = elt12.V1;
								lcut.V2 = elt12.V2;
								lcut.V3 = elt12.V3;
								if (inlines == false)
								{
									// With inlines set, the two offsets are swapped for the same
									// att value.
									if (att == false)
										lcut.Chamfer = lcut.Chamfer + 65536;
									else
										lcut.Chamfer = lcut.Chamfer + 98304;
								}
								else
								{
									if (att == false)
										lcut.Chamfer = lcut.Chamfer + 98304;
									else
										lcut.Chamfer = lcut.Chamfer + 65536;
								}
							}
							Cam.Path.Add(new ValvoNia.Cad.Cam.Blocs.CamPath(lcut));
							Col = 0.0;
						}
						else
						{
							G = 1;
							// Both angles are brought into the 0 to 360 range before the sweep is
							// measured.
							while (elt12.StartAngle > 360.0)
								elt12.StartAngle -= 360.0;
							while (elt12.StartAngle < 0.0)
								elt12.StartAngle += 360.0;
							while (elt12.EndAngle > 360.0)
								elt12.EndAngle -= 360.0;
							while (elt12.EndAngle < 0.0)
								elt12.EndAngle += 360.0;
							elt1 = new ValvoNia.Cad.Cam.Blocs.CamContour(elt[i - 1]);
							elt2 = new ValvoNia.Cad.Cam.Blocs.CamContour(elt[(i + 1) % elt.Count]);
							// G comes from the previous, current and next elements; the next index
							// wraps to 0 at the end of the group.
							G = GetSignedRadius(
							 (ValvoNia.Cad.Cam.Blocs.CamContour)elt1.Clone(), 
							 (ValvoNia.Cad.Cam.Blocs.CamContour)elt12.Clone(), 
							 (ValvoNia.Cad.Cam.Blocs.CamContour)elt2.Clone());
							Col = Math.Abs(elt12.Radius) * G;
							Cam.ReadHead("FL0408, BL0408");
							// A wrap-around arc is unrolled. Example: start 350 and end 10 become
							// end 370, a 20 degree sweep, so no extra point is added. Start 10 and
							// end 270 sweep 260 degrees and add one.
							if (elt12.StartAngle >= elt12.EndAngle)
								elt12.EndAngle += 360.0;
							if ((elt12.EndAngle - elt12.StartAngle) > 180.1)
							{
								lcut = new ValvoNia.Cad.Cam.Blocs.CamPath();
								if (categ == "A" && elt12.niv == Niveau.AME_ARRIERE)
									lcut.niv = Niveau.AME;
								else
									lcut.niv = elt12.niv;
								// The extra point is offset by |Col| from the element's
								// coordinates, in the direction StartAngle + 180 degrees. Col is
								// not reset here, so the following plain point also carries it.
								lcut.X = elt12.X + Math.Abs(Col) * Math.Cos((elt12.StartAngle + 180.0) * Math.PI / 180.0);
								if (elt12.niv == Niveau.AME || elt12.niv == Niveau.AME_ARRIERE)
								{
									lcut.Y = elt12.Y + Math.Abs(Col) * Math.Sin((elt12.StartAngle + 180.0) * Math.PI / 180.0);
									lcut.Z = elt12.Z;
								}
								else
								{
									lcut.Y = elt12.Y;
									// On flanges the offset goes into Z instead of Y, with the
									// opposite sign for AILE_SUP.
									if (elt12.niv == Niveau.AILE_SUP)
										lcut.Z = elt12.Z - Math.Abs(Col) * Math.Sin((elt12.StartAngle + 180.0) * Math.PI / 180.0);
									else
										lcut.Z = elt12.Z + Math.Abs(Col) * Math.Sin((elt12.StartAngle + 180.0) * Math.PI / 180.0);
								}
								lcut.Radius = Col;
								lcut.End = elt12.End;
								if (ValvoNia.Base.Param.Leadcut == ValvoNia.Base.Enums.Leadcut.FermerPasIncrementNumBloc)
								{
									lcut.Chamfer = (ValvoNia.Cad.Cam.Blocs.PathChamfer)elt12.Chamfer;
									lcut.V0 = elt12.V0;
									lcut.V1 = elt12.V1;
									lcut.V2 = elt12.V2;
									lcut.V3 = elt12.V3;
									lcut.Probe = ValvoNia.Cad.Cam.Blocs.PathProbe.Bas;
									if (inlines == false)
									{
										if (att == false)
											lcut.Chamfer = lcut.Chamfer + 65536;
										else
											lcut.Chamfer = lcut.Chamfer + 98304;
									}
									else
									{
										if (att == false)
											lcut.Chamfer = lcut.Chamfer + 98304;
										else
											lcut.Chamfer = lcut.Chamfer + 65536;
									}
								}
								Cam.Path.Add(new ValvoNia.Cad.Cam.Blocs.CamPath(lcut));
							}
						}
					}
					// Clearing elt starts the next group empty.
					elt.Clear();
				}
			}
		}
	}
	#endregion

}

#pragma warning restore 1591
