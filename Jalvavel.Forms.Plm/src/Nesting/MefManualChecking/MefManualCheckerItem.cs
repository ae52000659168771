/*
 * Holds one part's row from a nesting layout and compares it with the stock bar it is nested on.
 * The constructor copies identifiers and names from the fabrication-detail and nest-bar rows and
 * sets an initial state from the LMF_MOD code. CompareProperties then checks the stock row's
 * profile and material, fills the bar-side values and records the expected values in the base
 * class. Equality and hashing use the same six identifiers, so items can serve as dictionary keys.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using System;
using Jalvavel.Processes.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
	/// <summary>
	/// Two items are equal when MefId, ComId, DrawingId, AssemblyId, BarId and the inherited PceId
	/// all match; names and the other values are ignored.
	/// </summary>
	internal class MefManualCheckerItem : MefPartManualChecking, IEquatable<MefManualCheckerItem>
	{
		internal readonly int MefId;
		internal readonly string MefName;
		internal readonly string NesName;

		internal readonly int ComId;
		internal readonly string ComName;
		internal readonly string PceName;

		internal readonly int DrawingId;
		internal readonly string DrawingName;
		internal readonly int AssemblyId;
		internal readonly string AssemblyName;
		internal readonly int BarId;
		internal readonly string BarName;

		internal readonly int NesId;

		internal readonly int ProfileId;
		internal readonly string Profile;
		internal readonly string ProfileGroup;

		internal readonly int MaterialGradeId;
		internal readonly string MaterialGrade;

		internal readonly string TreatmentName;
		internal readonly string PaintingName;

		internal readonly NestingType NestingType;

		/// <summary>
		/// The constructor sets this from LMF_MOD, and CompareProperties overwrites it, so its
		/// value depends on which ran last.
		/// </summary>
		internal StateNode StateNode;

		/// <summary>
		/// Starts as true and is set to false by CompareProperties when it finds any difference;
		/// nothing shown sets it back to true.
		/// </summary>
		internal bool RejectChanges;

		/// <summary>
		/// BarProfile and BarMaterialGrade are only assigned in CompareProperties when it gets a
		/// stock row; until then they are null.
		/// </summary>
		internal string BarProfile;
		internal string BarMaterialGrade;



		/// <summary>
		/// Treatment and painting may be null and then give empty names; fabdet and nestBar are
		/// read without null checks.
		/// </summary>
		public MefManualCheckerItem(int comId, string mefName, string nesName, NestingType nestingType, NormeLin.Plm.NestBar.NestBar_Row nestBar, NormeLin.Plm.Fabdet.Fabdet_Row fabdet, ValvoNia.Base.Tools.UnitConverter unitMgr, NormeLin.Base.Painting.Painting_Row painting, NormeLin.Base.Treatment.Treatment_Row treatment)
		{
			RejectChanges = true;
			MefId = fabdet.MEF_ID.ToInt32();
			MefName = mefName;
			NesName = nesName;
			NestingType = nestingType;
			ComId = comId;
			ComName = fabdet.COM_NAM.ToString();
			PceId = fabdet.PCE_ID.ToInt32();
			PceName = fabdet.PCE_NAM.ToString();
			DrawingId = fabdet.DWG_ID.ToInt32();
			DrawingName = fabdet.DWG_NAM.ToString();
			AssemblyId = fabdet.ASS_ID.ToInt32();
			AssemblyName = fabdet.ASS_NAM.ToString();
			BarId = nestBar.BAR_ID.ToInt32();
			NesId = nestBar.NES_ID.ToInt32();
			if (nestingType == NestingType.Bar)
			{
				// The same translated format is filled with one of two translated words, chosen by
				// whether the nesting is of type Bar, and with the bar's BAR_IDT.
				BarName = string.Format(Traduction.TradWord(449193), Traduction.TradWord(449152), nestBar.BAR_IDT);
			}
			else
			{
				BarName = string.Format(Traduction.TradWord(449193), Traduction.TradWord(449157), nestBar.BAR_IDT);
			}
			ProfileId = fabdet.PRF_ID.ToInt32();
			Profile = fabdet.PRF_NAM.ToString();
			ProfileGroup = fabdet.GRP_NAM.ToString();
			MaterialGradeId = ((fabdet.MAT_ID).ToInt32());
			MaterialGrade = ((fabdet.MAT_NAM).ToString());
			TreatmentName = ((treatment?.TRT_NOM?.ToString()) ?? string.Empty);
			PaintingName = ((painting?.PNT_NOM?.ToString()) ?? string.Empty);
			// LMF_MOD 1 gives Different, 2 gives Delete, and any other value, such as 0, gives
			// Same.
			switch (fabdet.LMF_MOD.ToInt32())
			{
			case 1:
				StateNode = StateNode.Different;
				break;
			case 2:
				StateNode = StateNode.Delete;
				break;
			default:
				StateNode = StateNode.Same;
				break;
			}
		}

		/// <summary>
		/// Returns true when the profile or the material differs from the stock row, and for each
		/// difference it records the stock's id as the expected value.
		/// </summary>
		internal bool CompareProperties(NormeLin.Plm.Neststk.Neststk_Row neststk, NormeLin.Base.Profile.Profile_Row profile, NormeLin.Base.Material.Material_Row material, NormeLin.Base.Equivalence.Equivalence_Row equivalenceMaterial, bool checkProfile)
		{
			// Resetting first means a Different or Delete state from the constructor is lost; with
			// a null neststk the method returns false and leaves the bar values as they were.
			StateNode = StateNode.Same;
			if (neststk != null)
			{
				// The profile is compared only when checkProfile is true; when it is false the
				// part's own profile is shown for the bar.
				if (checkProfile && ProfileId != neststk.PRF_ID.ToInt32())
				{
					BarProfile = ((profile?.PRF_NAM.ToString()) ?? string.Empty);
					StateNode = StateNode.Different;
					base.SetExpectedValue(MefPartManualChecking.MefPartDifference.Profile, neststk.PRF_ID.ToInt32());
					RejectChanges = false;
				}
				else
				{
					BarProfile = Profile;
				}
				// A different material id counts only when no equivalence row is passed; for
				// example MAT_ID 5 against a stock of 7 with an equivalence row shows the part's
				// own grade.
				if (MaterialGradeId != neststk.MAT_ID.ToInt32() && equivalenceMaterial == null)
				{
					BarMaterialGrade = ((material?.MAT_NAM.ToString()) ?? string.Empty);
					StateNode = StateNode.Different;
					base.SetExpectedValue(MefPartManualChecking.MefPartDifference.MaterialGrade, neststk.MAT_ID.ToInt32());
					RejectChanges = false;
				}
				else
				{
					BarMaterialGrade = MaterialGrade;
				}
			}
			// Both checks can set Different, and the result is true if either one did.
			return StateNode != StateNode.Same;
		}

		public bool Equals(MefManualCheckerItem other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			return other is MefManualCheckerItem && this == (MefManualCheckerItem)other;
		}

		public override int GetHashCode()
		{
			// The six ids are joined with no separator and the string is hashed, so equal items
			// always give equal hashes.
			return string.Format("{0}{1}{2}{3}{4}{5}", MefId, ComId, DrawingId, AssemblyId, BarId, base.PceId).GetHashCode();
		}

		public static bool operator !=(MefManualCheckerItem left, MefManualCheckerItem right)
		{
			return !(left == right);
		}

		/// <summary>
		/// The casts to object make the null checks use reference comparison, so they don't call
		/// this operator again.
		/// </summary>
		public static bool operator ==(MefManualCheckerItem left, MefManualCheckerItem right)
		{
			if ((object)left == null && (object)right == null)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			return left.MefId == right.MefId
				&& left.ComId == right.ComId
				&& left.DrawingId == right.DrawingId
				&& left.AssemblyId == right.AssemblyId
				&& left.BarId == right.BarId
				&& left.PceId == right.PceId;
		}
	}
}
