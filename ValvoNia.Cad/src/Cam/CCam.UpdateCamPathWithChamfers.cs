/*
 * Reworks a CAM part's geometry in place: it reverses closed outline shapes of a level to a
 * requested winding, shifts every feature along X, empties several feature lists, and adds
 * generated outline blocks for faces the profile category expects but the part lacks. The static
 * Orient does the real work on any contour list, and the instance overloads point it at Outline.
 * GenerateEmptyFaces loads a second CCam from this part's text, generates and chamfers its
 * contour, groups that contour by level, and appends only the levels missing here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs.Welding;
using devDept.Graphics;
using ValvoNia.Base;
using static ValvoNia.Cad.Cam.Blocs.CamFold;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam{
	public partial class CCam : ICamFile {

		#region Methodes
		public void UpdateCamPathWithChamfers() {
		}
		/// <summary>
		/// Orients the four levels one after another, each pass rebuilding Outline.
		/// </summary>
		public void OrientTrigo(bool trigo = true) {
			Orient(Niveau.AME, trigo);
			Orient(Niveau.AILE_SUP, trigo);
			Orient(Niveau.AILE_INF, trigo);
			Orient(Niveau.AME_ARRIERE, trigo);
		}
		/// <summary>
		/// Runs in two passes. The first splits elements of level niv into closed runs and saves
		/// each element's chamfer values alongside them. The second reverses each run whose winding
		/// differs from trigo. Elements of other levels come first in the rebuilt list, followed by
		/// the processed runs.
		/// </summary>
		public static void Orient(List<CamContour> contour, Niveau niv, bool trigo = true) {
			Int32 ln = 0;

			if (contour != null && contour.Count > 0) {

				List<CamContour> llasup = new();
				List<List<CamContour>> llcamTotal = new();
				List<List<System.Tuple<ContourChamfer, Double, Double, Double, Double, Object>>> lllct = new(); //chamfer,v0,v1,v2,v3
				List<CamContour> llcamtmp = new();
				List<System.Tuple<ContourChamfer, Double, Double, Double, Double, Object>> llct1 = new();   //chamfer, data

				for (Int32 i = 0; i < contour.Count; i++) {  //boucle etape 1 recupere toutes les faces
					bool lbe = contour[i].End;

					if (contour[i].niv == niv) {

						llcamtmp.Add(contour[i].Clone() as CamContour);
						llct1.Add(new System.Tuple<ContourChamfer, Double, Double, Double, Double, Object>(contour[i].Chamfer, contour[i].V0, contour[i].V1, contour[i].V2, contour[i].V3, contour[i].Metadata));

						// A run continues while this element is not flagged End and the next
						// element has the same level; otherwise it is closed and stored with its
						// chamfer tuples.
						if (!lbe && i != contour.Count - 1 && contour[(i + 1) % contour.Count].niv == contour[i].niv) {continue;}
						llcamtmp.Last().End = true;

							lllct.Add(llct1.ToList());
							llct1.Clear();
							llcamTotal.Add(llcamtmp.ToList());

							llcamtmp.Clear();
							

					}  else { 
						llasup.Add(contour[i].Clone() as CamContour); //les faces pas de la bonne orientation
					}
				}

				llcamtmp.Clear();

				if (llcamTotal != null && llcamTotal.Count > 0) {  //s'il y a plusieurs formes
					for (Int32 i = 0; i < llcamTotal.Count; i++) {   //donction oriente
						llcamtmp = llcamTotal[i];
						if (llcamtmp != null && llcamtmp.Count > 0) {
							// AILE_SUP inverts the GetTrigo test a second time, so the same trigo
							// request yields the opposite measured winding on that face.
							Boolean lb = !GetTrigo(llcamtmp);

							if (niv == Niveau.AILE_SUP) {
								lb = !lb;
							}

							if (lb != trigo) {  // retourne la face
												List<CamContour> lla = new List<CamContour>();

							// Walking backwards, element k takes the chamfer saved for element
							// k-1, because the edge end that carried it changes sides when
							// reversed. In a four-element run, k=0 reads index 3; if element 3 is
							// an arc (Radius>0), it reads index 2 instead.
							for (Int32 k = llcamtmp.Count - 1; k >= 0; k--) { //inverse le sens de la forme
								llcamtmp[k].End = false;

								llcamtmp[k].Chamfer = ContourChamfer.None;
								llcamtmp[k].V0 = 0;
								llcamtmp[k].V1 = 0;
								llcamtmp[k].V2 = 0;
								llcamtmp[k].V3 = 0;
								llcamtmp[k].Metadata = null;

								ln = k - 1;
								if (ln < 0) { // le premier
									ln = llcamtmp.Count - 1;
								}

								if (llcamtmp[ln].Radius > 0) {  //descend le chanfrein
									ln--;
								}

								// Wraps again after the arc skip, e.g. k=1, ln=0, arc found: ln=-1
								// becomes Count-1.
								if (ln < 0) { ln = llcamtmp.Count - 1; }


								if (lllct[i] != null && lllct[i].Count > 0 && lllct[i][ln] != null) {

									llcamtmp[k].Chamfer = lllct[i][ln].Item1;

									llcamtmp[k].V0 = lllct[i][ln].Item2;
									llcamtmp[k].V1 = lllct[i][ln].Item3;
									llcamtmp[k].V2 = lllct[i][ln].Item4;
									llcamtmp[k].V3 = lllct[i][ln].Item5;

									llcamtmp[k].Metadata = lllct[i][ln].Item6;
								}

								lla.Add(llcamtmp[k]); //inverse
							}

							// The last reversed element closes the shape, replacing the End flag
							// cleared in the loop.
							if (lla != null && lla.Count > 0) {
								lla[lla.Count - 1].End = true;
							}

							llasup.AddRange(lla);
						} else {  //pas de modif
							llasup.AddRange(llcamtmp);
						}
					}
					}

					// Refills the caller's list object, so references to contour see the new
					// order.
					if (llasup != null && llasup.Count > 0) {
						contour.Clear();
						contour.AddRange(llasup);
					}
				}
			}
		}
		public void Orient(Niveau niv, bool trigo = true) {
			CCam.Orient(Outline, niv, trigo);
		}
		/// <summary>
		/// Moves every feature type by the same X offset; folds shift both their start and end.
		/// </summary>
		public void TranslateCamAxisX(Double value) {
			foreach (CamContour item in Outline) {
				item.X += value;
			}
			foreach (CamContour item in Inline) {
				item.X += value;
			}
			foreach (CamHole item in Hole) {
				item.X += value;
			}
			foreach (CamPath item in Path) {
				item.X += value;
			}
			foreach (CamPath item in Scribing) {
				item.X += value;
			}
			foreach (CamPath item in Milling) {
				item.X += value;
			}
			foreach (CamFold item in Fold) {
				item.StartX += value;
				item.EndX += value;
			}
			foreach (CamMark item in Mark) {
				item.X += value;
			}
			foreach (CamToolPath item in Toolpath) {
				item.X += value;
			}


			// Macros whose name starts with the given prefix shift their a field, except the one
			// excluded name, which shifts e instead.
			foreach (CamMacro macro in Macro) {
				if (macro.nom.StartsWith(jm.fwd(65456)) &&
						macro.nom != jm.fwd(65460)
				) {
					macro.a += value;
				}
				if (macro.nom == jm.fwd(65460)) {
					macro.e += value;
				}
			}
		}
		/// <summary>
		/// Empties the scribing, guide, 3D path and weld lists.
		/// </summary>
		public void Compatibility_WinCN6() {
			Scribing.Clear();
			Guid.Clear();
			Path3D.Clear();
			Weld.Clear();
		}
		public void GenerateEmptyFaces() {
			// lb, lb2, lb4 and lb5 mark which faces the category needs (AME, AILE_SUP, AILE_INF,
			// AME_ARRIERE); lb_, lb1, lb3 and lb6 mark which of them Outline already has.
			Boolean lb = false;
			Boolean lb1 = false;
			Boolean lb2 = false;
			Boolean lb3 = false;
			Boolean lb4 = false;
			Boolean lb5 = false;
			Boolean lb6 = false;
			bool lb_ = false;

			// Categories not listed need no face, so nothing is added for them.
			switch (Shape.Category) {
			case Profile_Category.A:
			case Profile_Category.B:
			case Profile_Category.C:
			case Profile_Category.M:
			case Profile_Category.N:
			case Profile_Category.P:
			case Profile_Category.T:
				lb = true;
				lb2 = true;
				lb4 = true;
				break;
			case Profile_Category.D:
			case Profile_Category.L:
			case Profile_Category.U:
			case Profile_Category.Z:
				lb = true;
				lb2 = true;
				break;
			case Profile_Category.E:
				lb = true;
				lb2 = true;
				lb4 = true;
				lb5 = true;
				break;
			case Profile_Category.F:
			case Profile_Category.G:
			case Profile_Category.Y:
				lb = true;
				break;
			}

			for (Int32 i = 0; i < Outline.Count; i++) {
				switch (Outline[i].niv) {
				case Niveau.AME:
					lb_ = true;
					break;
				case Niveau.AILE_SUP:
					lb1 = true;
					break;
				case Niveau.AILE_INF:
					lb3 = true;
					break;
				case Niveau.AME_ARRIERE:
					lb6 = true;
					break;
				}
			}

			// The second object is built from this part's text, and contour generation and
			// chamfering run on it, not on this part.
			var loCamOut = new CCam();
			loCamOut.Lire(ToString());

			var loC = new VMacroC.CMacro();
			loC.GenereContour(loCamOut, false);

			loCamOut.UpdateCamContourWithChamfers(false);

			var lldicContourByBlock = new Dictionary<Niveau, List<CamContour>>();

			for (Int32 li = 0; li < loCamOut.Outline.Count; li++) {
				if (lldicContourByBlock.ContainsKey(loCamOut.Outline[li].niv) == false) {
					lldicContourByBlock.Add(loCamOut.Outline[li].niv, new List<CamContour>());
				}

				lldicContourByBlock[loCamOut.Outline[li].niv].Add(loCamOut.Outline[li]);
			}

			// Libere runs after the contours are collected into the dictionary's own lists.
			loCamOut.Libere();


			#region Generation du bloc selon les parametres
			// Example: a category E part whose Outline holds only AME gets the generated AILE_SUP,
			// AILE_INF and AME_ARRIERE blocks appended, where they were generated.
			if (lb == true) {
				if (lb_ == false) {
					if (lldicContourByBlock.ContainsKey(Niveau.AME) && lldicContourByBlock[Niveau.AME].Count > 0) {
						Outline.AddRange(lldicContourByBlock[Niveau.AME]);
					}
				}
			}
			if (lb2 == true) {
				if (lb1 == false) {
					if (lldicContourByBlock.ContainsKey(Niveau.AILE_SUP) && lldicContourByBlock[Niveau.AILE_SUP].Count > 0) {
						Outline.AddRange(lldicContourByBlock[Niveau.AILE_SUP]);
					}
				}
			}
			if (lb4 == true) {
				if (lb3 == false) {
					if (lldicContourByBlock.ContainsKey(Niveau.AILE_INF) && lldicContourByBlock[Niveau.AILE_INF].Count > 0) {
						Outline.AddRange(lldicContourByBlock[Niveau.AILE_INF]);
					}
				}
			}
			if (lb5 == true) {
				if (lb6 == false) {
					if (lldicContourByBlock.ContainsKey(Niveau.AME_ARRIERE) && lldicContourByBlock[Niveau.AME_ARRIERE].Count > 0) {
						Outline.AddRange(lldicContourByBlock[Niveau.AME_ARRIERE]);
					}
				}
			}


			#endregion
		}
		#endregion
	}
}
