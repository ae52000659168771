using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Interfaces.Plm.Common;
using Jalvavel.Interfaces.Plm.Velsato.Export;
using ZalneBex;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	internal partial class ExportTDK
	{
		private ExportOptions bgi;

		private double bgj;

		private double bgk;

		private string bgl;

		private double bgm;

		private string bgn;

		private double bgo;

		private double bgp;

		private double bgq;

		private double bgr;

		private string bgs;

		private string bgt;

		private string bgu;

		private string bgv;

		private string bgw;

		private double bgx;

		private int bgy;

		private bool bgz;

		private double bha;

		private double bhb;

		private double bhc;

		private double bhd;

		private double bhe;

		private double bhf;

		private double bhg;

		private double bhh;

		private double bhi;

		private double bhj;

		private double bhk;

		private double bhl;

		/// <summary>
		/// One tool list per face, indexed 0 to 3 like the values in bix; the four lists exist from
		/// construction, so index access needs no null check.
		/// </summary>
		private List<List<Tool>> bht = new List<List<Tool>>{new List<Tool>(), new List<Tool>(), new List<Tool>(), new List<Tool>()};

		private string bhm;

		private double bhn;

		private List<string> bhu = new List<string>();

		private List<string> bhv = new List<string>();

		private List<string> bhw = new List<string>();

		private List<string> bhx = new List<string>();

		private List<string> bhy = new List<string>();

		private List<string> bhz = new List<string>();

		private List<string> bia = new List<string>();

		private List<string> bib = new List<string>();

		/// <summary>
		/// Indexed by a numeric code; entries holding an empty string give that code no text.
		/// </summary>
		private List<string> big = new List<string>
		{
			"",
			ih.ffq(5725),
			ih.ffq(5651),
			ih.ffq(5673),
			ih.ffq(5693),
			ih.ffq(5860),
			ih.ffq(5779),
			ih.ffq(2387),
			"",
			"",
			ih.ffq(2321),
			"",
			"",
			ih.ffq(2342)
		};

		private bool bin = true;

		private int[] biq = new int[3];

		private double bir;

		private bool bis = true;

		private bool bim;

		private bool bio;

		private bool bip;

		private string biu;

		private bool bii;

		private bool bij;

		private int bik;

		private bool bil;

		private bool bje;

		private Profile bho;

		private char bhp;

		private double bhq;

		private double bhr;

		private double bhs;

		private double S11;

		private double bic;

		private double bid;

		private BarNesting bie;

		private string bif;

		private int bih;

		private Part biv;

		private List<RotationType> bjf;

		private NestingToolingData bjg;

		private List<Tuple<PartTooling, double>> bjh;

		private List<Tuple<PartTooling, double>> bji;

		private List<Tuple<PartTooling, double>> bjj;

		private List<JalnoRa> bit = new List<JalnoRa>();

		private int bjk;

		private bool bjl;

		private double bjm;

		private double bjn;

		private PartPlane bjo;

		private bool bjp;

		private bool bjq;

		private bool bjr;

		private bool bjs;

		/// <summary>
		/// Maps each side face to its output letter. Both ly and rx map to 'Y', so the letter alone
		/// does not identify the face; rz has no entry, so an indexer lookup with rz throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<PartPlane, char> biw = new Dictionary<PartPlane, char>
		{
			{
				PartPlane.ly,
				'Y'
			},
			{
				PartPlane.lx,
				'W'
			},
			{
				PartPlane.ry,
				'Z'
			},
			{
				PartPlane.rx,
				'Y'
			}
		};

		/// <summary>
		/// Face to index into bht and biy. rz maps to 99, outside 0 to 3, so using it to index bht
		/// would throw ArgumentOutOfRangeException.
		/// </summary>
		private Dictionary<PartPlane, int> bix = new Dictionary<PartPlane, int>
		{
			{
				PartPlane.ly,
				0
			},
			{
				PartPlane.lx,
				1
			},
			{
				PartPlane.ry,
				2
			},
			{
				PartPlane.rx,
				3
			},
			{
				PartPlane.rz,
				99
			}
		};

		/// <summary>
		/// Inverse of bix for indices 0 to 3 only; 99 has no entry here.
		/// </summary>
		private Dictionary<int, PartPlane> biy = new Dictionary<int, PartPlane>
		{
			{
				0,
				PartPlane.ly
			},
			{
				1,
				PartPlane.lx
			},
			{
				2,
				PartPlane.ry
			},
			{
				3,
				PartPlane.rx
			}
		};

		/// <summary>
		/// Four entries, one per face index 0 to 3; the last one is empty.
		/// </summary>
		private string[] biz = new string[4]
		{
			ih.ffq(2522),
			ih.ffq(2539),
			ih.ffq(2540),
			""
		};

		/// <summary>
		/// The first and last entries use the same text.
		/// </summary>
		private string[] bja = new string[4]
		{
			ih.ffq(2545),
			ih.ffq(2555),
			ih.ffq(2127),
			ih.ffq(2545)
		};

		/// <summary>
		/// A permutation of 0 to 3 that swaps the first two indices: 0 gives 1, 1 gives 0, 2 and 3
		/// stay.
		/// </summary>
		private int[] bjb = new int[4] { 1, 0, 2, 3 };

		/// <summary>
		/// Every slot starts at -1.
		/// </summary>
		private int[] bjc = new int[3] { -1, -1, -1 };

		private int[] bjd = new int[3] { -1, -1, -1 };

		internal ExportTDK()
		{
		}
	}
}
