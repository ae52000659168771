/*
 * Holds the state of one export instance: options and folders, numeric and text settings, profile
 * dimensions, per-face and per-pass tool collections, face lookup tables and marker head arrays.
 * Every value is set by a field initializer or left at its type default, because the constructor
 * does no work. Lists start empty or with fixed contents, and arrays start with fixed values, so
 * each new instance begins from the same state.
 */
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
		/// <summary>
		/// Stays null until assigned, because the constructor does not set it.
		/// </summary>
		private ExportOptions options;

		private double bgj;

		private double bgk;

		private string lettersFolder;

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

		/// <summary>
		/// The profile dimension fields below start at 0.0, so they hold no size until set.
		/// </summary>
		private double flangeThickness;

		private double webThickness;

		private double profileHeight;

		private double profileWidth;

		private double bhi;

		private double webRadius;

		private double bhk;

		private double bhl;

		/// <summary>
		/// One tool list per face, indexed 0 to 3 like the values in faceIndexes; the four lists exist from
		/// construction, so index access needs no null check.
		/// </summary>
		private List<List<Tool>> toolsByFace = new List<List<Tool>>{new List<Tool>(), new List<Tool>(), new List<Tool>(), new List<Tool>()};

		private string outputFolder;

		private double bhn;

		/// <summary>
		/// The six cut, drill and inverted-drill lists and the two slot-cope lists each start
		/// empty. They come in pass 1 and pass 2 pairs, so names for the two passes are held apart.
		/// </summary>
		private List<string> cutWebToolsPass1 = new List<string>();

		private List<string> cutWebToolsPass2 = new List<string>();

		private List<string> drillWebToolsPass1 = new List<string>();

		private List<string> invertedDrillWebToolsPass1 = new List<string>();

		private List<string> drillWebToolsPass2 = new List<string>();

		private List<string> invertedDrillWebToolsPass2 = new List<string>();

		private List<string> slotCopeToolsPass1 = new List<string>();

		private List<string> slotCopeToolsPass2 = new List<string>();

		/// <summary>
		/// Holds fourteen entries. Positions 0, 8, 9, 11 and 12 are empty strings, and the other
		/// nine are filled from ih.ffq when the instance is created.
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

		/// <summary>
		/// Three ints, all zero at construction.
		/// </summary>
		private int[] biq = new int[3];

		private double bir;

		private bool bis = true;

		private bool bim;

		private bool bio;

		private bool bip;

		private string toolLines;

		private bool bii;

		private bool bij;

		private int sawStepNumber;

		private bool toolWritten;

		private bool bje;

		private Profile currentProfile;

		private char sectionLetter;

		private double remainingLength;

		private double lastPositionX;

		private double lastSawAngle;

		private double S11;

		private double bic;

		private double bid;

		private BarNesting bie;

		private string bif;

		private int lineNumber;

		private Part part;

		private List<RotationType> rotations;

		private NestingToolingData bjg;

		private List<Tuple<PartTooling, double>> bjh;

		private List<Tuple<PartTooling, double>> bji;

		private List<Tuple<PartTooling, double>> bjj;

		private List<JalnoRa> rows = new List<JalnoRa>();

		private int bjk;

		private bool bjl;

		private double bjm;

		private double limitX;

		private PartPlane markedPlane;

		private bool head0Written;

		private bool head2Written;

		private bool head1Written;

		private bool bjs;

		/// <summary>
		/// Maps both ly and rx to 'Y', so the letter alone cannot tell those two faces apart. rz
		/// has no entry, so looking it up with the indexer throws KeyNotFoundException.
		/// </summary>
		private Dictionary<PartPlane, char> faceLetters = new Dictionary<PartPlane, char>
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
		/// Face to index into toolsByFace and facesByIndex. rz maps to 99, outside 0 to 3, so using it to index toolsByFace
		/// would throw ArgumentOutOfRangeException.
		/// </summary>
		private Dictionary<PartPlane, int> faceIndexes = new Dictionary<PartPlane, int>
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
		/// Inverse of faceIndexes for indices 0 to 3 only; 99 has no entry here.
		/// </summary>
		private Dictionary<int, PartPlane> facesByIndex = new Dictionary<int, PartPlane>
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
		/// Four entries, the last an empty string.
		/// </summary>
		private string[] biz = new string[4]
		{
			ih.ffq(2522),
			ih.ffq(2539),
			ih.ffq(2540),
			""
		};

		/// <summary>
		/// Positions 0 and 3 hold the same value.
		/// </summary>
		private string[] bja = new string[4]
		{
			ih.ffq(2545),
			ih.ffq(2555),
			ih.ffq(2127),
			ih.ffq(2545)
		};

		/// <summary>
		/// A permutation of 0 to 3 that swaps the first two positions and keeps 2 and 3 in place,
		/// for example position 0 holds 1.
		/// </summary>
		private int[] bjb = new int[4] { 1, 0, 2, 3 };

		/// <summary>
		/// Both three-slot arrays start with -1 in every slot, a value that no zero-based index
		/// takes.
		/// </summary>
		private int[] markerHeads = new int[3] { -1, -1, -1 };

		private int[] lastMarkerHeads = new int[3] { -1, -1, -1 };

		/// <summary>
		/// Does no work, so every field keeps the value given by its initializer above.
		/// </summary>
		internal ExportTDK()
		{
		}
	}
}
