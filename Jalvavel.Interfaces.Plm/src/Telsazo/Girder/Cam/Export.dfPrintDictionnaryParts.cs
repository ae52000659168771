/*
 * Builds the header and shape records of a girder part for a CAM export from the first assembly of
 * _cam3D, writing them through _cCamExportPart. A diagnostic pass reassigns listed faces in
 * _partFunctionTypeDic to the vertical stiffener role and logs drilling-point groups. A role
 * filter turns that dictionary into face-id lists, which the shape writer uses for plate
 * thicknesses and box dimensions. The header and shape writers both take length and width from
 * _longSideDir minus _origCornerLeft, so the LONGUEUR header and the length in the shape record
 * agree. A reassignment made by the diagnostic pass changes which faces the role filter returns to
 * any later shape-data call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.UI.Cad;
using Jalvavel.Interfaces.Plm.Zalmeto.Export;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using NormeLin;
using NormeLin.Base.Enums;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : Jalvavel.Processes.Base.Link.IProjectExport
    {
        /// <summary>
        /// Logs diagnostics only when _cam3D, _partIdBradavan and _partInOrderFromZ are set and both lists are non-empty;
        /// otherwise it returns without touching _partFunctionTypeDic.
        /// </summary>
        private void dfPrintDictionnaryParts()
        {
            // The entry log line is written before any of the null or count checks, so it appears
            // even when the method then does nothing.
            Log.WriteLog(LogEventType.DISPLAY, "dfPrintDictionnaryParts", "", "");
            if (_cam3D != null)
            {
                if (_partIdBradavan != null)
                {
                    if (_partIdBradavan.Count > 0)
                    {
                        if (_partInOrderFromZ != null)
                        {
                            if (_partInOrderFromZ.Count > 0)
                            {
                                // Faces listed in _partInOrderFromZ that are already in _partFunctionTypeDic are reassigned to
                                // VerticalStiffener, overwriting their earlier role; ids absent
                                // from _partFunctionTypeDic are not added.
                                foreach (var faceId in _partInOrderFromZ)
                                {
                                    // The ContainsKey check matters because assigning through the
                                    // indexer would add a missing key, which would change the
                                    // dictionary's key set.
                                    if (_partFunctionTypeDic.ContainsKey(faceId))
                                    {
                                        // One log line per reassigned face, with the face id as
                                        // the last field.
                                        Log.WriteLog(LogEventType.DISPLAY, "Find Missed Face Stiffener", "", faceId.ToString());
                                        _partFunctionTypeDic[faceId] = PartFunctionType.VerticalStiffener;
                                    }
                                }
                                // drillingPoints receives the same ordered face list; because the
                                // result is a SortedDictionary, its keys are logged in ascending
                                // order.
                                SortedDictionary<double, List<int>> dic = this.drillingPoints(_partInOrderFromZ);
                                if (dic != null)
                                {
                                    if (dic.Count > 0)
                                    {
                                        foreach (var d in dic.Keys)
                                        {
                                            // Each key is logged with a tab and the number of ids
                                            // in its list; for example, key 250 holding three
                                            // faces logs "250\t3".
                                            Log.WriteLog(LogEventType.DISPLAY, "FacesX", "", d.ToString() + "\t" + dic[d].Count.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects every face whose role flags are a subset of v: (role | v) == v holds only when
        /// the role adds no bit outside v, so a face tagged with an extra role is left out. Returns
        /// null when _partFunctionTypeDic is null and an empty list when no face matches.
        /// </summary>
        private List<int> dfGetFaceDictionnaryParts(PartFunctionType v)
        {
            if (_partFunctionTypeDic != null)
            {
                List<int> res = new List<int>();
                foreach (var faceId in _partFunctionTypeDic.Keys)
                {
                    // When v is a single role and the face has that same role, role | v equals v
                    // and the face is kept; a role whose underlying value is zero passes this test
                    // for every v.
                    if ((_partFunctionTypeDic[faceId] | v) == v)
                    {
                        res.Add(faceId);
                    }
                }
                // The list follows the dictionary's key enumeration order, not any geometric
                // order.
                return res;
            }
            return null;
        }

        /// <summary>
        /// Writes the part header only when _cam3D, _cCamExportPart, _longSideDir and _origCornerLeft are set, the first assembly
        /// exists, and its first drawing, project and main part are found together with the
        /// matching assembly-drawing link; if any is missing, no header line is written.
        /// </summary>
        private void dfGenerateHeader()
        {
            if (_cam3D != null)
            {
                if (_cCamExportPart != null)
                {
                    if (_longSideDir != null)
                    {
                        if (_origCornerLeft != null)
                        {
                            ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assy = _cam3D.ProjectStructure.Assemblies.GetFirst();
                            if (assy != null)
                            {
                                // drwg is null when the assembly has no drawing.
                                ValvoNia.Cad.Cam3D.ProjectStructure.Drawing drwg = assy.GetDrawings()?.FirstOrDefault();
                                // The project and main part are taken from the same first
                                // assembly, so every header field refers to one assembly.
                                ValvoNia.Cad.Cam3D.ProjectStructure.Project projet = assy.GetProject();
                                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = assy.GetMainPart();

                                if (assy != null)
                                {
                                    if (drwg != null)
                                    {
                                        if (projet != null)
                                        {
                                            if (part != null)
                                            {
                                                ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing assyDrwgOwner = null;
                                                // This finds the first assembly-drawing link whose
                                                // DrawingId equals the chosen drawing's Id; that
                                                // link supplies the QUANTITE value.
                                                foreach (ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing assyDrwg in assy.Drawings)
                                                {
                                                    if (assyDrwg.DrawingId == drwg.Id)
                                                    {
                                                        assyDrwgOwner = assyDrwg;
                                                        break;
                                                    }
                                                }

                                                if (assyDrwgOwner != null)
                                                {
                                                    // Length and width are the X and Y of the extent _longSideDir
                                                    // - _origCornerLeft, rounded to four decimals; an extent of
                                                    // (12000.5, 450) gives length 12000.5000 and width
                                                    // 450.0000.
                                                    double length = ValvoNia.Base.Tools.Math.Round(((devDept.Geometry.Point2D)(_longSideDir - _origCornerLeft)).X, 4, false);
                                                    double width = ValvoNia.Base.Tools.Math.Round(((devDept.Geometry.Point2D)(_longSideDir - _origCornerLeft)).Y, 4, false);

                                                    _ = length;

                                                    // Project, drawing and assembly names and
                                                    // descriptions are trimmed and uppercased before
                                                    // writing.
                                                    _cCamExportPart.WriteHead("PROJET", projet.Name.Trim().ToUpper());
                                                    _cCamExportPart.WriteHead("DESC_PROJET", projet.Description.Trim().ToUpper());

                                                    _cCamExportPart.WriteHead("PLAN", drwg.Name.Trim().ToUpper());
                                                    _cCamExportPart.WriteHead("DESC_PLAN", drwg.Description.Trim().ToUpper());

                                                    // The ".ncf" suffix is appended after uppercasing,
                                                    // so it stays lowercase; for example, assembly " g12
                                                    // " becomes "G12.ncf".
                                                    _cCamExportPart.WriteHead("STRUCTURE", assy.Name.Trim().ToUpper() + ".ncf");
                                                    _cCamExportPart.WriteHead("DESC_STRUCTURE", assy.Description.Trim().ToUpper());

                                                    _cCamExportPart.WriteHead("QUANTITE", assyDrwgOwner.Quantity.ToString());

                                                    // Unlike the fields above, the part name and
                                                    // description are only trimmed, so their original
                                                    // letter case is kept.
                                                    _cCamExportPart.WriteHead("NOM_COURT", part.Name.Trim().ToString() + ".ncf");

                                                    _cCamExportPart.WriteHead("DESC_PIECE", part.Description.Trim().ToString());

                                                    // The "0.0000" format always prints four decimals,
                                                    // so a length of 12000.5 is written as "12000.5000".
                                                    _cCamExportPart.WriteHead("LONGUEUR", string.Format("{0:0.0000}", length));

                                                    // CAD_PROJET joins the uppercased options prefix,
                                                    // the length, "X" and the width; prefix "ab" with
                                                    // 12000.5 by 450 gives "AB12000.5000X450.0000".
                                                    // string.Format uses the current culture here, so
                                                    // the decimal separator follows it.
                                                    _cCamExportPart.WriteHead("CAD_PROJET", _options.Prefix.Trim().ToUpper() + string.Format("{0:0.0000}", length).ToUpper() + "X" + string.Format("{0:0.0000}", width).ToUpper());

                                                    // The category is written as the enum member's name,
                                                    // GIRDER.
                                                    _cCamExportPart.WriteHead("CATEGORIE", ((ValvoNia.Base.Enums.Profile_Category)ValvoNia.Base.Enums.Profile_Category.GIRDER).ToString());

                                                    _cCamExportPart.WriteHead("QUANTITE", assyDrwgOwner.Quantity.ToString());

                                                    // A MaterialId of -1 or less is treated as no
                                                    // material and gives an empty NOM_MATIERE; any other
                                                    // id is looked up with GetMaterial.
                                                    if (part.MaterialId <= -1)
                                                    {
                                                        _cCamExportPart.WriteHead("NOM_MATIERE", string.Empty);
                                                    }
                                                    else
                                                    {
                                                        _cCamExportPart.WriteHead("NOM_MATIERE", part.GetMaterial().Name.Trim().ToString());

                                                    }
                                                    // The treatment follows the same rule: an id of -1
                                                    // or less gives an empty name, otherwise
                                                    // GetTreatment supplies it.
                                                    string trt = part.TreatmentId <= -1 ? string.Empty : part.GetTreatment().Name.Trim().ToString();
                                                    _cCamExportPart.WriteHead("NOM_TRAITEMENT", trt);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills _cCamExportPart.Shape for the first assembly from the role-filtered face lists,
        /// under the same four field checks as the header; if any check fails, or no assembly
        /// exists, the shape is left untouched.
        /// </summary>
        private void dfGenerateShapesData()
        {
            if (_cam3D != null)
            {
                if (_cCamExportPart != null)
                {
                    if (_longSideDir != null)
                    {
                        if (_origCornerLeft != null)
                        {
                            ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assy = _cam3D.ProjectStructure.Assemblies.GetFirst();
                            if (assy != null)
                            {
                                // Same extent calculation as the header, so the shape's length and
                                // width match the LONGUEUR and CAD_PROJET values.
                                double length = ValvoNia.Base.Tools.Math.Round(((devDept.Geometry.Point2D)(_longSideDir - _origCornerLeft)).X, 4, false);
                                double width = ValvoNia.Base.Tools.Math.Round(((devDept.Geometry.Point2D)(_longSideDir - _origCornerLeft)).Y, 4, false);

                                // Each plate thickness comes from getThickness on the face ids of
                                // one role and is rounded to four decimals: back web into w, front
                                // web into x, top flange into t1 and bottom flange into t2.
                                double w = ValvoNia.Base.Tools.Math.Round(getThickness(dfGetFaceDictionnaryParts(PartFunctionType.BackWeb)), 4, false);
                                double x = ValvoNia.Base.Tools.Math.Round(getThickness(dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb)), 4, false);
                                double t1 = ValvoNia.Base.Tools.Math.Round(getThickness(dfGetFaceDictionnaryParts(PartFunctionType.TopFlange)), 4, false);
                                double t2 = ValvoNia.Base.Tools.Math.Round(getThickness(dfGetFaceDictionnaryParts(PartFunctionType.BottomFlange)), 4, false);

                                // These starting values are always replaced, because boxDimensions
                                // assigns its out parameters.
                                double y1 = 0.0d;
                                double y2 = 0.0d;
                                double y3 = 0.0d;
                                // From each boxDimensions call, only the third output (y3 for the
                                // top flange, z3 for the bottom flange) is passed on to the shape
                                // record.
                                this.boxDimensions(dfGetFaceDictionnaryParts(PartFunctionType.TopFlange), out y1, out y2, out y3);
                                double z1 = 0.0d;
                                double z2 = 0.0d;
                                double z3 = 0.0d;
                                this.boxDimensions(dfGetFaceDictionnaryParts(PartFunctionType.BottomFlange), out z1, out z2, out z3);
                                double x1 = 0.0d;
                                double x2 = 0.0d;
                                double x3 = 0.0d;
                                this.boxDimensions(dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb), out x1, out x2, out x3);

                                // The shape is anchored at the lower-left origin with the GIRDER
                                // category. z3 fills two adjacent slots and y3 two more, and the
                                // larger web thickness fills two slots, so webs of 12 and 15 give
                                // 15 in both. The assembly's unit is passed with the values.
                                _cCamExportPart.Shape.Affecte(ValvoNia.Cad.Cam.Origine.Origine_Gauche_Basse, Profile_Category.GIRDER,
                                                            width,
                                                            ValvoNia.Base.Tools.Math.Round(z3, 4, false), ValvoNia.Base.Tools.Math.Round(z3, 4, false),
                                                            System.Math.Max(x, w), t1,
                                                            0.0d, 0.0d,
                                                            ValvoNia.Base.Tools.Math.Round(y3, 4, false), ValvoNia.Base.Tools.Math.Round(y3, 4, false),
                                                            0.0d,
                                                            t2,
                                                            0.0d, 0.0d, 0.0d,
                                                            0.0d, 0.0d, 0.0d,
                                                            0.0d, 0.0d,
                                                            length,
                                                            0d,
                                                            System.Math.Max(x, w),
                                                            0.0d, assy.Unit, null, null);
                            }
                        }
                    }

                }
            }
        }
    }
}
