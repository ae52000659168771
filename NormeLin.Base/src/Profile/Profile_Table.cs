/*
 * Holds the PROFILE rows and the work done over them as a set: lookups by id, by name or by
 * automatic-name prefix, import of profile shapes from a Cam3D model, and the choice of scrap
 * length and stock profile. Before a save, changed rows whose dimension fields were edited queue
 * Matprofupd rows for each company, but only when MatprofUpdTable was assigned first and the
 * profile is reported as used in a part. The company and scrap tables are fetched on first need
 * and then kept, and GetProfileForStock keeps its answers in DicStock. Saving itself goes through
 * Profile_Factory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Company;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Scrap;

namespace NormeLin.Base.Profile
{
    using Param = ValvoNia.Base.Param;
    public class Profile_Table : Table<Profile_Row>
    {
        #region Properties
        public const string Name = "PROFILE";
        // The column names by the nested name that another version's NormeLin.Plm PartView pieces read.
        public static class Cols
        {
            public const string PRF_A = Profile_Table.PRF_A;
            public const string PRF_CAT = Profile_Table.PRF_CAT;
            public const string PRF_PRS = Profile_Table.PRF_PRS;
        }
        public const string PRF_ID = "PRF_ID";
        public const string PRF_CAT = "PRF_CAT";
        public const string PRF_NAM = "PRF_NAM";
        public const string PRF_VIS = "PRF_VIS";
        public const string PRF_H = "PRF_H";
        public const string PRF_B = "PRF_B";
        public const string PRF_C = "PRF_C";
        public const string PRF_A = "PRF_A";
        public const string PRF_E = "PRF_E";
        public const string PRF_R = "PRF_R";
        public const string PRF_H1 = "PRF_H1";
        public const string PRF_B1 = "PRF_B1";
        public const string PRF_C1 = "PRF_C1";
        public const string PRF_A1 = "PRF_A1";
        public const string PRF_E1 = "PRF_E1";
        public const string PRF_R1 = "PRF_R1";
        public const string PRF_R2 = "PRF_R2";
        public const string PRF_EX = "PRF_EX";
        public const string PRF_EY = "PRF_EY";
        public const string PRF_TR = "PRF_TR";
        public const string PRF_TR1 = "PRF_TR1";
        public const string PRF_PRC = "PRF_PRC";
        public const string PRF_PRC1 = "PRF_PRC1";
        public const string PRF_PDS = "PRF_PDS";
        public const string PRF_SRF = "PRF_SRF";
        public const string PRF_SEC = "PRF_SEC";
        public const string PRF_UNI = "PRF_UNI";
        public const string PRF_DES = "PRF_DES";
        public const string PRF_IMB = "PRF_IMB";
        public const string PRF_SCRAP = "PRF_SCRAP";
        public const string PRF_PRS = "PRF_PRS";
        public const string PRF_PRS1 = "PRF_PRS1";
        public const string PRF_PRS2 = "PRF_PRS2";
        public const string PRF_PRS3 = "PRF_PRS3";
        public const string PRF_PRS4 = "PRF_PRS4";
        public const string PRF_GEO = "PRF_GEO";
        public const string PRF_IMG = "PRF_IMG";
        public const string PRF_PCK_WDT = "PRF_PCK_WDT";
        public const string PRF_PCK_HGT = "PRF_PCK_HGT";

        /// <summary>
        /// Destination for the change records built in OnBeforeSave; while it is null, OnBeforeSave
        /// queues nothing.
        /// </summary>
        public Matprofupd_Table MatprofUpdTable { get; set; }

        /// <summary>
        /// Filled by OnBeforeSave the first time a qualifying change is found, then reused for
        /// later rows and later saves.
        /// </summary>
        private Company_Table mCpyTable;

        private Scrap_Table mScrapTable;
        /// <summary>
        /// Loaded on first read. When CurrentCompany.Multi is set, all scrap rows are loaded;
        /// otherwise only those for the current company id. The setter lets a caller supply a table
        /// and skip the load.
        /// </summary>
        public Scrap_Table ScrapTable {
            get {
                if (mScrapTable == null)
                    mScrapTable = CurrentCompany.Multi ? Scrap_Factory.GetAll() : Scrap_Factory.GetByCpyId(CurrentCompany.ID);
                return mScrapTable;
            }
            set { mScrapTable = value; }
        }
        /// <summary>
        /// Cache for GetProfileForStock, mapping a requested profile id to the id to use for stock.
        /// It holds misses too (an id mapped to itself) and is never cleared by this class.
        /// </summary>
        private readonly Dictionary<int, int> mDicStock = new Dictionary<int, int>();
        public Dictionary<int, int> DicStock { get { return mDicStock; } }

        #endregion
        #region Constructors
        public Profile_Table()
        {
        }
        public Profile_Table(SP_DataTable dt) : base(dt) { }
        /// <summary>
        /// Matches the 31-character width of PRF_NAM in the column list; UpdateWithCam3D formats
        /// imported names to this length.
        /// </summary>
        public int PRF_NAM_LENGTH { get { return 31; } }

        #endregion
        #region Methods

        /// <summary>
        /// The table name and key are set first. The numbered column list then gives the column
        /// order, after the standard columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = DraroDor.PROFILE; //"PROFILE"

            CreateKey(new[] { CommonField.ID });
            sChampId = CommonField.ID; //"PRF_ID"

            CreateStandardColumn(new[] { CommonField.UD, CommonField.IC, CommonField.DC, CommonField.I });

            CreateColumn(new[]
            {
                    /* 00 */ Profile_Table.PRF_ID, // NUMBER 11.00 PK
                    /* 01 */ Profile_Table.PRF_CAT, // STRING 1.00
                    /* 02 */ Profile_Table.PRF_NAM, // STRING 31.00
                    /* 03 */ Profile_Table.PRF_VIS, // NUMBER 1.00
                    /* 04 */ Profile_Table.PRF_H, // NUMBER 5.02
                    /* 05 */ Profile_Table.PRF_B, // NUMBER 5.02
                    /* 06 */ Profile_Table.PRF_C, // NUMBER 5.02
                    /* 07 */ Profile_Table.PRF_A, // NUMBER 5.02
                    /* 08 */ Profile_Table.PRF_E, // NUMBER 5.02
                    /* 09 */ Profile_Table.PRF_R, // NUMBER 6.03
                    /* 10 */ Profile_Table.PRF_H1, // NUMBER 5.02
                    /* 11 */ Profile_Table.PRF_B1, // NUMBER 5.02
                    /* 12 */ Profile_Table.PRF_C1, // NUMBER 5.02
                    /* 13 */ Profile_Table.PRF_A1, // NUMBER 5.02
                    /* 14 */ Profile_Table.PRF_E1, // NUMBER 5.02
                    /* 15 */ Profile_Table.PRF_R1, // NUMBER 6.03
                    /* 16 */ Profile_Table.PRF_R2, // NUMBER 6.03
                    /* 17 */ Profile_Table.PRF_EX, // NUMBER 5.02
                    /* 18 */ Profile_Table.PRF_EY, // NUMBER 5.02
                    /* 19 */ Profile_Table.PRF_TR, // NUMBER 6.03
                    /* 20 */ Profile_Table.PRF_TR1, // NUMBER 6.03
                    /* 21 */ Profile_Table.PRF_PRC, // STRING 1.00
                    /* 22 */ Profile_Table.PRF_PRC1, // STRING 1.00
                    /* 23 */ Profile_Table.PRF_PDS, // STRING 1.00
                    /* 24 */ Profile_Table.PRF_SRF, // NUMBER 11.00
                    /* 25 */ Profile_Table.PRF_SEC, // NUMBER 11.00
                    /* 26 */ Profile_Table.PRF_UNI, // STRING 4.00
                    /* 27 */ Profile_Table.PRF_DES, // STRING 31.00
                    /* 28 */ Profile_Table.PRF_IMB, // NUMBER 1.00
                    /* 29 */ Profile_Table.PRF_SCRAP,  
                    /* 30 */ Profile_Table.PRF_PRS,    
                    /* 31 */ Profile_Table.PRF_PRS1,    
                    /* 32 */ Profile_Table.PRF_PRS2,    
                    /* 33 */ Profile_Table.PRF_PRS3,    
                    /* 34 */ Profile_Table.PRF_PRS4,    
                    /* 35 */ Profile_Table.PRF_GEO,    
                    /* 36 */ Profile_Table.PRF_IMG, // STRING
                    /* 37 */ Profile_Table.PRF_PCK_WDT, // DOUBLE 7.2
                    /* 38 */ Profile_Table.PRF_PCK_HGT // DOUBLE 7.2
            });
        }

        protected override void GoFactorySave()
        {
            Profile_Factory.Save(this);
        }

        /// <summary>
        /// The base step runs first. Only rows in the Modified state count, so newly added rows
        /// never queue a Matprofupd record.
        /// </summary>
        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();

            int tp = -1;

            if (MatprofUpdTable == null)
                return;

            foreach (Profile_Row profRow in this)
            {
                if (profRow.State != DataRowState.Modified)
                    continue;
                // Reset for each profile row, so the part-usage query runs at most once per row
                // and only after a company without an existing record is found.
                tp = -1;
                if (IsFieldUpdate(profRow.DataRow, PRF_ID) ||
                    IsFieldUpdate(profRow.DataRow, PRF_NAM) ||
                    IsFieldUpdate(profRow.DataRow, PRF_H) ||
                    IsFieldUpdate(profRow.DataRow, PRF_B) ||
                    IsFieldUpdate(profRow.DataRow, PRF_R) ||
                    IsFieldUpdate(profRow.DataRow, PRF_A) ||
                    IsFieldUpdate(profRow.DataRow, PRF_C) ||
                    IsFieldUpdate(profRow.DataRow, PRF_R1) ||
                    IsFieldUpdate(profRow.DataRow, PRF_B1) ||
                    IsFieldUpdate(profRow.DataRow, PRF_C1) ||
                    IsFieldUpdate(profRow.DataRow, PRF_E) ||
                    IsFieldUpdate(profRow.DataRow, PRF_E1) ||
                    IsFieldUpdate(profRow.DataRow, PRF_A1) ||
                    IsFieldUpdate(profRow.DataRow, PRF_H1) ||
                    IsFieldUpdate(profRow.DataRow, PRF_R2))
                {
                    if (mCpyTable == null)
                        mCpyTable = Company_Factory.GetAll();

                    foreach (Company_Row cpyRow in mCpyTable)
                    {
                        // A company that already has a Matprofupd row for this profile is skipped,
                        // so a profile and company pair is queued at most once.
                        if (MatprofUpdTable.FindPrfIdCpyId(profRow.PRF_ID.ToInt32(), cpyRow.CPY_ID.ToInt32()) != null)
                            continue;

                        if (tp < 0)
                        {
                            // Runs only once a company needs a record. If the result is zero or
                            // less, every remaining company is skipped for this row without a
                            // second query.
                            tp = Profile_Factory.TestProfileUseInPart(Convert.ToInt32(profRow.PRF_ID));
                        }

                        if (tp <= 0)
                            continue;

                        var mupRow = new Matprofupd_Row(MatprofUpdTable.GetTable())
                        {
                            PRF_ID = profRow.PRF_ID,
                            CPY_ID = cpyRow.CPY_ID
                        };

                        // Each flag is set on its own. For example, editing PRF_B alone sets both
                        // MPU_PDS and MPU_CNT, editing PRF_H alone sets only MPU_CNT, and editing
                        // only PRF_E sets neither, yet the record is still created.
                        if (IsFieldUpdate(profRow.DataRow, PRF_B) || IsFieldUpdate(profRow.DataRow, PRF_R) ||
                            IsFieldUpdate(profRow.DataRow, PRF_C) || IsFieldUpdate(profRow.DataRow, PRF_A))
                        {
                            mupRow.MPU_PDS = 1;
                        }

                        if ((IsFieldUpdate(profRow.DataRow, PRF_H)) ||
                            (IsFieldUpdate(profRow.DataRow, PRF_B)))
                        {
                            mupRow.MPU_CNT = 1;
                        }

                        MatprofUpdTable.NewRow(mupRow);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the part of each trimmed name before its first '?': a row named "IPE?" gives
        /// "IPE". Names without '?' add nothing, and duplicate prefixes are kept.
        /// </summary>
        public List<string> GetProfilAutoPrefix()
        {
            var list = new List<string>();
            foreach (Profile_Row row in this)
            {
                var name = row.PRF_NAM.ToString().Trim();
                var i = name.IndexOf('?');
                if (i != -1)
                    list.Add(name.Substring(0, i));
            }
            return list;
        }

        /// <summary>
        /// Checked in order, the first non-zero value wins: the row's own PRF_SCRAP, then the scrap
        /// table's value for the profile, then the global setting. With MaxPercentage, a bar length
        /// of 6000 and a percentage of 5 give 300, while the default bar length of 0 gives 0. Any
        /// other ScrapType throws.
        /// </summary>
        public double GetMaxScrapValue(Profile_Row profileRow, double barLength=0 )
        {
            var result = profileRow.PRF_SCRAP.ToDouble();
            if (result != default(double))
                return result;

            result = ScrapTable.GetMaxScrapValue(profileRow); 
            if (!result.Equals(default(double))) 
                return result;

            if (Param.ScrapType == ScrapType.MaxLength )
                return Param.ScrapLength;
            if (Param.ScrapType == ScrapType.MaxPercentage)
                return barLength * Param.ScrapPercentage/ 100d ;

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Creates or updates one row for each Cam3D profile. Rows whose names are not among the
        /// imported profiles are left unchanged.
        /// </summary>
        public void UpdateWithCam3D(Cam3D cam3D, ProgressChangedEventHandler progressHandler)
        {
            var i = 0;
            var progress = 0;
            foreach (var cam3DProfile in cam3D.BaseData.Profiles)
            {
                // The name is cut or padded to PRF_NAM_LENGTH and then trimmed before the lookup,
                // so the key matches the stored form.
                var nom = cam3DProfile.Name.FormatStringName(PRF_NAM_LENGTH, false).Trim();
                var des = cam3DProfile.Description;
                if (progressHandler != null)
                {
                    i++;
                    // Integer percentage. The handler is called only when it changes: with 200
                    // profiles it fires every second profile, and with 50 profiles at every one.
                    // The handler also gets the profile name.
                    var newProgress = 100 * i / cam3D.BaseData.Profiles.Count;
                    if (progress != newProgress)
                    {
                        progress = newProgress;
                        progressHandler(this, new ProgressChangedEventArgs(progress, nom));
                    }
                }
                var camShape = CamConverter.GetCamShape(cam3DProfile);
                // If no row has this key, a row holding only the category and name is added. The
                // field assignments below then fill in both new and existing rows.
                var prfRow = FindPrimaryKey(new object[] { nom });
                if (prfRow == null)
                {
                    prfRow = new Profile_Row(GetTable())
                    {
                        PRF_CAT = (char)camShape.Category,
                        PRF_NAM = nom
                    };
                    NewRow(prfRow);
                }
                var isUnique = false;
                // Position must be greater than 0, so a name that starts with one of the
                // UNIQUE_ABC characters is not tested. If the prefix plus DraroDor.UNIQUE already
                // exists, this profile is hidden by setting PRF_VIS to 0.
                var position = nom.IndexOfAny(DraroDor.UNIQUE_ABC.ToCharArray());
                if (position > 0)
                    isUnique = FindPrimaryKey(new object[] { nom.Substring(0, position) + DraroDor.UNIQUE }) != null;
                prfRow.PRF_NAM = nom.Trim(); ;
                prfRow.PRF_CAT = (char)camShape.Category;
                prfRow.PRF_H = camShape.H;
                prfRow.PRF_B = camShape.B;
                prfRow.PRF_C = camShape.C;
                prfRow.PRF_A = camShape.A;
                prfRow.PRF_E = camShape.E;
                prfRow.PRF_R = camShape.R;
                prfRow.PRF_H1 = camShape.H1;
                prfRow.PRF_B1 = camShape.B1;
                prfRow.PRF_C1 = camShape.C1;
                prfRow.PRF_A1 = camShape.A1;
                prfRow.PRF_E1 = camShape.E1;
                prfRow.PRF_R1 = camShape.R1;
                prfRow.PRF_R2 = camShape.R2;
                prfRow.PRF_DES = des;
                prfRow.PRF_PRC = camShape.Prc;
                prfRow.PRF_PRC1 = camShape.Prc1;
                // Stores the unit enum's integer value as text.
                prfRow.PRF_UNI = ((int)camShape.Unit).ToString();
                if (isUnique)
                    prfRow.PRF_VIS = 0;
                // Called last, after every dimension and the description have been assigned for
                // this pass.
                prfRow.ComputeWeight();
            }
        }

        /// <summary>
        /// For rectangle, square and plaque profiles with PRF_H below PRF_B, looks for a row of the
        /// same category with H and B swapped and the same PRF_A, and returns that row's id
        /// instead. Example: id 10 with H 40, B 80 and a matching id 12 with H 80, B 40 returns 12
        /// and caches 10 to 12. An unknown id or a profile with no match returns the id passed in.
        /// </summary>
        public int GetProfileForStock(int profileId)
        {
            var profStockId = profileId;
            if (mDicStock.ContainsKey(profileId))
                return mDicStock[profileId];

            // A linear scan over all rows, which is why each answer is cached.
            var profile = this.FirstOrDefault(prf => prf.PRF_ID.ToInt32() == profileId);
            if (profile != null)
            {
                var category = profile.GetCategory();
                if ((category == Profile_Category.rectangle ||
                     category == Profile_Category.square ||
                     category == Profile_Category.plaque))
                {
                    if ((double)profile.PRF_H < (double)profile.PRF_B)
                    {
                        var newProfStock =
                            this.FirstOrDefault(
                                prf => prf.PRF_CAT.ToString() == profile.PRF_CAT.ToString() && (double)prf.PRF_B == (double)profile.PRF_H && (double)prf.PRF_H == (double)profile.PRF_B && (double)prf.PRF_A == (double)profile.PRF_A);
                        if (newProfStock != null)
                            profStockId = newProfStock.PRF_ID.ToInt32();
                    }
                }
            }
            // The ContainsKey check above makes sure this Add never finds the key already present.
            mDicStock.Add(profileId, profStockId);
            return profStockId;
        }

        /// <summary>
        /// Uses the key lookup when PRF_ID is the primary key. Otherwise it builds a row filter
        /// such as "PRF_ID=25" and returns the first match, or null.
        /// </summary>
        public Profile_Row FindById(int PRF_ID)
        {
            if (IsPrimaryKey(new[] { Profile_Table.PRF_ID }))
            {
                return FindPrimaryKey(new object[] { PRF_ID });
            }
            DataRow[] dr = SelectDataRows(GetIdFilter() + PRF_ID.ToString());
            if (dr.Length > 0)
                return dr[0].ToSpRow() as Profile_Row;
            return null;
        }

        /// <summary>
        /// The name is escaped through StringToRowFilter before it goes into the quoted filter, so
        /// quote characters in names do not break the expression. The first match is returned, or
        /// null.
        /// </summary>
        public Profile_Row FindName(string name)
        {
            DataRow[] dr = SelectDataRows(PRF_NAM + "='" + StringFunctions.StringToRowFilter(name) + "'");
            if (dr.Length > 0)
                return dr[0].ToSpRow() as Profile_Row;
            return null;
        }
        /// <summary>
        /// For each automatic profile, drops the last character of the trimmed stored name and
        /// tests whether the given name starts with what remains. A four-character stored name
        /// gives a three-character prefix. The first match returns true; with no automatic rows the
        /// result is false.
        /// </summary>
        public bool TryFindProfileAuto(string fullProfileName)
        {
            DataRow[] dr = SelectDataRows(GetFilterAuto());
            if (dr != null && dr.Length > 0)
            {
                foreach (DataRow row in dr)
                {
                    var prof = System.Convert.ToString(row[PRF_NAM]).Trim();
                    var prefix = prof.SP_Substring(0, prof.Length - 1);
                    if (fullProfileName.StartsWith(prefix))
                        return true;
                }
            }

            return false;
        }

        /// <summary>Row filter on the id column, to be followed by the id.</summary>
        private static string GetIdFilter()
        {
            return PRF_ID + "=";
        }

        /// <summary>Row filter on the automatic profiles: those whose name ends with the auto suffix (as Profile_Row.IsAuto).</summary>
        private static string GetFilterAuto()
        {
            return PRF_NAM + " LIKE '%" + StringFunctions.StringToRowFilter(ClsConst.ProfileAutoSuffix) + "'";
        }
        #endregion
    }
}
