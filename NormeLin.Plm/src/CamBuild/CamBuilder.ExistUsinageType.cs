/*
 * Part of CamBuilder that writes CAM output for bars, their parts and bolts. ExistUsinageType
 * scans a profile's machining rows and returns three flags, in the order drilling, marking,
 * scribing. The StreamWriter and CamBar overload of ItemCam writes a part block the first time a
 * profile code and length pair is seen and records the name in the caller's infoWrite table, so
 * later calls reuse it. The CCam overload then copies the part's holes, marks and scribings onto
 * the bar, shifted by the part's position and limited by those flags. A separate overload writes
 * one header block per bolt row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Profile;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.CamBuild
{
    public partial class CamBuilder
    {
        #region IMPLEMENTATION OF Private methods

        /// <summary>
        /// Only rows for the given profile with Id_Usn_Prf above zero are read. A null table
        /// throws; no matching rows give all three flags false.
        /// </summary>
        private static kk ExistUsinageType(DataTable parts, int profileId)
        {
            if (parts == null) throw new ArgumentNullException("parts");

            var drill = false;
            var mark = false;
            var scribing = false;

            DataRow[] rowCollection = parts.Select(string.Format("Id_Usn_Prf > 0 and Id_Pr = {0}", profileId));
            var k = 0;

            while (k < rowCollection.Length)
            {
                DataRow rowPart = rowCollection[k];

                bool isUsinageMaitre = rowPart["b_Is_Usn_Mtr"].ToBoolean(false);
                var usinageCatType = rowPart["Id_Usn_Typ"].ToEnumType<Usinage>();
                var usinageMaitre = ValvoNia.Base.Usinage.GetUsinageMaitreByCorrespondance(rowPart["Id_Usn_Typ"].ToInt32(0));

                // When the type code has a master correspondence, that mapped type is used instead
                // of the row's own type.
                Usinage usinageType = (usinageMaitre != null) ? (Usinage)usinageMaitre.Correspondance : usinageCatType;

                // Percage sets the drill flag, Oxycoupage the mark flag and Marquage the scribing
                // flag. PliageProfile sets drill only when the row is not flagged as a master
                // machining. Other types set nothing.
                if (usinageType == Usinage.Percage)
                {
                    drill = true;
                }
                else if (usinageType == Usinage.Oxycoupage)
                {
                    mark = true;
                }
                else if (usinageType == Usinage.Marquage)
                {
                    scribing = true;
                }
                else if (usinageType == Usinage.PliageProfile && !isUsinageMaitre)
                {
                    drill = true;
                }

                // The scan stops early once all three flags are true, because further rows cannot
                // change the result.
                if (drill && mark && scribing) break;

                k++;
            } // Loop 1

            // The flags are passed in the order drill, mark, scribing.
            return new kk(drill, mark, scribing);
        }

        /// <summary>
        /// A profile that is already given is returned unchanged. Otherwise it is loaded by id and
        /// the first row is used.
        /// </summary>
        private Profile_Row GetProfileDimension(Profile_Row profile, int profileId)
        {
            if (profile != null) return profile;
            var refProfile = Profile_Factory.GetById(profileId, null);

            return refProfile.GetFirst();
        }

        /// <summary>
        /// Looks the id up by primary key in the table from GetProfileTable.
        /// </summary>
        private Profile_Row GetProfilDim(int profileId)
        {
            var refProfile = GetProfileTable();
            return refProfile.FindPrimaryKey(profileId);
        }

        /// <summary>
        /// infoWrite maps a pair of trimmed profile code and piece name to a length. It is shared
        /// across calls, so a part block is written only once per code and length, while every call
        /// still adds one item to the bar.
        /// </summary>
        private void ItemCam(StreamWriter writer, CamBar barCam, DataRow pceRow, double pceLen, 
            int pceTotal, Profile_Row profile, Dictionary<Tuple<string, string>, double> infoWrite)
        {
            var pceName = string.Empty;
            foreach (var cle in infoWrite)
            {
            
                // A match needs exact double equality of the length and the same trimmed profile
                // code.
                if (cle.Value == pceLen && cle.Key.Item1 == pceRow["c_Cod_Prf"].ToString().Trim())
                {
                    pceName = cle.Key.Item2;
                            break;
                }               
            }

            if (pceName == string.Empty)
            {
                // The new name is BarBon-BarIdt-count. For example, with BarBon "B12", BarIdt "3"
                // and two entries already in infoWrite, the name is "B12-3-2".
                pceName = barCam.BarBon.ToString().Trim() + '-' + barCam.BarIdt.ToString().Trim() + '-' + infoWrite.Count;
                //on rempli la table de correspondance pour retrouver le nom du des pieces
                              
                
                              {
                //on ecrit les parts
                CCam camPart = new CCam();

                // Header

                string barType ="CCAMB_PART";

                camPart.type = CamEntitee.PIECE;

                // Without a profile, InitCam is skipped and only the header is written.
                if (profile != null)
                {
                    camPart.InitCam(profile.ToProfileCam(), pceLen, 0d, (Unite)Convert.ToInt32(pceRow["Id_Unite"]), true);
                   
                }

                camPart.WriteHead("c_Cod_Prf", ToTrimmedText(pceRow["c_Cod_Prf"]));
                camPart.WriteHead("PCE_NAM", pceName);
                camPart.WriteHead("PRO_NAM", ToTrimmedText(barCam.BarPro));
                camPart.WriteHead("BAR_CAT", ToTrimmedText(barCam.BarCat));
                // FAB_BAR and CAM both carry the literal "CCAMB_PART".
                camPart.WriteHead("FAB_BAR", ToTrimmedText(barType));
                camPart.WriteHead("BAR_TYP", ToTrimmedText(barCam.BarTrt));
                camPart.WriteHead("FAB_MAT", ToTrimmedText(barCam.BarMat));
                camPart.WriteHead("PCE_LEN", String.Format("{0}", pceLen));
                camPart.WriteHead("CAM", barType);

                // Write
                writer.Write(camPart.ToString());
                }

            //        //Ajout dans la table de correspondance
                var cle = Tuple.Create(pceRow["c_Cod_Prf"].ToString().Trim(),pceName);
                // Registering the name here lets the next call with the same code and length reuse
                // it without writing the block again.
                infoWrite.Add(cle, pceLen);
            }
            // Ajout de la part dans le bradavan de bar
            var partItem = new CamItem
            {
                ComNam = pceRow["c_Cod_Prf"].ToString(),
                PceNam = pceName,
                Quantity=1,
                PceLen = pceLen,
                RetState = PartRetState.None
            };

            // The item is added whether the name was new or reused, with quantity 1 and no
            // rotation state.
            barCam.Item.Add(partItem);

        }

        /// <summary>
        /// Merges one part's machinings into the bar CAM at the given offset along X. Only the
        /// kinds whose flag is set are taken.
        /// </summary>
        private void ItemCam(CCam camBar, CCam camPart, double position, PartRetState rotation, kk usinType)
        {
            if (camBar == null) throw new ArgumentNullException("_CamBar");
            if (camPart == null) throw new ArgumentNullException("camPart");
            if (usinType == null) throw new ArgumentNullException("usinType");


            CCam camListUsin = null;

            // Any rotation goes through a 3D conversion of the part, a rotate on its first part
            // and a conversion back to CCam. No rotation just copies the part.
            if (rotation != PartRetState.None)
            {
                var cam3D = camPart.ConvertToCam3D(null);

                // If the 3D conversion yields nothing or has no part, the method returns and
                // nothing is added to the bar.
                if (cam3D == null) return;

                var part = cam3D.ProjectStructure.Parts.GetFirst();

                if (part == null) return;

                // Angle profiles accept only MirrorFace. It is applied as a ReverseAxisX rotation
                // followed by a RotateY rotation; any other state throws.
                if (camPart.Shape.Category.IsAngle())
                {

                    if (rotation != PartRetState.MirrorFace)
                    {
                        throw new ArgumentException("Selon le type du profil les types de retournement n'est pas correcte. Please verify type rotation");
                    }

                    Transformation3D identAxisX;
                    part.Rotate(RotationType.ReverseAxisX, out identAxisX, true);
                    Transformation3D identAxisY;
                    part.Rotate(RotationType.RotateY, out identAxisY, true);

                }
                else
                {
                    // RotateX, RotateY and MirrorFace map to the rotation type of the same name.
                    RotationType typeRot = RotationType.None;

                    if (rotation == PartRetState.RotateX)
                    {
                        typeRot = RotationType.RotateX;
                    }
                    else if (rotation == PartRetState.RotateY)
                    {
                        typeRot = RotationType.RotateY;
                    }
                    else if (rotation == PartRetState.MirrorFace)
                    {
                        typeRot = RotationType.MirrorFace;
                    }

                    Transformation3D identity = null;
                    part.Rotate(typeRot, out identity, true);
                }

                camListUsin = CamConverter.ToCam(part);

            }
            else
            {
                camListUsin = camPart.Copy(true);
            }

            // Total

            if (usinType.Drilling)
            {
                foreach (var hole in camListUsin.Hole)
                {
                    // Each X is moved by the part's position on the bar. For example, a hole at X
                    // 150 on a part placed at 2000 lands at 2150.
                    hole.X = hole.X + position;
                    camBar.Hole.Add(hole);
                }
            }
            if (usinType.Marking)
            {
                foreach (var mark in camListUsin.Mark)
                {
                    mark.X = mark.X + position;
                    camBar.Mark.Add(mark);
                }
            }

            if (usinType.Scribing)
            {
                foreach (var scribing in camListUsin.Scribing)
                {
                    scribing.X = scribing.X + position;
                    camBar.Scribing.Add(scribing);
                }
            }
        }

        /// <summary>
        /// A null or empty table writes nothing and skips the family call below.
        /// </summary>
        private void ItemCam(StreamWriter writer, DataTable fabItemsTable)
        {
            if (fabItemsTable == null) return;
            if (fabItemsTable.Rows.Count <= 0) return;

            Funct_Fam_Factory.FamilleSystemeBoulon();

            // One CCam is reused for every row. Clearing the head at the start of each row keeps
            // values from the previous bolt out of the output.
            var camBoulon = new CCam();

            // Header

            camBoulon.Encoder = encoder;
            camBoulon.type = CamEntitee.BOULON;

            foreach (DataRow boulonRow in fabItemsTable.Rows)
            {
                camBoulon.Head.Clear();

                camBoulon.WriteHead("FAB_CAD", boulonRow["FAB_CAD"].ToString().Trim());

                // NUM_BON, NUM_PL3, CB_EQ1 and CB_EQ2 are written only when non-empty. DBNull
                // gives an empty string, so it is skipped too.
                if (!string.IsNullOrEmpty(boulonRow["NUM_BON"].ToString()))
                    camBoulon.WriteHead("NUM_BON", boulonRow["NUM_BON"].ToString().Trim());

                if (!string.IsNullOrEmpty(boulonRow["NUM_PL3"].ToString()))
                    camBoulon.WriteHead("NUM_PL3", boulonRow["NUM_PL3"].ToString().Trim());

                camBoulon.WriteHead("LIB_BOU", boulonRow["LIB_BOU"].ToString());

                // Eq1-Eq2 gets the first character of LIB_BOU only when both CB_EQ columns are
                // set. The length check keeps Substring from throwing on an empty label.
                if (boulonRow["LIB_BOU"].ToString().Length > 0 && boulonRow["CB_EQ1"] != DBNull.Value && boulonRow["CB_EQ2"] != DBNull.Value)
                    camBoulon.WriteHead("Eq1-Eq2", boulonRow["LIB_BOU"].ToString().Substring(0, 1));

                camBoulon.WriteHead("TYPE_BOUL", boulonRow["TYPE_BOUL"].ToString().Trim());
                camBoulon.WriteHead("GAMME_BOUL", boulonRow["GAMME_BOUL"].ToString().Trim());
                if (!string.IsNullOrEmpty(boulonRow["CB_EQ1"].ToString()))
                    camBoulon.WriteHead("CB_EQ1", boulonRow["CB_EQ1"].ToString().Trim());
                if (!string.IsNullOrEmpty(boulonRow["CB_EQ2"].ToString()))
                    camBoulon.WriteHead("CB_EQ2", boulonRow["CB_EQ2"].ToString().Trim());
                camBoulon.WriteHead("FONT_BOUL", boulonRow["FONT_BOUL"].ToString().Trim());
                camBoulon.WriteHead("NOM_UTIL", boulonRow["NOM_UTIL"].ToString().Trim());
                camBoulon.WriteHead("EpTot", boulonRow["EpTot"].ToString().Trim());
                camBoulon.WriteHead("Q_EpExact", boulonRow["Q_EpExact"].ToString().Trim());
                camBoulon.WriteHead("LONG_BOUL", boulonRow["LONG_BOUL"].ToString().Trim());
                camBoulon.WriteHead("QTE_BOUL", boulonRow["QTE_BOUL"].ToString().Trim());
                // The casts need Q_EpPla and Q_EpRond to hold doubles; DBNull or another type
                // throws InvalidCastException. Zero or negative values leave the key out.
                if ((double)boulonRow["Q_EpPla"] > 0.0d)
                    camBoulon.WriteHead("Q_EpPla", boulonRow["Q_EpPla"].ToString().Trim());
                if ((double)boulonRow["Q_EpRond"] > 0.0d)
                    camBoulon.WriteHead("Q_EpRond", boulonRow["Q_EpRond"].ToString().Trim());
                camBoulon.WriteHead("xMoves", boulonRow["xMoves"].ToString().Trim());
                camBoulon.WriteHead("xTyco", boulonRow["xTyco"].ToString().Trim());
                camBoulon.WriteHead("xRepere", boulonRow["xRepere"].ToString().Trim());

                // Each row's header block is written out before the head is cleared for the next
                // row.
                writer.Write(camBoulon.ToString());
            }


        }


        #endregion
    }
}
