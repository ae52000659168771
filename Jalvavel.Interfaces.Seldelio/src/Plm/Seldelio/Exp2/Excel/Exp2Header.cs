/*
 * Builds the five-line header block of a spreadsheet export: the parameterless constructor creates
 * five header lines of 68 items each, and the detailed constructor chains to it before filling
 * them. The first four lines take label and value pairs in columns 0/1 and 4/5. The fifth line is
 * rebuilt as the list of column field names, with three extra columns for each percage.
 */
using System.Collections.Generic;
namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
	internal class Exp2Header : Header
	{
		private const int HEADER_LINES_COUNT = 5;

		private const int LINES_ITEMS_COUNT = 68;

		private readonly List<string> EXP2_FIELDS_NAMES = new List<string>
		{
			"A1",
			"A4",
			"A2",
			"B1",
			"B4",
			"C1",
			"D1",
			"D4",
			"E1",
			"F1",
			"G1",
			"H1",
			"A1",
			"B1",
			"B2",
			"B1",
			"B1",
			"B2",
			"B1",
			"B1",
			"B2",
			"B1",
			"B3",
			"B1",
			"B2",
			"B3",
			"B2",
			"C1",
			"C2",
			"C1",
			"C1",
			"C1",
			"C2",
			"C1",
			"C1",
			"C2",
			"C2",
			"C1",
			"C1",
			"C2"
		};

		public Exp2Header()
		{
			for (int i = 0; i < 5; i++)
			{
				base.headerLines.Add(new HeaderLine(68));
			}
		}

		public Exp2Header(string sCOM_NAM, string sDWG_NAM, string sCOM_CLI, string sASS_NAM, string sCOM_RES, string sCOM_TRT, string sCOM_PNT, int nbPercages)
			: this()
		{
			base.headerLines[0].SetValue(0, "PartImport");
			base.headerLines[0].SetValue(1, sCOM_NAM);
			base.headerLines[0].SetValue(4, "DRG_NAM | Desc");
			base.headerLines[0].SetValue(5, sDWG_NAM);
			base.headerLines[1].SetValue(0, "CLI_NAM");
			base.headerLines[1].SetValue(1, sCOM_CLI);
			base.headerLines[1].SetValue(4, "ASS_NAM | Item");
			base.headerLines[1].SetValue(5, sASS_NAM);
			base.headerLines[2].SetValue(0, "COM_RES");
			base.headerLines[2].SetValue(1, sCOM_RES);
			base.headerLines[2].SetValue(4, "COM_TRT");
			base.headerLines[2].SetValue(5, sCOM_TRT);
			base.headerLines[3].SetValue(4, "COM_PNT");
			base.headerLines[3].SetValue(5, sCOM_PNT);
			base.headerLines[4].Items.Clear();
			for (int i = 0; i < this.EXP2_FIELDS_NAMES.Count; i++)
			{
				base.headerLines[4].Items.Add(this.EXP2_FIELDS_NAMES[i]);
			}
			// Counting down while inserting at index 24 leaves the columns in ascending order:
			// with nbPercages = 2 the result from index 24 is DR1, DIA1, HLD1, DR2, DIA2, HLD2.
			// Index 24 is valid because the name list already has 40 entries. A value of zero or
			// less inserts nothing.
			for (int j = nbPercages; j > 0; j--)
			{
				base.headerLines[4].Items.Insert(24, $"PCE_HLD{j}:PCE_Marquage{j}");
				base.headerLines[4].Items.Insert(24, $"PCE_DIA{j}:PCE_Marquage{j}");
				base.headerLines[4].Items.Insert(24, $"PCE_DR{j}:PCE_Marquage{j}");
			}
		}
	}
}
