/*
 * Wraps one data row of the feedback point-cloud table. Each column is exposed as an untyped
 * object property that reads and writes through the base Row indexer, keyed by the column constant
 * on FeedbackPntCsl_Table. There are 110 properties, one for each of the 110 columns in
 * FeedbackPntCsl_Factory's SELECT lists. A column added to those lists therefore needs a constant
 * on the table and a property here before code can reach it by name. Nothing here converts or
 * checks values: getters return what the indexer gives and setters store what they receive, so
 * conversion is left to callers.
 */
using NormeLin;

namespace NormeLin.Plm.Feedback.FeedbackPntCsl
{
    /// <summary>
    /// Adds no state of its own, so every property reads from and writes to the row the base class
    /// holds.
    /// </summary>
    public class FeedbackPntCsl_Row : Row
    {   
		/// <summary>
		/// Wraps a DataRow the caller already has, such as one from a table filled by
		/// FeedbackPntCsl_Factory, and passes it straight to the base class.
		/// </summary>
		public FeedbackPntCsl_Row(System.Data.DataRow dtRow) : base(dtRow) {}
		/// <summary>
		/// Takes a DataTable instead of a row. What row results is up to the base constructor,
		/// which receives the table unchanged.
		/// </summary>
		public FeedbackPntCsl_Row(System.Data.DataTable dt) : base(dt) {}

