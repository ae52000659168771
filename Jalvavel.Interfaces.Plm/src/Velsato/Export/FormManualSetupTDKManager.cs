/*
 * Drives the dialog that sets up a bar program: the rotation, the number of passes, which
 * operations are included, and which tool goes in each slot of each plane. The constructor records
 * the quadrant, origin and profile sizes from the nesting or the single part. It then runs
 * FctSetupTDKTooling and FctUpdateSpacings, and the rotation, pass and operation checkboxes run
 * them again. FctSetupTDKTooling rebuilds allToolings, adjusts it, sorts it by position and
 * derives the per-plane tool lists shown in the list views. Combo box changes recolour those
 * lists, and OK checks completeness before writing the choices into the SetupTDK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Plm.Common;
using MessageBox = ElnoRa.MessageBox;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	public sealed class FormManualSetupTDKManager : FormBaseDialogManager<FormManualSetupTDK>
	{
		#region Variables

		/// <summary>
		/// Taken from the options in the constructor. Its values prefill the controls, and
		/// FctApplyXmlSettingsTDK writes the user's choices back into it.
		/// </summary>
		SetupTDK                             stpTDK;
		/// <summary>
		/// Index 0 holds the rotation chosen in the dialog and the nesting rotations follow it. The
		/// whole list is passed to NestingToolingData when the toolings are reloaded.
		/// </summary>
		List<RotationType>                   rotations = new List<RotationType>();
		List<RotationType>                   nestingRotations;
		/// <summary>
		/// Distinct tool descriptions needed on each plane, rebuilt by FctPopulateHoleMarckTDK.
		/// They fill the list views and the combo box choices.
		/// </summary>
		List<string>                         toolsToMountW = new List<string>();
		List<string>                         toolsToMountY = new List<string>();
		List<string>                         toolsToMountRY = new List<string>();
		List<string>                         toolsToMountZ = new List<string>();
		/// <summary>
		/// Texts of the slot combo boxes, in slot order. FctUpdateSetupMountingOrder rebuilds them
		/// from the form on every mounting change.
		/// </summary>
		List<string>                         mountedTools1stPassW = new List<string>();
		List<string>                         mountedTools2ndPassW = new List<string>();
		List<string>                         mountedTools1stPassY = new List<string>();
		List<string>                         mountedTools2ndPassY = new List<string>();
		List<string>                         mountedTools1stPassZ = new List<string>();
		List<string>                         mountedTools2ndPassZ = new List<string>();
		List<string>                         mountedTools1stPassRY = new List<string>();
		List<string>                         mountedTools2ndPassRY = new List<string>();
		/// <summary>
		/// Starts at 3 and is set to 5 for F6_PCD in FctUpdateSpacings. It decides how many first
		/// pass slots are enabled and when a plane counts as full.
		/// </summary>
		int                                  toolsPerPlane = 3;
		Profile                              profile;
		/// <summary>
		/// Each tuple pairs a tooling with its position along the bar. The final sort uses that
		/// position, and it can differ from the tooling's own coordinate, as with the zero point
		/// shift.
		/// </summary>
		List<Tuple<PartTooling, double>>     allToolings = new List<Tuple<PartTooling, double>>();
		NestingToolingData                   nestingToolingData;
		List<Tuple<PartTooling, double>>     pass1Toolings = new List<Tuple<PartTooling, double>>();
		List<Tuple<PartTooling, double>>     pass2Toolings = new List<Tuple<PartTooling, double>>();
		List<Tuple<PartTooling, double>>     finalToolings = new List<Tuple<PartTooling, double>>();
		RotationType                         setupRotation;
		ExportOptions                        exportOptions;
		BarNesting                           nesting;
		Part                                 part;
		/// <summary>
		/// Height and width of the profile as currently oriented. They may be exchanged according
		/// to sizesSwapped.
		/// </summary>
		double                               profileHeight;
		double                               profileWidth;
		/// <summary>
		/// At most one of these is true, and only when QuadrantInt is between 1 and 4.
		/// </summary>
		bool                                 isQuadrant1;
		bool                                 isQuadrant2;
		bool                                 isQuadrant3;
		bool                                 isQuadrant4;
		/// <summary>
		/// Bottom flange right for quadrants 1 and 2, bottom flange left otherwise.
		/// </summary>
		OriginType                           origin;
		/// <summary>
		/// The hole loop sets these per plane in the order Y, W, Z, RY. They drive the pointing
		/// indicators and the completeness check.
		/// </summary>
		List<bool>                           pointingPlanes = new List<bool>() { false, false, false, false };
		List<bool>                           completePlanes = new List<bool>() { false, false, false, false };
		/// <summary>
		/// Reset at each rebuild together with the other flags. It controls whether the scribing
		/// indicators are visible.
		/// </summary>
		List<bool>                           scribingPlanes = new List<bool>() { false, false, false, false };
		/// <summary>
		/// Rebuilt in FctUpdateSpacings from the form's slot controls.
		/// </summary>
		List<SpComboBox>                     cbW1stPass                   = new List<SpComboBox>();
		List<SpComboBox>                     cbW2ndPass                   = new List<SpComboBox>();
		List<SpComboBox>                     cbY1stPass                   = new List<SpComboBox>();
		List<SpComboBox>                     cbY2ndPass                   = new List<SpComboBox>();
		List<SpComboBox>                     cbZ1stPass                   = new List<SpComboBox>();
		List<SpComboBox>                     cbZ2ndPass                   = new List<SpComboBox>();
		List<SpComboBox>                     cbRY1stPass                  = new List<SpComboBox>();
		List<SpComboBox>                     cbRY2ndPass                  = new List<SpComboBox>();
		/// <summary>
		/// The outer index is 0 for W, 1 for Y and 2 for Z, which matches the switch in
		/// FctPopulateCBTDK.
		/// </summary>
		List<List<SpComboBox>>               comboBoxes1stPass            = new List<List<SpComboBox>>();
		List<List<SpComboBox>>               comboBoxes2ndPass            = new List<List<SpComboBox>>();
		/// <summary>
		/// Set by CheckTools. It turns false as soon as any listed tool is coloured red, and OK
		/// needs it to be true.
		/// </summary>
		bool                                 toolsChecked;
		/// <summary>
		/// Computed by FctCheckIncompleteSetup. OK stops while it is false.
		/// </summary>
		bool                                 setupComplete;
		/// <summary>
		/// Maps a tooling plane to a profile face so a marking's plane can be compared with the
		/// configured marking face. Unknown and RY both map to F1, and a plane not listed here
		/// would throw on lookup.
		/// </summary>
		Dictionary<PartPlane, Face>          planeFaces                   = new Dictionary<PartPlane, Face> { { PartPlane.Unknown, Face.F1 }, { PartPlane.Y, Face.F2 }, { PartPlane.W, Face.F3 }, { PartPlane.Z, Face.F4 }, { PartPlane.RY, Face.F1 } };
		/// <summary>
		/// Used for F6_PCD, where breaks exactly at 0 or at this length are dropped.
		/// </summary>
		double                               stockLength;
		/// <summary>
		/// Records which toolings had their plane changed from Z to W, so the next rebuild can
		/// restore them.
		/// </summary>
		List<PartTooling>                    toolingsMovedToW             = new List<PartTooling>();
		/// <summary>
		/// True while profileHeight and profileWidth hold exchanged values.
		/// </summary>
		bool                                 sizesSwapped;

		public SetupTDK StpTDK { get => stpTDK; set => stpTDK = value; }
		public List<string> ToolsToMountW { get => toolsToMountW; set => toolsToMountW = value; }
		public List<string> ToolsToMountY { get => toolsToMountY; set => toolsToMountY = value; }
		public List<string> ToolsToMountRY { get => toolsToMountRY; set => toolsToMountRY = value; }
		public List<string> ToolsToMountZ { get => toolsToMountZ; set => toolsToMountZ = value; }
		public List<string> MountedTools1stPassW { get => mountedTools1stPassW; set => mountedTools1stPassW = value; }
		public List<string> MountedTools2ndPassW { get => mountedTools2ndPassW; set => mountedTools2ndPassW = value; }
		public List<string> MountedTools1stPassY { get => mountedTools1stPassY; set => mountedTools1stPassY = value; }
		public List<string> MountedTools2ndPassY { get => mountedTools2ndPassY; set => mountedTools2ndPassY = value; }
		public List<string> MountedTools1stPassZ { get => mountedTools1stPassZ; set => mountedTools1stPassZ = value; }
		public List<string> MountedTools2ndPassZ { get => mountedTools2ndPassZ; set => mountedTools2ndPassZ = value; }
		public List<string> MountedTools1stPassRY { get => mountedTools1stPassRY; set => mountedTools1stPassRY = value; }
		public List<string> MountedTools2ndPassRY { get => mountedTools2ndPassRY; set => mountedTools2ndPassRY = value; }
		public List<Tuple<PartTooling, double>> Pass1ToolingsTuple { get => pass1Toolings; set => pass1Toolings = value; }
		public List<Tuple<PartTooling, double>> Pass2ToolingsTuple { get => pass2Toolings; set => pass2Toolings = value; }
		public List<Tuple<PartTooling, double>> FinalToolingsTuple { get => finalToolings; set => finalToolings = value; }
		public int ToolsPerPlane { get => toolsPerPlane; set => toolsPerPlane = value; }
		public NestingToolingData NestingToolingDataObject { get => nestingToolingData; set => nestingToolingData = value; }
		public RotationType SetupRotation { get => setupRotation; set => setupRotation = value; }
		public ExportOptions Options { get => exportOptions; set => exportOptions = value; }
		public ValvoNia.Cad.Cam3D.Optimizing.BarNesting BarNesting { get => nesting; set => nesting = value; }

		#endregion Variables

		#region Events handlers

		/// <summary>
		/// Rebuilds the rotation list, with the chosen rotation first and the nesting rotations
		/// after it, then rebuilds the tooling and the slots. In quadrants 1 and 2 the sign is
		/// mirrored. For example, quadrant 1 with cb90Pos checked stores Negative90.
		/// </summary>
		private void OnFormRotationBarCheckedEvent(object sender, EventArgs eventArgs)
		{
			// Without clearing, each checkbox change would add more entries to the list.
			rotations.Clear();

			var rot = RotationType.None;

			if (form.cbNone.Checked) rot = RotationType.None;
			else if (form.cb90Pos.Checked) rot = isQuadrant1 || isQuadrant2 ? RotationType.Negative90 : RotationType.Positive90;
			else if (form.cb90Neg.Checked) rot = isQuadrant1 || isQuadrant2 ? RotationType.Positive90 : RotationType.Negative90;

			rotations.Insert(0, rot);

			rotations.AddRange(nestingRotations);
			FctSetupTDKTooling();
			FctUpdateSpacings();
		}

		/// <summary>
		/// Raised by every slot combo box through the subscriptions made in FctPopulateCBTDK.
		/// </summary>
		private void OnFormMountingOrderChangedEvent(object sender, EventArgs eventArgs)
		{
			FctUpdateSetupMountingOrder();
		}

		/// <summary>
		/// A change in the pass count can change which list views are enabled and how many passes
		/// are stored, so the slots are rebuilt as well.
		/// </summary>
		private void OnFormNumOfPassesCheckedEvent(object sender, EventArgs eventArgs)
		{
			FctSetupTDKTooling();
			FctUpdateSpacings();
		}

		/// <summary>
		/// The operation checkboxes decide which tooling types FctUpdateListViewTDK loads.
		/// </summary>
		private void OnFormOperationCheckedEvent(object sender, EventArgs eventArgs)
		{
			FctSetupTDKTooling();
		}

		#endregion Events handlers

		#region Constructor

		/// <summary>
		/// Leaves every field that has no initializer unset. Only the other constructor prepares
		/// the dialog.
		/// </summary>
		public FormManualSetupTDKManager()
		{
		}

		/// <summary>
		/// The steps run in a fixed order. Quadrant and origin are set before any tooling is built,
		/// and the controls are prefilled before the handlers are attached, so prefilling does not
		/// start a rebuild. Geometry is read before the first FctSetupTDKTooling call, which uses
		/// the profile sizes.
		/// </summary>
		public FormManualSetupTDKManager(ExportOptions options, List<RotationType> nestingRotations, BarNesting barNesting, Part refPart = null)
		{
			exportOptions = options;
			stpTDK = options.StpTDK;
			this.nestingRotations = nestingRotations;
			nesting = barNesting;
			part = refPart;
			// When barNesting is null, refPart is dereferenced here, so one of the two must be
			// given.
			var cuttingSheet = nesting == null ? "" : barNesting.GetNesting().CuttingSheet.ToString();
			var order = nesting == null ? "" : barNesting.Order.ToString();
			// With a nesting, the program label joins the cutting sheet and the order number with
			// a fixed separator.
			var pgmInputPart = nesting == null ? refPart.Name : cuttingSheet + ih.ffq(57971) + order;

			form.Text       = ih.ffq(57972);
			isQuadrant1 = exportOptions.QuadrantInt == 1;
			isQuadrant2 = exportOptions.QuadrantInt == 2;
			isQuadrant3 = exportOptions.QuadrantInt == 3;
			isQuadrant4 = exportOptions.QuadrantInt == 4;
			origin = isQuadrant1 || isQuadrant2 ? OriginType.Bottom_flange_right : OriginType.Bottom_flange_left;

			// A given part takes precedence over the nesting label.
			var pgmName = part != null ? part.Name : pgmInputPart;
			form.gpProgramTDK2.Text = ih.ffq(57982) + pgmName;

			#region Setup controls

			FctSetupControlsTDK();

			#endregion

			#region Events handlers

			form.cb90Neg.CheckedChanged         += OnFormRotationBarCheckedEvent;
			form.cb90Pos.CheckedChanged         += OnFormRotationBarCheckedEvent;
			form.cbNone.CheckedChanged          += OnFormRotationBarCheckedEvent;
			form.cb2Pass.CheckedChanged                       += OnFormNumOfPassesCheckedEvent;
			form.cb1Pass.CheckedChanged                       += OnFormNumOfPassesCheckedEvent;
			form.cbCutOperation.CheckedChanged                += OnFormOperationCheckedEvent;
			form.cbMarkingOperation.CheckedChanged            += OnFormOperationCheckedEvent;
			form.cbDrillingOperation.CheckedChanged           += OnFormOperationCheckedEvent;

			#endregion

			#region Setup origin and geometry

			// If neither a nesting nor a part is given, the sizes and the stock length stay 0.
			if (nesting != null)
			{
				profile = barNesting.GetStock().GetProfileItem().GetProfile();
				profileHeight = barNesting.GetProfile().GetHeight();
				profileWidth = barNesting.GetProfile().GetWidth();
				stockLength = barNesting.GetStock().GetProfileItem().Length;
			}
			else if (part != null)
			{
				profile = refPart.GetProfileItem().GetProfile();
				profileHeight = refPart.GetProfile().GetHeight();
				profileWidth = refPart.GetProfile().GetWidth();
				stockLength = refPart.GetProfileItem().Length;
			}

			#endregion

			// The first build uses no setup rotation, which matches cbNone being checked by
			// FctSetupControlsTDK.
			rotations.Insert(0, RotationType.None);
			rotations.AddRange(nestingRotations);
			FctSetupTDKTooling();
			FctUpdateSpacings();
		}

		#endregion Constructor

		#region Internal Functions

		/// <summary>
		/// Gathers the holes and markings that become the per-plane tool lists. With a nesting, it
		/// takes them from the already adjusted allToolings, but only when the nesting data reports
		/// any, and it skips markings when MarkTDK is None. With a part, it ignores allToolings and
		/// reads the part's own toolings after applying the quadrant, origin and nesting rotations
		/// to the part.
		/// </summary>
		private void FctFillParttoolingas()
		{
			List<PartHole> holes = new List<PartHole>();
			List<PartMarking> marks = new List<PartMarking>();

			if (nesting != null && nestingToolingData.NestingHoles != null && nestingToolingData.NestingHoles.Count > 0)
			{
				holes = allToolings.Where(t => t.Item1.ToolingType == ToolingType.Hole).Select(t => (PartHole)t.Item1).ToList();
			}
			if (nesting != null && nestingToolingData.NestingMarkings != null && nestingToolingData.NestingMarkings.Count > 0 && exportOptions.MarkTDK != MarkTDK.None)
			{
				marks = allToolings.Where(t => t.Item1.ToolingType == ToolingType.Marking).Select(t => (PartMarking)t.Item1).ToList();
			}

			if (part != null)
			{
				part.AddQuadrant(exportOptions.Quadrant);
				part.AddOrigin(origin);
				foreach (var rot in nestingRotations)
				{
					part.AddRotation(rot);
				}
				part.ApplyAllTransformations();
				var partTooling = part.GetToolings();
				holes = partTooling.Holes;
				marks = partTooling.Markings;
			}
			// Both lists may be empty, and the plane lists then come out empty.
			FctPopulateHoleMarckTDK(holes, marks);
		}

		/// <summary>
		/// Clears and refills the four plane tool lists from the holes. A nibbled hole needs no
		/// mounted tool and only flags pointing on its plane, while any other hole adds its
		/// description. Holes on a plane not handled by the switch are ignored.
		/// </summary>
		private void FctPopulateHoleMarckTDK(List<PartHole> holes, List<PartMarking> markings)
		{
			toolsToMountY.Clear();
			toolsToMountW.Clear();
			toolsToMountZ.Clear();
			toolsToMountRY.Clear();

			#region TDK Parthole

			if (holes != null && holes.Count > 0)
			{
				foreach (PartHole hole in holes)
				{
					// A circle is described by its diameter alone. Any other shape is described by
					// its diameter, diameter plus length, and angle. For example, a slot of
					// diameter 10 and length 30 passes 10 and 40.
					var txt = hole.Geometry == PartHoleGeometry.Circle ? string.Format(ih.ffq(58005), hole.Diameter) : string.Format(ih.ffq(58093), hole.Diameter, hole.Diameter + hole.Length, hole.Angle);

					switch (hole.Plane)
					{
						case PartPlane.Y:
							if (hole.Process == PartHoleProcess.Nibbling) { pointingPlanes[0] = true; }
							else { toolsToMountY.Add(txt); }
							// Distinct keeps the first occurrence of each description in order, so
							// the same tool appears once however many holes need it.
							toolsToMountY = toolsToMountY.Distinct().ToList();
							break;

						case PartPlane.W:
							if (hole.Process == PartHoleProcess.Nibbling)
							{
								pointingPlanes[1] = true;
							}

							else
							{
								toolsToMountW.Add(txt);
							}

							toolsToMountW = toolsToMountW.Distinct().ToList();
							break;

						case PartPlane.Z:
							if (hole.Process == PartHoleProcess.Nibbling)
							{
								pointingPlanes[2] = true;
							}

							else
							{
								toolsToMountZ.Add(txt);
							}

							toolsToMountZ = toolsToMountZ.Distinct().ToList();
							break;

						case PartPlane.RY:
							if (hole.Process == PartHoleProcess.Nibbling)
							{
								pointingPlanes[3] = true;
							}

							else
							{
								toolsToMountRY.Add(txt);
							}

							toolsToMountRY = toolsToMountRY.Distinct().ToList();
							break;
					}
				}
			}

			#endregion

			// Refreshes the list views from the new lists, which also recolours them through the
			// mounting order check.
			FctPopulateListViewTDK();
		}

		/// <summary>
		/// Rebuilds allToolings from scratch and applies every adjustment in order. It restores
		/// plane changes from the previous build, moves Z to W under a rotation and swaps sizes. It
		/// then adds pointing cuts, splits slots, drops or splits markings and shifts zero point 2,
		/// before sorting and refilling the tool lists. Each call starts from freshly loaded
		/// toolings, so the steps do not pile up across calls.
		/// </summary>
		private void FctSetupTDKTooling()
		{
			FctUpdateListViewTDK();

			// The flags are reset before the outside correction and the hole loop set them again
			// for this build.
			pointingPlanes = new List<bool>() { false, false, false, false };
			completePlanes = new List<bool>() { false, false, false, false };
			scribingPlanes = new List<bool>() { false, false, false, false };

			// Toolings moved to W by the previous build go back to Z first.
			foreach (var moved in toolingsMovedToW)
				moved.Plane = PartPlane.Z;
			toolingsMovedToW.Clear();

			// With any rotation chosen, every Z tooling is assigned to W and recorded, so the next
			// call can undo it.
			if (!form.cbNone.Checked)
			{
				foreach (var tl in allToolings)
				{
					if (tl.Item1.Plane == PartPlane.Z)
					{
						tl.Item1.Plane = PartPlane.W;
						toolingsMovedToW.Add(tl.Item1);
					}
				}
			}

			// Height and width swap when exactly one of the nesting rotation and the setup
			// rotation applies; with both or neither the profile keeps its orientation. The stored
			// fields are flipped only when that state changes, so repeated calls keep them right.
			var swapSizes = (nesting != null && nesting.Rotation) ^ (setupRotation != RotationType.None);
			if (swapSizes != sizesSwapped)
			{
				var height = profileHeight;
				profileHeight = profileWidth;
				profileWidth = height;
				sizesSwapped = swapSizes;
			}

			// Scratch lists that are reused and cleared between the steps below.
			var toolingsTodeleteTuple = new List<Tuple<PartTooling, double>>();
			var newMkg = new List<Tuple<PartTooling, double>>();

			// Only F5_BDL and F6_PCD with pointing checked get outside tooling cuts. FctCheckTDK
			// runs right after so that the pointing indicators reflect the flags the correction
			// has just set.
			if ((exportOptions.Format == Formats.F5_BDL || exportOptions.Format == Formats.F6_PCD) && form.cbPointingOperation.Checked)
			{
				FctOutsideToolingCorrection(allToolings, toolingsTodeleteTuple, newMkg);
				FctCheckTDK();
				allToolings.RemoveAll(tl => toolingsTodeleteTuple.Contains(tl));
				allToolings.AddRange(newMkg);
				toolingsTodeleteTuple.Clear();
				newMkg.Clear();
			}

			#region Remove slot

			// Holes whose geometry is not Circle, Slot or Cut are dropped. Each slot is replaced
			// by two circles. newMkg is cleared after every hole so that each slot's pair is
			// collected only once.
			var slotHoles = new List<Tuple<PartTooling, double>>();

			foreach (var tl in allToolings)
			{
				if (tl.Item1.ToolingType == ToolingType.Hole)
				{
					var hl = (PartHole)tl.Item1;
					if (hl.Geometry != PartHoleGeometry.Circle && hl.Geometry != PartHoleGeometry.Slot && hl.Geometry != PartHoleGeometry.Cut)
						toolingsTodeleteTuple.Add(tl);

					if (hl.Geometry == PartHoleGeometry.Slot)
					{
						toolingsTodeleteTuple.Add(tl);
						SlotToTwoHoles(hl, newMkg);
						slotHoles.AddRange(newMkg);
					}

					newMkg.Clear();
				}
			}

			// The new circles are added before the removal, so the removal only drops the original
			// slots and the other holes marked for deletion.
			allToolings.AddRange(slotHoles);

			if (toolingsTodeleteTuple.Count > 0) allToolings.RemoveAll(tl => toolingsTodeleteTuple.Contains(tl));

			toolingsTodeleteTuple.Clear();

			#endregion

			// With marking disabled, every marking tooling is removed from the list.
			if (exportOptions.MarkTDK == MarkTDK.None)
			{
				#region Remove markings

				toolingsTodeleteTuple = allToolings.Where(tooling => tooling.Item1.ToolingType == ToolingType.Marking).ToList();
				foreach (var tl in toolingsTodeleteTuple) allToolings.Remove(tl);
				newMkg.Clear();

				#endregion
			}
			else
			{
				#region Split markings into letters

				Dictionary<Profile_Category, Face> profileFace = exportOptions.AutoMarkOptions.Location.Face.GetFaceForProfileCategories(false);
				// With a nesting, this cast needs it to be a CuttingNesting; a single part without
				// nesting gives the category of its own profile.
				var profileCategorie = nesting != null ? ((CuttingNesting)nesting).GetProfile().GetProfileCategory() : part.GetProfile().GetProfileCategory();

				// In Disk mode, each marking on the configured face becomes one marking per
				// character, each moved back by the character width times its index. For example,
				// "AB" at X 100 with width 5 gives A at 100 and B at 95. Every original marking is
				// queued for deletion, so only these per-letter markings remain.
				if (exportOptions.MarkTDK == MarkTDK.Disk)
				{
					foreach (var tl in allToolings)
					{
						if (tl.Item1.ToolingType != ToolingType.Marking) continue;
						var mk = (PartMarking)tl.Item1;
						if (mk == null) continue;
						if (planeFaces[mk.Plane] == profileFace[profileCategorie])
						{
							var i = 0;

							foreach (var letter in mk.Text)
							{
								var diskM = new PartMarking(letter.ToString());
								diskM.Plane = mk.Plane;
								diskM.Point.X = mk.Point.X - i * exportOptions.AutoMarkOptions.Text.CharacterWidth;
								diskM.Point.Y = mk.Point.Y;
								diskM.Point.Z = mk.Point.Z;
								i++;
								var newLetter = new Tuple<PartTooling, double>(diskM, diskM.Point.X);
								newMkg.Add(newLetter);
							}
						}
						toolingsTodeleteTuple.Add(tl);
					}
					allToolings.RemoveAll(tl => toolingsTodeleteTuple.Contains(tl));
					allToolings.AddRange(newMkg);
					toolingsTodeleteTuple.Clear();
					newMkg.Clear();
				}

				#endregion
			}

			#region Zero point 2

			// For F2_TDK or F3_TDK with zero point 2 checked, only the first marking in list order
			// gets 400 added to its sort key. For example, a marking at 120 then sorts as 520. A
			// new tuple is built because tuples are immutable.
			var zeroPointRule = true;
			var bradavanToolings = new List<Tuple<PartTooling, double>>();

			foreach (var tl in allToolings)
			{
				if (tl.Item1.ToolingType == ToolingType.Marking && zeroPointRule && (exportOptions.Format == Formats.F2_TDK || exportOptions.Format == Formats.F3_TDK) && form.cbZeroPoint2.Checked)
				{
					zeroPointRule = false;
					bradavanToolings.Add(new Tuple<PartTooling, double>(tl.Item1, tl.Item2 + 400));
				}
				else
				{
					bradavanToolings.Add(tl);
				}
			}

			allToolings = bradavanToolings;

			#endregion
			// OrderBy is stable, so toolings at the same position keep their relative order.
			allToolings = allToolings.OrderBy(t => t.Item2).ToList();

			// Runs last because, with a nesting, it reads the adjusted and sorted list.
			FctFillParttoolingas();
		}

		/// <summary>
		/// Replaces a slot with two circular holes of the slot's diameter. The holes sit on either
		/// side of the first outline point, each offset by half the slot length projected by the
		/// slot angle. For example, length 40 at angle 0 gives X plus 20 and X minus 20 with Y
		/// unchanged, while angle 90 shifts Y by 20 each way instead. The coordinates are rounded
		/// to two decimals, Z stays unchanged, and each hole's sort key is its new X.
		/// </summary>
		public void SlotToTwoHoles(PartHole hole, List<Tuple<PartTooling, double>> holesToBeAdded)
		{
			double[] pcPosition   = { 0, 0, 0 };

			// The transformations are applied before the outline is read, so the centers are
			// computed in transformed coordinates.
			hole.UpdateWithAllTransformations();
			hole.GetPlaneAfterAllTransformations();

			var outlineList = new List<Point3D>();
			outlineList.Clear();
			// The outline must contain at least one point, because index 0 is read next.
			outlineList.AddRange(hole.GetPoints());

			var x_left                          = outlineList[0].X;
			var y_left                          = outlineList[0].Y;
			var z_left                          = outlineList[0].Z;

			var angl         = hole.Angle * Math.PI / 180;

			var distanceBetweenCenters = hole.Length / 2 * Math.Cos(angl);
			var height                 = hole.Length / 2 * Math.Sin(angl);
			var offsetZ                = 0.0;

			// first hole
			pcPosition[0] = Math.Round(x_left + distanceBetweenCenters, 2);
			pcPosition[1] = Math.Round(y_left - height, 2);
			pcPosition[2] = Math.Round(z_left + offsetZ, 2);

			// second hole
			var x2 = Math.Round(x_left - distanceBetweenCenters, 2);
			var y2 = Math.Round(y_left + height, 2);
			var z2 = Math.Round(z_left - offsetZ, 2);

			// new object: left hole
			var newHole1 = new PartHole();
			newHole1.Diameter = hole.Diameter;
			newHole1.Plane    = hole.Plane;
			newHole1.Angle    = hole.Angle;
			newHole1.Geometry = PartHoleGeometry.Circle;

			var ppHole = new Point3D(pcPosition[0], pcPosition[1], pcPosition[2]);
			newHole1.RefPoints = new PartHoleRefPoints(hole, newHole1.Plane, PartHoleReference.PlaneCenter, ppHole, 0);

			// new object: right hole
			var newHole2 = new PartHole();
			newHole2.Diameter = hole.Diameter;
			newHole2.Plane    = hole.Plane;
			newHole2.Angle    = hole.Angle;
			newHole2.Geometry = PartHoleGeometry.Circle;

			var p = new Point3D(x2, y2, z2);

			newHole2.RefPoints = new PartHoleRefPoints(hole, newHole2.Plane, PartHoleReference.PlaneCenter, p, 0);
			holesToBeAdded.Add(new Tuple <PartTooling, double>(newHole1, pcPosition[0]));
			holesToBeAdded.Add(new Tuple <PartTooling, double>(newHole2, x2));
		}

		/// <summary>
		/// For each break, adds three zero-diameter nibbling cuts on Y, W and Z to the last list
		/// and flags pointing on those planes. Breaks that should vanish are queued in the removal
		/// list. The first break is skipped when the first cut (quadrants 2 or 3) or the end scrap
		/// (otherwise) is zero. Without a nesting, the first cut, end scrap and saw thickness are
		/// all 0. The same list passed in as the last argument is returned.
		/// </summary>
		List<Tuple<PartTooling, double>> FctOutsideToolingCorrection(List<Tuple<PartTooling, double>> allToolingsTuple, List<Tuple<PartTooling, double>> toolingsToRemoveTuple, List<Tuple<PartTooling, double>> missedTooolingsTuple)
		{
			double fo = nesting != null ? nesting.FirstCut : 0.0, sc = nesting != null ? nesting.EndScrap : 0.0;
			double s = nesting != null ? nesting.SawThickness : 0.0;
			var isFirst = true;

			foreach (var lsToRemove in allToolingsTuple)
			{
				if (lsToRemove == null || lsToRemove.Item1.ToolingType != ToolingType.Break)
				{
					continue;
				}

				if (isFirst && (isQuadrant2 || isQuadrant3 ? fo == 0 : sc == 0))
				{
					isFirst = false;
					continue;
				}

				if (exportOptions.Format == Formats.F6_PCD)
				{
					// For F6_PCD, a break exactly at the scrap plus saw thickness, at 0 or at the
					// stock length is dropped without cuts. The test uses exact equality of
					// doubles.
					if (lsToRemove.Item2 == sc + s && (isQuadrant1 || isQuadrant4) ||
					    lsToRemove.Item2 == fo + s && (isQuadrant2 || isQuadrant3) || lsToRemove.Item2 == 0 || lsToRemove.Item2 == stockLength)
					{
						toolingsToRemoveTuple.Add(lsToRemove); continue;
					}
				}
				var sbr           = (PartBreak)lsToRemove.Item1;
				var isEnd         = sbr.Side == PartBreakSide.End;
				// The flange angle applies when a setup rotation is set, and the web angle
				// otherwise.
				var angle         = setupRotation != RotationType.None ? sbr.FlangeAngle : sbr.WebAngle;
				// Moves the position by half the saw thickness, backward for the first processed
				// break and forward for the later ones. For example, a break at 500 with saw 4
				// gives 498 for the first and 502 for the rest. F6_PCD then adds another 2.
				var relativeDecal = lsToRemove.Item2 + s / 2 * (isFirst ? -1 : 1);

				if (isFirst) isFirst = false;

				var halfWidth = profileWidth / 2;
				var halfHeight = profileHeight / 2;
				// The length the bevel covers along the bar across the profile height. For
				// example, 45 degrees on a height of 200 gives 200.
				var a = Math.Abs(Math.Tan(angle * (Math.PI / 180)) * profileHeight);

				if (exportOptions.Format == Formats.F6_PCD)
					relativeDecal += s / 2;

				var x1                   = relativeDecal;
				var x2                   = relativeDecal;
				var x3                   = relativeDecal;
				var frontQuadrant        = isQuadrant1 || isQuadrant4;

				var background           = new PartHole();

				// Angles below 0.01 degrees count as square cuts. Otherwise the Y cut sits at the
				// middle of the bevel, half of a before or after the position, depending on
				// whether the break side matches the front quadrant.
				if (Math.Abs(angle) < 0.01)
				{
					x1 = relativeDecal;
				}
				else if (frontQuadrant == isEnd)
				{
					x1 = relativeDecal - a / 2;
				}
				else
				{
					x1 = relativeDecal + a / 2;
				}

				background.Diameter = 0;
				background.Plane    = PartPlane.Y;
				background.Angle    = 0;
				background.Geometry = PartHoleGeometry.Cut;
				background.Process  = PartHoleProcess.Nibbling;

				var background2 = new PartHole();

				// The W cut moves by the whole of a, and only for one sign of the angle. For
				// example, a front quadrant end break at +30 degrees gives x2 = position minus a,
				// while −30 degrees keeps the position.
				if (Math.Abs(angle) < 0.01)
				{
					x2 = relativeDecal;
				}
				else if (frontQuadrant)
				{
					if (isEnd)
					{
						if (angle > 0) x2 -= a;
					}
					else if (angle < 0)
					{
						x2 += a;
					}
				}
				else
				{
					if (isEnd)
					{
						if (angle > 0) x2 += a;
					}
					else if (angle < 0)
					{
						x2 -= a;
					}
				}

				background2.Diameter = 0;
				background2.Plane    = PartPlane.W;
				background2.Angle    = 0;
				background2.Geometry = PartHoleGeometry.Cut;
				background2.Process  = PartHoleProcess.Nibbling;

				var background3 = new PartHole();

				// The Z cut mirrors the W rule with the angle signs swapped, so exactly one of W
				// and Z moves for a sloped cut.
				if (Math.Abs(angle) < 0.01)
				{
					x3 = relativeDecal;
				}
				else if (frontQuadrant)
				{
					if (isEnd)
					{
						if (angle < 0) x3 -= a;
					}
					else if (angle > 0)
					{
						x3 += a;
					}
				}
				else
				{
					if (isEnd)
					{
						if (angle < 0) x3 += a;
					}
					else if (angle > 0)
					{
						x3 -= a;
					}
				}

				background3.Diameter = 0;
				background3.Plane    = PartPlane.Z;
				background3.Angle    = 0;
				background3.Geometry = PartHoleGeometry.Cut;
				background3.Process  = PartHoleProcess.Nibbling;

				// The Y cut is centered with the half height, and the W and Z cuts with the half
				// width.
				var refPoint1 = new Point3D(x1, halfHeight, halfHeight);
				background.RefPoints = new PartHoleRefPoints((PartHole)null, background.Plane, PartHoleReference.PlaneCenter, refPoint1, 0);

				var refPointW = new Point3D(x2, halfWidth, halfWidth);
				background2.RefPoints = new PartHoleRefPoints((PartHole)null, background2.Plane, PartHoleReference.PlaneCenter, refPointW, 0);

				var refPointZ = new Point3D(x3, halfWidth, halfWidth);
				background3.RefPoints = new PartHoleRefPoints((PartHole)null, background3.Plane, PartHoleReference.PlaneCenter, refPointZ, 0);

				pointingPlanes[0] = true;
				pointingPlanes[1] = true;
				pointingPlanes[2] = true;

				missedTooolingsTuple.Add(new Tuple<PartTooling, double>(background, x1));
				missedTooolingsTuple.Add(new Tuple<PartTooling, double>(background2, x2));
				missedTooolingsTuple.Add(new Tuple<PartTooling, double>(background3, x3));

				// Without the cut operation, the break itself is removed and only its pointing
				// cuts stay.
				if (!form.cbCutOperation.Checked)
					toolingsToRemoveTuple.Add(lsToRemove);
			}

			return missedTooolingsTuple;
		}

		/// <summary>
		/// Prefills the checkboxes and the length from the stored setup. It always starts with no
		/// rotation and one pass, whatever was stored.
		/// </summary>
		private void FctSetupControlsTDK()
		{
			// Rotation checkboxes
			form.cbNone.Checked = true;

			#region List setup

			#region Parthole

			// Checkboxes
			form.cbSimultaneousOperation.Checked                   = stpTDK.BarOperations.Simultaneous;
			form.cbPointingOperation.Checked                   = stpTDK.BarOperations.Pointing;
			form.cbMarkingOperation.Checked                   = stpTDK.BarOperations.Marking;
			form.cbDrillingOperation.Checked                   = stpTDK.BarOperations.Drilling;
			form.cb1Pass.Checked                       = true;

			//Origins Parthole
			form.cbZeroPoint2.Checked                  = stpTDK.BarOrigin.Org == Origins.ZeroPoint2;
			form.cbZeroPoint1.Checked                  = stpTDK.BarOrigin.Org == Origins.ZeroPoint1;
			form.cbCoping.Checked                 = stpTDK.BarOrigin.Coping;
			//Geo
			form.cbCutOperation.Checked                       = stpTDK.BarOperations.Cut;

			form.tbLength.Text = stpTDK.Length.ToString();

			//Scrap Side

			form.cbFrontScrap.Checked                  = stpTDK.ScrapSide == Scrap.Front;
			form.cbEndScrap.Checked                  = stpTDK.ScrapSide == Scrap.End;
			//Unloading
			form.cbBackUnloading.Checked                  = stpTDK.Unlo == Unloading.Back;
			form.cbFrontUnloading.Checked                  = stpTDK.Unlo == Unloading.Front;
			//Sensing
			form.cbNoneSensing.Checked                  = stpTDK.Sens == Sensing.None;
			form.cbWZSensing.Checked                  = stpTDK.Sens == Sensing.WZ;
			form.cbWSensing.Checked                  = stpTDK.Sens == Sensing.W;
			form.cbZSensing.Checked                  = stpTDK.Sens == Sensing.Z;

			#endregion

			#endregion
		}

		/// <summary>
		/// One pass enables the W, Y and Z lists and disables RY. Two passes do the reverse, and
		/// the Y label text changes to match.
		/// </summary>
		private void FctUpdateTDK2ndPass()
		{
			if (form.cb1Pass.Checked)
			{
				form.LvW.Enabled      = true;
				form.LvY.Enabled     = true;
				form.LvZ.Enabled      = true;
				form.LvRY.Enabled     = false;
				form.lbY.Text = ih.ffq(58645);
			}

			if (form.cb2Pass.Checked)
			{
				form.LvW.Enabled      = false;
				form.LvY.Enabled     = false;
				form.LvZ.Enabled      = false;
				form.LvRY.Enabled     = true;
				form.lbY.Text = ih.ffq(58673);
			}
		}

		/// <summary>
		/// Empties the four list views and refills them from the current plane lists, then rechecks
		/// the mounting so the new items get colours.
		/// </summary>
		private void FctPopulateListViewTDK()
		{
			if (form.LvRY.Items != null && form.LvRY.Items.Count > 0)
			{
				form.LvRY.Items.Clear();
			}

			if (form.LvY.Items != null && form.LvY.Items.Count > 0)
			{
				form.LvY.Items.Clear();
			}

			if (form.LvW.Items != null && form.LvW.Items.Count > 0)
			{
				form.LvW.Items.Clear();
			}

			if (form.LvZ.Items != null && form.LvZ.Items.Count > 0)
			{
				form.LvZ.Items.Clear();
			}

			if (toolsToMountW.Count > 0)
			{
				foreach (var tool in toolsToMountW)
				{
					form.LvW.Items.Add(tool);
				}
			}

			if (toolsToMountY.Count > 0)
			{
				foreach (var tool in toolsToMountY)
				{
					form.LvY.Items.Add(tool);
				}
			}

			if (toolsToMountRY.Count > 0)
			{
				foreach (var tool in toolsToMountRY)
				{
					form.LvRY.Items.Add(tool);
				}
			}

			if (toolsToMountZ.Count > 0)
			{
				foreach (var tool in toolsToMountZ)
				{
					form.LvZ.Items.Add(tool);
				}
			}

			FctUpdateSetupMountingOrder();
		}

		/// <summary>
		/// Fills the first pass slots: 3 planes by 5 slots. An enabled slot offers an empty entry
		/// first, then the tool saved for that slot if any, then the required tools except that
		/// one. The saved tool is preselected and stays offered even when it is no longer required.
		/// Slots beyond toolsPerPlane are disabled. Each SelectedIndex assignment can raise the
		/// mounting handler, which rereads every slot.
		/// </summary>
		private void FctPopulateCBTDK()
		{
			for (var i = 0; i < 3; i++)
			{
				for (var j = 0; j < 5; j++)
				{
					var sisCb                 = comboBoxes1stPass[i][j];
					var bradavanTmp                = new List<string>();
					bradavanTmp.Add("");
					var previouslyMountedTool = "";

					if (j < toolsPerPlane)
					{
						switch (i)
						{
							case 0:
								if (stpTDK.WTools1stPass.Count > j)
								{
									if (!string.IsNullOrEmpty(stpTDK.WTools1stPass[j]))
									{
										previouslyMountedTool = stpTDK.WTools1stPass[j];
										bradavanTmp.Add(previouslyMountedTool);
									}
								}

								bradavanTmp.AddRange(toolsToMountW.Where(t => t != previouslyMountedTool).ToList());
								break;

							case 1:
								if (stpTDK.YTools1stPass.Count > j)
								{
									if (!string.IsNullOrEmpty(stpTDK.YTools1stPass[j]))
									{
										previouslyMountedTool = stpTDK.YTools1stPass[j];
										bradavanTmp.Add(previouslyMountedTool);
									}
								}

								bradavanTmp.AddRange(toolsToMountY.Where(t => t != previouslyMountedTool).ToList());
								break;

							case 2:
								if (stpTDK.ZTools1stPass.Count > j)
								{
									if (!string.IsNullOrEmpty(stpTDK.ZTools1stPass[j]))
									{
										previouslyMountedTool = stpTDK.ZTools1stPass[j];
										bradavanTmp.Add(previouslyMountedTool);
									}
								}

								bradavanTmp.AddRange(toolsToMountZ.Where(t => t != previouslyMountedTool).ToList());
								break;
						}
						sisCb.DataSource  = bradavanTmp;

						// Removing before adding keeps exactly one subscription per event however
						// often this method runs.
						sisCb.SelectedValueChanged -= OnFormMountingOrderChangedEvent;
						sisCb.SelectedValueChanged += OnFormMountingOrderChangedEvent;
						sisCb.TextChanged -= OnFormMountingOrderChangedEvent;
						sisCb.TextChanged += OnFormMountingOrderChangedEvent;
						sisCb.SelectedIndex = 0;

						if (previouslyMountedTool != "")
						{
							sisCb.SelectedIndex = 1;
						}
					}
					else
					{
						if (sisCb != null)
							sisCb.Enabled = false;
					}
				}
			}

			// Fills the second pass slots, 3 per plane, with the required tools only. Nothing is
			// preselected, so every slot starts empty.
			for (var i = 0; i < 3; i++)
			{
				for (var j = 0; j < 3; j++)
				{
					var srcCB = comboBoxes2ndPass[i][j];
					var bradavanTmp = new List<string>();
					bradavanTmp.Add("");

					switch (i)
					{
						case 0:
							bradavanTmp.AddRange(toolsToMountW);

							break;

						case 1:
							bradavanTmp.AddRange(toolsToMountY);

							break;

						case 2:
							bradavanTmp.AddRange(toolsToMountZ);

							break;
					}

					srcCB.DataSource = bradavanTmp;
					srcCB.SelectedValueChanged -= OnFormMountingOrderChangedEvent;
					srcCB.SelectedValueChanged += OnFormMountingOrderChangedEvent;
					srcCB.TextChanged          -= OnFormMountingOrderChangedEvent;
					srcCB.TextChanged          += OnFormMountingOrderChangedEvent;
					srcCB.SelectedIndex        = 0;
				}
			}
		}

		/// <summary>
		/// Reads the slot texts into the mounted lists: 3 first pass slots per plane, or 5 for
		/// F6_PCD, and always 3 second pass slots. The RY lists are read from the Y slot controls.
		/// Then every list view is recoloured.
		/// </summary>
		private void FctUpdateSetupMountingOrder()
		{
			mountedTools1stPassY = new List<string> { form.spcbY1.Text, form.spcbY2.Text, form.spcbY3.Text };
			mountedTools1stPassRY = new List<string> { form.spcbY1.Text, form.spcbY2.Text, form.spcbY3.Text };
			mountedTools1stPassW = new List<string> { form.spcbW1.Text, form.spcbW2.Text, form.spcbW3.Text };
			mountedTools1stPassZ = new List<string> { form.spcbZ1.Text, form.spcbZ2.Text, form.spcbZ3.Text };

			if (exportOptions.Format == Formats.F6_PCD)
			{
				mountedTools1stPassY.AddRange(new List<string> { form.spcbY4.Text, form.spcbY5.Text });
				mountedTools1stPassRY.AddRange(new List<string> { form.spcbY4.Text, form.spcbY5.Text });
				mountedTools1stPassW.AddRange(new List<string> { form.spcbW4.Text, form.spcbW5.Text });
				mountedTools1stPassZ.AddRange(new List<string> { form.spcbZ4.Text, form.spcbZ5.Text });
			}

			mountedTools2ndPassY = new List<string> { form.spcbY12.Text, form.spcbY22.Text, form.spcbY32.Text };

			mountedTools2ndPassRY = new List<string> { form.spcbY12.Text, form.spcbY22.Text, form.spcbY32.Text };

			mountedTools2ndPassW = new List<string> { form.spcbW12.Text, form.spcbW22.Text, form.spcbW32.Text };

			mountedTools2ndPassZ = new List<string> { form.spcbZ12.Text, form.spcbZ22.Text, form.spcbZ32.Text };

			CheckTools();
		}

		/// <summary>
		/// Starts from true, and any plane with a red item sets it to false. The order of the
		/// planes does not affect the result.
		/// </summary>
		public void CheckTools()
		{
			toolsChecked = true;
			FctCheckTDKTools(mountedTools1stPassRY, mountedTools2ndPassRY, toolsToMountRY, form.LvRY);
			FctCheckTDKTools(mountedTools1stPassW, mountedTools2ndPassW, toolsToMountW, form.LvW);
			FctCheckTDKTools(mountedTools1stPassZ, mountedTools2ndPassZ, toolsToMountZ, form.LvZ);
			FctCheckTDKTools(mountedTools1stPassY, mountedTools2ndPassY, toolsToMountY, form.LvY);
		}

		/// <summary>
		/// Colours each required tool. Green means it is in a chosen slot, including second pass
		/// slots except for F6_PCD. Orange means the plane is full. Red means it is missing and
		/// blocks OK. For example, with 3 slots holding A, B and C and required tools A to D, D
		/// turns orange. An empty list view leaves toolsChecked unchanged.
		/// </summary>
		private void FctCheckTDKTools(List<string> listNum1, List<string> listNum2, List<string> origin, ListView listView)
		{
			var choice = new List<string>(listNum1);
			if (exportOptions.Format != Formats.F6_PCD)
			{
				choice.AddRange(listNum2);
			}

			// A plane counts as full when the first pass slots are exactly as many as the plane
			// holds and every one of them is a required tool. Then unselected required tools
			// show orange, not red.
			var listFulled = listNum1.Count == toolsPerPlane && listNum1.All(origin.Contains);

			foreach (ListViewItem item in listView.Items)
			{
				if (choice.Contains(item.Text))
				{
					item.BackColor = Color.LimeGreen;
				}
				else if (listFulled)
				{
					item.BackColor = Color.Orange;
				}
				else
				{
					toolsChecked   = false;
					item.BackColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// Each of the three entries is complete when no pointing was flagged for it, or, for
		/// entries 0 and 2, when two passes are chosen. Otherwise one first pass slot must be
		/// filled: index 1 for F5_BDL, 2 for F6_PCD and 0 for other formats. The mounted lists
		/// always hold at least 3 entries, so these indices exist.
		/// </summary>
		private void FctCheckIncompleteSetup()
		{
			completePlanes[0] = false;
			completePlanes[1] = false;
			completePlanes[2] = false;

			if (!pointingPlanes[0] || form.cb2Pass.Checked)
			{
				completePlanes[0] = true;
			}
			else
			{
				if (stpTDK.Format == Formats.F5_BDL)
					if (!string.IsNullOrEmpty(mountedTools1stPassW[1]))
						completePlanes[0] = true;
				if (stpTDK.Format == Formats.F6_PCD)
					if (!string.IsNullOrEmpty(mountedTools1stPassW[2]))
						completePlanes[0] = true;
				if (stpTDK.Format != Formats.F6_PCD)
					if (stpTDK.Format != Formats.F5_BDL)
						if (!string.IsNullOrEmpty(mountedTools1stPassW[0]))
							completePlanes[0] = true;
			}

			if (!pointingPlanes[1])
			{
				completePlanes[1] = true;
			}
			else
			{
				if (stpTDK.Format == Formats.F5_BDL)
					if (!string.IsNullOrEmpty(mountedTools1stPassY[1]))
						completePlanes[1] = true;
				if (stpTDK.Format == Formats.F6_PCD)
					if (!string.IsNullOrEmpty(mountedTools1stPassY[2]))
						completePlanes[1] = true;
				// For other formats, entry 1 checks the first Y slot with one pass and the first
				// RY slot with two passes.
				if (stpTDK.Format != Formats.F6_PCD)
					if (stpTDK.Format != Formats.F5_BDL)
						if (form.cb1Pass.Checked
							? !string.IsNullOrEmpty(mountedTools1stPassY[0])
							: !string.IsNullOrEmpty(mountedTools1stPassRY[0]))
							completePlanes[1] = true;
			}

			if (!pointingPlanes[2] || form.cb2Pass.Checked)
			{
				completePlanes[2] = true;
			}
			else
			{
				if (stpTDK.Format == Formats.F5_BDL)
					if (!string.IsNullOrEmpty(mountedTools1stPassZ[1]))
						completePlanes[2] = true;
				if (stpTDK.Format == Formats.F6_PCD)
					if (!string.IsNullOrEmpty(mountedTools1stPassZ[2]))
						completePlanes[2] = true;
				if (stpTDK.Format != Formats.F6_PCD)
					if (stpTDK.Format != Formats.F5_BDL)
						if (!string.IsNullOrEmpty(mountedTools1stPassZ[0]))
							completePlanes[2] = true;
			}

			setupComplete = completePlanes[0] && completePlanes[1] && completePlanes[2];
		}

		/// <summary>
		/// Shows or hides the pointing and scribing indicators from the current flags.
		/// </summary>
		private void FctCheckTDK()
		{
			form.scribingW.Visible = scribingPlanes[1];
			form.pointingW.Visible            = pointingPlanes[1];
			form.pointingY.Visible            = pointingPlanes[0];
			form.pointingZ.Visible            = pointingPlanes[2];
			form.pointingRY.Visible           = pointingPlanes[3];
			form.scribingZ.Visible           = scribingPlanes[2];
			form.scribingY.Visible           = scribingPlanes[0];
		}

		/// <summary>
		/// Rebuilds the slot setup after any change. It updates the pass controls, sets the slot
		/// count for the format and gathers the slot controls. It then enables the second pass
		/// group and pass choice, refills the combo boxes and rechecks the mounting.
		/// </summary>
		private void FctUpdateSpacings()
		{
			FctUpdateTDK2ndPass();

			// Reads the second pass group's enabled state as it stands before it is recomputed
			// below. The OK handler sets NbPassage again when the user confirms.
			stpTDK.NbPassage = form.gpSetupTDK2ndPass.Enabled ? 2 : 1;
			toolsPerPlane = stpTDK.Format == Formats.F6_PCD ? 5 : 3;

			FctCheckTDK();

			#region Passage 1ere

			cbW1stPass = new List<SpComboBox>
			{
				form.spcbW1,
				form.spcbW2,
				form.spcbW3,
				form.spcbW4,
				form.spcbW5
			};
			cbY1stPass = new List<SpComboBox>
			{
				form.spcbY1,
				form.spcbY2,
				form.spcbY3,
				form.spcbY4,
				form.spcbY5
			};
			cbZ1stPass = new List<SpComboBox>
			{
				form.spcbZ1,
				form.spcbZ2,
				form.spcbZ3,
				form.spcbZ4,
				form.spcbZ5
			};

			#endregion

			#region Passage 2nd

			cbW2ndPass = new List<SpComboBox>
			{
				form.spcbW12,
				form.spcbW22,
				form.spcbW32
			};
			cbY2ndPass = new List<SpComboBox> { 
				form.spcbY12, 
				form.spcbY22, 
				form.spcbY32 
			};
			cbZ2ndPass = new List<SpComboBox> {
				form.spcbZ12,
				form.spcbZ22,
				form.spcbZ32
			};

			#endregion

			#region Extra slots

			// Only F6_PCD uses slots 4 and 5, so they are enabled here.
			if (stpTDK.Format == Formats.F6_PCD)
			{
				cbW1stPass[3].Enabled = cbW1stPass[4].Enabled = true;

				cbY1stPass[3].Enabled = cbY1stPass[4].Enabled = true;

				cbZ1stPass[3].Enabled = cbZ1stPass[4].Enabled = true;
			}

			#endregion

			comboBoxes1stPass = new List<List<SpComboBox>>
			{
				cbW1stPass,
				cbY1stPass,
				cbZ1stPass
			};
			comboBoxes2ndPass = new List<List<SpComboBox>>
			{
				cbW2ndPass,
				cbY2ndPass,
				cbZ2ndPass
			};

			// The second pass is offered only with 3 slots per plane and when some plane needs
			// more than 3 tools. For example, 4 W tools enable it, and F6_PCD never does.
			form.gpSetupTDK2ndPass.Enabled = toolsPerPlane == 3 && (toolsToMountZ.Count > 3 || toolsToMountY.Count > 3 || toolsToMountW.Count > 3);

			// RY tools allow the choice of two passes and set two cut passes. Otherwise one pass
			// is forced. If cb1Pass was not checked before, checking it raises its handler, which
			// rebuilds the toolings and runs this method again before the rest continues.
			if (toolsToMountRY != null && toolsToMountRY.Count > 0)
			{
				form.rbpPass.Enabled = true;
				exportOptions.StpTDK.NbPasseCut = 2;
			}
			else
			{
				form.cb1Pass.Checked = true;
				form.rbpPass.Enabled = false;
				exportOptions.StpTDK.NbPasseCut = 1;
			}

			FctPopulateCBTDK();
			FctUpdateSetupMountingOrder();
		}

		/// <summary>
		/// Reloads allToolings. With a nesting, it takes the distinct toolings from new nesting
		/// data built with the current rotations, filtered by the checked operations, and includes
		/// breaks when cutting or pointing is checked. With a part, it takes all holes and markings
		/// whatever is checked.
		/// </summary>
		private void FctUpdateListViewTDK()
		{
			allToolings.Clear();
			if (nesting != null)
			{
				nestingToolingData = new NestingToolingData(nesting, rotations, exportOptions.Quadrant, origin, null);
				var uniqueTool = nestingToolingData.NestingDistinctToolings;

				if (form.cbDrillingOperation.Checked)
					allToolings.AddRange(uniqueTool.Where(t => t.Item1.ToolingType == ToolingType.Hole).ToList());
				if (form.cbMarkingOperation.Checked)
					allToolings.AddRange(uniqueTool.Where(t => t.Item1.ToolingType == ToolingType.Marking).ToList());
				if (form.cbCutOperation.Checked || form.cbPointingOperation.Checked)
					allToolings.AddRange(uniqueTool.Where(t => t.Item1.ToolingType == ToolingType.Break).ToList());
			}
			else if (part != null)
			{
				var partTooling = part.GetToolings();

				// Default breaks of normal type with zero angles stand in when the part has no
				// start or end break. When there are several, the last one of each side wins.
				PartTooling pnB = new PartBreak(PartBreakType.Normal, PartBreakSide.Start, 0, 0);
				PartTooling pnE = new PartBreak(PartBreakType.Normal, PartBreakSide.End, 0, 0);
				double endPoint = 0;

				foreach (PartTooling tooling in partTooling)
				{
					ToolingType type = tooling.ToolingType;
					switch (type)
					{
						case ToolingType.Break:
							if (((PartBreak)tooling).Side == PartBreakSide.Start)
								pnB = tooling;
							if (((PartBreak)tooling).Side == PartBreakSide.End)
								pnE = tooling;
							break;

						case ToolingType.Hole:
							// A hole's sort key is the X of its first outline point, and a
							// marking's is the X of its point.
							allToolings.Add(new Tuple<PartTooling, double>(tooling, ((PartHole)tooling).GetPoints()[0].X));
							break;

						case ToolingType.Marking:
							allToolings.Add(new Tuple<PartTooling, double>(tooling, ((PartMarking)tooling).Point.X));
							break;
					}
				}

				endPoint = part.GetProfileItem().Length;

				// The start break is keyed at the profile length and the end break at 0.
				allToolings.Add(new Tuple<PartTooling, double>(pnB, endPoint));
				allToolings.Add(new Tuple<PartTooling, double>(pnE, 0));
			}
		}

		#endregion Internal Functions

		#region Main Functions

		/// <summary>
		/// Writes the control states into the given setup. It builds finalToolings from the checked
		/// operations, splits them by pass, parses the length and copies the mounted slot lists.
		/// </summary>
		private void FctApplyXmlSettingsTDK(SetupTDK stpTDK)
		{
			#region BarOperations

			if (form.cbNone.Checked)             stpTDK.Rot          = Rotation.None;
			else if (form.cb90Pos.Checked)       stpTDK.Rot          = Rotation.Positif90;
			else if (form.cb90Neg.Checked)       stpTDK.Rot          = Rotation.Negatif90;
			if (form.cbEndScrap.Checked)         stpTDK.ScrapSide    = Scrap.End;
			else if (form.cbFrontScrap.Checked)  stpTDK.ScrapSide    = Scrap.Front;
			if (form.cbBackUnloading.Checked)    stpTDK.Unlo         = Unloading.Back;
			else if (form.cbFrontUnloading.Checked) stpTDK.Unlo      = Unloading.Front;
			stpTDK.BarOperations.Cut   = form.cbCutOperation.Checked;

			#endregion

			#region Origine

			stpTDK.BarOperations.Pointing      = form.cbPointingOperation.Checked;
			stpTDK.BarOperations.Simultaneous  = form.cbSimultaneousOperation.Checked;
			stpTDK.BarOperations.Drilling      = form.cbDrillingOperation.Checked;
			stpTDK.BarOperations.Marking       = form.cbMarkingOperation.Checked;
			if (form.cbNoneSensing.Checked)      stpTDK.Sens         = Sensing.None;
			else if (form.cbWZSensing.Checked)   stpTDK.Sens         = Sensing.WZ;
			else if (form.cbWSensing.Checked)    stpTDK.Sens         = Sensing.W;
			else if (form.cbZSensing.Checked)    stpTDK.Sens         = Sensing.Z;
			if (form.cbZeroPoint1.Checked)       stpTDK.BarOrigin.Org          = Origins.ZeroPoint1;
			else if (form.cbZeroPoint2.Checked)  stpTDK.BarOrigin.Org          = Origins.ZeroPoint2;
			stpTDK.BarOrigin.Coping   = form.cbCoping.Checked;

			#endregion

			#region Geometry

			if (finalToolings != null) finalToolings.Clear();

			if (form.cbDrillingOperation.Checked)
				finalToolings.AddRange(allToolings.Where(t => t.Item1.ToolingType == ToolingType.Hole).ToList());
			if (form.cbMarkingOperation.Checked)
				finalToolings.AddRange(allToolings.Where(t => t.Item1.ToolingType == ToolingType.Marking).ToList());
			if (form.cbCutOperation.Checked || form.cbPointingOperation.Checked)
				finalToolings.AddRange(allToolings.Where(t => t.Item1.ToolingType == ToolingType.Break).ToList());

			#endregion

			if (form.cb1Pass.Checked)
			{
				stpTDK.NumPasse = 0;
				// With one pass, the first pass gets every non-RY tooling except breaks. Breaks
				// are added only when a single cut pass is set.
				pass1Toolings = finalToolings.Where(t => t.Item1.Plane != PartPlane.RY && !(t.Item1.ToolingType == ToolingType.Break)).ToList();

				if (exportOptions.StpTDK.NbPasseCut == 1)
					pass1Toolings.AddRange(finalToolings.Where(t => t.Item1.ToolingType == ToolingType.Break).ToList());
			}
			else if (form.cb2Pass.Checked)
			{
				stpTDK.NumPasse  = 1;
				stpTDK.NbPasseCut = 2;

				// With two passes, the second pass gets RY toolings and every break.
				pass2Toolings = finalToolings.Where(t => t.Item1.Plane == PartPlane.RY || t.Item1.ToolingType == ToolingType.Break).ToList();
			}

			// A length that does not parse is stored as 0.
			if (double.TryParse(form.tbLength.Text, out var val)) stpTDK.Length = val;
			else stpTDK.Length = 0;
			// ToList copies the lists, so later slot edits in the dialog do not change the stored
			// setup.
			stpTDK.YTools1stPass = mountedTools1stPassY.ToList();

			stpTDK.RYTools2ndPass = mountedTools2ndPassRY.ToList();
			stpTDK.WTools2ndPass  = mountedTools2ndPassW.ToList();
			stpTDK.RYTools1stPass = mountedTools1stPassRY.ToList();
			stpTDK.WTools1stPass  = mountedTools1stPassW.ToList();

			stpTDK.YTools2ndPass  = mountedTools2ndPassY.ToList();
			stpTDK.ZTools2ndPass  = mountedTools2ndPassZ.ToList();
			stpTDK.ZTools1stPass  = mountedTools1stPassZ.ToList();
		}

		#endregion

		#region Controls events

		/// <summary>
		/// Rereads the slots, which also recolours them, and then checks completeness. If a
		/// required slot is empty or a tool is red, it returns and the dialog stays open without a
		/// message. The program counter is increased only when the settings are applied. An
		/// exception is shown in a message box and the dialog stays open.
		/// </summary>
		private void OnFormButtonValidateTdkClickedEvent(object sender, EventArgs e)
		{
			try
			{
				FctUpdateSetupMountingOrder();
				FctCheckIncompleteSetup();
				if (!setupComplete) return;
				if (!toolsChecked) return;
				stpTDK.ProgramCounter++;
				stpTDK.NbPassage = form.gpSetupTDK2ndPass.Enabled ? 2 : 1;
				FctApplyXmlSettingsTDK(stpTDK);
				form.DialogResult = DialogResult.OK;
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}

		/// <summary>
		/// Closes the dialog with Cancel and leaves the setup unchanged.
		/// </summary>
		private void OnFormButtonCancelTdkClickedEvent(object sender, EventArgs e)
		{
			form.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Connects the events and the event handler to be used for the current Form
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			form.btnOK.Click             += OnFormButtonValidateTdkClickedEvent;
			form.btnCancel.Click          += OnFormButtonCancelTdkClickedEvent;
		}
		/// <summary>
		/// Disconnects the events and the event handler to be used for the current Form
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			form.cbNone.CheckedChanged           -= OnFormRotationBarCheckedEvent;
			form.cb90Pos.CheckedChanged          -= OnFormRotationBarCheckedEvent;
			form.cb90Neg.CheckedChanged          -= OnFormRotationBarCheckedEvent;
			form.cb2Pass.CheckedChanged                        -= OnFormNumOfPassesCheckedEvent;
			form.cb1Pass.CheckedChanged                        -= OnFormNumOfPassesCheckedEvent;
			form.cbCutOperation.CheckedChanged                 -= OnFormOperationCheckedEvent;
			form.cbMarkingOperation.CheckedChanged             -= OnFormOperationCheckedEvent;
			form.cbDrillingOperation.CheckedChanged            -= OnFormOperationCheckedEvent;
			form.btnOK.Click          -= OnFormButtonValidateTdkClickedEvent;
			form.btnCancel.Click -= OnFormButtonCancelTdkClickedEvent;
		}

		#endregion Controls events
	}
}
