/*
 * Converts a source notch macro, picked by its name string, into a target notch macro, copying or
 * deriving its numeric fields. Each converter first looks in Cam.Notch for an entry with a target
 * name and falls back to a new CamMacro. A chain of name comparisons then picks one branch, which
 * overwrites only some fields, so any field the branch leaves alone keeps the found entry's value.
 * ConvertToNDIF01orNMD01 ends with a cleanup pass over paired fields, which ConvertToNWIF01 lacks.
 * Neither converter adds an object to Cam.Notch.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Linq;
namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CAnalyse
	{
		/// <summary>
		/// Branches come in pairs. The first of each pair writes fields a to j and the second
		/// writes the matching fields k to t (a→k, b→l, c→m, d→n, e→o, f→p, g→q, h→r, i→s, j→t)
		/// from the same source values, and the cleanup pairs up the same way. The result can be
		/// null, a found entry or a fresh object. If no name matches, that object comes back
		/// without any branch writes.
		/// </summary>
		private CamMacro ConvertToNDIF01orNMD01(CamMacro macro)
		{
			// The lookup runs before the guards, so the early returns below hand back this entry
			// as found, which is null when Cam.Notch is null or has no entry with that name.
			CamMacro camMacro = this.Cam.Notch?.Where((CamMacro n) => n.nom == jm.fwd(77821)).FirstOrDefault();
			// Sources named by codes 73924 and 73946 are converted only when both h and g are at
			// most zero; otherwise the target entry is returned unchanged.
			if (macro.nom == jm.fwd(73924) || macro.nom == jm.fwd(73946))
			{
				if (macro.h > 0.0 || macro.g > 0.0)
				{
					return camMacro;
				}
			}
			// Likewise, codes 73936 and 73942 are converted only when both c and d are at most
			// zero.
			if (macro.nom == jm.fwd(73936) || macro.nom == jm.fwd(73942))
			{
				if (macro.c > 0.0 || macro.d > 0.0)
				{
					return camMacro;
				}
			}
			// The object is created only after the guards, so an early return can yield null, but
			// every later line has an object to write to.
			if (camMacro == null)
			{
				camMacro = new CamMacro();
			}
			string nom = macro.nom;
			if (nom == jm.fwd(73964))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.a;
				camMacro.c = macro.c;
				camMacro.g = macro.g;
				camMacro.d = macro.d;
				camMacro.b = macro.b;
				camMacro.h = macro.h;
				camMacro.f = macro.f;
				camMacro.e = macro.e;
			}
			else if (nom == jm.fwd(73954))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a;
				camMacro.m = macro.c;
				camMacro.q = macro.g;
				camMacro.n = macro.d;
				camMacro.l = macro.b;
				camMacro.r = macro.h;
				camMacro.p = macro.f;
				camMacro.t = macro.f;
				camMacro.o = macro.e;
			}
			else if (nom == jm.fwd(73924))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.e;
				camMacro.b = macro.f;
				camMacro.g = 0.0;
				camMacro.d = macro.f;
				// The guard above ensures g is at most zero here, so i is c plus a non-positive g;
				// with c = 20 and g = 0, i = 20.
				camMacro.i = macro.g + macro.c;
				camMacro.j = macro.d;
				camMacro.e = macro.a;
				camMacro.f = macro.b;
			}
			else if (nom == jm.fwd(73946))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.e;
				camMacro.l = macro.f;
				camMacro.n = macro.f;
				camMacro.s = macro.g + macro.c;
				camMacro.t = macro.d;
				camMacro.o = macro.a;
				camMacro.p = macro.b;
			}
			else if (nom == jm.fwd(73976))
			{
				camMacro.nom = jm.fwd(77740);
				// This branch uses the current shape rather than the macro. With Shape.C = 10,
				// Shape.A = 2 and macro.a = 5, a = 5 + 8 × tan 60° ≈ 5 + 13.86 = 18.86, while b
				// and d get 10 − 4 = 6.
				camMacro.a = macro.a + (this.Cam.Shape.C - this.Cam.Shape.A) * Math.Tan(Math.PI / 3.0);
				camMacro.b = this.Cam.Shape.C - 2.0 * this.Cam.Shape.A;
				camMacro.d = this.Cam.Shape.C - 2.0 * this.Cam.Shape.A;
				camMacro.c = macro.a;
				camMacro.g = macro.a;
				camMacro.h = macro.a;
				camMacro.j = macro.a;
				camMacro.f = macro.a;
				camMacro.e = macro.a;
			}
			else if (nom == jm.fwd(73982))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a + (this.Cam.Shape.C - this.Cam.Shape.A) * Math.Tan(Math.PI / 3.0);
				camMacro.l = this.Cam.Shape.C - 2.0 * this.Cam.Shape.A;
				camMacro.n = this.Cam.Shape.C - 2.0 * this.Cam.Shape.A;
				camMacro.m = macro.a;
				camMacro.q = macro.a;
				camMacro.r = macro.a;
				camMacro.t = macro.a;
				camMacro.p = macro.a;
				camMacro.o = macro.a;
			}
			else if (nom == jm.fwd(73972))
			{
				camMacro.nom = jm.fwd(77740);
				// tan 30° ≈ 0.577, so macro.a = 10 gives a ≈ 5.77 while b and d keep 10.
				camMacro.a = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.b = macro.a;
				camMacro.d = macro.a;
				camMacro.c = 0.0;
				camMacro.g = macro.b;
				camMacro.h = macro.b;
				camMacro.j = macro.c;
				camMacro.f = macro.c;
				camMacro.e = macro.c;
			}
			else if (nom == jm.fwd(73738))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.l = macro.a;
				camMacro.n = macro.a;
				camMacro.q = macro.b;
				camMacro.r = macro.b;
				camMacro.t = macro.c;
				camMacro.p = macro.c;
				camMacro.o = macro.c;
			}
			else if (nom == jm.fwd(73728))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.a;
				camMacro.b = macro.a;
				camMacro.c = macro.c;
				camMacro.d = macro.b;
				// Only the value sent to g is scaled by tan 30°; h takes d unscaled.
				camMacro.g = macro.d * Math.Tan(Math.PI / 6.0);
				camMacro.h = macro.d;
				camMacro.i = macro.f;
				camMacro.j = macro.e;
			}
			else if (nom == jm.fwd(73734))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a;
				camMacro.l = macro.a;
				camMacro.m = macro.c;
				camMacro.n = macro.b;
				camMacro.q = macro.d * Math.Tan(Math.PI / 6.0);
				camMacro.r = macro.d;
				camMacro.s = macro.f;
				camMacro.t = macro.e;
			}
			else if (nom == jm.fwd(73756))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.g = macro.c;
				camMacro.h = macro.d;
				camMacro.j = macro.b;
				camMacro.f = macro.b;
				camMacro.e = macro.a;
			}
			else if (nom == jm.fwd(73746))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.q = macro.c;
				camMacro.r = macro.d;
				camMacro.t = macro.b;
				camMacro.p = macro.b;
				camMacro.o = macro.a;
			}
			else if (nom == jm.fwd(73768))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.j = macro.d;
				camMacro.i = macro.c;
				camMacro.e = macro.a;
				camMacro.f = macro.b;
			}
			else if (nom == jm.fwd(73774))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.t = macro.d;
				camMacro.s = macro.c;
				camMacro.o = macro.a;
				camMacro.p = macro.b;
			}
			else if (nom == jm.fwd(73764))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.e = macro.a;
				camMacro.f = macro.b;
				camMacro.j = macro.b;
			}
			else if (nom == jm.fwd(73786))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.o = macro.a;
				camMacro.p = macro.b;
				camMacro.t = macro.b;
			}
			else if (nom == jm.fwd(73776))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.i = macro.a;
				camMacro.j = macro.b;
			}
			else if (nom == jm.fwd(73782))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.s = macro.a;
				camMacro.t = macro.b;
			}
			else if (nom == jm.fwd(73804))
			{
				camMacro.nom = jm.fwd(77740);
				// Single-value sources follow one pattern: e takes a scaled by tan 30° here and by
				// tan 60° in the 73816 pair, while j and f keep a unscaled.
				camMacro.e = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.j = macro.a;
				camMacro.f = macro.a;
			}
			else if (nom == jm.fwd(73794))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.o = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.t = macro.a;
				camMacro.p = macro.a;
			}
			else if (nom == jm.fwd(73816))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.e = macro.a * Math.Tan(Math.PI / 3.0);
				camMacro.j = macro.a;
				camMacro.f = macro.a;
			}
			else if (nom == jm.fwd(73822))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.o = macro.a * Math.Tan(Math.PI / 3.0);
				camMacro.t = macro.a;
				camMacro.p = macro.a;
			}
			else if (nom == jm.fwd(73812))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.e = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.j = macro.a;
				camMacro.f = macro.a;
				camMacro.h = macro.b;
				// The second source value is handled the same way: h keeps b and g gets b × tan
				// 30°, so b = 6 gives g ≈ 3.46.
				camMacro.g = macro.b * Math.Tan(Math.PI / 6.0);
			}
			else if (nom == jm.fwd(73834))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.o = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.t = macro.a;
				camMacro.p = macro.a;
				camMacro.r = macro.b;
				camMacro.q = macro.b * Math.Tan(Math.PI / 6.0);
			}
			else if (nom == jm.fwd(73824))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.a;
				camMacro.b = macro.b;
				camMacro.c = macro.c;
				camMacro.d = macro.d;
			}
			else if (nom == jm.fwd(73830))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a;
				camMacro.l = macro.b;
				camMacro.m = macro.c;
				camMacro.n = macro.d;
			}
			else if (nom == jm.fwd(73936))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.c = 0.0;
				camMacro.a = macro.a;
				camMacro.b = macro.b;
				camMacro.d = macro.b;
			}
			else if (nom == jm.fwd(73942))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.c = 0.0;
				camMacro.k = macro.a;
				camMacro.l = macro.b;
				camMacro.n = macro.b;
			}
			else if (nom == jm.fwd(73852))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.a;
				camMacro.b = macro.b;
				camMacro.d = macro.b;
			}
			else if (nom == jm.fwd(73842))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a;
				camMacro.l = macro.b;
				camMacro.n = macro.b;
			}
			else if (nom == jm.fwd(77704))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.b = macro.a;
				camMacro.d = macro.a;
			}
			else if (nom == jm.fwd(77710))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.l = macro.a;
				camMacro.n = macro.a;
			}
			else if (nom == jm.fwd(77700))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.a = macro.a * Math.Tan(Math.PI / 3.0);
				camMacro.b = macro.a;
				camMacro.d = macro.a;
			}
			else if (nom == jm.fwd(77722))
			{
				camMacro.nom = jm.fwd(77740);
				camMacro.k = macro.a * Math.Tan(Math.PI / 3.0);
				camMacro.l = macro.a;
				camMacro.n = macro.a;
			}
			else if (nom == jm.fwd(77712))
			{
				// This replaces the object found at the top with a lookup under another target
				// name (code 77812), so the first lookup's result is not used for this source.
				camMacro = this.Cam.Notch?.Where((CamMacro n) => n.nom == jm.fwd(77812)).FirstOrDefault();
				if (camMacro == null)
				{
					camMacro = new CamMacro();
				}
				// nom is set from code 77731 rather than 77740, so the cleanup below runs for this
				// result only if those two names compare equal.
				camMacro.nom = jm.fwd(77731);
				camMacro.f = macro.a;
				camMacro.g = macro.b;
				camMacro.h = macro.c;
				camMacro.i = macro.d;
				camMacro.j = macro.e;
			}
			else if (nom == jm.fwd(77718))
			{
				camMacro = this.Cam.Notch?.Where((CamMacro n) => n.nom == jm.fwd(77578)).FirstOrDefault();
				if (camMacro == null)
				{
					camMacro = new CamMacro();
				}
				camMacro.nom = jm.fwd(77731);
				camMacro.a = macro.a;
				camMacro.b = macro.b;
				camMacro.c = macro.c;
				camMacro.d = macro.d;
				camMacro.e = macro.e;
			}
			// Cleanup applies only to results carrying the 77740 name, including a found entry
			// already named so when no branch matched. A value under 0.01, zero and negatives
			// included, counts as empty.
			if (camMacro.nom == jm.fwd(77740))
			{
				// c and d are kept only as a pair: if either is empty, both become zero. For
				// example, c = 3 and d = 0.005 give c = d = 0.
				if (camMacro.d < 0.01 || camMacro.c < 0.01)
				{
					CamMacro camMacro2;
					// The chained assignment sets c to zero, then copies that zero into d.
					double d = (camMacro2 = camMacro).c = 0.0;
					camMacro2.d = d;
				}
				if (camMacro.n < 0.01 || camMacro.m < 0.01)
				{
					CamMacro camMacro3;
					double d = (camMacro3 = camMacro).m = 0.0;
					camMacro3.n = d;
				}
				// An empty j borrows f. This runs before the i/j pair check, so with f = 5, j = 0
				// and i = 0, j first becomes 5 and then both i and j are zeroed because i is still
				// empty.
				if (camMacro.f > 0.01 && camMacro.j < 0.01)
				{
					camMacro.j = camMacro.f;
				}
				if (camMacro.p > 0.01 && camMacro.t < 0.01)
				{
					camMacro.t = camMacro.p;
				}
				// s and t must both be set or both be cleared; t may already have been filled from
				// p just above.
				if ((camMacro.s > 0.01 && camMacro.t < 0.01) || (camMacro.t > 0.01 && camMacro.s < 0.01))
				{
					CamMacro camMacro4;
					double d = (camMacro4 = camMacro).s = 0.0;
					camMacro4.t = d;
				}
				// i and j follow the same both-or-neither rule as s and t, so i = 4 with j = 0
				// leaves both at zero.
				if ((camMacro.i > 0.01 && camMacro.j < 0.01) || (camMacro.j > 0.01 && camMacro.i < 0.01))
				{
					CamMacro camMacro5;
					double d = (camMacro5 = camMacro).i = 0.0;
					camMacro5.j = d;
				}
			}
			return camMacro;
		}

		/// <summary>
		/// Works on the entry found under code 77568, or a fresh one, and each matching branch
		/// stamps the 77789 name on it. A branch fills either part of the a–h group or part of the
		/// k–t group. There are no guards and no cleanup, so an unmatched source returns the found
		/// or fresh object unchanged.
		/// </summary>
		private CamMacro ConvertToNWIF01(CamMacro macro)
		{
			CamMacro camMacro = this.Cam.Notch?.Where((CamMacro n) => n.nom == jm.fwd(77568)).FirstOrDefault();
			if (camMacro == null)
			{
				camMacro = new CamMacro();
			}
			string nom = macro.nom;
			if (nom == jm.fwd(77753))
			{
				camMacro.nom = jm.fwd(77789);
				camMacro.a = macro.a;
				camMacro.b = macro.b;
				camMacro.c = macro.c;
				camMacro.d = macro.b;
				// Source fields f and g move to e, f and h, so source fields d and e are not
				// carried over in this pair.
				camMacro.e = macro.f;
				camMacro.f = macro.g;
				camMacro.h = macro.g;
			}
			else if (nom == jm.fwd(77759))
			{
				camMacro.nom = jm.fwd(77789);
				camMacro.k = macro.a;
				camMacro.l = macro.b;
				camMacro.m = macro.c;
				camMacro.n = macro.b;
				camMacro.o = macro.f;
				camMacro.p = macro.g;
				camMacro.t = macro.g;
			}
			else if (nom == jm.fwd(77749))
			{
				camMacro.nom = jm.fwd(77789);
				camMacro.o = macro.a;
				camMacro.p = macro.b;
				camMacro.k = macro.c;
				camMacro.l = macro.d;
				camMacro.n = macro.d;
			}
			else if (nom == jm.fwd(77771))
			{
				camMacro.nom = jm.fwd(77789);
				// Both source values are scaled by tan 30° into o and k and kept unscaled in p, t
				// and in l, n. For example, a = 10 gives o ≈ 5.77.
				camMacro.o = macro.a * Math.Tan(Math.PI / 6.0);
				camMacro.p = macro.a;
				camMacro.t = macro.a;
				camMacro.k = macro.b * Math.Tan(Math.PI / 6.0);
				camMacro.l = macro.b;
				camMacro.n = macro.b;
			}
			else if (nom == jm.fwd(77761))
			{
				camMacro.nom = jm.fwd(77789);
				camMacro.a = macro.a;
				camMacro.b = macro.a;
				camMacro.d = macro.a;
			}
			else if (nom == jm.fwd(77767))
			{
				camMacro.nom = jm.fwd(77789);
				camMacro.k = macro.a;
				camMacro.l = macro.a;
				camMacro.m = macro.a;
			}
			return camMacro;
		}
	}
}
