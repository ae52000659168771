/*
 * Wraps one row of plate-offcut data and exposes its columns as untyped properties, each looked up
 * by a Res key. The row reports nearly all of its properties as read-only, and it can be deleted
 * only while it has no NES_BON value. ToPlateOffcutRow copies the row into a
 * Plate_Offcut.PlateOffcut_Row. On the way it resolves the material code, reads the contour
 * geometry from the offcut file, picks a profile by thickness or creates one, and takes the
 * treatment from the nest stock. It can also fill display fields and weight. The profile lookup
 * uses the profile table of the owning PlateOffcut_Table, which is loaded on first use and then
 * shared by every row of that table.
 */
using Core = ValvoNia;
using System;
using System.Data;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.PartView;

namespace NormeLin.Plm.PlateOffcutDir
{
	[System.Diagnostics.DebuggerDisplay("{this.NST_GUID}, LENGTH={this.LENGTH}, WIDTH={this.WIDTH}, THICKNESS={this.THICKNESS}, NES_BON={this.NES_BON}")]
    public class PlateOffcut_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Each accessor indexes the underlying row by a Res key. Where the getter and setter name
        /// different keys, a value that is set is read back only through the setter's key.
        /// </summary>
        public object BAR_ID
        {
            get
            {
                return this[Res.infopanel_plateoffcut_bar_id];
            }
            set
            {
                this[Res.infopanel_bar_id] = value;
            }
        }

        public object GUID
        {
            get
            {
                return this[Res.infopanel_plateoffcut_guid];
            }
            set
            {
                this[Res.infopanel_guid] = value;
            }
        }

        public object REUSABLE
        {
            get
            {
                return this[Res.plateoffcut_reusable];
            }
            set
            {
                this[Res.olv_reusable] = value;
            }
        }

        public object NST_GUID
        {
            get
            {
                return this[Res.infopanel_plateoffcut_nst_guid];
            }
            set
            {
                this[Res.infopanel_nst_guid] = value;
            }
        }

        public object FILENAME
        {
            get
            {
                return this[Res.infopanel_plateoffcut_filename];
            }
            set
            {
                this[Res.nest_list_plaque_filename] = value;
            }
        }

        public object FILEPATH
        {
            get
            {
                return this[Res.infopanel_plateoffcut_filepath];
            }
            set
            {
                this[Res.filepath_filemanager] = value;
            }
        }

        public object LENGTH
        {
            get
            {
                return this[Res.plateoffcut_length];
            }
            set
            {
                this[Res.olv_length] = value;
            }
        }

        public object WIDTH
        {
            get
            {
                return this[Res.general_width];
            }
            set
            {
                this[Res.plateoffcut_width] = value;
            }
        }

        public object THICKNESS
        {
            get
            {
                return this[Res.plateoffcut_thickness];
            }
            set
            {
                this[Res.sp_profile_thickness] = value;
            }
        }

        public object MAT_COD_NAM
        {
            get
            {
                return this[Res.sp_profile_mat_cod_nam];
            }
            set
            {
                this[Res.plateoffcut_mat_cod_nam] = value;
            }
        }

        public object QTY
        {
            get
            {
                return this[Res.sp_profile_qty];
            }
            set
            {
                this[Res.general_qty] = value;
            }
        }

        public object MAT_NAM
        {
            get
            {
                return this[Res.general_mat_nam];
            }
            set
            {
                this[Res.nst_material] = value;
            }
        }

        public object NST_CST
        {
            get
            {
                return this[Res.sn_nest_colnam_nst_cst];
            }
            set
            {
                this[Res.sn_nest_colnam_nst_cst] = value;
            }
        }

        public object NES_BON
        {
            get
            {
                return this[Res.nesting_neserr];
            }
            set
            {
                this[Res.neserr] = value;
            }
        }

        public object BAR_IDTS
        {
            get
            {
                return this[Res.dgv_import_bar_name];
            }
            set
            {
                this[Res.import_tunisilam_bar_name] = value;
            }
        }

