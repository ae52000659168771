/*
 * Reads batch rows through a stored procedure and turns each one into a tube CAM entity written to
 * a temporary import file. LorbeviaBatches_Factory fills a LorbeviaBatches_Table whose rows expose
 * typed views of the columns. LorbeviaCommonClass.DoProjectImport walks those rows, writes their
 * values as CAM header fields and gives each entity a shape, either from a matching stored profile
 * or from a new user profile. The profile and fabrication-group tables are loaded lazily and
 * cached on the instance. ToCncInt separately maps a machine text value to a small integer code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;

using ValvoNia.UI;
using ValvoNia.Base.Collections;
using ElnoRa;
using NormeLin;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.GrpFab;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Enums;
using System.IO;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Lorbevia
{
    public class LorbeviaBatches_Table : Table<LorbeviaBatches_Row>
    {
        public LorbeviaBatches_Table(SP_DataTable dt) : base(dt) { }

        public LorbeviaBatches_Table() { }

       
        protected override void SetDescription()
        {
            nomTable = "LORBEVIA_BATCHES";

            CreateColumn(BD.LorbeviaBatches.batchNum , BD.LorbeviaBatches.customer, BD.LorbeviaBatches.orderNum , BD.LorbeviaBatches.poNum, BD.LorbeviaBatches.itemNo
                , BD.LorbeviaBatches.itemDesc , BD.LorbeviaBatches.length , BD.LorbeviaBatches.pieces , BD.LorbeviaBatches.partNum , BD.LorbeviaBatches.dueDate
                , BD.LorbeviaBatches.soLineId , BD.LorbeviaBatches.seqNum , BD.LorbeviaBatches.prodGroup , BD.LorbeviaBatches.shotBlast , BD.LorbeviaBatches.cutOrder 
                , BD.LorbeviaBatches.profileGroup);
            CreateKey();
            CreateStandardColumn();
        }
    }

    public static class LorbeviaBatches_Factory
    {
        /// <summary>
        /// A single shared adapter. Each GetAll disposes the previous one before replacing it, and
        /// Dispose only releases the last.
        /// </summary>
        static DbDataAdapter da;

        #region Standard

        /// <summary>
        /// Runs the get-all stored procedure. GetAdapter returns the adapter and fills data through
        /// the ref argument, and that table is then wrapped in a typed LorbeviaBatches_Table.
        /// </summary>
        public static LorbeviaBatches_Table GetAll()
        {
            String nomProc = BD.LorbeviaBatches.spGetAll;

            DbCommand cmd = ConnectionSQLServer.CurrentConnection.GetCommand(nomProc);

            SP_DataTable data = null;

            // The previous adapter's select command is disposed along with the adapter before the
            // field is overwritten, since the field holds the only reference to them here.
            if (da != null) { if (da.SelectCommand != null) da.SelectCommand.Dispose(); da.Dispose(); }
            da = ConnectionSQLServer.CurrentConnection.GetAdapter(cmd, ref data);

            return new LorbeviaBatches_Table(data);
        }

        public static void Dispose() { if (da != null) da.Dispose(); }
        #endregion
    }

    public class LorbeviaBatches_Row : Row
    {
        #region Variables
        [BD.Description(BD.LorbeviaBatches.BatchNum)]
        public int batchNum { get { return this[BD.LorbeviaBatches.batchNum].ToInt32(); } set { this[BD.LorbeviaBatches.batchNum] = value; } }

        /// <summary>
        /// Customer falls back to an empty string when the column holds no value. The other string
        /// columns use the parameterless ToStringValue.
        /// </summary>
        [BD.DescriptionAttribute(BD.BaseProfile.Customer)]
        public string customer { get { return this[BD.LorbeviaBatches.customer].ToStringValue(string.Empty); } set { this[BD.LorbeviaBatches.customer] = value; } }

        [BD.Description(BD.PlmOrdersLines.OrderNumber)]
        public string orderNum { get { return this[BD.LorbeviaBatches.orderNum].ToStringValue(); } set { this[BD.LorbeviaBatches.orderNum] = value; } }

        [BD.Description(BD.LorbeviaBatches.PoNum)]
        public string poNum { get { return this[BD.LorbeviaBatches.poNum].ToStringValue(); } set { this[BD.LorbeviaBatches.poNum] = value; } }

        [BD.Description(BD.LorbeviaBatches.ItemNo)]
        public string itemNo { get { return this[BD.LorbeviaBatches.itemNo].ToStringValue(); } set { this[BD.LorbeviaBatches.itemNo] = value; } }

       
        [BD.Description(BD.LorbeviaBatches.ItemDesc)]
        public string itemDesc { get { return this[BD.LorbeviaBatches.itemDesc].ToStringValue(); } set { this[BD.LorbeviaBatches.itemDesc] = value; } }

        [BD.Description(BD.LorbeviaBatches.Length)]
        public Double length { get { return this[BD.LorbeviaBatches.length].ToDouble(); } set { this[BD.LorbeviaBatches.length] = value; } }

        [BD.Description(BD.LorbeviaBatches.Pieces)]
        public int pieces { get { return this[BD.LorbeviaBatches.pieces].ToInt32(); } set { this[BD.LorbeviaBatches.pieces] = value; } }

        [BD.Description(BD.LorbeviaBatches.PartNum)]
        public string partNum { get { return this[BD.LorbeviaBatches.partNum].ToStringValue(); } set { this[BD.LorbeviaBatches.partNum] = value; } }

        [BD.Description(BD.LorbeviaBatches.DueDate)]
        public DateTime dueDate { get { return this[BD.LorbeviaBatches.dueDate].ToDateTime(); } set { this[BD.LorbeviaBatches.dueDate] = value; } }

        [BD.Description(BD.LorbeviaBatches.SoLineId)]
        public string soLineId { get { return this[BD.LorbeviaBatches.soLineId].ToStringValue(); } set { this[BD.LorbeviaBatches.soLineId] = value; } }

      
        /// <summary>
        /// The property names sequenceNum and productGroup differ from their column constants
        /// seqNum and prodGroup; both read and write those columns.
        /// </summary>
        [BD.Description(BD.LorbeviaBatches.SequenceNum)]
        public int sequenceNum { get { return this[BD.LorbeviaBatches.seqNum].ToInt32(); } set { this[BD.LorbeviaBatches.seqNum] = value; } }

       
        [BD.Description(BD.LorbeviaBatches.ProductGroup)]
        public string productGroup { get { return this[BD.LorbeviaBatches.prodGroup].ToStringValue(); } set { this[BD.LorbeviaBatches.prodGroup] = value; } }

        [BD.Description(BD.LorbeviaBatches.ShotBlast)]
        public Boolean shotBlast { get { return this[BD.LorbeviaBatches.shotBlast].ToBoolean(); } set { this[BD.LorbeviaBatches.shotBlast] = value; } }

        [BD.Description(BD.LorbeviaBatches.CutOrder)]
        public int cutOrder { get { return this[BD.LorbeviaBatches.cutOrder].ToInt32(); } set { this[BD.LorbeviaBatches.cutOrder] = value;  } }

        [BD.Description(BD.LorbeviaBatches.ProfileGroup)]
        public string ProfileGroup { get { return this[BD.LorbeviaBatches.profileGroup].ToStringValue(); } set { this[BD.LorbeviaBatches.profileGroup] = value; } }

        #endregion
        public LorbeviaBatches_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public LorbeviaBatches_Row(DataTable dt) : base(dt) { }
    }
    public class LorbeviaCommonClass : IDisposable
    {
        const String Namespace = "Sp.Interfaces.Lorbevia";

        public const String FeedbackExport = Namespace + ".FeedbackExport";
        public const String ProjectImport = Namespace + ".ImportProject";
        public const String StockImport = Namespace + ".ImportStock";
        public const String JobImport = Namespace + ".JobImport";

        public const String FakeMaterial = "STEEL";
        public const String DefaultTooling = "BLASTING_S";
        public const String DrawingDefaultName = "01";
        Profile_Table profileTable;
        GrpFab_Table grpFabTable;

        /// <summary>
        /// Loads all profiles on first access and keys them by profile name, so DoProjectImport can
        /// look them up with FindPrimaryKey. If the factory returns null, the field stays null and
        /// the next access tries again.
        /// </summary>
        internal Profile_Table ProfileTable
        {
            get
            {
                if (profileTable == null)
                {
                    profileTable = Profile_Factory.GetAll();
                    if (profileTable != null)
                        profileTable.SetPrimaryKey(BD.BaseProfile.Name);
                }
                return profileTable;
            }
        }

        /// <summary>
        /// Uses the same lazy load for fabrication groups, keyed by group name. This cache is kept
        /// for as long as the instance exists.
        /// </summary>
        internal GrpFab_Table GrpFabTable
        {
            get
            {
                if (grpFabTable == null)
                {
                    grpFabTable = GrpFab_Factory.GetAll();
                    if (grpFabTable != null)
                        grpFabTable.SetPrimaryKey(BD.PlmGrpFab.Name);
                }
                return grpFabTable;
            }
        }
        /// <summary>
        /// Writes one CAM entity per batch row into the temp import file and returns the table of
        /// rows it read.
        /// </summary>
        public LorbeviaBatches_Table DoProjectImport()
        {
            String sFileCam = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            // Removes the output of a previous run before entities are written to it in the loop.
            // File.Delete does not throw when the file is absent.
            File.Delete(sFileCam);

            LorbeviaBatches_Table table = LorbeviaBatches_Factory.GetAll();

            foreach (LorbeviaBatches_Row row in table)
            {
                CCam cam = new CCam();

                cam.nom = Variables.TempImportCamFileName;

                cam.type = CamEntitee.TUBE;

                // Header values are written in a fixed order. Seq is written twice, first with the
                // default value and later with the row's sequence number, and ItemDesc receives
                // the blank value.
                cam.WriteHead(BD.LorbeviaBatches.BatchNum, row.batchNum.ToString());

                cam.WriteHead(BD.LorbeviaBatches.Note, BD.LorbeviaBatches.DefaultValue);

                cam.WriteHead(BD.LorbeviaBatches.ItemDesc, BD.LorbeviaBatches.BlankValue);

                cam.WriteHead(BD.LorbeviaBatches.Seq, BD.LorbeviaBatches.DefaultValue);

                cam.WriteHead(BD.LorbeviaBatches.Inconel, BD.LorbeviaBatches.BlankValue);

                // Part number, item number and PO number are trimmed before writing. Customer and
                // sales-order line id are written as stored.
                cam.WriteHead(BD.LorbeviaBatches.PartNum, row.partNum.Trim());

                cam.WriteHead(BD.LorbeviaBatches.ItemNo, row.itemNo.Trim());

                cam.WriteHead(BD.LorbeviaBatches.Tooling, DefaultTooling);

                // The row length is converted once. The converted value is used both for the
                // Length header and for the shape geometry below, which is built with Unite.MM, so
                // the header and the shape agree.
                Double length = ConversionFunctions.InchesToMm(row.length);

                cam.WriteHead(BD.LorbeviaBatches.Length, length.ToString());

                cam.WriteHead(BD.LorbeviaBatches.Drawing, DrawingDefaultName);

                cam.WriteHead(BD.LorbeviaBatches.Pieces, row.pieces.ToString());

                cam.WriteHead(BD.LorbeviaBatches.Customer, row.customer);

                // Project and PoNum both receive the trimmed PO number.
                cam.WriteHead(BD.LorbeviaBatches.Project, row.poNum.Trim());

                cam.WriteHead(BD.LorbeviaBatches.PoNum, row.poNum.Trim());

                cam.WriteHead(BD.LorbeviaBatches.Seq, row.sequenceNum.ToString());

                cam.WriteHead(BD.LorbeviaBatches.SoLineId, row.soLineId);

                // Scans the fabrication groups for a name equal to the row's profile group. Only
                // on a match is the group written, with FabGroup set blank; a row whose group is
                // empty or unknown gets neither field.
                if (GrpFabTable.FirstOrDefault(p => p.GRP_NAM.ToString() == row.ProfileGroup) != null)
                {
                    cam.WriteHead(BD.LorbeviaBatches.ProfileGroup, row.ProfileGroup);
                    cam.WriteHead(BD.BaseProfile.FabGroup, BD.LorbeviaBatches.BlankValue);
                }
                // The trimmed item number is the profile name matched against the keyed profile
                // table.
                Profile_Row DbProfile = ProfileTable.FindPrimaryKey(row.itemNo.Trim());
                // When no stored profile matches, a fresh user-category profile initialises the
                // entity with the converted length and millimetre units. No contour is generated
                // on this path.
                if (DbProfile == null)
                {
                    // Create new profil
                    ProfileCam oProfile = new ProfileCam();

                    oProfile.Category = Profile_Category.ProfileUser;

                    cam.InitCam(oProfile, length, 0, Unite.MM, true);
                }
                else
                {
                    Log.WriteLog(LogEventType.Création_ProfileCad, string.Format("Create Cam with data Profile DB {0}, Nom {1}", DbProfile.PRF_ID, DbProfile.PRF_NAM));

                    // The stored profile supplies the category and all section dimensions. The
                    // geometry and image blobs become null when the column is null or DBNull, and
                    // the as cast also yields null for any value that is not a byte array.
                    cam.Shape.Affecte(cam.Shape.Reference,
                                DbProfile.GetCategory(),
                                DbProfile.PRF_H.ToDouble(),
                                DbProfile.PRF_B.ToDouble(),
                                DbProfile.PRF_C.ToDouble(),
                                DbProfile.PRF_A.ToDouble(),
                                DbProfile.PRF_E.ToDouble(),
                                DbProfile.PRF_R.ToDouble(),
                                DbProfile.PRF_H1.ToDouble(),
                                DbProfile.PRF_B1.ToDouble(),
                                DbProfile.PRF_C1.ToDouble(),
                                DbProfile.PRF_A1.ToDouble(),
                                DbProfile.PRF_E1.ToDouble(),
                                DbProfile.PRF_R1.ToDouble(),
                                DbProfile.PRF_R2.ToDouble(),
                                DbProfile.PRF_EX.ToDouble(),
                                DbProfile.PRF_EY.ToDouble(),
                                DbProfile.PRF_TR.ToDouble(),
                                DbProfile.PRF_TR1.ToDouble(),
                                DbProfile.PRF_PRC.ToDouble(),
                                DbProfile.PRF_PRC1.ToDouble(),
                                length,
                                0, 0, 0,
                                Unite.MM,
                                DbProfile.PRF_GEO.IsNullOrDbNull() ? null : DbProfile.PRF_GEO as Byte[],
                                DbProfile.PRF_IMG.IsNullOrDbNull() ? null : DbProfile.PRF_IMG as Byte[]);
                    // The reference orientation is reset from the category just assigned, and the
                    // contour is then generated from the completed shape.
                    cam.Shape.Reference = CCam.GetOriForProfileCat(cam.Shape.Category);
                    Log.WriteLog(LogEventType.Création_ProfileCad, "end create cam");
                    cam.GenereContour(false);
                }

                // Each entity is written to the same file path in turn.
                cam.Ecrire_Entite_In_File(sFileCam, true);
            }
            return table;
        }

        /// <summary>
        /// Clears only the cached profile table, so a later ProfileTable access reloads it. The
        /// fabrication-group cache is kept.
        /// </summary>
        public void Dispose()
        {
            profileTable = null;
        }

        /// <summary>
        /// Trims and upper-cases the input before comparing, so case and surrounding spaces do not
        /// matter. A match on the shot-blast value gives 1, a match on the none value gives 2, and
        /// any other text gives 0.
        /// </summary>
        public static int ToCncInt(String ffcCnc)
        {
            if (ffcCnc.ToTrim().ToUpperInvariant() == BD.LorbeviaBatches.ShotBlastValue)
                return 1;
            if (ffcCnc.ToTrim().ToUpperInvariant() == BD.LorbeviaBatches.ShotBlastValueNone)
                return 2;

            return 0;
        }


    }
}
