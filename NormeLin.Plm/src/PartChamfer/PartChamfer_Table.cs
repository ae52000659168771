/*
 * Describes the layout of the PART_CHAMFER table that stores PartChamfer_Row records and sends
 * saves to PartChamfer_Factory. SetDescription declares PCE_ID as a standard column, PBT_ORD as
 * the key and the CHF_ columns, whose names must match the properties of PartChamfer_Row.
 */
using System.Windows.Forms;
using System;

using NormeLin;
using NormeLin.Plm.Part;                        // Part base row

namespace NormeLin.Plm.PartChamfer
{
	/// <summary>
	/// Used to store part chamfers
	/// </summary>
	public class PartChamfer_Table : NormeLin.Table<PartChamfer_Row>
	{
      /// <summary>
      /// The same table name appears in PartChamfer_Factory queries and in nomTable below.
      /// </summary>
      public  const string Name = "PART_CHAMFER";
		/// <summary>
		/// Create an empty table with a filled structure
		/// </summary>
		public PartChamfer_Table(NormeLin.SP_DataTable dt) : base(dt) { }
		public PartChamfer_Table() { }


		/// <summary>
		/// Each array gives the column name, two type names and a description; CreateColumn arrays
		/// also carry a fifth, empty entry.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = ("PART_CHAMFER");

			CreateStandardColumn(new string[]
			{
				"PCE_ID",
				"Long",
				"Long",
				"Id of the Part"
			});

			// PBT_ORD holds the CAM3D chamfer Id set by SetFromCAM3D, while PCE_ID holds the id of
			// the owning part.
			CreateKey(new string[]
			{
				"PBT_ORD",
				"Long"
			});

			CreateColumn(new string[]
			{
				"CHF_CONTOUR",
				"Long",
				"Int",
				"Id of chamfer length contour",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_CURVES",
				"String",
				"String",
				"Id of chamfer length curves",
				("")
            });

			CreateColumn(new string[]
			{
				"CHF_TYPE",
				"Long",
				"Int",
				"Chamfer Type",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_SIDE",
				"Long",
				"Int",
				"Chamfer Side",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_ANGLE",
				"Double",
				"Double",
				"Angle of the chamfer",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_ANGLE2",
				"Double",
				"Double",
				"Second angle",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_HEEL_HEIGHT",
				"Double",
				"Double",
				"Height of the heel",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_HEEL_POS",
				"Double",
				"Double",
				"Position of the heel",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_HEEL_WIDTH",
				"Double",
				"Double",
				"Width of the heel",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_RADIUS",
				"Double",
				"Double",
				"Radius of the chamfer",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_STATUS",
				"Long",
				"Int",
				"Status of the chamfer",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_PROCESS",
				"Long",
				"Int",
				"Process object is used with (flatwise, edgewise...)",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_LEADCUT",
				"Long",
				"Int",
				"Id of the leadcut associated with the tooling",
				("")
			});

			// The only Boolean column; PartChamfer_Row reads it with ToBoolean.
			CreateColumn(new string[]
			{
				"CHF_EDGE",
				"Boolean",
				"Bool",
				"Id of the leadcut associated with the tooling",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_REDUC_ANGLE1",
				"Double",
				"Double",
				"Angle",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_REDUC_HEIGHT1",
				"Double",
				"Double",
				"Height",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_REDUC_ANGLE2",
				"Double",
				"Double",
				"Angle",
				("")
			});

			CreateColumn(new string[]
			{
				"CHF_REDUC_HEIGHT2",
				"Double",
				"Double",
				"HEIGHT",
				("")
			});
		}

		/// <summary>
		/// Save the table through the factory
		/// </summary>
		protected override void GoFactorySave()
		{
			// The factory saves through its single static data adapter, which each GetEmptyTable,
			// GetAll, GetById or GetFromParts call replaces, so the save uses the adapter from
			// whichever of those calls ran last.
			PartChamfer_Factory.Save(this);
		}
	} // End class PartChamfer_Table
} // End namespace NormeLin.Plm.PartChamfer
