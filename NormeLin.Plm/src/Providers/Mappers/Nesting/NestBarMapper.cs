/*
 * Converts between nest bar data rows and nest bar logic objects in both directions.
 * NestBarRowToNestBar reads one row into a logic object, and NestBarTableToNestBarsList applies it
 * to each row of a table. NestBarToNestBarRow copies an object's properties into an existing row,
 * and NestBarToNewNestBarRow first creates a row for a given table and then fills it through that
 * same method. The reading and writing paths touch the same columns, with one exception noted at
 * the writer, so a change to one column list normally has to be mirrored in the other.
 */
namespace NormeLin.Plm.Providers.Mappers.Nesting
{
	using System.Collections.Generic;
	using ValvoNia.Base.Extensions;
	using NormeLin.Base.Providers;
	using NormeLin.Base.Providers.Mappers;
	using NormeLin.Plm;
	using NormeLin.Plm.NestBar;
	using NormeLin.Plm.Nesting;
	using Jalvavel.Logic.Objects.Nesting;

	/// <summary>
	/// Holds no state; every member is static, so calls from different callers share nothing but
	/// the rows and objects passed in.
	/// </summary>
	static internal class NestBarMapper
	{
		#region Méthodes internes

		/// <summary>
		/// Returns null when the row is null; otherwise the target object comes from MapperHelper
		/// for that row instead of being built here, and every listed property is then overwritten
		/// from a column. Non-nullable properties use ToInt32(0), and optional ones use the
		/// Nullable conversions, so changing a property's nullability means switching the
		/// conversion used here.
		/// </summary>
		internal static Jalvavel.Logic.Objects.Nesting.NestBar NestBarRowToNestBar(NormeLin.Plm.NestBar.NestBar_Row nestBarRow)
		{
			Jalvavel.Logic.Objects.Nesting.NestBar nestBar = null;

			if (nestBarRow != null)
			{
				nestBar = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Nesting.NestBar>(nestBarRow);

				nestBar.AllowBothCut = nestBarRow.BAR_ALLOW_BOTH_CUT.ToInt32(0);
				nestBar.AreCutAnglesChecked = nestBarRow.BAR_CHK_ANG.ToInt32Nullable();
				nestBar.AreParametersForced = nestBarRow.BAR_FORC_PRM.ToInt32(0);
				nestBar.Amps = nestBarRow.BAR_AMP.ToInt32Nullable();
				nestBar.BarNumber = nestBarRow.BAR_IDT.ToInt32(0);
				nestBar.BarType = nestBarRow.BAR_CTL.ToInt32(0);
				nestBar.BundleId = nestBarRow.BDL_ID.ToInt32Nullable();
				nestBar.BundleOrder = nestBarRow.LOT_ORD.ToInt32Nullable();
				nestBar.CanBeExported = nestBarRow.BAR_EXPORT.ToInt32(0);
				nestBar.CheckState = nestBarRow.BAR_CHK.ToInt32(0);
				nestBar.Comment = nestBarRow.BAR_RMQ.ToString();
				// The "as byte[]" casts yield null instead of throwing when the column value is
				// not a byte array, which also covers CAM, ISO and STL data that is absent.
				nestBar.CompressedCam = nestBarRow.BAR_CAM as byte[];
				nestBar.CutPartMefId = nestBarRow.CUT_PART_MEF_ID.ToInt32Nullable();;
					nestBar.CutPartNedId = nestBarRow.CUT_PART_NED_ID.ToInt32Nullable();
				nestBar.CutPartRatNedId = nestBarRow.CUT_PART_RAT_NED_ID.ToInt32Nullable();
				nestBar.CutWidthWithNotch = nestBarRow.BAR_SLN_AUTO.ToDoubleNullable();
				nestBar.ContractId = nestBarRow.CNT_ID.ToInt32Nullable();
				nestBar.EndBarOffcut = nestBarRow.BAR_SP.ToDoubleNullable();
				nestBar.ExternalId = nestBarRow.BAR_XID.ToString();
				nestBar.FileISO = nestBarRow.BAR_ISO as byte[];
				nestBar.FileSTL = nestBarRow.BAR_IMA as byte[];
				nestBar.FrontWaste = nestBarRow.BAR_FRONT_WASTE.ToDoubleNullable();
				nestBar.GUID = nestBarRow.BAR_GUID.ToString();
				// BAR_ID is read here but never written back by NestBarToNestBarRow, so the row's
				// own key is never taken from the object.
				nestBar.Id = nestBarRow.BAR_ID.ToInt32(0);
				nestBar.IsCutWidthAdded = nestBarRow.BAR_ASL.ToInt32Nullable();
				nestBar.IsExported = nestBarRow.BAR_EXP.ToInt32(0);
				nestBar.IsNotValid = nestBarRow.BAR_NO_VALID.ToInt32(0);
				nestBar.IsRotated90 = nestBarRow.BAR_R90.ToInt32Nullable();
				nestBar.LengthUsed = nestBarRow.BAR_LENGTH_USED.ToDoubleNullable();
				nestBar.MachineId = nestBarRow.WS_ID.ToInt32Nullable();
				nestBar.MainTrimCutId = nestBarRow.WS_ID_MAIN.ToInt32Nullable();
				nestBar.MaximumCutAngle = nestBarRow.BAR_ANG_MAX.ToDoubleNullable();
				nestBar.MinimumCutAngle = nestBarRow.BAR_ANG_MIN.ToDoubleNullable();
				nestBar.MinimumLengthBetweenNotches = nestBarRow.BAR_RUB.ToDoubleNullable();
				nestBar.MinLengthBetweenNotchPart = nestBarRow.BAR_DMINSTZ.ToDoubleNullable();
				nestBar.NestingId = nestBarRow.NES_ID.ToInt32(0);
				nestBar.NestDorrevikId = nestBarRow.NST_ID.ToInt32Nullable();
				nestBar.NotchCutWidth = nestBarRow.BAR_SLN.ToDoubleNullable();
				nestBar.NotchMode = nestBarRow.BAR_NOTCH.ToInt32Nullable();
				nestBar.NotchRectangularToolWidth = nestBarRow.BAR_LUR.ToDoubleNullable();
				nestBar.NotchSetupNumber = nestBarRow.BAR_SUPN.ToDoubleNullable();
				nestBar.OffcutLength = nestBarRow.BAR_CHU.ToDoubleNullable();
				nestBar.OffcutPosition = nestBarRow.BAR_TEC.ToInt32Nullable();
				nestBar.PartLocalisation = nestBarRow.BAR_LOC.ToString();
				nestBar.ProjectId = nestBarRow.COM_ID.ToInt32Nullable();
				nestBar.Quantity = nestBarRow.BAR_QTY.ToInt32Nullable();
				nestBar.RecalculateMode = nestBarRow.BAR_NEED_RECALC.ToInt32(0);
				nestBar.RevisionNumber = nestBarRow.BAR_REV.ToInt32(0);
				nestBar.RobotTechnology = nestBarRow.BAR_PRC.ToInt32Nullable();
				nestBar.SCLength = nestBarRow.BAR_SC.ToDoubleNullable();
				nestBar.ScrapMaxLength = nestBarRow.BAR_RIB_MAX.ToDoubleNullable();
				nestBar.SecondaryTrimCutid = nestBarRow.WS_ID_SEC.ToInt32Nullable();
				nestBar.CutWidth = nestBarRow.BAR_SL.ToDoubleNullable();
				nestBar.SpaceBetweenCuts = nestBarRow.BAR_SRS.ToDoubleNullable();
				nestBar.Stage = nestBarRow.BAR_STAGE.ToInt32Nullable();
				nestBar.State = nestBarRow.BAR_STATE.ToInt32(0);
				nestBar.Thickness = nestBarRow.BAR_THK.ToDoubleNullable();
				nestBar.ToolExceedingLength = nestBarRow.BAR_SBUT.ToDoubleNullable();
				nestBar.TotalWaste = nestBarRow.BAR_TOTAL_WASTE.ToDoubleNullable();
				nestBar.TrimCutMode = nestBarRow.BAR_TRIMCUT_MODE.ToInt32(0);
				nestBar.Typology = nestBarRow.BAR_TYP_ID.ToInt32Nullable();
				nestBar.Umanagement = nestBarRow.BAR_U_MGT.ToInt32Nullable();
			}

			return nestBar;
		}

