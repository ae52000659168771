/*
 * Imports plate geometry for one part from a DSTV .nc1 file into an existing CAM project, and
 * rewrites coping and notch macros on plates using the shop's coping parameters. ImportDstvCam
 * reads the file from a per-source folder under the temp directory, converts it with DstvFile.Read
 * then ConvertToCam, and overwrites the project's contours, holes, folds, scribing, marks, shape
 * and several head values. CopingMacroData filters macros and passes each kept one to a
 * radius-based or number-based handler, then regenerates the contour once. Both paths read shared
 * settings from Param and Variables, and the DSTV file is closed on every exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.Import.Objects;

using Directory = System.IO.Directory;
namespace Jalvavel.Processes.Plm.Import
{
    public partial class CamProjectImportManager : FileProjectImportManager
    {
        #region Cam import
        /// <summary>
        /// Leaves the project unchanged when any precondition fails. The DstvFile is opened only
        /// after every file-system check passes, so early returns before that need no cleanup.
        /// </summary>
        private void ImportDstvCam(CCam _cam_project, Project_Import _import, string _part_num)
        {
            // Declared outside the try so the catch block can still close a file that was opened
            // before an exception.
            DstvFile _dstv_file = null;
            try
            {
                // An empty head value is treated as "0", so the import runs only when the value
                // parses to a nonzero integer. A non-numeric value makes Convert.ToInt32 throw,
                // and the catch below swallows it.
                if (!Convert.ToBoolean(Convert.ToInt32(string.IsNullOrEmpty((string)_cam_project.ReadHead(Cut_Const.Engine_TypeDecoupe)) ? "0" : _cam_project.ReadHead(Cut_Const.Engine_TypeDecoupe)))) return;

                String _folder = Path.Combine(Variables.TempDirectory, Variables.TempImportDstvFolder);
                if (!Directory.Exists(_folder)) return;

                // Turns the part number into a file name by replacing each of the nine characters
                // Windows forbids in file names with '_', so "A/12:3" becomes "A_12_3".
                String _filename = _part_num;
                _filename = _filename.Replace("<", "_");
                _filename = _filename.Replace(">", "_");
                _filename = _filename.Replace(@"""", "_");
                _filename = _filename.Replace(@"\", "_");
                _filename = _filename.Replace(@"/", "_");
                _filename = _filename.Replace(":", "_");
                _filename = _filename.Replace("|", "_");
                _filename = _filename.Replace("?", "_");
                _filename = _filename.Replace("*", "_");

                if (_import.COM_SRC == null || String.IsNullOrEmpty(_import.COM_SRC)) return;
                if (!Directory.Exists(Path.Combine(_folder, _import.COM_SRC.Trim()))) return;
                // The source folder must hold at least one .nc1 file before the exact file for
                // this part is looked up.
                string[] _file_explorer = Directory.GetFiles(Path.Combine(_folder, _import.COM_SRC.Trim()), "*.nc1");
                if (_file_explorer == null || _file_explorer.Length == 0) return;

                if (!File.Exists(Path.Combine(Path.Combine(_folder, _import.COM_SRC.Trim()), _filename + ".nc1"))) return;
                // The file read is "<sanitized part number>.nc1" inside the COM_SRC subfolder. The
                // options turn on scribing, ScribingKo and DeletePointing.
                _dstv_file = new DstvFile(Path.Combine(Path.Combine(_folder, _import.COM_SRC.Trim()), _filename + ".nc1"), new DstvOptions() { Scribing = true, ScribingKo = true, DeletePointing = true });
                // Read must run before DstvCollection is checked and before ConvertToCam, which
                // both use the data it loads.
                _dstv_file.Read();

                if (_dstv_file.DstvCollection == null || _dstv_file.DstvCollection.Count <= 0)
                {
                    _dstv_file.CloseFile();
                    return;
                }

                List<CCam> _dstv_cam = _dstv_file.ConvertToCam();
                if (_dstv_cam == null || _dstv_cam.Count <= 0)
                {
                    _dstv_file.CloseFile();
                    return;
                }

                // Only the first converted CCam is used, and any further entries are ignored.
                CCam _dstv_cam_project = _dstv_cam[0];

                // A stiffener is a project whose profile is PNO or PNA while the DSTV part is a
                // FLAT. In that case the plate check still applies, but nothing is copied.
                bool _is_stiffener = (_cam_project.Shape.Category == Profile_Category._01_3_PNO || _cam_project.Shape.Category == Profile_Category._01_4_PNA) && _dstv_cam_project.Shape.Category == Profile_Category.FLAT;

                if (_dstv_cam_project.type != CamEntitee.CAM_PLATE)
                {
                    _dstv_file.CloseFile();
                    return;
                }
                // Only non-stiffener plates are replaced. For a stiffener the method just closes
                // the file.
                if (_is_stiffener == false)
                {
                    // Path, Path3D, Macro, Notch and Grugeage are cleared here but not refilled
                    // from the DSTV data. Only Outline, Inline, Hole, Fold, Scribing and Mark are
                    // copied over.
                    _cam_project.Outline.Clear();
                    _cam_project.Inline.Clear();
                    _cam_project.Hole.Clear();
                    _cam_project.Fold.Clear();
                    _cam_project.Path.Clear();
                    _cam_project.Path3D.Clear();

                    // All four break values, for flange and web on the front and back sides, are
                    // reset to 0 because the previous geometry has been discarded.
                    _cam_project.Break[CutLevel.Flange, Side.Front] = 0;
                    _cam_project.Break[CutLevel.Web, Side.Front] = 0;
                    _cam_project.Break[CutLevel.Flange, Side.Back] = 0;
                    _cam_project.Break[CutLevel.Web, Side.Back] = 0;
                    _cam_project.Macro.Clear();
                    _cam_project.Notch.Clear();
                    _cam_project.Grugeage.Clear();
                    _cam_project.Scribing.Clear();
                    _cam_project.Mark.Clear();

                    _cam_project.Outline.AddRange(_dstv_cam_project.Outline);
                    _cam_project.Inline.AddRange(_dstv_cam_project.Inline);
                    _cam_project.Hole.AddRange(_dstv_cam_project.Hole);
                    _cam_project.Fold.AddRange(_dstv_cam_project.Fold);
                    _cam_project.Scribing.AddRange(_dstv_cam_project.Scribing);
                    _cam_project.Mark.AddRange(_dstv_cam_project.Mark);

                    _cam_project.WriteHead(PlasmaEntry.NomReference, Convert.ToString(0));
                    // Writes 1014 into the same head that gates this method. Because the value is
                    // nonzero, the check at the top passes for this project on any later call.
                    _cam_project.WriteHead(Cut_Const.Engine_TypeDecoupe, Convert.ToString(1014));
                    _cam_project.WriteHead(Export_Param.OrderPartForm, _dstv_cam_project.ReadHead(Export_Param.OrderPartForm));
                    _cam_project.WriteHead(Export_Param.OrderPartMark, _dstv_cam_project.ReadHead(Export_Param.OrderPartMark));

                    // Every dimension, the category and the reference come from the DSTV shape,
                    // while Unit, Geo and Img are kept from the existing project shape.
                    _cam_project.Shape.Affecte(_dstv_cam_project.Shape.Reference, _dstv_cam_project.Shape.Category, _dstv_cam_project.Shape.H, _dstv_cam_project.Shape.B, _dstv_cam_project.Shape.C, _dstv_cam_project.Shape.A, _dstv_cam_project.Shape.E, _dstv_cam_project.Shape.R, _dstv_cam_project.Shape.H1, _dstv_cam_project.Shape.B1, _dstv_cam_project.Shape.C1, _dstv_cam_project.Shape.A1, _dstv_cam_project.Shape.E1, _dstv_cam_project.Shape.R1, _dstv_cam_project.Shape.R2, _dstv_cam_project.Shape.Ex, _dstv_cam_project.Shape.Ey, _dstv_cam_project.Shape.Tr, _dstv_cam_project.Shape.Tr1, _dstv_cam_project.Shape.Prc, _dstv_cam_project.Shape.Prc1, _dstv_cam_project.Shape.Length, _dstv_cam_project.Shape.Width, _dstv_cam_project.Shape.Thickness, _dstv_cam_project.Shape.Sect, _cam_project.Shape.Unit, _cam_project.Shape.Geo, _cam_project.Shape.Img);

                    if (_import != null)
                    {
                        if (_import.BradavanAssembly.Count > 0)
                        {
                            if (_import?.BradavanAssembly != null)
                            {
                                // The first assembly is marked UnChecked so that the replaced
                                // geometry has to be checked again.
                                _import.BradavanAssembly[0].ASS_CHK = PartCheckState.UnChecked;
                            }
                        }
                    }
                }

                _dstv_file.CloseFile();
                _dstv_file = null;
            }
            catch
            {
                // Cleanup is best effort: a second failure while closing is ignored, and the
                // original exception is not rethrown.
                try { _dstv_file?.CloseFile(); } catch { }
            }
        }
        #endregion
        #region Macro
        #region Gestion des coupures des Macros.
        /// <summary>
        /// Applies the shop's coping radius to coping macros 1 and 2 and to notch macro 155 on
        /// plates. It does nothing when coping is Aucun or the radius is negative.
        /// </summary>
        private void CopingMacroData(CCam _cam)
        {
            PartMacro _macro = null;
            PartPlane _part_plane = PartPlane.None;
            MacroCopingType _macro_type;

            // This entry guard lets a radius of 0 through, but CopingMacroDataByNumber returns on
            // a radius of 0 or less. With radius 0 that handler makes no change, yet the contour
            // is still regenerated.
            if (_cam != null && _cam.type == CamEntitee.CAM_PLATE && _cam.Macro != null && _cam.Macro.Count > 0 && !(Param.MacroCoping == MacroCopingRadius.Aucun || Param.MacroCopingRadius < 0))
            {
                bool _has_macro = false;
                foreach (CamMacro _camMacro in _cam.Macro)
                {
                    _macro = new PartMacro(_camMacro.nom);

                    // A PartMacro is parsed from each macro's name to get its group and number.
                    // Coping macros other than 1 and 2, and any notch other than 155, are skipped.
                    if (_macro.GetGroup() == PartMacroGroup.COPING)
                    {
                        if (_macro.GetNumber() != 1 && _macro.GetNumber() != 2) continue;
                    }
                    else if (_macro.GetGroup() != PartMacroGroup.NOTCH || _macro.GetNumber() != 155) continue;

                    // The macro's plane is worked out from the section that CamConverter derives
                    // from the profile category.
                    _part_plane = _macro.GetPlane(CamConverter.GetProfileSection(_cam.Shape.Category).Item1);

                    // On the web, when b is less than thickness E plus the radius, the macro is
                    // skipped if d or h is below the radius. For example, with E=10, radius 15 and
                    // b=20, a macro with d=12 is left unchanged.
                    if (_part_plane == PartPlane.WEB && _camMacro.b < _cam.Shape.E + Param.MacroCopingRadius)
                    {
                        if (_camMacro.d < Param.MacroCopingRadius) continue;
                        if (_camMacro.h < Param.MacroCopingRadius) continue;
                    }
                    // Only the Drilling and Macro coping types change anything. Any other type
                    // skips every macro and leaves _has_macro false.
                    _macro_type = Param.MacroCopingType;
                    if (_macro_type == MacroCopingType.Drilling)
                    {
                        CopingMacroDataByRadius(_cam, _camMacro);
                        _has_macro = true;
                    }
                    else if (_macro_type == MacroCopingType.Macro)
                    {
                        CopingMacroDataByNumber(_cam, _camMacro);
                        _has_macro = true;
                    }
                    else continue;
                }

                // The contour is regenerated once after the loop, and only if at least one macro
                // was passed to a handler.
                if (_has_macro) _cam.GenereContour(true);
            }
        }
        /// <summary>
        /// Sets the macro radius and rewrites its name to the variant for the selected coping mode.
        /// The name must have at least six characters, or the StringBuilder indexer throws.
        /// </summary>
        private void CopingMacroDataByNumber(CCam _cam, CamMacro _macro)
        {
            if (_cam == null || _cam.type != CamEntitee.CAM_PLATE) return;
            if (_macro == null) return;

            if (Param.MacroCoping == MacroCopingRadius.Aucun || Param.MacroCopingRadius <= 0 || Param.MacroCopingType != MacroCopingType.Macro) return;
            StringBuilder _nom;
            switch (Param.MacroCoping)
            {
                case MacroCopingRadius.Tangent:
                    _nom = new StringBuilder(_macro.nom);
                    _macro.r = Param.MacroCopingRadius;
                    // Index 5, the sixth character of the name, becomes '1' for Tangent or '2' for
                    // Center. Any other MacroCoping value hits no case, so the macro is left
                    // unchanged.
                    _nom[5] = '1';
                    _macro.nom = _nom.ToString();
                    break;
                case MacroCopingRadius.Center:
                    _nom = new StringBuilder(_macro.nom);
                    _nom[5] = '2';
                    _macro.nom = _nom.ToString();
                    _macro.r = Param.MacroCopingRadius;
                    break;
            }
        }
        #endregion

        #endregion
    }
}
