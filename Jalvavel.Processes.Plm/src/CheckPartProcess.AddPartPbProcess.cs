/*
 * Records tooling problems against parts, checks part breaks against a workstation's cut-angle
 * settings, and copies CAM data from one part row to another. A group of helpers switches on
 * CheckPartLevel (project, drawing, assembly, part, fabjob) to load parts, build a lock request,
 * read the level's id and label, and refresh the stored check state. GetPartBreakChecks builds one
 * ItemAutorisation and passes it to GetRejectedBreaks, first without mirroring and, where
 * mirroring is allowed, again with it. UpdatePartCheckState takes its id from GetLevelId. Nested
 * types carry a check error inside an information-type exception, and ToolingSolids groups solids
 * by plane and then by solid type.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartPbProcess;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm
{
	public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
	{
		#region Methode

		/// <summary>
		/// Adds one problem row for a part and tooling pair unless a row with that key already
		/// exists. Returns true when a row was added and false when the key was already present, so
		/// calling it twice with the same pair adds a single row.
		/// </summary>
		private static bool AddPartPbProcess(PartPbProcess_Table partPbProcess_Table, Part_Row part_Row, PartTooling partTooling, string message)
		{
			if (partPbProcess_Table == null)
			{
				throw new ArgumentNullException("partPbProcess_Table");
			}
			if (part_Row == null)
			{
				throw new ArgumentNullException("part_Row");
			}
			if (partTooling == null)
			{
				throw new ArgumentNullException("partTooling");
			}
			// A message that is not null but is empty or only whitespace is also rejected with
			// ArgumentNullException.
			if (string.IsNullOrEmpty(message) || string.IsNullOrWhiteSpace(message))
			{
				throw new ArgumentNullException("message");
			}

			// The lookup key is the pair (part id, tooling id), the same two values that are
			// written into PCE_ID and PBT_ORD below.
			if (partPbProcess_Table.FindPrimaryKey(new object[]
			{
				part_Row.PCE_ID,
				partTooling.Id
			}) == null)
			{
				PartPbProcess_Row partPbProcess_Row = new PartPbProcess_Row(partPbProcess_Table.GetTable());
				partPbProcess_Row.PCE_ID = part_Row.PCE_ID;
				partPbProcess_Row.PBT_ORD = partTooling.Id;
				partPbProcess_Row.PBP_MSG = message;
				partPbProcess_Row.USR_ID = CurrentUser.ID;
				// Each new row is stamped with the current user and local time when it is created.
				partPbProcess_Row.PBP_DAT = DateTime.Now;
				// The row is handed to the table only after all of its fields are set.
				partPbProcess_Table.NewRow(partPbProcess_Row);

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns each break to report, paired with a code: 0 for FlangeAngle breaks that were not
		/// angle-checked, 1 for breaks rejected by the angle test. An empty result means nothing to
		/// report. That covers a null or empty input, CheckCutAngles being off, or all breaks
		/// passing.
		/// </summary>
		private static List<Tuple<PartBreak, int>> GetPartBreakChecks(List<PartBreak> partBreaks, ItemAutorisationPart itemAutorisationPart, int parameterId, bool forceAngleCheck)
		{
			List<Tuple<PartBreak, int>> list = new List<Tuple<PartBreak, int>>();
			if (partBreaks != null && partBreaks.Count > 0)
			{
				// The first break's type sets up the single authorisation used for the whole list,
				// including whether it is treated as a FlangeAngle check.
				PartBreakType type = partBreaks[0].Type;
				ItemAutorisation itemAutorisation = new ItemAutorisation(itemAutorisationPart, parameterId, type == PartBreakType.FlangeAngle, (UManagement?)null, false, false);
				// Refresh is called before any of the authorisation's settings or Auto flags are
				// read below.
				itemAutorisation.Refresh();
				if (itemAutorisation.WsParam.CheckCutAngles)
				{
					// Without 90° auto rotation, and unless the check is forced, an FlangeAngle
					// part skips the angle test. Every break is returned with code 0 instead of 1.
					if (type == PartBreakType.FlangeAngle && !itemAutorisation.AutoRotation90 && !forceAngleCheck)
					{
						using (List<PartBreak>.Enumerator enumerator = partBreaks.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								PartBreak item = enumerator.Current;
								list.Add(new Tuple<PartBreak, int>(item, 0));
							}

							return list;
						}
					}

					// The flag is true when the part's break type allows a mirrored retry; any
					// other break type leaves it false.
					bool flag = false;
					// WebAngle breaks may be mirrored on X or Y. FlangeAngle breaks may be
					// mirrored on X or on XY.
					if (type == PartBreakType.WebAngle)
					{
						flag = (itemAutorisation.AutoSymetrieX || itemAutorisation.AutoSymetrieY);
					}
					else if (type == PartBreakType.FlangeAngle)
					{
						flag = (itemAutorisation.AutoSymetrieX || itemAutorisation.AutoSymetrieXY);
					}
					// The breaks are first tested as they are. When a mirrored retry is allowed
					// and some break fails, a second pass with mirroring decides the result.
					// Example: three breaks, one fails unmirrored; if the mirrored pass rejects
					// none, nothing is reported; if it still rejects one, the single break from
					// the unmirrored pass is reported.
					bool checkMirror = false;
					PartBreak[] array = CheckPartProcess.GetRejectedBreaks(partBreaks, itemAutorisation, checkMirror);
					if (flag && array.Length != 0)
					{
						if (CheckPartProcess.GetRejectedBreaks(partBreaks, itemAutorisation, true).Length == 0)
						{
							// Setting the array to null marks the whole set as accepted, which the
							// check below turns into an empty result.
							array = null;
						}
					}
					if (array != null && array.Length != 0)
					{
						PartBreak[] array2 = array;
						for (int i = 0; i < array2.Length; i++)
						{
							PartBreak item2 = array2[i];
							list.Add(new Tuple<PartBreak, int>(item2, 1));
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the breaks for which CheckAngle answers false, in their input order. An empty
		/// list gives an empty array; the list itself must not be null, because it is enumerated
		/// without a check.
		/// </summary>
		private static PartBreak[] GetRejectedBreaks(List<PartBreak> partBreaks, ItemAutorisation itemAutorisation, bool checkMirror = false)
		{
			List<PartBreak> list = new List<PartBreak>();

			using (List<PartBreak>.Enumerator enumerator = partBreaks.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PartBreak item = enumerator.Current;
					// FlangeAngle breaks are judged on their flange angle; every other break type
					// is judged on its web angle.
					double num = (item.Type == PartBreakType.FlangeAngle) ? item.FlangeAngle : item.WebAngle;
					if (itemAutorisation.CheckAngle(num, item.Type == PartBreakType.FlangeAngle, checkMirror, WksCuttingTechno.None) == false)
					{
						list.Add(item);
					}
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// Copies the CAM string and PCE_CAM from source to target. The first AcceptChanges commits
		/// the copied values before the manager is rebuilt at full level from them; the final one
		/// commits anything the update or the notification left pending.
		/// </summary>
		private static void CopyCam(Part_Row target, Part_Row source)
		{
			target.GetManager(false).CamString = source.GetManager(false).CamString;
			target.PCE_CAM = source.PCE_CAM;
			target.AcceptChanges();
			target.UpdateManager(default(NormeLin.Cam3DUpdateMode), NormeLin.Cam3DUpdateLevel.All);
			target.NotifyCam3DPropertyChanged();
			target.AcceptChanges();
		}

		/// <summary>
		/// Loads the parts under the given level id. Drawing and assembly loads also pass
		/// Param.bPreAssemblage. The part level ignores categories and filter, and an unknown level
		/// returns null.
		/// </summary>
		private static Part_Table GetParts(CheckPartLevel level, int id, Profile_Category[] categories = null, CheckPartFilter filter = default(CheckPartFilter))
		{
			switch (level)
			{
				case CheckPartLevel.Project:
					return Part_Factory.GetByProjectId(id, false, true, false, categories, true, true, filter);
				case CheckPartLevel.Drawing:
					return Part_Factory.GetByDwgId(id, false, Param.bPreAssemblage, true, false, categories, true, true, filter);
				case CheckPartLevel.Assembly:
					return Part_Factory.GetByAssId(id, false, Param.bPreAssemblage, true, false, categories, true, true, filter);
				case CheckPartLevel.Part:
					return Part_Factory.GetById(id, true, true, true, (ConnectionFlavorBase)null);
				case CheckPartLevel.Mef:
					return Part_Factory.GetByMefId(id, false, true, categories, true, true, filter, false);
				default:
					return null;
			}
		}

		/// <summary>
		/// Reads the id from a row whose type must match the level; a row of another type throws
		/// InvalidCastException at the cast. An unknown level returns -1.
		/// </summary>
		private static int GetLevelId(CheckPartLevel level, Row row)
		{
			int id = -1;
			switch (level)
			{
				case CheckPartLevel.Project:
					id = ((Project_Row)row).COM_ID.ToInt32(0);
					break;
				case CheckPartLevel.Drawing:
					id = ((Drawing_Row)row).DWG_ID.ToInt32(0);
					break;
				case CheckPartLevel.Assembly:
					id = ((Assembly_Row)row).ASS_ID.ToInt32(0);
					break;
				case CheckPartLevel.Part:
					id = ((Part_Row)row).PCE_ID.ToInt32(0);
					break;
				case CheckPartLevel.Mef:
					id = ((Fabjob_Row)row).MEF_ID.ToInt32(0);
					break;
			}
			return id;
		}

		/// <summary>
		/// Every level uses the same lock name; only the set of parts asked for differs, and the
		/// part level takes no filter. An unknown level returns null.
		/// </summary>
		private static LockRequete GetLockRequest(CheckPartLevel level, int id, string applicationName, CheckPartFilter filter = default(CheckPartFilter))
		{
			switch (level)
			{
				case CheckPartLevel.Project:
					return new LockRequete("CHECK_PART_LOCK", Part_Factory.GetLockRequestFromProjectId(id, filter), applicationName);
				case CheckPartLevel.Drawing:
					return new LockRequete("CHECK_PART_LOCK", Part_Factory.GetLockRequestFromDrawingId(id, filter), applicationName);
				case CheckPartLevel.Assembly:
					return new LockRequete("CHECK_PART_LOCK", Part_Factory.GetLockRequestFromAssemblyId(id, filter), applicationName);
				case CheckPartLevel.Part:
					return new LockRequete("CHECK_PART_LOCK", Part_Factory.GetLockRequestFromPartId(id), applicationName);
				case CheckPartLevel.Mef:
					return new LockRequete("CHECK_PART_LOCK", Part_Factory.GetLockRequestFromMefId(id, filter), applicationName);
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns the translated label of the level, or an empty string for an unknown level.
		/// </summary>
		private static string GetLevelName(CheckPartLevel level)
		{
			string name = string.Empty;
			switch (level)
			{
				case CheckPartLevel.Project:
					name = Traduction.TradWord("LEVEL_PROJECT");
					break;
				case CheckPartLevel.Drawing:
					name = Traduction.TradWord("LEVEL_DRAWING");
					break;
				case CheckPartLevel.Assembly:
					name = Traduction.TradWord("LEVEL_ASSEMBLY");
					break;
				case CheckPartLevel.Part:
					name = Traduction.TradWord("LEVEL_PART");
					break;
				case CheckPartLevel.Mef:
					name = Traduction.TradWord("LEVEL_FABJOB");
					break;
			}
			return name;
		}

		/// <summary>
		/// Disposes each part's manager before emptying the caller's list. The collect, wait,
		/// collect sequence lets objects freed by finalizers be reclaimed in the second pass.
		/// </summary>
		private static void ClearParts(List<Part_Row> parts)
		{
			foreach (Part_Row part_Row in parts)
			{
				part_Row.DisposeManager();
			}
			parts.Clear();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}

		/// <summary>
		/// Recomputes the check state with the factory matching the level and stores it on the row.
		/// The part level ignores the filter. For an unknown level, GetLevelId returns -1 and
		/// nothing is computed or stored.
		/// </summary>
		private static void UpdatePartCheckState(CheckPartLevel level, Row row, CheckPartFilter filter)
		{
			int id = CheckPartProcess.GetLevelId(level, row);
			PartCheckState partCheckState;
			switch (level)
			{
				case CheckPartLevel.Project:
					partCheckState = Project_Factory.CheckPart(id, filter);
					((Project_Row)row).SetPartCheckState(partCheckState);
					return;
				case CheckPartLevel.Drawing:
					partCheckState = Drawing_Factory.CheckPart(id, filter);
					((Drawing_Row)row).SetPartCheckState(partCheckState);
					return;
				case CheckPartLevel.Assembly:
					partCheckState = Assembly_Factory.CheckPart(id, filter);
					((Assembly_Row)row).SetPartCheckState(partCheckState);
					return;
				case CheckPartLevel.Part:
					partCheckState = Part_Factory.CheckPart(id);
					((Part_Row)row).SetPartCheckState(partCheckState, false);
					return;
				case CheckPartLevel.Mef:
					partCheckState = Fabjob_Factory.CheckPart(id, filter);
					((Fabjob_Row)row).SetPartCheckState(partCheckState);
					return;
			}
		}

		#endregion

		/// <summary>
		/// Wraps a PartCheckingError as an information-type exception with a fixed title. Its
		/// message is the error's ToString, and it has no detail text.
		/// </summary>
		private class PartCheckingException : global::ValvoNia.Base.Exceptions.BaseException
		{
			private PartCheckingError checkingError;

			public override string MessageTitle
			{
				get
				{
					return "Erreur de conformité";
				}
			}

			public override string Message
			{
				get
				{
					return this.checkingError.ToString();
				}
			}

			public override string MessageDetail
			{
				get
				{
					return null;
				}
			}

			public override ExceptionType Type
			{
				get
				{
					return ExceptionType.Information;
				}
			}

			public CheckPartProcess.PartCheckingError CheckingError
			{
				get
				{
					return this.checkingError;
				}
			}

			public PartCheckingException(CheckPartProcess.PartCheckingError error)
			{
				this.checkingError = error;
			}
		}

		/// <summary>
		/// Two errors are equal when both are null, or when their ErrorType matches and their
		/// ElementData compare equal with ==.
		/// </summary>
		private class PartCheckingError : IEquatable<CheckPartProcess.PartCheckingError>
		{
			private CheckPartProcess.bz errorType;

			private global::Jalvavel.Graphics.Metadata.ElementData elementData;

			public CheckPartProcess.bz ErrorType
			{
				get
				{
					return this.errorType;
				}
				set
				{
					this.errorType = value;
				}
			}

			public global::Jalvavel.Graphics.Metadata.ElementData ElementData
			{
				get
				{
					return this.elementData;
				}
				set
				{
					this.elementData = value;
				}
			}

			/// <summary>
			/// A new error starts as Unknown with no element data until its properties are set.
			/// </summary>
			public PartCheckingError()
			{
				this.errorType = CheckPartProcess.bz.Unknown;
				this.elementData = null;
			}

			/// <summary>
			/// One null and one non-null side are unequal. Otherwise the error type is compared
			/// first, then ElementData with its own == operator.
			/// </summary>
			public static bool operator ==(CheckPartProcess.PartCheckingError left, CheckPartProcess.PartCheckingError right)
			{
				if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
				{
					return true;
				}
				if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				{
					return false;
				}
				if (left.ErrorType != right.ErrorType)
				{
					return false;
				}
				return left.ElementData == right.ElementData;
			}

			public static bool operator !=(CheckPartProcess.PartCheckingError left, CheckPartProcess.PartCheckingError right)
			{
				return !(left == right);
			}

			public bool Equals(CheckPartProcess.PartCheckingError other)
			{
				return this == other;
			}

			public override bool Equals(object other)
			{
				// Returns false for null or for any object that is not a PartCheckingError.
				return other is CheckPartProcess.PartCheckingError && this == (CheckPartProcess.PartCheckingError)other;
			}

			public override int GetHashCode()
			{
				int hashCode;

				hashCode = base.GetHashCode();

				return hashCode;
			}
		}

		private partial class ToolingSolids
		{
			private const double Tolerance = 0.5;

			private Solid partSolid;

			private Dictionary<PartPlane, List<Solid>> markingSolidList;

			private Dictionary<PartPlane, List<Solid>> scribingSolidList;

			private Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> millingSolidList;

			private Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> drillingSolidList;

			/// <summary>
			/// Holds every solid added through AddSolid, keyed by plane and then by solid type. It
			/// stays null until the first solid is added.
			/// </summary>
			private Dictionary<PartPlane, Dictionary<ToolingSolidType, List<Solid>>> solidsByPlane;

			public Solid PartSolid
			{
				get
				{
					return this.partSolid;
				}
			}

			public Dictionary<PartPlane, List<Solid>> MarkingSolidList
			{
				get
				{
					return this.markingSolidList;
				}
			}

			public Dictionary<PartPlane, List<Solid>> ScribingSolidList
			{
				get
				{
					return this.scribingSolidList;
				}
			}

			public Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> MillingSolidList
			{
				get
				{
					return this.millingSolidList;
				}
			}

			public Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> DrillingSolidList
			{
				get
				{
					return this.drillingSolidList;
				}
			}

			/// <summary>
			/// Instances can be created only from inside ToolingSolids.
			/// </summary>
			private ToolingSolids()
			{
			}

			/// <summary>
			/// Solids are grouped first by plane, then by solid type. The maps and lists are
			/// created when first needed. X is not an accepted plane, and a null solid is
			/// rejected.
			/// </summary>
			private void AddSolid(PartPlane partPlane, ToolingSolidType solidType, Solid solidElement)
			{
				if (partPlane == PartPlane.X)
				{
					throw new ArgumentOutOfRangeException("partPlane");
				}
				if (solidElement == null)
				{
					throw new ArgumentNullException("solidElement");
				}
				if (this.solidsByPlane == null)
				{
					this.solidsByPlane = new Dictionary<PartPlane, Dictionary<ToolingSolidType, List<Solid>>>();
				}
				Dictionary<ToolingSolidType, List<Solid>> dictionary = null;
				// Example: the first solid on plane Y creates Y's inner map. A second solid of the
				// same type on Y reuses both the map and the list, so that list ends with two
				// entries.
				if (this.solidsByPlane.ContainsKey(partPlane))
				{
					dictionary = this.solidsByPlane[partPlane];
				}
				else
				{
					dictionary = new Dictionary<ToolingSolidType, List<Solid>>();
					this.solidsByPlane.Add(partPlane, dictionary);
				}
				List<Solid> list = null;
				if (dictionary.ContainsKey(solidType))
				{
					list = dictionary[solidType];
				}
				else
				{
					list = new List<Solid>();
					dictionary.Add(solidType, list);
				}
				// Duplicates are not checked, so adding the same solid twice stores it twice.
				list.Add(solidElement);
			}
		}
	}
}
