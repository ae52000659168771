/*
 * Classifies the corners of a profile's outline into letter codes and matches those codes against
 * a table of known figures, then derives cutting, hole, gauge-line, perimeter and area figures for
 * the part. Analyse_figure copies Outline into anl, one run per face level. It then turns each run
 * into parallel str/ind buffers of corner letters and vertex indices, which are matched against
 * tab_figure through MatchesFigure and ProcessFigure. Notches then clear entries of Break.cut. The
 * other methods read the outline, inline and holes directly and return zero results for profile
 * categories they don't handle.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Newtonsoft.Json.Linq;

using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam
{
	public partial class CCam : ICamFile
	{
		public void Analyse_figure()
		{
			int i, deb, k;
			Niveau niv;
			char car;
			double[] a = new double[4];
			// Only shape categories whose character code appears in this string are analysed; any
			// other category leaves anl, Break.cut and the buffers untouched.
			if("HDMIOMD".IndexOf((char)this.Shape.Category) == - 1)
				return;

			niv = Niveau.AME;
			this.nb_anl = 0;
			// Outline points are copied one run at a time, where a run is a stretch of consecutive
			// points on the same face level.
			for(i = 0; i < Outline.Count; ) {
				deb = i;
				niv = Outline[i].niv;
				while((i < Outline.Count) && (niv == Outline[i].niv))
					i++;
				for(k = deb; k < i; k++) {
					this.anl.Capacity = this.nb_anl + 1;

					this.anl[this.nb_anl].x = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CamReel(this.Outline[k].X, false, 2));
					// AME and AME_ARRIERE points use Y as their second coordinate; every other
					// face uses Z. GetDiametre picks the gauge coordinate the same way.
					if((this.Outline[k].niv == Niveau.AME) || (this.Outline[k].niv == Niveau.AME_ARRIERE))
						this.anl[this.nb_anl].y = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CamReel(this.Outline[k].Y, false, 2));
					else
						this.anl[this.nb_anl].y = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CamReel(this.Outline[k].Z, false, 2));

					// The second coordinate is negated before corner angles are measured.
					this.anl[this.nb_anl].y = (this.anl[this.nb_anl].y * - 1);
					this.anl[this.nb_anl].niv = this.Outline[k].niv;
					this.anl[this.nb_anl].r = this.Outline[k].Radius;
					if(this.Outline[k].Radius > 0) {
						// An arc spanning more than 90 degrees is typed 'w', an arc of up to 90
						// degrees 't', and a point without radius ' '.
						if(modulo360(this.Outline[k].EndAngle - this.Outline[k].StartAngle) > 90)
							this.anl[this.nb_anl].typ = 'w'; else
							this.anl[this.nb_anl].typ = 't';
					} else
						this.anl[this.nb_anl].typ = ' ';
					this.nb_anl ++;
				}
			}
			niv = Niveau.AME;
			i = 0;
			// Each run of equal levels in anl gets its own corner string, so str and ind are
			// cleared to '\0' before the run is encoded.
			while(i < this.nb_anl) {
				deb = i;
				niv = this.anl[i].niv;
				while((i < this.nb_anl) && (niv == this.anl[i].niv))
					i++;
				for(int s = 0; s < this.str.Length; s++) {
					this.str[s] = '\0';
				}
				for(int s2 = 0; s2 < this.ind.Length; s2++) {
					this.ind[s2] = '\0';
				}
				for(k = deb; k < i; k++) {
					// The incoming segment of the first vertex and the outgoing segment of the
					// last vertex wrap around to the other end of the run, so the run is treated
					// as closed.
					if(k == deb)
						a[1] = SegmentAngle(k, (i - 1)); else
						a[1] = SegmentAngle(k, (k - 1));
					if(k == (i - 1))
						a[2] = SegmentAngle(deb, k); else
						a[2] = SegmentAngle((k + 1), k);
					// The turn at vertex k comes from the two segment angles. With a[1]=0 and
					// a[2]=270 this gives modulo360(450)=90, which is coded 'A'. A result matching
					// no test below stays '?'.
					a[0] = modulo360(180 + a[2] - a[1]);
					car = '?';
					if(a[0] == 90)
						car = 'A';
					if(a[0] == 270)
						car = 'B';
					if(a[0] == 180)
						car = 'C';
					if(a[0] == 360)
						car = 'D';
					if((a[0] > 0) && (a[0] < 90))
						car = 'E';
					if((a[0] > 90) && (a[0] < 180))
						car = 'F';
					if((a[0] > 180) && (a[0] < 270))
						car = 'G';
					if((a[0] > 270) && (a[0] < 360))
						car = 'H';
					// Arc types shift the corner letter. 'w' moves A..H to I..P, 't' moves them to
					// Q..X, and '1' or '2' moves them to lowercase, so a 90-degree corner typed
					// 'w' becomes 'I'.
					switch(this.anl[k].typ) {
						case '1':
						case '2': car = (char)((int)car + 32); break;
						case 'w': car = (char)((int)car + 8); break;
						case 't': car = (char)((int)car + 16); break;
						case 'W': car = (char)((int)car + 40); break;
						case 'T': car = (char)((int)car + 48); break;
					}

					// ind is written before str so that both take the same first free slot and
					// stay parallel: ind[n] holds the outline index of the corner coded by str[n].
					ind[Array.IndexOf(str, '\0')] = (char)k;
					str[Array.IndexOf(str, '\0')] = car;
				}

				int nb_fig = str.Length;
				bool inv = true;

				string _string = new string(this.str);
				char[] temp;
				int _position;

				while(("HDMIOMD".IndexOf((char)this.Shape.Category) != - 1) && (this.str.Length != 0) && (nb_fig > 0))
				{
					_string = new string(this.str);
					// Table entries are tried in order, and the first one found in the string that
					// MatchesFigure accepts is processed. Its letters are then dropped from temp,
					// and the matching ind entries are shifted down.
					for(k = 0; k < NB_FIGURE; k++) {
						temp = null;
						if((_position = _string.IndexOf(tab_figure[k].str)) != - 1)
							temp = _string.Substring(_position).ToCharArray();
						else
							temp = null;
						if(temp != null) {
							if(MatchesFigure(niv, k, (temp.Length - str.Length))) {
								ProcessFigure(niv, k, (temp.Length - str.Length));
								string temp2 = new string(temp);
								temp2.CopyTo(tab_figure[k].str.Length, temp, 0, (temp.Length - tab_figure[k].str.Length));

								string temp3 = new string(this.ind);
								temp3.CopyTo((temp.Length - str.Length) + tab_figure[k].str.Length, this.ind, (temp.Length - str.Length), ((temp.Length - tab_figure[k].str.Length)) + 1);

								nb_fig = str.Length;
								break;
							}
						}
					}
					// When no table entry matches, the buffers are rotated left by one corner: the
					// first letter and index move to the first free slot, which tries every
					// starting corner. After a full turn nb_fig reaches zero.
					if(k >= NB_FIGURE) {
						k = Array.IndexOf(this.str, '\0');
						this.str[k + 1] = '\0';
						this.ind[k] = this.ind[0];
						string temp2 = new string(this.ind);
						temp2.CopyTo(1, this.ind, 0, k + 1);
						this.str[k] = this.str[0];
						string temp3 = new string(this.str);
						temp3.CopyTo(1, this.str, 0, k + 1);
						nb_fig --;
					}
					// After a full unmatched rotation the string is tried once more, reversed and
					// mirrored: A and B swap, E and H swap, F and G swap, and C and D stay. The
					// same applies within the arc groups. ind is reversed in step so it stays
					// aligned. inv stops a second reversal, so the loop ends at the next full
					// turn.
					if((nb_fig == 0) && inv) {
						char[] temp2, temp3;
						int nb_car = this.str.Length;
						temp2 = new char[100];
						temp3 = new char[100];
						for(k = nb_car; k > 0; k--) {
							switch(this.str[k - 1]) {

								case 'A': temp2[nb_car - k] = 'B'; break;
								case 'B': temp2[nb_car - k] = 'A'; break;
								case 'C': temp2[nb_car - k] = 'C'; break;
								case 'D': temp2[nb_car - k] = 'D'; break;
								case 'E': temp2[nb_car - k] = 'H'; break;
								case 'F': temp2[nb_car - k] = 'G'; break;
								case 'G': temp2[nb_car - k] = 'F'; break;
								case 'H': temp2[nb_car - k] = 'E'; break;
								case 'I': temp2[nb_car - k] = 'J'; break;
								case 'J': temp2[nb_car - k] = 'I'; break;
								case 'K': temp2[nb_car - k] = 'K'; break;
								case 'L': temp2[nb_car - k] = 'L'; break;
								case 'M': temp2[nb_car - k] = 'P'; break;
								case 'N': temp2[nb_car - k] = 'O'; break;
								case 'O': temp2[nb_car - k] = 'N'; break;
								case 'P': temp2[nb_car - k] = 'M'; break;
								case 'Q': temp2[nb_car - k] = 'R'; break;
								case 'R': temp2[nb_car - k] = 'Q'; break;
								case 'S': temp2[nb_car - k] = 'S'; break;
								case 'T': temp2[nb_car - k] = 'T'; break;
								case 'U': temp2[nb_car - k] = 'X'; break;
								case 'V': temp2[nb_car - k] = 'W'; break;
								case 'W': temp2[nb_car - k] = 'V'; break;
								case 'X': temp2[nb_car - k] = 'U'; break;
								case 'a': temp2[nb_car - k] = 'b'; break;
								case 'b': temp2[nb_car - k] = 'a'; break;
								case 'c': temp2[nb_car - k] = 'c'; break;
								case 'd': temp2[nb_car - k] = 'd'; break;
								case 'e': temp2[nb_car - k] = 'h'; break;
								case 'f': temp2[nb_car - k] = 'g'; break;
								case 'g': temp2[nb_car - k] = 'f'; break;
								case 'h': temp2[nb_car - k] = 'e'; break;
							}
							temp3[nb_car - k] = this.ind[k - 1];
						}
						this.str = new char[temp2.Length];
						for(k = 0; k < temp2.Length; k++) {
							this.str[k] = temp2[k];
						}
						this.ind = new char[temp3.Length];
						for(k = 0; k < temp3.Length; k++) {
							this.ind[k] = temp3[k];
						}
						inv = false;
						nb_fig = this.str.Length;
					}
				}
			}
			// A notch cancels the end cut it touches. Row 0 of Break.cut is AME and row 1 is
			// the other faces. Column 0 is the start ('D') and column 1 is the end ('F').
			for(i = 0; i < this.Grugeage.Count; i ++) {
				if((Grugeage[i].debfin == 'D')) {
					if(Grugeage[i].niv == Niveau.AME)
						this.Break.cut[0, 0] = 0; else
						this.Break.cut[1, 0] = 0;
				}
				if((Grugeage[i].debfin == 'F')) {
					if(Grugeage[i].niv == Niveau.AME)
						this.Break.cut[0, 1] = 0; else
						this.Break.cut[1, 1] = 0;
				}
				// A type 1 notch with subtype 5 to 8 also clears the non-AME cut, at the end for
				// 'F' and otherwise at the start.
				if(Grugeage[i].typ == 1)
					if((Grugeage[i].sstyp > 4) && (Grugeage[i].sstyp < 9))
						this.Break.cut[1, Convert.ToInt32(Grugeage[i].debfin == 'F')] = 0;

				double t;
				// A type 3 notch with subtype 4 clears all four end cuts.
				if((Grugeage[i].typ == 3) && (Grugeage[i].sstyp == 4))
					this.Break.cut[0, 0] = this.Break.cut[0, 1] = this.Break.cut[1, 0] = this.Break.cut[1, 1] = t = 0;
			}
			// anl is only working storage for this analysis and is emptied before returning.
			this.anl.Clear();
			this.nb_anl = 0;
		}

		public double Surface()
		{
			// Only circular, hinge, frame and cassette profiles have a surface here; other
			// categories give 0.
			if((this.Shape.Category != Profile_Category.Circulaire) && (this.Shape.Category != Profile_Category.Charniere) && (this.Shape.Category != Profile_Category.Chambranle) && (this.Shape.Category != Profile_Category.Cassette))
				return 0;
			else
				return GetSurface(ref this.m_Outline, true);
		}
		public void GetDiametre(ref List<CamPercage> vListe, ref List<Cam_Trusquin> vTrusquin)
		{
			CamPercage Perc;
			vListe.Clear();
			for(int i = 0; i < this.Hole.Count; i ++) {
				// Holes whose Status is 0 or -1 are counted, as the inline note says; any positive
				// status is skipped.
				if((int)this.Hole[i].Status <= 0/*0 pour open & -1 pour close*/) {
					int pos = -1;
					Perc = new CamPercage();
					Perc.niv = this.Hole[i].niv;
					Perc.dia = Hole[i].Dia;
					Perc.ope = (int)this.Hole[i].Type;
					Perc.qte = 1;
					// An entry that compares equal with == to one already listed raises that
					// entry's quantity instead of adding a duplicate, so vListe holds one entry
					// per distinct hole with its count.
					for(int j = 0; j < vListe.Count; j++) {
						if(vListe[j] == Perc) {
							pos = j;
							break;
						}
					}
					if(pos >= 0)
						vListe[pos].qte ++;
					else
						vListe.Add(Perc);
					Cam_Trusquin Tru = new Cam_Trusquin();
					Tru.niv = this.Hole[i].niv;
					// The gauge line is the hole's Y on AME and AME_ARRIERE, and its Z on the
					// other faces.
					Tru.y = ((this.Hole[i].niv == Niveau.AME) || (this.Hole[i].niv == Niveau.AME_ARRIERE) ? this.Hole[i].Y : this.Hole[i].Z);
					Tru.qte = 1;
					pos = -1;
					// Gauge lines are merged the same way, one entry per level and coordinate with
					// a quantity.
					for(int j = 0; j < vTrusquin.Count; j++) {
						if(vTrusquin[j] == Tru) {
							pos = j;
							break;
						}
					}
					if(pos >= 0)
						vTrusquin[pos].qte ++;
					else
						vTrusquin.Add(Tru);
				}
			}
		}
		public void GetPerimetre(ref double _ext, ref double _int)
		{
			// Both outputs are zeroed first, so unsupported categories return with 0 for outer and
			// inner perimeter.
			_ext = _int = 0;
			switch(this.Shape.Category) {
				case Profile_Category.Circulaire: 
				case Profile_Category.Charniere: 
				case Profile_Category.Chambranle: 
				case Profile_Category.Cassette: break;
				default: return;
			}
			_ext = this.get_perimeter(ref this.m_Outline);
			_int = this.get_perimeter(ref this.m_Inline);
		}
		public double SurfaceInt()
		{
			int i;
			if((Shape.Category != Profile_Category.Circulaire) && (Shape.Category != Profile_Category.Cassette))
				return 0;
			double _sur = 0;
			List<CamContour> _Cont = new List<CamContour>();
			bool is_found = false;
			// The inline holds several contours back to back, and an End flag closes each one.
			// Every closed contour's surface is added as soon as its End is reached.
			for(i = 0; i < this.m_Inline.Count; i ++) {
				_Cont.Add(this.m_Inline[i]);
				is_found = false;
				if(this.m_Inline[i].End) {
					_sur += (GetSurface(ref _Cont, true));
					_Cont = new List<CamContour>();
					is_found = true;
				}
			}
			// is_found is true only if the last inline element had End set, so a trailing contour
			// without End is still added. An empty inline passes an empty list to GetSurface.
			if(is_found == false) {
				_sur += (GetSurface(ref _Cont, true));
			}
			// The hole surface from GetSurface_Holes is added to the inner contour total.
			_sur += (this.GetSurface_Holes());
			return _sur;
		}
	}
}