        /// <summary>
        /// Getter and setter use different Res keys.
        /// </summary>
        public object USED_QTY
        {
            get
            {
                return this[Res.plateoffcut_used_qty];
            }
            set
            {
                this[Res.plaeoffcut_used_qty] = value;
            }
        }

        /// <summary>
        /// The setter writes the same column that the getter reads.
        /// </summary>
        public object PROD_QTY
        {
            get
            {
                return this[Res.plateoffcut_prod_qty];
            }
            set
            {
                this[Res.plateoffcut_prod_qty] = value;
            }
        }

        public object PRF_ID
        {
            get
            {
                return this[Res.nst_prf_id];
            }
            set
            {
                this[Res.plateoffcut_etiquette]=value;
            }
        }

        public object MAT_ID
        {
            get
            {
                return this[Res.mat_id];
            }
            set
            {
                this[Res.sn_nest_column_neststk_mat_id] = value;
            }
        }

        public object NST_LOC
        {
            get
            {
                return this[Res.sn_nest_column_neststk_loc];
            }
            set
            {
                this[Res.production_location] = value;
            }
        }

        public object NST_STR
        {
            get
            {
                return this[Res.sn_nest_column_neststk_str];
            }
            set
            {
                this[Res.mat_str] = value;
            }
        }
        public object BOO_PB
        {
            get
            {
                return this[Res.plateoffcut_boo_pb];
            }
            set
            {
                this[Res.plateoffcut_boo_pb] = value;
            }
        }
        public object WEIGHT
        {
            get
            {
                return this[Res.plateoffcut_weight];
            }
            set
            {
                this[Res.general_weight] = value;
            }
        }

        public object FILE_DAT
        {
            get
            {
                return this[Res.sn_file_dat];
            }
            set
            {
                this[Res.plateoffcut_file_dat] = value;
            }
        }

        public object DEFAULT_MAT
        {
            get
            {
                return this[Res.plateoffcut_default_mat];
            }
            set
            {
                this[Res.plateoffcut_default_mat] = value;
            }
        }



        #region Constructeurs
        public PlateOffcut_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public PlateOffcut_Row(DataTable dt) : base(dt) { }

        #endregion

        #region Méthodes

