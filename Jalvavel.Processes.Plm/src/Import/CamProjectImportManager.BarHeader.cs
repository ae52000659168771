/*
 * Turns the header fields of one CAM file, read through CCam.ReadHead, into import records for
 * project, drawing, assembly, part, key drawing, key assembly, bar product and treatment. A record
 * is added only when no equal record (by IndexOf) is already in its list, so equality as defined
 * by each import type decides what counts as a duplicate. ProjectHeader returns the project
 * record, new or existing, that the drawing, assembly, part and key methods then fill. PartHeader
 * also feeds BarHeader and Treatment_Read for parts it adds. AssemblyItemHeader divides quantities
 * by the assembly count KeyDwgHeader stored, so KeyDwgHeader should run first for that drawing.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;

using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.Import.Objects;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using Jalvavel.Processes.Plm.Properties;
using ValvoNia.Services.Cad;
using NormeLin.Base.Enums;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm.NotchTool.Macros;

namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// Handle the import of Projects
    /// </summary>
    public partial class CamProjectImportManager : FileProjectImportManager
    {
        #region  Read NC Header

        /// <summary>
        /// Adds one product record for a non-blank name, filled from the CAM header; a blank or
        /// whitespace-only name adds nothing.
        /// </summary>
        private void BarHeader(string drgFile, CCam ccam)
        {
                if (drgFile.Trim() != "")
                {

                    Product_Import _barImp = new Product_Import(drgFile);
                    _barImp.SetWithCam(ccam);
                    // A later call with an equal name keeps the first record and its CAM values;
                    // the new one is dropped.
                    if (import.BradavanProduct.IndexOf(_barImp) < 0) import.BradavanProduct.Add(_barImp);            
                    
                }
                    
         } // BarHeader

        /// <summary>
        /// Read The Project header in MMI file
        /// </summary>
        private Project_Import ProjectHeader(string cntFile, string prjFile, string companySource, CCam ccam)
        {
            // record the root project
            Project_Import _project = new Project_Import(prjFile);

            // When an equal project is already listed, that instance is returned untouched, so
            // headers from later files of the same project change nothing on it.
            int _prjInd = import.BradavanProject.IndexOf(_project);
            if (_prjInd < 0)
            {
                _project.SetWithCam(ccam);
                _project.BOO_BOLT = 1;
                _project.CNT_NAM = cntFile;
                // A company source already on the record wins; the argument only fills an empty
                // one.
                if (string.IsNullOrEmpty(_project.COM_SRC))
                {
                    if (!string.IsNullOrEmpty(companySource))
                    {
                        _project.COM_SRC = companySource;
                    }
                }
                import.BradavanProject.Add(_project);
                import.AddBridadorProjectRow(_project);
                // The new record is both in the project list and added as a row, and is the object
                // callers must pass to the other header methods.
                return _project;
            }
            else
            {
                return import.BradavanProject[_prjInd];
            }
        } // Project header

        /// <summary>
        /// Read Drawing header in MMI file
        /// </summary>
        private void DrawingHeader(Project_Import prjImp, string prjFile, string drgFile)
        {

            Drawing_Import _drawing = new Drawing_Import(prjFile, drgFile);

            // record the drawing
            if (prjImp.BradavanDrawing.IndexOf(_drawing) < 0)
            {
                // Creation date and flag are set only on a newly added drawing; an existing one
                // keeps its values.
                _drawing.DWG_CRE = null;
                _drawing.BOO_BOLT = 1;
                prjImp.BradavanDrawing.Add(_drawing);
            }
        } // Drawing header

        /// <summary>
        /// Read Assembly header in MMI file
        /// </summary>
        private void AssemblyHeader(Project_Import prjImp, string prjFile, string drgFile, string pieFile, string part)
        {
            // When no part file is given, the drawing name is used as the assembly key and the
            // constructor is told so through this flag.
            bool PIE_TYPE_FLAG = false;

            // search the part name from mmi file
            if (pieFile == string.Empty)
            {
                pieFile = drgFile;
                PIE_TYPE_FLAG = true;
            }
            // record the part
            Assembly_Import _assembly = new Assembly_Import(prjFile, pieFile, PIE_TYPE_FLAG);

            // record the assembly and return index
            int _assInd = prjImp.BradavanAssembly.IndexOf(_assembly);

            if (_assInd < 0)
            {
                _assembly.ASS_DATC = null;
                _assembly.Part.Add(part);
                prjImp.BradavanAssembly.Add(_assembly);
            }
            else
            {
                // Keeps each part name once per assembly, so reading the same part again does not
                // duplicate it.
                if (prjImp.BradavanAssembly[_assInd].Part.Contains(part) == false)
                {
                    prjImp.BradavanAssembly[_assInd].Part.Add(part);
                }
            }

        } // Section Header

        /// <summary>
        /// Read Part header in MMI file
        /// </summary>
        private void PartHeader(Project_Import prjImp, string prjFile, string pieFile, string part, CCam ccam)
        {
            // An empty part file means no part, bar or treatment record is made.
            if (pieFile != string.Empty)
            {
                // search the part name from mmi file
                // record the part
                Part_Import _part = new Part_Import(prjFile, pieFile);
                if (prjImp.BradavanPart.IndexOf(_part) < 0)
                {
                    _part.BOO_BOLT = 1;
                    _part.PRD_MAJO = ccam.ReadHead("MAJ").Trim();
                    _part.PRD_FAM = ccam.ReadHead("APP").Trim();
                    _part.PCE_LEN = ccam.ReadHead("LGA").Trim();
                    _part.PRD_UTL = ccam.ReadHead("UTIL").Trim();
                    _part.PCE_CMT1 = ccam.ReadHead("OPT").Trim();
                    _part.PRD_NAM = part;
                    _part.PRD_CLA = ccam.ReadHead("CLA").Trim();
                    _part.PCE_DATC = null;
                    _part.PRD_NRM = ccam.ReadHead("RCO").Trim();
                    _part.PCE_WDT = ccam.ReadHead("LAR").Trim();
                    _part.PRD_COD = ccam.ReadHead("FNC").Trim();
                    _part.PRD_TRT = ccam.ReadHead("POS").Trim();
                    // DXF is not trimmed, so a whitespace-only value still counts. With it,
                    // PRD_NRM takes CLA when the APP family is set, otherwise RCO, which is what
                    // it already held.
                    if (!string.IsNullOrEmpty(ccam.ReadHead("DXF")))
                    {
                        if (!string.IsNullOrEmpty(_part.PRD_FAM))
                        {
                            _part.PRD_NRM = ccam.ReadHead("CLA").Trim();
                        }
                        else
                        {
                            _part.PRD_NRM = ccam.ReadHead("RCO").Trim();
                        }
                    }
                    prjImp.BradavanPart.Add(_part);
                    // The bar record is keyed by the part name, not the drawing name.
                    BarHeader(part, ccam);
                    // The POS station becomes a treatment record; a blank station is skipped
                    // there.
                    Treatment_Read(ccam.ReadHead("POS").Trim());
                }
            }
        } // Part HEADER

        private void KeyDwgHeader(Project_Import prjImp, string prjFile, string drgFile, string pieFile, CCam ccam)
        {
            bool PIE_TYPE_FLAG = false;

            // search the part name from mmi file
            if (pieFile == string.Empty)
            {
                pieFile = drgFile;
                PIE_TYPE_FLAG = true;
            }
            // record the part
            KeyDwg_Import _keyDwg = new KeyDwg_Import(prjFile, drgFile, pieFile, PIE_TYPE_FLAG);

            // record the assembly and return index
            int index = prjImp.BradavanKeyDwg.IndexOf(_keyDwg);

            if (index >= 0)
            {
                return;
            }

            // An NBA value of 0 becomes 1 and anything above 9999 becomes 9999, e.g. 12000 gives
            // 9999.
            _keyDwg.ASS_QTY = ccam.ReadHead("NBA").StringToInt();
            if (_keyDwg.ASS_QTY == 0)
            {
                _keyDwg.ASS_QTY = 1;
            }
            // Limit file quantity to 9999
            if (_keyDwg.ASS_QTY > 9999)
            {
                _keyDwg.ASS_QTY = 9999;
            }

            prjImp.BradavanKeyDwg.Add(_keyDwg);

            int ind = 0;
            // One item record is added per assembly unit, so an NBA of 3 gives three item records
            // for the same drawing and part.
            while (ind < _keyDwg.ASS_QTY.ToInt32())
            {
                KeyDwg_Item_Import _keyDwgItem = new KeyDwg_Item_Import(prjFile, drgFile, pieFile, PIE_TYPE_FLAG);
                prjImp.BradavanKeyDwgItem.Add(_keyDwgItem);
                ind += 1;
            }
        } // Key Dwg

        private void AssemblyItemHeader(Project_Import prjImp, string prjFile, string drgFile, string asmFile, string pieFile, CCam ccam)
        {
            bool PIE_TYPE_FLAG = false;

            if (asmFile == string.Empty)
            {
                asmFile = drgFile;
                PIE_TYPE_FLAG = true;
            }

            // record the part
            KeyAss_Import _keyAss = new KeyAss_Import(prjFile, asmFile, pieFile, PIE_TYPE_FLAG);

            // record the assembly and return index
            if (prjImp.BradavanKeyAss.IndexOf(_keyAss) >= 0)
            {
                return;
            }

            int assyQty = 1;
            // Takes the first key drawing whose DWG_NAM equals the drawing name; if none exists
            // the divisor stays 1.
            KeyDwg_Import _keyDwg = prjImp.BradavanKeyDwg.Find(c => drgFile == c.DWG_NAM);
            if (_keyDwg != null)
            {
                assyQty = _keyDwg.ASS_QTY;
            }

            if (assyQty <= 0)
            {
                assyQty = 1;
            }

            // A non-empty RPARTTYPE forces the divisor back to 1, so the full RPARTQTY is kept.
            if(!string.IsNullOrEmpty(ccam.ReadHead("RPARTTYPE")))
            {
                assyQty = 1;
            }
            // Integer division gives the quantity per assembly and drops any remainder, e.g.
            // RPARTQTY 10 with 3 assemblies gives 3.
            _keyAss.PCE_QTY = ccam.ReadHead("RPARTQTY").StringToInt() / assyQty;

            prjImp.BradavanKeyAss.Add(_keyAss);
        } // Key Section 

        /// <summary>
        /// Import one Treatment Read in MMi File
        /// </summary>
        /// <param name="station"></param>
        private void Treatment_Read(string station)
        {
            // Blank stations are ignored, so no treatment record has an empty name.
            if (station.Trim() == "") return;

            Treatment_Import _treatment = new Treatment_Import(station);
            if (import.BradavanTreatment.IndexOf(_treatment) < 0)
            {
                _treatment.BOO_BOLT = 1;
                import.BradavanTreatment.Add(_treatment);
            }
        }

         #endregion

        /// <summary>
        /// Build the section name from the CAM header
        /// </summary>
        /// <param name="ccam"></param>
        /// <returns></returns>
        private string Process_Sec(CCam ccam)
        {
            // RCO, when present, is the whole section name; the other fields are used only when it
            // is empty.
            string SEC_NAM = ccam.ReadHead("RCO").Trim();
            if (string.IsNullOrEmpty(SEC_NAM))
            {
                SEC_NAM = ccam.ReadHead("NMA").Trim();
                string STR_PRE = string.Empty;
                string SEC_NUM = ccam.ReadHead("NUM").Trim();
                if (SEC_NUM != string.Empty)
                {
                    // The empty separators add nothing, so the pieces are joined directly, e.g.
                    // NMA "HEA" and NUM "200" give "HEA200".
                    SEC_NAM = (SEC_NAM + "" + ccam.ReadHead("NUM").Trim());
                    STR_PRE = "";
                }

                string SEC_DES = ccam.ReadHead("DES").Trim();
                if (SEC_DES != string.Empty)
                {
                    SEC_NAM = SEC_NAM + STR_PRE + SEC_DES;
                    if (SEC_NUM != string.Empty)
                    {
                        // FNC and IND are appended only when both DES and NUM are set, e.g.
                        // "HEA200" + "X" + "F" + "1" gives "HEA200XF1".
                        SEC_NAM = SEC_NAM + "" + ccam.ReadHead("FNC").Trim() + "" + ccam.ReadHead("IND").Trim();
                    }
                }
            }
            // The built name is trimmed and then passed through SP_Substring from position 0 with
            // length 128.
            return StringFunctions.SP_Substring(SEC_NAM.Trim(), 0, 128);
        }
    }

}
