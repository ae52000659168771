/*
 * Builds plate outlines for CAM macros: GeneratePlateContour parses each macro's numeric name and,
 * for group 2, dispatches to the matching GenerateContourN routine. The helpers below fill three
 * shared lists. un_point and un_entraxe collect reference points into coin and entraxe, while
 * un_contour appends finished segments to Cam.Outline. The compte and lire helpers count and fetch
 * entries from those lists by level. InitializeForGeneratingOutline resets the shared working
 * fields that these routines read and write.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		public void GeneratePlateContour(CCam pCam, int group, int macroIdx)
		{
			int num = 0;
			// Inline is cleared once per call; Outline and Hole are cleared per macro inside the
			// loop.
			pCam.Inline.Clear();
			// Only the first macro is processed unless it turns out to be index 34 or 35, which
			// widens the loop to every macro.
			int count = 1;
			// With no macros the loop never runs, so only Outline is emptied.
			if (pCam.Macro.Count == 0)
			{
				count = 0;
				pCam.Outline.Clear();
			}
			for (int i = 0; i < count; i++)
			{
				macro = pCam.Macro[i];
				// The name is parsed after stripping "#", so "#35" gives 35 - 1 = 34 and later
				// dispatches to GenerateContour35. A name that is not an integer throws
				// FormatException.
				num = int.Parse(macro.nom.Replace("#", "")) - 1;
				// For indices 34 and 35 earlier results are kept, so several macros can add to one
				// outline. Any other index clears Outline and Hole before generating.
				if (num == 34 || num == 35)
				{
					count = pCam.Macro.Count;
				}
				else
				{
					pCam.Outline.Clear();
					pCam.Hole.Clear();
				}
				// For any other group the macro is parsed and the lists may be cleared, but no
				// contour is generated.
				if (group == 2)
				{
					switch (num)
					{
					case 0:
						GenerateContour1(pCam);
						break;
					case 1:
						GenerateContour2(pCam);
						break;
					case 2:
						GenerateContour3(pCam);
						break;
					case 3:
						GenerateContour4(pCam);
						break;
					case 4:
						GenerateContour5(pCam);
						break;
					case 5:
						GenerateContour6(pCam);
						break;
					case 6:
						GenerateContour7(pCam);
						break;
					case 7:
						GenerateContour8(pCam);
						break;
					case 8:
						GenerateContour9(pCam);
						break;
					case 9:
						GenerateContour10(pCam);
						break;
					case 10:
						GenerateContour11(pCam);
						break;
					case 11:
						GenerateContour12(pCam);
						break;
					case 12:
						GenerateContour13(pCam);
						break;
					case 13:
						GenerateContour14(pCam);
						break;
					case 14:
						GenerateContour15(pCam);
						break;
					case 15:
						GenerateContour16(pCam);
						break;
					case 16:
						GenerateContour17(pCam);
						break;
					case 17:
						GenerateContour18(pCam);
						break;
					case 18:
						GenerateContour19(pCam);
						break;
					case 19:
						GenerateContour20(pCam);
						break;
					case 20:
						GenerateContour21(pCam);
						break;
					case 21:
						GenerateContour22(pCam);
						break;
					case 22:
						GenerateContour23(pCam);
						break;
					case 23:
						GenerateContour24(pCam);
						break;
					case 24:
						GenerateContour25(pCam);
						break;
					case 25:
						GenerateContour26(pCam);
						break;
					case 26:
						GenerateContour27(pCam);
						break;
					case 27:
						GenerateContour28(pCam);
						break;
					case 28:
						GenerateContour29(pCam);
						break;
					case 29:
						GenerateContour30(pCam);
						break;
					case 30:
						GenerateContour31(pCam);
						break;
					case 31:
						GenerateContour32(pCam);
						break;
					case 32:
						GenerateContour33(pCam);
						break;
					case 33:
						GenerateContour34(pCam);
						break;
					case 34:
						GenerateContour35(pCam);
						break;
					case 35:
						GenerateContour36(pCam);
						break;
					case 36:
						GenerateContour37(pCam);
						break;
					}
				}
			}
		}

		private void InitializeForGeneratingOutline()
		{
			// Resets every shared working field before an outline is traced. num_entr starts at 2;
			// every other counter, coordinate and angle starts at zero or null.
			bInteraction0 = false;
			bInteraction1 = false;
			bInteraction2 = false;
			bInteraction3 = false;
			bIntersectionAmeArriere = false;
			num_entr = 2;
			x1 = 0.0;
			x2 = 0.0;
			xcoupe = 0.0;
			elt = null;
			prec = null;
			niv = 0;
			edge = 0;
			x = 0.0;
			y = 0.0;
			xc = 0.0;
			yc = 0.0;
			sgn = 0;
			ad = 0.0;
			aa = 0.0;
			ang = 0.0;
			a1 = 0.0;
			a2 = 0.0;
			a3 = 0.0;
			b1 = 0.0;
			b2 = 0.0;
			b3 = 0.0;
			dim = 0.0;
			nb = 0;
		}

		private string initialise_categorie(CCam Cam)
		{
			// Maps the profile category's integer value to a fixed code string. Unlisted
			// categories yield an empty string.
			Profile_Category category = Cam.Shape.Category;
			string text;
			switch ((int)category)
			{
			case 49:
				text = "AQXEHPWE";
				break;
			case 55:
			case 56:
				text = "FQABOTYQ";
				break;
			case 65:
			case 78:
			case 84:
				text = "FQAJFSYT";
				break;
			case 66:
			case 67:
				text = "FQADRAUH";
				break;
			case 68:
			case 76:
				text = "FQADQCRF";
				break;
			case 69:
				text = "FQAHTSMV";
				break;
			case 70:
			case 71:
				text = "FQAFXWIY";
				break;
			case 73:
				text = "FQAHHMAL";
				break;
			case 77:
				text = "FQAFZCLG";
				break;
			case 80:
				// Category 80 chooses between two codes depending on whether Shape.B equals
				// Shape.C.
				if (Cam.Shape.B == Cam.Shape.C)
				{
					text = "FQADRAUH";
				}
				else
				{
					text = "JCZENRY";
				}
				break;
			case 85:
			case 90:
				text = "XREYTECF";
				break;
			case 89:
				text = "APQNPMFS";
				break;
			default:
				text = "";
				break;
			}
			return text;
		}

		private double coin_haut(CCam Cam, Niveau niveau)
		{
			// Levels not listed keep origin 0. AME and AME_ARRIERE use origins 1 and 3 here and
			// the reverse in coin_bas.
			int origine = 0;
			switch (niveau)
			{
			case Niveau.AME:
				origine = 1;
				break;
			case Niveau.AILE_SUP:
				origine = 7;
				break;
			case Niveau.AILE_INF:
				origine = 6;
				break;
			case Niveau.AME_ARRIERE:
				origine = 3;
				break;
			}
			// Offsets are zero, so the result is the raw reference coordinate of the chosen
			// origin.
			return Cam.yz_ref((Origine)origine, Cam.Shape.Reference, 0.0, 0.0, niveau);
		}

		private double coin_bas(CCam Cam, Niveau niveau)
		{
			int origine = 0;
			switch (niveau)
			{
			case Niveau.AME:
				origine = 3;
				break;
			case Niveau.AILE_SUP:
				origine = 4;
				break;
			case Niveau.AILE_INF:
				origine = 9;
				break;
			case Niveau.AME_ARRIERE:
				origine = 1;
				break;
			}
			return Cam.yz_ref((Origine)origine, Cam.Shape.Reference, 0.0, 0.0, niveau);
		}

		private void un_point(Niveau niveau, int num, double x, double y, double r = 0.0, double d = 0.0, double f = 0.0, ContourChamfer usi = ContourChamfer.None, double v0 = 0.0, double v1 = 0.0, double v2 = 0.0, double v3 = 0.0)
		{
			// Points on the level whose enum value is zero have y mirrored before storage;
			// un_entraxe does the same.
			if (niveau == 0)
			{
				y *= -1.0;
			}
			coin.Add(new CamContour(niveau, x, y, num, r, d, f, false, usi, v0, v1, v2, v3));
		}

		private void un_entraxe(Niveau niveau, int haut, double x, double y, double r = 0.0, double d = 0.0, double f = 0.0, ContourChamfer usi = ContourChamfer.None, double v0 = 0.0, double v1 = 0.0, double v2 = 0.0, double v3 = 0.0)
		{
			if (niveau == 0)
			{
				y *= -1.0;
			}
			entraxe.Add(new CamContour(niveau, x, y, haut, r, d, f, false, usi, v0, v1, v2, v3));
		}

		private int compte_coin(Niveau niveau, short num)
		{
			int result = 0;
			for (int i = 0; i < coin.Count; i++)
			{
				// Z is truncated to int before the comparison.
				if (coin[i].niv == niveau && (int)coin[i].Z == num)
				{
					result++;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the list index of the num-th (zero-based) entry matching both level and number.
		/// If there is no match it returns coin.Count, and elt then holds a clone of the last
		/// entry, or is unchanged when the list is empty.
		/// </summary>
		private int lire_coin(Niveau niveau, short numcoin, int num, ref CamContour elt)
		{
			int found = 0;
			int i = 0;
			while (i < coin.Count)
			{
				elt = coin[i].Clone() as CamContour;
				if (coin[i].niv == niveau && coin[i].Z == numcoin)
				{
					// The post-increment compares before counting: with num = 1 and matches at
					// indices 2 and 5, the loop breaks at 5.
					if (found++ == num)
					{
						break;
					}
				}
				i++;
			}
			return i;
		}

		private int compte_entr(Niveau niveau)
		{
			int result = 0;
			for (int i = 0; i < entraxe.Count; i++)
			{
				if (entraxe[i].niv == niveau)
				{
					result++;
				}
			}
			return result;
		}

		/// <summary>
		/// Works like lire_coin but filters on level alone, returning entraxe.Count when fewer than
		/// num + 1 entries match.
		/// </summary>
		private int lire_entraxe(Niveau niveau, int num, ref CamContour elt)
		{
			int found = 0;
			int i = 0;
			while (i < entraxe.Count)
			{
				elt = entraxe[i].Clone() as CamContour;
				if (entraxe[i].niv == niveau)
				{
					if (found++ == num)
					{
						break;
					}
				}
				i++;
			}
			return i;
		}

		private void un_contour(CCam Cam, Niveau niveau, double x, double y, double r = 0.0, double d = 0.0, double f = 0.0, bool fin = false, ContourChamfer usi = ContourChamfer.None, double v0 = 0.0, double v1 = 0.0, double v2 = 0.0, double v3 = 0.0)
		{
			double num2 = 0.0;
			switch (niveau)
			{
			// For both flange levels the y value is passed in the fourth constructor slot and y
			// itself becomes zero.
			case Niveau.AILE_SUP:
			case Niveau.AILE_INF:
				num2 = y;
				y = 0.0;
				break;
			}
			// Each chamfer type keeps only some values: Type1 keeps v0, Type2 v1, Type3 v0 and v2,
			// Type4 v1 and v2, Type5 v0, v1 and v3. Unlisted types keep all four.
			switch (usi)
			{
			case ContourChamfer.None:
				v0 = 0.0;
				v1 = 0.0;
				v2 = 0.0;
				v3 = 0.0;
				break;
			case ContourChamfer.Type1:
				v1 = 0.0;
				v2 = 0.0;
				v3 = 0.0;
				break;
			case ContourChamfer.Type2:
				v0 = 0.0;
				v2 = 0.0;
				v3 = 0.0;
				break;
			case ContourChamfer.Type3:
				v1 = 0.0;
				v3 = 0.0;
				break;
			case ContourChamfer.Type4:
				v0 = 0.0;
				v3 = 0.0;
				break;
			case ContourChamfer.Type5:
				v2 = 0.0;
				break;
			}
			Cam.Outline.Add(new CamContour(niveau, x, y, num2, r, d, f, fin, usi, v0, v1, v2, v3));
		}
	}
}