        /// <summary>
        /// Only BOO_PB gets a default, and its getter and setter use the same key, so the 0 can be
        /// read back.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.BOO_PB = 0;
        }
        /// <summary>
        /// Vérifie si la propriété définie est en lecture seule.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Only the two names below are editable; every other property name, including unknown
            // ones, counts as read-only.
            if (PropertyName == Res.infopanel_plateoffcut_eurodoc
                || PropertyName == Res.plateoffcut_area)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Indique si un objet peut être supprimé
        /// </summary>
        /// <returns>True si l'objet peut être supprimé, False sinon</returns>
        public bool CanDeleteObject()
        {
            // A row that carries any NES_BON value cannot be deleted; only a null or DBNull value
            // allows deletion.
            return NES_BON.IsNullOrDbNull();
        }

        
        #endregion

    
        /// <summary>
        /// Returns true only when no matching profile was found and a new one was obtained through
        /// GetProfil; every other outcome returns false, including the early return when no
        /// material code can be resolved. It throws ProfileNotExistingException when no profile
        /// matches and createProfileIfMissing is false.
        /// </summary>
        public bool ToPlateOffcutRow(Plate_Offcut.PlateOffcut_Row plateOffcut, NestBar.NestBar_Table nestbarTable, Base.Material_Cod.Material_Cod_Table materialCodTable,
            bool updateDisplayFields=false, bool importToolingCutOnly=false, bool createProfileIfMissing = false)
        {
			
			bool created = false;

            int matCodId;

            // The match needs both the same material-code name as text and the current company, so
            // a code with the same name from another company is ignored.
            var material_cod = materialCodTable.Where(mat => mat.MAT_COD_NAM.ToString() == this.MAT_COD_NAM.ToString() && mat.CPY_ID.ToInt32(0) == CurrentCompany.ID).FirstOrDefault();

			if (material_cod != null)
			{
                matCodId = material_cod.MAT_COD_ID.ToInt32(0);
			}
			else
			{
                matCodId = Param.DefaultMatCodId;
			}
			// A missing name always falls back to the default code. Only in this branch is that
			// default checked against the table; a name that is present but unmatched takes the
			// default unchecked.
			if (MAT_COD_NAM == DBNull.Value)
			{
                matCodId = Param.DefaultMatCodId;
                if (materialCodTable.Where(mc => mc.MAT_COD_ID.ToInt32(0) == matCodId).FirstOrDefault() == null)
                {
                    matCodId = -1;
                }
            }

            // The return happens before anything is written, so plateOffcut stays unchanged when
            // no material code is found.
            if (matCodId == -1)
            {
                Log.WriteLog(Core.Base.Enums.LogEventType.Error, Traduction.TradWord(Res.plateoffcut_error_import_no_matcod_found), Res.sp_profile_mat_cod_nam, this.FILENAME.ToString());

                return created;
            }

            plateOffcut.MAT_COD_ID = matCodId;

            plateOffcut.BAR_ID = this.BAR_ID;

            // MAT_ID is copied only when DEFAULT_MAT has a value other than 1. A DBNull
            // DEFAULT_MAT counts like 1 here and below.
            if (this.DEFAULT_MAT != DBNull.Value && this.DEFAULT_MAT.ToInt32(0) != 1)
            {
                plateOffcut.MAT_ID = this.MAT_ID;
            }

            plateOffcut.PLO_CST = this.NST_CST;

            string filePath = SolrozoPathHelper.GetFirstValidDprOffcutFilePath(this.NST_GUID.ToStringValue(), this.FILENAME.ToStringValue());

            // With no valid path the geometry is cleared. If a path is found but the file does not
            // exist, PLO_GEO keeps whatever value it already had.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                plateOffcut.PLO_GEO = DBNull.Value;
            }
            else
            {
                if (System.IO.File.Exists(filePath))
                {
                    DprOffcutInfo offcutInfo = SolrozoHelper.GetOffcutInfo(filePath, true, importToolingCutOnly);

                    Face3D outsideContour = new Face3D();

                    // The first contour read from the file becomes the outer outline, and every
                    // later contour becomes an inner loop, so the order of the contours returned
                    // decides which one is the boundary.
                    foreach (var contour in offcutInfo.Contours)
                    {
                        Path3D path = contour.ToPath3D(0);
                        // The coordinates are rounded to 0.01 before they are serialized into
                        // PLO_GEO.
                        path.Round(0.01);

                        if (contour == offcutInfo.Contours.First())
                        {
                            outsideContour.Outline = path;
                        }
                        else
                        {
                            outsideContour.Inlines.Add(path);
                        }

                    }

                    plateOffcut.PLO_GEO = Core.Cad.Geometry.FaceSerializer.GetBytesFromFace3D(outsideContour);
                }
            }

            plateOffcut.PLO_LEN = this.LENGTH;

            // Both branches store the file name's stem as the name text. When the stem equals the
            // GUID, as with a file named after the GUID, the NST_GUID object itself is stored
            // instead of the string.
            if (System.IO.Path.GetFileNameWithoutExtension(this.FILENAME.ToString()).Equals(this.NST_GUID.ToString()))
            {
                plateOffcut.PLO_NAM = this.NST_GUID;
            }
            else
            {
                plateOffcut.PLO_NAM = System.IO.Path.GetFileNameWithoutExtension(this.FILENAME.ToString());
            }

            plateOffcut.PLO_PDS = this.WEIGHT;

            // A missing quantity defaults to 1 and a missing used quantity defaults to 0. Other
            // copied fields keep DBNull as it is.
            plateOffcut.PLO_QTY = this.QTY != DBNull.Value ? this.QTY : 1;

            plateOffcut.PLO_REUSABLE = this.REUSABLE;

            plateOffcut.PLO_USED_QTY = this.USED_QTY != DBNull.Value ? this.USED_QTY : 0;

            plateOffcut.PLO_FILE_DAT = this.FILE_DAT;

            plateOffcut.PLO_WDT = this.WIDTH;

            // The profile choice and the treatment lookup run only when this row belongs to a
            // PlateOffcut_Table. Otherwise PRF_ID and TRT_ID are left as they were.
            PlateOffcut_Table plateOffcutTbl = this.Table as PlateOffcut_Table;
            if (plateOffcutTbl != null)
            {
                if (this.PRF_ID != DBNull.Value)
                {
                    plateOffcut.PRF_ID = this.PRF_ID;
                }
                else
                {
                    // Find nearest profile by thickness
                    double offcutThickness;

                    // If the thickness does not parse as a double, no profile is looked up,
                    // created or demanded, and no exception is thrown.
                    if (double.TryParse(this.THICKNESS.ToString(), out offcutThickness))
                    {
                        // The profile table is loaded once and kept on the owning table, so later
                        // rows reuse it.
                        if (plateOffcutTbl.profileTableBase == null)
                            plateOffcutTbl.LoadProfileTable();

                        double minimum = double.MaxValue;

                        string prefix = Param.GetGussetPrefix(Param.Unite)?.Value ?? string.Empty;

                        // The candidates are profiles whose name contains one key, whose category
                        // equals another, and whose PRF_A lies strictly within the thickness
                        // tolerance.
                        foreach (Profile_Row row in plateOffcutTbl.profileTableBase.Where(prf =>
                            prf.PRF_NAM.ToString().Contains(Res.cutting_delete_bevel_name)
                            && prf.PRF_CAT.ToString() == Res.cutting_delete_bevel_cat
                            && Math.Abs(prf.PRF_A.ToDouble(0) - offcutThickness) < Param.ProfileThicknessTolerance))
                        {
                            // The closest candidate wins, and the strict comparison keeps the
                            // first one seen when two are equally close. For example, with
                            // thickness 10, candidates at 10.2 and then 9.9 give differences of
                            // 0.2 and 0.1, so 9.9 wins. When a prefix is set, a candidate without
                            // it is skipped before it can lower the minimum.
                            if (Math.Abs(row.PRF_A.ToDouble(0) - offcutThickness) < minimum)
                            {
                                if (!string.IsNullOrEmpty(prefix))
                                {
                                    if (row.PRF_NAM.ToString().StartsWith(prefix) == false)
                                    {
                                        continue;
                                    }
                                }
                                plateOffcut.PRF_ID = row.PRF_ID;
                                minimum = Math.Abs(row.PRF_A.ToDouble(0) - offcutThickness);
                            }
                        }

                        // This tests the value currently on plateOffcut, so a PRF_ID it already
                        // held counts as a match and skips both creation and the exception.
                        if (plateOffcut.PRF_ID == DBNull.Value)
                        {
                            if (createProfileIfMissing)
                            {
                                // create new profil
                                Profile_Row prfRow = NormeLin.Plm.PartView.PartView_Table.GetProfil(string.Format(Res.partview_bevel_format, prefix, offcutThickness), Param.Unite);

                                // A null result or an unreadable id both give -1. In that case
                                // PRF_ID stays DBNull and the method returns false without
                                // throwing.
                                int prfId = prfRow == null ? -1 : prfRow.PRF_ID.ToInt32(-1);

                                if (prfId != -1)
                                {
                                    plateOffcut.PRF_ID = prfId;
                                    created = true;
                                }
                            }
                            else
                            {
                                // By this point the material code, geometry, quantities and other
                                // fields have already been written to plateOffcut, so a caller
                                // that catches the exception holds a partly filled row.
                                throw new ProfileNotExistingException(offcutThickness);
                            }
                        }
                    }
                }

                // The treatment is cleared first. It is set again only if the whole chain below
                // resolves: a GUID, a nest bar with a matching BAR_ID, and a nest stock for that
                // bar's NST_ID.
                plateOffcut.TRT_ID = DBNull.Value;

                if (this.NST_GUID != DBNull.Value)
                {
                    if (nestbarTable != null)
                    {
                        // The match uses the BAR_ID just copied to plateOffcut, compared as
                        // integers with 0 for unreadable values.
                        NestBar.NestBar_Row nestbarRow = nestbarTable.FirstOrDefault(bar => bar.BAR_ID.ToInt32(0) == plateOffcut.BAR_ID.ToInt32(0));
                        if (nestbarRow != null)
                        {
                            var neststkRow = NormeLin.Plm.Neststk.Neststk_Factory.GetById(nestbarRow.NST_ID.ToInt32(0)).FirstOrDefault();
                            if (neststkRow != null)
                            {
                                plateOffcut.TRT_ID = neststkRow.TRT_ID;
                                // The nest stock cost fills PLO_CST only when the row did not
                                // supply one.
                                if (plateOffcut.PLO_CST == DBNull.Value)
                                {
                                    plateOffcut.PLO_CST = neststkRow.NST_CST;
                                }
                            }
                        }
                    }
                }
            }
            // When DEFAULT_MAT has a value other than 1, the material comes from the MAT_ID copied
            // earlier. Otherwise it is Param.DefNuance when that is non-zero and exists, and
            // failing that the material with the lowest MAT_ID.
            if(updateDisplayFields == true && matCodId != -1)
            {
                Profile_Row prfRow = null;
                Base.Material_Cod.Material_Cod_Row matCodRow = materialCodTable.Where(mat => mat.MAT_COD_ID.ToInt32(0) == matCodId).FirstOrDefault();
                Material_Row materialRow = null;
                if (this.DEFAULT_MAT != DBNull.Value && this.DEFAULT_MAT.ToInt32(0) != 1)
                {
                    materialRow = Material_Factory.GetById(plateOffcut.MAT_ID.ToInt32(0)).FirstOrDefault();
                }
                else
                {
                    Material_Table materialTable = NormeLin.Base.Material.Material_Factory.GetAll();

                    if (Param.DefNuance != 0)
                    {
                        materialRow = materialTable.Where((Material_Row row) => { return row.MAT_ID.ToInt32(0) == Param.DefNuance;  })
                            .FirstOrDefault();
                    }
                    if (materialRow is null)
                    {
                        // Min throws InvalidOperationException when the material table is empty.
                        materialRow = materialTable.Where(row => row.MAT_ID.ToInt32(0) == (from value in materialTable
                                                                              select value.MAT_ID.ToInt32(0)).Min())
                        .FirstOrDefault();
                    }
                }

                if (plateOffcut.PRF_ID != DBNull.Value)
                {
                    prfRow = Profile_Factory.GetById(plateOffcut.PRF_ID.ToInt32(0)).FirstOrDefault();
                }
                // This overwrites the MAT_ID set earlier, and it stores null rather than DBNull
                // when no material was found.
                plateOffcut.MAT_ID = materialRow != null ? materialRow.MAT_ID : null;
                if (materialRow != null)
                {
                    if (prfRow != null)
                    {
                        // The weight is recomputed only when both a material row and a profile row
                        // were found, using the material density and the profile's PRF_A.
                        plateOffcut.UpdateWeight(materialRow.MAT_DENS.ToDouble(0), prfRow.PRF_A.ToDouble(0));
                    }
                }
                // The display values fall back to an empty name and -1 for the thickness when the
                // material code or profile cannot be read.
                plateOffcut.SetOtherValues(matCodRow != null ? matCodRow.MAT_COD_NAM.ToString() : string.Empty, prfRow != null ? prfRow.PRF_A.ToDouble(-1) : -1.0);
            }

            return created;

        }
    }
}
