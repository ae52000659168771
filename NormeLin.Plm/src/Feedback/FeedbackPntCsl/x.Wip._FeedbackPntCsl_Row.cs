/*
 * Describes the WIP_FEEDBACK_PNT_CSL table to the Table base class and sends saving to
 * FeedbackPntCsl_Factory. SetDescription registers the table name, the id column, the data
 * columns, the key and the standard column, and GoFactorySave passes the whole table to the
 * factory when the base class saves.
 */
using NormeLin;

namespace NormeLin.Plm.Feedback.FeedbackPntCsl
{
public partial class FeedbackPntCsl_Table : Table<FeedbackPntCsl_Row>
{
	#region Constructor
	public FeedbackPntCsl_Table(SP_DataTable dt) : base(dt) { }
	public FeedbackPntCsl_Table() : base() { }
	#endregion

	#region Member Factory
	protected override void SetDescription()
	{
		nomTable = "WIP_FEEDBACK_PNT_CSL";
		// FGC_ID is the id column and the one standard column.
		sChampId = "FGC_ID";
		// Nine groups add the same eight FGC_ columns, each ending in its group number; for
		// example, group 3 adds FGC_XP3, FGC_YP3, FGC_ZP3, FGC_LP3, FGC_CP3, FGC_RP3, FGC_SP3 and
		// FGC_A3.
		CreateColumn("WS_ID", "COM_ID", "DWG_ID", "ASS_ID", "PCE_ID",
			"FGC_FEG_DAT", "FGC_FEG_TIM",
			"FGC_XP1", "FGC_YP1", "FGC_ZP1", "FGC_LP1", "FGC_CP1", "FGC_RP1", "FGC_SP1", "FGC_A1",
			"FGC_XP2", "FGC_YP2", "FGC_ZP2", "FGC_LP2", "FGC_CP2", "FGC_RP2", "FGC_SP2", "FGC_A2",
			"FGC_XP3", "FGC_YP3", "FGC_ZP3", "FGC_LP3", "FGC_CP3", "FGC_RP3", "FGC_SP3", "FGC_A3",
			"FGC_XP4", "FGC_YP4", "FGC_ZP4", "FGC_LP4", "FGC_CP4", "FGC_RP4", "FGC_SP4", "FGC_A4",
			"FGC_XP5", "FGC_YP5", "FGC_ZP5", "FGC_LP5", "FGC_CP5", "FGC_RP5", "FGC_SP5", "FGC_A5",
			"FGC_XP6", "FGC_YP6", "FGC_ZP6", "FGC_LP6", "FGC_CP6", "FGC_RP6", "FGC_SP6", "FGC_A6",
			"FGC_XP7", "FGC_YP7", "FGC_ZP7", "FGC_LP7", "FGC_CP7", "FGC_RP7", "FGC_SP7", "FGC_A7",
			"FGC_XP8", "FGC_YP8", "FGC_ZP8", "FGC_LP8", "FGC_CP8", "FGC_RP8", "FGC_SP8", "FGC_A8",
			"FGC_XP9", "FGC_YP9", "FGC_ZP9", "FGC_LP9", "FGC_CP9", "FGC_RP9", "FGC_SP9", "FGC_A9",
			"FGC_OX", "FGC_OY", "FGC_OZ", "FGC_OA", "FGC_LB", "FGC_OD", "FGC_LD", "FGC_RI", "FGC_RF", "FGC_OV", "FGC_BZ", "FGC_F1V",
			"CPY_ID");
		CreateKey("FGC_ID");
		CreateStandardColumn("FGC_ID");
	}
	protected override void GoFactorySave() { FeedbackPntCsl_Factory.Save(this); }
	#endregion
}
}