		/// <summary>
		/// Both SQL loaders in FeedbackPntCsl_Factory order their results by this column, so rows
		/// in a loaded table come back ascending by it.
		/// </summary>
		public object FPC_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_ID] = value;}
		}

		/// <summary>
		/// Selected by every loader but never used as a filter in FeedbackPntCsl_Factory.
		/// </summary>
		public object WS_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfWS_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfWS_ID] = value;}
		}

		/// <summary>
		/// GetByComId matches this column against its argument. In GetExistingRawKey it is read
		/// from the feedback table itself, because the select qualifies it with that table's name.
		/// </summary>
		public object COM_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfCOM_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfCOM_ID] = value;}
		}

		/// <summary>
		/// This property, ASS_ID and PCE_ID below are selected and carried through, but none of
		/// them appears in a WHERE clause of the factory.
		/// </summary>
		public object DWG_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfDWG_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfDWG_ID] = value;}
		}

		public object ASS_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfASS_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfASS_ID] = value;}
		}

		public object PCE_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfPCE_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfPCE_ID] = value;}
		}

		/// <summary>
		/// Unlike FPC_DAT and FPC_TIM, no shown query filters on this column.
		/// </summary>
		public object FPC_DAT_DEB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_DAT_DEB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_DAT_DEB] = value;}
		}

		/// <summary>
		/// Declared after FPC_DAT_DEB although it is selected second. Declaration order has no
		/// effect here, because access goes through the table constant and not through position in
		/// this class. GetExistingRawKey matches it against cpyId.
		/// </summary>
		public object CPY_ID
		{
			get { return this[FeedbackPntCsl_Table.c_kfCPY_ID]; }
			set { this[FeedbackPntCsl_Table.c_kfCPY_ID] = value;}
		}

		/// <summary>
		/// GetExistingRawKey compares this column for exact equality with an Int32 parameter. A
		/// value stored here whose type or scale differs would fail that match.
		/// </summary>
		public object FPC_DAT
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_DAT]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_DAT] = value;}
		}

		/// <summary>
		/// Paired with FPC_DAT in GetExistingRawKey, so a row is found only when both of these
		/// integers and the company and CNC_NAME all match.
		/// </summary>
		public object FPC_TIM
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_TIM]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_TIM] = value;}
		}

		/// <summary>
		/// This property and the three after it are selected in the same order as here, right after
		/// FPC_DAT_DEB, and none is used as a filter.
		/// </summary>
		public object FPC_COM
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_COM]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_COM] = value;}
		}

		public object FPC_DWG
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_DWG]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_DWG] = value;}
		}

		public object FPC_ASS
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_ASS]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_ASS] = value;}
		}

		public object FPC_PCE
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_PCE]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_PCE] = value;}
		}

		/// <summary>
		/// Starts the first numbered family: indices 1 to 4, each with an X then a Y property,
		/// eight in all. It has no Z or R column, unlike the CP and SP families that follow.
		/// </summary>
		public object FPC_V1X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V1X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V1X] = value;}
		}

		public object FPC_V1Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V1Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V1Y] = value;}
		}

		public object FPC_V2X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V2X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V2X] = value;}
		}

		public object FPC_V2Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V2Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V2Y] = value;}
		}

		/// <summary>
		/// Index 3 of the four-pair family. Each X and Y is read and written on its own, with
		/// nothing tying the two together.
		/// </summary>
		public object FPC_V3X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V3X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V3X] = value;}
		}

		public object FPC_V3Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V3Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V3Y] = value;}
		}

		public object FPC_V4X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V4X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V4X] = value;}
		}

		public object FPC_V4Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_V4Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_V4Y] = value;}
		}

		/// <summary>
		/// Starts the CP family: nine indices, each with X, Y, Z and R in that order, 36 properties
		/// from CP1X to CP9R.
		/// </summary>
		public object FPC_CP1X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP1X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP1X] = value;}
		}

		public object FPC_CP1Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP1Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP1Y] = value;}
		}

		public object FPC_CP1Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP1Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP1Z] = value;}
		}

		public object FPC_CP1R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP1R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP1R] = value;}
		}

		public object FPC_CP2X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP2X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP2X] = value;}
		}

		public object FPC_CP2Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP2Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP2Y] = value;}
		}

		public object FPC_CP2Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP2Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP2Z] = value;}
		}

		public object FPC_CP2R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP2R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP2R] = value;}
		}

		/// <summary>
		/// Index 3 of CP. Like every index, its four members sit in four separate columns that are
		/// set one at a time, so a partly updated index is possible between assignments.
		/// </summary>
		public object FPC_CP3X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP3X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP3X] = value;}
		}

		public object FPC_CP3Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP3Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP3Y] = value;}
		}

		public object FPC_CP3Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP3Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP3Z] = value;}
		}

		public object FPC_CP3R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP3R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP3R] = value;}
		}

		public object FPC_CP4X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP4X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP4X] = value;}
		}

		public object FPC_CP4Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP4Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP4Y] = value;}
		}

		public object FPC_CP4Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP4Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP4Z] = value;}
		}

		public object FPC_CP4R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP4R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP4R] = value;}
		}

		public object FPC_CP5X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP5X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP5X] = value;}
		}

		public object FPC_CP5Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP5Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP5Y] = value;}
		}

		public object FPC_CP5Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP5Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP5Z] = value;}
		}

		public object FPC_CP5R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP5R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP5R] = value;}
		}

		public object FPC_CP6X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP6X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP6X] = value;}
		}

		public object FPC_CP6Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP6Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP6Y] = value;}
		}

		public object FPC_CP6Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP6Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP6Z] = value;}
		}

		public object FPC_CP6R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP6R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP6R] = value;}
		}

		/// <summary>
		/// Index 7 of CP. The layout repeats unchanged up to index 9.
		/// </summary>
		public object FPC_CP7X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP7X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP7X] = value;}
		}

		public object FPC_CP7Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP7Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP7Y] = value;}
		}

		public object FPC_CP7Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP7Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP7Z] = value;}
		}

		public object FPC_CP7R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP7R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP7R] = value;}
		}

		public object FPC_CP8X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP8X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP8X] = value;}
		}

		public object FPC_CP8Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP8Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP8Y] = value;}
		}

		public object FPC_CP8Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP8Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP8Z] = value;}
		}

		public object FPC_CP8R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP8R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP8R] = value;}
		}

		/// <summary>
		/// Index 9 closes the CP family, and the SP family follows with the same X, Y, Z, R layout
		/// per index.
		/// </summary>
		public object FPC_CP9X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP9X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP9X] = value;}
		}

		public object FPC_CP9Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP9Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP9Y] = value;}
		}

		public object FPC_CP9Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP9Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP9Z] = value;}
		}

		public object FPC_CP9R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_CP9R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_CP9R] = value;}
		}

		/// <summary>
		/// Starts the SP family, 36 properties from SP1X to SP9R. Each SP index also has a ZB
		/// column declared near the end of this class, so an index spans five properties split
		/// across two places.
		/// </summary>
		public object FPC_SP1X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP1X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP1X] = value;}
		}

		public object FPC_SP1Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP1Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP1Y] = value;}
		}

		/// <summary>
		/// Distinct from FPC_SP1ZB further down. Writing one leaves the other unchanged.
		/// </summary>
		public object FPC_SP1Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP1Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP1Z] = value;}
		}

		public object FPC_SP1R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP1R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP1R] = value;}
		}

		public object FPC_SP2X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP2X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP2X] = value;}
		}

		public object FPC_SP2Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP2Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP2Y] = value;}
		}

		public object FPC_SP2Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP2Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP2Z] = value;}
		}

		public object FPC_SP2R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP2R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP2R] = value;}
		}

		public object FPC_SP3X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP3X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP3X] = value;}
		}

		public object FPC_SP3Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP3Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP3Y] = value;}
		}

		public object FPC_SP3Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP3Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP3Z] = value;}
		}

		public object FPC_SP3R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP3R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP3R] = value;}
		}

		/// <summary>
		/// Index 4 of SP, laid out the same as CP index 4.
		/// </summary>
		public object FPC_SP4X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP4X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP4X] = value;}
		}

		public object FPC_SP4Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP4Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP4Y] = value;}
		}

		public object FPC_SP4Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP4Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP4Z] = value;}
		}

		public object FPC_SP4R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP4R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP4R] = value;}
		}

		public object FPC_SP5X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP5X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP5X] = value;}
		}

		public object FPC_SP5Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP5Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP5Y] = value;}
		}

		public object FPC_SP5Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP5Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP5Z] = value;}
		}

		public object FPC_SP5R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP5R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP5R] = value;}
		}

		public object FPC_SP6X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP6X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP6X] = value;}
		}

		public object FPC_SP6Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP6Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP6Y] = value;}
		}

		public object FPC_SP6Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP6Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP6Z] = value;}
		}

		public object FPC_SP6R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP6R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP6R] = value;}
		}

		public object FPC_SP7X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP7X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP7X] = value;}
		}

		public object FPC_SP7Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP7Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP7Y] = value;}
		}

		public object FPC_SP7Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP7Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP7Z] = value;}
		}

		public object FPC_SP7R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP7R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP7R] = value;}
		}

		public object FPC_SP8X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP8X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP8X] = value;}
		}

		public object FPC_SP8Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP8Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP8Y] = value;}
		}

		public object FPC_SP8Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP8Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP8Z] = value;}
		}

		public object FPC_SP8R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP8R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP8R] = value;}
		}

		/// <summary>
		/// Index 9 closes the SP family. Its ZB partner is the last property in the class.
		/// </summary>
		public object FPC_SP9X
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP9X]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP9X] = value;}
		}

		public object FPC_SP9Y
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP9Y]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP9Y] = value;}
		}

		public object FPC_SP9Z
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP9Z]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP9Z] = value;}
		}

		public object FPC_SP9R
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP9R]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP9R] = value;}
		}

		/// <summary>
		/// Starts four unnumbered columns, OX, OY, OZ and OA, selected right after the SP family.
		/// </summary>
		public object FPC_OX
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_OX]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_OX] = value;}
		}

		public object FPC_OY
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_OY]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_OY] = value;}
		}

		public object FPC_OZ
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_OZ]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_OZ] = value;}
		}

		public object FPC_OA
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_OA]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_OA] = value;}
		}

		/// <summary>
		/// This property, FPC_RI and FPC_RF are three more single columns, each read and written
		/// like the rest.
		/// </summary>
		public object FPC_LB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_LB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_LB] = value;}
		}

		public object FPC_RI
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_RI]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_RI] = value;}
		}

		public object FPC_RF
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_RF]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_RF] = value;}
		}

		/// <summary>
		/// Starts the nine ZB columns, one for each SP index from 1 to 9, selected last in both
		/// factory queries.
		/// </summary>
		public object FPC_SP1ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP1ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP1ZB] = value;}
		}

		public object FPC_SP2ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP2ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP2ZB] = value;}
		}

		public object FPC_SP3ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP3ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP3ZB] = value;}
		}

		public object FPC_SP4ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP4ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP4ZB] = value;}
		}

		/// <summary>
		/// ZB partner of SP index 5.
		/// </summary>
		public object FPC_SP5ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP5ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP5ZB] = value;}
		}

		public object FPC_SP6ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP6ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP6ZB] = value;}
		}

		public object FPC_SP7ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP7ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP7ZB] = value;}
		}

		public object FPC_SP8ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP8ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP8ZB] = value;}
		}

		/// <summary>
		/// Last of the 110 column properties, matching the last column in the factory's SELECT
		/// lists.
		/// </summary>
		public object FPC_SP9ZB
		{
			get { return this[FeedbackPntCsl_Table.c_kfFPC_SP9ZB]; }
			set { this[FeedbackPntCsl_Table.c_kfFPC_SP9ZB] = value;}
		}

		/// <summary>
		/// The override is empty and does not call the base method, so this row type applies no
		/// default values of its own.
		/// </summary>
		public override void SetDefaultValue()
		{	
		}
	}
}