		/// <summary>
		/// Always returns a list, never null: a null or empty table gives an empty list. Otherwise
		/// the list has one entry per row in the table's enumeration order, and a null row would
		/// give a null entry.
		/// </summary>
		internal static List<INestBar> NestBarTableToNestBarsList(NestBar_Table nestBarTable)
		{
			var nestsBar = new List<INestBar>();

			if (nestBarTable != null && nestBarTable.Count > 0)
				foreach (NestBar_Row nestBarRow in nestBarTable)
					nestsBar.Add(NestBarRowToNestBar(nestBarRow));
			return nestsBar;
		}

		/// <summary>
		/// Both arguments must be non-null, since neither is checked before use. The object is
		/// attached to the row through LogicObject first, then each mapped column is assigned from
		/// the matching property, covering every column the reader uses except BAR_ID. Nullable
		/// properties are stored as they are, with no defaulting applied on this path.
		/// </summary>
		internal static void NestBarToNestBarRow(INestBar nestBar, NestBar_Row nestBarRow)
		{
			nestBarRow.LogicObject = nestBar;
			nestBarRow.BAR_ALLOW_BOTH_CUT = nestBar.AllowBothCut;
			nestBarRow.BAR_AMP = nestBar.Amps;
			nestBarRow.BAR_ANG_MAX = nestBar.MaximumCutAngle;
			nestBarRow.BAR_ANG_MIN = nestBar.MinimumCutAngle;
			nestBarRow.BAR_ASL = nestBar.IsCutWidthAdded;
			nestBarRow.BAR_CAM = nestBar.CompressedCam;
			nestBarRow.BAR_CHK = nestBar.CheckState;
			nestBarRow.BAR_CHK_ANG = nestBar.AreCutAnglesChecked;
			nestBarRow.BAR_CHU = nestBar.OffcutLength;
			nestBarRow.BAR_CTL = nestBar.BarType;
			nestBarRow.BAR_DMINSTZ = nestBar.MinLengthBetweenNotchPart;
			nestBarRow.BAR_EXP = nestBar.IsExported;
			nestBarRow.BAR_EXPORT = nestBar.CanBeExported;
			nestBarRow.BAR_FORC_PRM = nestBar.AreParametersForced;
			nestBarRow.BAR_FRONT_WASTE = nestBar.FrontWaste;
			nestBarRow.BAR_GUID = nestBar.GUID;
			nestBarRow.BAR_IDT = nestBar.BarNumber;
			nestBarRow.BAR_IMA = nestBar.FileSTL;
			nestBarRow.BAR_ISO = nestBar.FileISO;
			nestBarRow.BAR_LENGTH_USED = nestBar.LengthUsed;
			nestBarRow.BAR_LOC = nestBar.PartLocalisation;
			nestBarRow.BAR_LUR = nestBar.NotchRectangularToolWidth;
			nestBarRow.BAR_NEED_RECALC = nestBar.RecalculateMode;
			nestBarRow.BAR_NO_VALID = nestBar.IsNotValid;
			nestBarRow.BAR_NOTCH = nestBar.NotchMode;
			nestBarRow.BAR_PRC = nestBar.RobotTechnology;
			nestBarRow.BAR_QTY = nestBar.Quantity;
			nestBarRow.BAR_R90 = nestBar.IsRotated90;
			nestBarRow.BAR_RIB_MAX = nestBar.ScrapMaxLength;
			nestBarRow.BAR_RMQ = nestBar.Comment;
			nestBarRow.BAR_RUB = nestBar.MinimumLengthBetweenNotches;
			nestBarRow.BAR_REV = nestBar.RevisionNumber;
			nestBarRow.BAR_SBUT = nestBar.ToolExceedingLength;
			nestBarRow.BAR_SC = nestBar.SCLength;
			nestBarRow.BAR_SL = nestBar.CutWidth;
			nestBarRow.BAR_SLN = nestBar.NotchCutWidth;
			nestBarRow.BAR_SLN_AUTO = nestBar.CutWidthWithNotch;
			nestBarRow.BAR_SP = nestBar.EndBarOffcut;
			nestBarRow.BAR_SRS = nestBar.SpaceBetweenCuts;
			nestBarRow.BAR_STAGE = nestBar.Stage;
			nestBarRow.BAR_STATE = nestBar.State;
			nestBarRow.BAR_SUPN = nestBar.NotchSetupNumber;
			nestBarRow.BAR_TEC = nestBar.OffcutPosition;
			nestBarRow.BAR_THK = nestBar.Thickness;
			nestBarRow.BAR_TOTAL_WASTE = nestBar.TotalWaste;
			nestBarRow.BAR_TRIMCUT_MODE = nestBar.TrimCutMode;
			nestBarRow.BAR_TYP_ID = nestBar.Typology;
			nestBarRow.BAR_U_MGT = nestBar.Umanagement;
			nestBarRow.BAR_XID = nestBar.ExternalId;
			nestBarRow.BDL_ID = nestBar.BundleId;
			nestBarRow.CNT_ID = nestBar.ContractId;
			nestBarRow.COM_ID = nestBar.ProjectId;
			nestBarRow.CUT_PART_MEF_ID = nestBar.CutPartMefId;
			nestBarRow.CUT_PART_NED_ID = nestBar.CutPartNedId;
			nestBarRow.CUT_PART_RAT_NED_ID = nestBar.CutPartRatNedId;
			nestBarRow.LOT_ORD = nestBar.BundleOrder;
			nestBarRow.NES_ID = nestBar.NestingId;
			nestBarRow.NST_ID = nestBar.NestDorrevikId;
			nestBarRow.WS_ID = nestBar.MachineId;
			nestBarRow.WS_ID_MAIN = nestBar.MainTrimCutId;
			nestBarRow.WS_ID_SEC = nestBar.SecondaryTrimCutid;
		}

		/// <summary>
		/// Builds the row from the table's GetTable() result so it has that table's columns, then
		/// fills it with NestBarToNestBarRow. No Add call is made here, so the caller decides
		/// whether the returned row joins the table.
		/// </summary>
		internal static NestBar_Row NestBarToNewNestBarRow(INestBar nestBar, NestBar_Table nestBarTable)
		{
			NestBar_Row nestBarRow = new NestBar_Row(nestBarTable.GetTable());
			NestBarToNestBarRow(nestBar, nestBarRow);
			return nestBarRow;
		}

		#endregion
	}
}
