/*
 * Converts the parts of a temporary CAM file into text .ept files in the export folder. Run checks
 * the license, opens the CAM file and, for each piece entity, writes header values, shape
 * dimensions, outer and inner contours, holes, marks and scribing paths through addLine into the
 * shared StringBuilder sb. Depending on GroupByPart, the buffer is flushed per piece into a file
 * named from its material and part list number, or once at the end into a single numbered default
 * file. The other members show, replace, serialize and deserialize the ExportOptions, with the
 * dialog gated by the feature license.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Fnc;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using Jalvavel.Processes.Api.Model;
using System.Text;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Export
{
	[LinkObjectInfo((int)Common.LinkObjectInfoId.TecnoMetal)]
	public class Export : IProjectExport
	{
		/// <summary>
		/// Passed to the options form so the dialog can open without allowing edits; set only
		/// through SetReadOnly.
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// License feature looked up once in the constructor; CheckLicense reads its validity on
		/// every call.
		/// </summary>
		private FeatureInfo featureInfo;

		private ExportOptions options;
		public bool HasOptions => true;
		public string Name => "ExcellonExport";

		public Export()
		{
			// Options start at their defaults until SetOptions or DeserializeOptions replaces
			// them.
			featureInfo = Manager.CompleteFeatureInfoList[Features.TMETALExport];
			options = new ExportOptions();
		}

		/// <summary>
		/// Export folder copied from Run; every output path is built under it.
		/// </summary>
		private string s;


		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			// The license is checked before any file is touched, so an unlicensed call leaves the
			// export folder unchanged.
			if (!CheckLicense())
			{
				throw new ProtectException((string)null);
			}
			// The CAM data is always read from this fixed temporary file, which must already
			// exist.
			string text = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
			if (!File.Exists(text))
			{
				throw new FileNotFoundException();
			}
			s = exportFolderPath;
			CCam cCam = null;
			// Material and part list number of the current piece; they are kept outside the header
			// block because they also name the per-piece output file.
			string m = null;
			string n = null;
			try
			{
				cCam = new CCam(text);
				cCam.Encoder = null;
				int i = cCam.Compte_Entites();
				int j = 0;
				int k = 0;
				exportThreading.ReportProgress(k);
				cCam.Compte_Entites(CamEntitee.CAM_PIECE);
				List<string> filesPath = new List<string>();
				cCam.SetPos(0);
				cCam.Open();
				// The default name is only used when GroupByPart is true. The first free numbered
				// name is picked up front, e.g. if 00000_NoName_1.ept and _2.ept exist the output
				// goes to _3.ept.
				string appo = Path.Combine(s, $"00000_NoName");
				int contation = 1;
				var pathfiles = string.Format("{0}_{1}.ept", appo, contation);
				while (File.Exists(pathfiles))
				{
					contation++;
					pathfiles = string.Format("{0}_{1}.ept", appo, contation);
				}
				// sb must exist before the first addLine call, since addLine appends to it.
				sb = new StringBuilder();

				while (cCam.LitNextEntite())
				{
					// Cancellation is checked once per entity, so a pending cancel stops at the
					// next entity boundary.
					if (exportThreading.CancellationPending != false) { throw new UserCanceledOperationException(); }

					exportThreading.ReportProgress(k);
					// Each part of the CAM file is read as one CAM_PIECE entity (its header, contours, holes, marks).
					if (cCam.type == CamEntitee.CAM_PIECE)
					{
						addLine("{0}", options.HeaderText);

						m = cCam.ReadHead("Matiere");
						n = cCam.ReadHead("PartListNumber");
						addLine(";H,NOM,MATIERE,UA,B1,B2,ANGLE,UB,C,A1,A2,A3,A4,A5,A6");

						addLine("{0}", m);
						addLine("{0}", cCam.ReadHead("DeroulePath"));
						addLine(";R,23,Dessin,30,31,32,33,34,35,36,37,38,39,40,41,42");
						addLine("\n;   NOM    MATIERE    UNITE ASSEMBLAGE");
						addLine("{0}", cCam.ReadHead("DerouleRepere"));
						addLine("{0}", cCam.ReadHead("DerouleProfileSchemePath"));
						addLine("{0}", cCam.ReadHead("ImagePDFPath"));
						addLine("{0}", cCam.ReadHead("ROPersonnalisePDF"));
						addLine("{0}", cCam.ReadHead("HeadField10"));
						addLine("0940,8,,,,\"\",@,@,@");
						addLine(";MANUTENTION, non gerre  si 0940-CLIENT=\"\", fonction TallalorRuleCallLogisticGestion()");
						addLine("{0}", cCam.ReadHead("HeadField13"));
						addLine("{0}", cCam.ReadHead("HeadField14"));
						addLine(";0940,colonne 23, 0 si aucune action sur package");
						addLine("{0}", cCam.ReadHead("HeadField16"));
						addLine("{0}", cCam.ReadHead("HeadField17"));
						addLine("{0}", cCam.ReadHead("HeadField18"));
						addLine("{0}", n);
						addLine("{0}", cCam.ReadHead("HeadField20"));
						addLine("{0}", cCam.ReadHead("HeadField21"));
						addLine("{0}", cCam.ReadHead("HeadField22"));
						addLine(";0940,colonne 23, 1 si traitement des tags clients");
						addLine("{0}", cCam.ReadHead("HeadField24"));

						addLine("+0000,ProfileHeight:1,ProfileFinalLength:2,ProfileFinalWidth:3,ProfileMaterial:4,NomClient:5,NomProjet:6,Work:,B2:,Angle:,U:,C:,A1:,A2:,A3:,A4:,A5:,A6:");
						addLine("{0}", cCam.ReadHead("HeadField26"));
						addLine("{0}", cCam.ReadHead("HeadField27"));
						addLine("{0}", cCam.ReadHead("HeadField28"));
						addLine("{0}", cCam.ReadHead("HeadField29"));
						addLine("{0}", cCam.ReadHead("HeadField30"));
						addLine("{0}", cCam.ReadHead("HeadField31"));
						addLine(";ProfileOpenLeft   ProfileOpenRight);");
						addLine("");
						addLine("");
						addLine("");
						addLine("{0}", cCam.ReadHead("HeadField36"));
						addLine("{0}", cCam.ReadHead("HeadField37"));
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						// The category and the integer reference of the shape are written before
						// the dimension lines, whose layout depends on that category.
						addLine("{0},{1}", cCam.Shape.Category, Convert.ToInt32(cCam.Shape.Reference).ToString());
						// Each case picks which shape dimensions fill the six numeric slots:
						// PROFIL_TOLE writes zeros, the square frames repeat H for both sides, and
						// other categories use B or E as shown.
						switch (cCam.Shape.Category)
						{
							case Profile_Category.PROFIL_TOLE:
								addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}", 0, 0, 0, 0, 0, 0);
								break;
							case Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE:
							case Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION1:
							case Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION29_RD:
								addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}", cCam.Shape.H, cCam.Shape.B, cCam.Shape.C, cCam.Shape.A, 0, cCam.Shape.R);
								break;
							case Profile_Category.PROFIL_SQUARE_FRAME_IN_TUBE:
							case Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION1_29:
								addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}", cCam.Shape.H, cCam.Shape.H, cCam.Shape.C, cCam.Shape.A, 0, cCam.Shape.R);
								break;
							case Profile_Category.PROFIL_TOLE_DRAPEAU1_0:
								addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}", cCam.Shape.H, cCam.Shape.E, cCam.Shape.C, cCam.Shape.A, cCam.Shape.B, cCam.Shape.R);
								break;
							default:
								addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}", cCam.Shape.H, cCam.Shape.B, cCam.Shape.C, cCam.Shape.A, cCam.Shape.E, cCam.Shape.R);
								break;
						}
						// For these categories the second dimension line uses H and A instead of
						// H1 and A1; every other category uses the suffixed values.
						if (cCam.Shape.Category == Profile_Category.PROFIL_TOLE_TOP1_43 || cCam.Shape.Category == Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE || cCam.Shape.Category == Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION1 || cCam.Shape.Category == Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION1_29 || cCam.Shape.Category == Profile_Category.PROFIL_SQUARE_FRAME_IN_TUBE || cCam.Shape.Category == Profile_Category.PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION29_RD)
						{
							addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5},{6}", cCam.Shape.H, cCam.Shape.B1, cCam.Shape.C1, cCam.Shape.A, cCam.Shape.E1, cCam.Shape.R1, cCam.Shape.R2);
						}
						else
						{
							addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5},{6}", cCam.Shape.H1, cCam.Shape.B1, cCam.Shape.C1, cCam.Shape.A1, cCam.Shape.E1, cCam.Shape.R1, cCam.Shape.R2);
						}
						// Thickness is only written for PROFIL_TOLE; all other categories write 0
						// in that slot.
						if (cCam.Shape.Category == Profile_Category.PROFIL_TOLE)
						{
							addLine(";ProfileOpenLeft:0035,ProfileOpenRight:{0},ProfileCount:{1},ProfileDevelopedSurface:{2}", cCam.Shape.Length, cCam.Shape.Width, cCam.Shape.Thickness);
						}
						else
						{
							addLine(";ProfileOpenLeft:0035,ProfileOpenRight:{0},ProfileCount:{1},ProfileDevelopedSurface:{2}", cCam.Shape.Length, cCam.Shape.Width, 0);
						}
						addLine("$EXTERNAL_OUTLINE_SECTION");
						// I1 tracks the last layer level written; -1 means none yet, so the first
						// item emits markers from layer 1 up to its own level.
						Int32 I1 = -1;
						string line = string.Empty;
						string str;
						foreach (var item in cCam.Outline)
						{
							// A change of level first repeats the first point of the previous
							// group, closing that contour, then emits a marker for every level
							// skipped. Example: points A, B, C on level 0 followed by D on level 2
							// give LAYER:1, A, B, C, A, LAYER:2, LAYER:3, D.
							if ((int)item.niv != I1)
							{
								if (line.Length > 0)
								{
									addLine(line);
								}
								for (Int32 i2 = I1 + 1; i2 < (int)item.niv + 1; i2++)
								{
									addLine(";LAYER:{0}", i2 + 1);
								}

								I1 = (int)item.niv;
								line = string.Empty;
							}
							str = addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5},{6}", item.X, item.Y, item.Z, item.Radius, item.StartAngle, item.EndAngle, 0);
							if (line == string.Empty) { line = str; }
						}
						if (line.Length > 0) { addLine(line); }
						// Markers are padded after the last level up to LAYER:4; a level above 3
						// emits no padding.
						I1 += 1;
						for (Int32 i0 = I1; i0 < 4; i0++)
						{
							addLine(";LAYER:{0}", i0 + 1);
						}
						addLine("$EXTERNAL_INLINE_SECTION");
						I1 = -1;
						line = string.Empty;
						string QY = string.Empty;
						foreach (var item in cCam.Inline)
						{
							if ((int)item.niv != I1)
							{
								if (line.Length > 0) { addLine(line); }
								for (Int32 i3 = I1 + 1; i3 < (int)item.niv + 1; i3++)
								{
									addLine(";LAYER:{0}", i3 + 1);
								}
								I1 = (int)item.niv;
								line = string.Empty;
							}
							str = addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}", item.X, item.Y, item.Z, item.Radius, item.StartAngle, item.EndAngle);
							// QY holds the last point written, so the closing repeat is skipped
							// when the contour already ends on its first point.
							QY = str;
							if (line == string.Empty) { line = str; }
							// An item flagged End writes its own layer marker right after it.
							if (item.End) { addLine(";LAYER:{0}", (int)item.niv + 1); }
						}
						if (line.Length > 0)
						{
							if (QY != line) { addLine(line); }
						}
						I1 += 1;
						for (Int32 i4 = I1; i4 < 4; i4++)
						{
							addLine(";LAYER:{0}", i4 + 1);
						}

						addLine("$HOLES_IN_THE_PROFILE");
						addLine("$DRILLING_LINES");
						// The two rows of Break.cut are written, then a fixed 0,0 row, each
						// followed by an empty line.
						addLine("{0},{1}", cCam.Break.cut[0, 0], cCam.Break.cut[0, 1]);
						addLine("");
						addLine("{0},{1}", cCam.Break.cut[1, 0], cCam.Break.cut[1, 1]);
						addLine("");
						addLine("{0},{1}", 0, 0);
						addLine("");
						I1 = -1;

						foreach (var item in cCam.Hole)
						{
							if ((int)item.niv != I1)
							{
								for (Int32 i8 = I1 + 1; i8 < (int)item.niv + 1; i8++)
								{
									addLine(";LAYER:{0}", i8 + 1);
								}
								I1 = (int)item.niv;
							}
							// The hole item itself is changed: Forbidden_type reduces V0 by the
							// diameter, Forbidden_hole gets diameter 0, and every item's Type is
							// reset to 0 before it is written.
							if (item.Type == CamHoleType.Forbidden_type) { item.V0 -= item.Dia; }
							if (item.Type == CamHoleType.Forbidden_hole) { item.Dia = 0; }
							item.Type = 0;
							// Ref is written as the character with that code point; a value that
							// is not a valid code point throws and ends up in the general catch.
							addLine(";(TOOL),(TOOL),(TOOL),{0},{1},{2},{3},{4},{5},{6}", char.ConvertFromUtf32((Int32)item.Ref), item.Dia, item.X, item.Y, item.Z, item.V0, item.V1);
						}
						I1 += 1;
						for (Int32 i5 = I1; i5 < 4; i5++)
						{
							addLine(";LAYER:{0}", i5 + 1);
						}
						addLine("$MARKS");
						I1 = -1;
						foreach (var item in cCam.Mark)
						{
							if ((int)item.niv != I1)
							{
								for (Int32 i6 = I1 + 1; i6 < (int)item.niv + 1; i6++)
								{
									addLine(";LAYER:{0}", i6 + 1);
								}
								I1 = (int)item.niv;
							}
							addLine("(MARK),2,ZERO,{0},{1},{2},{3},{4}",
								item.X, item.Y, item.Z,
								item.Angle,
								item.Text);
						}
						I1 += 1;
						for (Int32 i7 = I1; i7 < 4; i7++)
						{
							addLine(";LAYER:{0}", i7 + 1);
						}
						addLine("$FOLD_LINE");
						addLine("FOLD='OPEN'");
						addLine("FOLD_SPEED=0.050");
						addLine("$DRILLING_LINES");
						addLine("");
						addLine("");
						addLine("$DRILLING_LINES");
						addLine("");
						addLine("");
						addLine("");
						addLine("$DRILLING_LINES");
						addLine("");
						addLine("");
						addLine("");
						addLine("");
						// Scribing paths use the same level-marker scheme as holes and marks, with
						// the chamfer written as an integer.
						Int32 I3 = 0;
						I1 = -1;
						CamPath Scribing;
						while (I3 < cCam.Scribing.Count)
						{
							Scribing = cCam.Scribing[I3];
							if ((int)Scribing.niv != I1)
							{
								for (Int32 vr = I1 + 1; vr < (int)Scribing.niv + 1; vr++)
								{
									addLine(";LAYER:{0}", vr + 1);
								}
								I1 = (int)Scribing.niv;
							}
							addLine(";G1,ZERO,{0},{1},{2},{3},{4},{5}",
							Scribing.X, Scribing.Y, Scribing.Z,
							Scribing.Radius,
							(Int32)Scribing.Chamfer,
							Scribing.V0);
							if (Scribing.End) { addLine(";LAYER:{0}", (int)Scribing.niv + 1); }
							I3++;
						}
						j += 1;
						// Progress is the share of finished pieces over the count from
						// Compte_Entites, e.g. j = 1 and i = 4 gives 25.
						k = (Int32)System.Math.Round(((Double)j / (Double)i) * 100, 0);
						exportThreading.ReportProgress(k);
						if (options.GroupByPart == false)
						{
							// Invalid file-name characters in the material and part list number
							// are replaced; e.g. material S235 and number 12 with the default
							// separator give S235_12.ept.
							pathfiles = Path.Combine(s, $"{StringFunctions.ReplaceInvalidFileChars(m)}{options.Separator}{StringFunctions.ReplaceInvalidFileChars(n)}.ept");
							Boolean Append = false;
							// filesPath lists files written during this run, so a later piece with
							// the same name is appended; a file left by an earlier run is
							// overwritten on the first write.
							if (filesPath.Contains(pathfiles))
							{
								Append = true;
							}
							else
							{
								filesPath.Add(pathfiles);
							}
							using (StreamWriter writer = new StreamWriter(pathfiles, Append, System.Text.Encoding.Default))
							{
								// All trailing CR and LF characters are trimmed, including the
								// empty lines that end a piece, and then exactly one line break is
								// written.
								writer.WriteLine(sb.ToString().TrimEnd(Environment.NewLine.ToCharArray()));
								writer.Close();
							}
							// A fresh buffer keeps each piece out of the next file.
							sb = new StringBuilder();
						}
					}
				}
				// In grouped mode every piece has accumulated in sb and is written once to the
				// numbered default file.
				if (options.GroupByPart)
				{
					using (StreamWriter writer = new StreamWriter(pathfiles, false, System.Text.Encoding.Default))
					{
						writer.WriteLine(sb.ToString().TrimEnd(Environment.NewLine.ToCharArray()));
						writer.Close();
					}
				}
				exportThreading.ReportProgress(100);

				cCam.CloseFile();
				cCam = null;
			}
			catch (UserCanceledOperationException)
			{
				if (cCam != null)
				{
					cCam.CloseFile();
					cCam = null;
				}
				throw;
			}
			catch (Exception ex)
			{
				if (cCam != null)
				{
					cCam.CloseFile();
					cCam = null;
				}
				if (exportThreading != null)
				{
					exportThreading.AddLogMessage(ex);
				}
			}
		}
		/// <summary>
		/// Text of the piece or group being built; shared by Run and addLine and emptied after each
		/// file write.
		/// </summary>
		StringBuilder sb;
		/// <summary>
		/// Formats with the invariant culture, so decimals always use a dot, appends the result as
		/// a line to sb and returns it so Run can remember points for closing contours.
		/// </summary>
		private string addLine(string v, params object[] pars)
		{
			var k = String.Format(System.Globalization.CultureInfo.InvariantCulture, v, pars);
			sb.AppendLine(k);
			return k;
		}
		/// <summary>
		/// The form gets the live options object and the read-only flag; Load runs before
		/// ShowDialog, and the form is disposed once the dialog closes.
		/// </summary>
		public DialogResult ShowDialogOptions()
		{
			if (!CheckLicense())
			{
				throw new ProtectException((string)null);
			}
			DialogResult result = DialogResult.None;
			using (FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(options, readOnly))
			{
				formExportOptionsManager.Load();
				result = formExportOptionsManager.ShowDialog();
			}
			return result;
		}

		/// <summary>
		/// A null argument keeps the current options; any type other than ExportOptions throws.
		/// </summary>
		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				ExportOptions exportOptions = options as ExportOptions;
				if (exportOptions == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				this.options = exportOptions;
			}
		}

		public LinkOptions GetOptions()
		{
			return options;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(options);
		}

		public void DeserializeOptions(string xml)
		{
			// If the XML does not yield an ExportOptions, defaults are used instead, so options is
			// never left null.
			options = (LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions);
			if (options == null)
			{
				options = new ExportOptions();
			}
		}

		/// <summary>
		/// Returns false when the feature was not found in the constructor.
		/// </summary>
		public bool CheckLicense()
		{
			if (featureInfo != null)
			{
				return featureInfo.IsValid;
			}
			return false;
		}

		public void SetReadOnly(bool value)
		{
			readOnly = value;
		}

		/// <summary>
		/// No workstation list is provided, and a CAM file is requested before export.
		/// </summary>
		public List<WsType> Workstations => null;

		public bool CreateCAM => true;

		public bool IsMixedWSType => false;
	}
}
