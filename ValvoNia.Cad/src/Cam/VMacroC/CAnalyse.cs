/*
 * Declares only the state of CAnalyse: lists of def_anl1 entries and CamMacro objects, a CCam
 * reference, four boolean flags, and scratch strings, integers, index lists and doubles.
 */
using System.Collections.Generic;
using System.Reflection;
using ValvoNia.Cad.Cam.Blocs;
using devDept.Geometry;

namespace ValvoNia.Cad.Cam.VMacroC
{
	[Obfuscation(Feature = "controlflow", Exclude = true)]
	partial class CAnalyse
	{
		List<CAnalyse.def_anl1> anl;

		private List<CamMacro> TabMacro;

		private bool findOxyPlasmaExt;
		private bool findOxyPlasmaInt;
		private bool findMillingExt;
		private bool findMillingInt;
		private CCam Cam;

		string cat;
		int nb_anl;
		string[] str3;
		/// <summary>
		/// Each array slot holds its own integer list; the array starts null, and once created its
		/// slots stay null until each list is assigned.
		/// </summary>
		private List<int>[] ind3;
		CamMacro macro;
		CamMacro macro1;
		CamMacro macro2;
		double haut, bas;
		string str;
		List<int> ind;
		bool m_bPercage;
		int macroIndex;
	}
}
