/*
 * Groups the bars of the current nesting into material entries and fills one workstation's
 * material with part export files and quantities. _GetMaterialsData reads nestBarTable and
 * nestingRow, parses a material index out of each bar GUID and attaches the bars as plate nestings
 * to one shared entry per distinct material. _AddPartToNestingMaterial turns the workstation's
 * machining list into export options, writes a DSTV or STEP file per part, and resolves profile
 * and material code from nestdetTable, profileTable and materialCodTable. It adds the material to
 * the caller's list only when at least one part made it in. _AddAutoMarkIntoPart is called from
 * that part loop before DSTV export.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using System;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.Services.Cad.Extensions;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Plm._3DCutting;
using ZalneBex;
using Jalvavel.Processes.Plm.CadFile;
using NormeLin.Plm.WSPARAM;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager:FormNestingManager<FormLinearNesting>
    {
        /// <summary>
        /// Bars are merged into entries by list equality of MaterialData, so several bars that
        /// resolve to an equal entry share it and each contributes a PlateNesting; the result holds
        /// only entries built from bars whose ID part parsed as an integer.
        /// </summary>
        private List<MaterialData> _GetMaterialsData(UnitConverter caster)
        {
            var retVal = new List<MaterialData>();
            int index;

            foreach (var bar in nestBarTable.Where(bar => !String.IsNullOrEmpty(bar.BAR_GUID.ToString())))
            {
                // Every occurrence of the nesting number followed by the literal text NES_BON is
                // removed, then anything from the first separator on is cut; e.g. nesting 12 and
                // GUID "12NES_BON3" leave "3", giving material index 3.
                var barIDPart = bar.BAR_GUID.ToString().Replace(nestingRow.NES_BON.ToString()+ nameof(nestingRow.NES_BON), "");
                if (barIDPart.Contains(SEPARATOR_FOR_MANY_PIECES))
                    barIDPart = barIDPart.Substring(0, barIDPart.IndexOf(SEPARATOR_FOR_MANY_PIECES));

                // Bars whose remaining ID part is not an integer are skipped silently and produce
                // no material.
                if (Int32.TryParse(barIDPart, out var materialIndex))
                {
                    var material = new MaterialData(caster)
                    {
                        NestingNumber = nestingRow.NES_BON.ToInt32(),
                        WsId = bar.WS_ID.ToInt32(),
                        ProfileName = bar.PRF_ID.ToString(),
                        Index = materialIndex
                    };

                    // An existing equal entry is reused, so its PlateNestings list is created only
                    // once, when the entry is first added.
                    index = retVal.IndexOf(material);
                    if (index >= 0)
                        material = retVal[index];
                    else
                    {
                        material.PlateNestings = new List<PlateNesting>();
                        retVal.Add(material);
                    }

                    var plat = new PlateNesting {Index = bar.BAR_IDT.ToInt32(), Name = bar.BAR_GUID.ToString()};
                    // Duplicate plates, as PlateNesting equality defines them, are added once per
                    // material.
                    if(!material.PlateNestings.Contains(plat))
                        material.PlateNestings.Add(plat);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Each part in parts gets an export file, and the parts with nesting details and a usable
        /// material code are collected into material.NestParts. When material is null, a new entry
        /// is made with WsId and Index taken from the arguments. Interactive runs (addToDatabase
        /// false) resolve a default material code per workstation, warn on failures and update
        /// materialIndex through _UpdateMaterialForNesting.
        /// </summary>
        private void _AddPartToNestingMaterial(List<MaterialData> materialsList, UnitConverter caster, string dstvFolder, 
            int nestingRowNesID, int currentWsId , Part_Table parts, MaterialData material, ref int materialIndex, bool addToDatabase)
        {
            // wsRow is dereferenced below, so currentWsId must exist in workStationTable.
            var wsRow = workStationTable.FindById(currentWsId);

            //Add If necessary the WS name
            if (material != null)
            {
                // Clearing the profile name makes the part loop reload profile, material and
                // material code from the first part that has nesting details.
                material.ProfileName = null;
            }
            else
            {
                material = new MaterialData(caster)
                {
                    WsId = currentWsId,
                    Index = nestingRowNesID
                };
            }
            material.WsName = wsRow.WS_NAM.ToString();

            // Any parts already on a passed-in material are discarded; the list is rebuilt from
            // parts.
            material.NestParts = new List<NestPart>();

            var usinagesListForMaterial = _GetUsinagesForWS(material.WsId);

            var convertOptions = new ConvertToStepFileOptions();
            //retreive optimisation exported object from workstation
            if (usinagesListForMaterial != null)
            {
                // Each machining operation listed for the workstation switches the matching
                // feature off in the STEP export; operations not listed keep the defaults of
                // ConvertToStepFileOptions.
                foreach (var usinage in usinagesListForMaterial)
                {
                    switch (usinage)
                    {
                        case Usinage.Coupe:
                            convertOptions.AddCuts = false;
                            break;
                        case Usinage.Percage:
                            convertOptions.AddHoles = false;
                            break;
                        case Usinage.Grugeage:
                            convertOptions.AddCoping = false;
                            break;
                        case Usinage.Marquage:
                            convertOptions.AddMarkingTexts = false;
                            break;
                        case Usinage.Scribing:
                            convertOptions.AddScribings = false;
                            break;
                    }
                }
            }

            //Generate 3D file
            var options3D = new ViewportOptions
            {
                RepresentationLevel = RepresentationLevel.BaseProfile
            };

            //Add Parts to material
            var errMsg = string.Empty;
            int prfId = 0;
            foreach (var part in parts)
            {
                // prfId is fixed by the first part with a non-zero PRF_ID; earlier parts with
                // PRF_ID 0 are skipped, and later parts are not rechecked, so the profile lookup
                // below always uses that first profile.
                if (prfId == 0)
                {
                    prfId = part.PRF_ID.ToInt32();
                    if (prfId == 0) continue;
                }

                string dealName = "";
                Solrozo3DFileType fileType = Solrozo3DFileType.Undefined;
                if (part.PCE_ANL.ToEnumType<PartAnalysis>() != PartAnalysis._8)
                {
                    // The DSTV branch is taken when any workstation parameter
                    // linearWithSolrozoProgram has a value other than 1. Otherwise the part gets an
                    // NPS step file.
                    if (_wsPARAMTable.Any(x =>
                            x.PARAM_COD == nameof(kubotan.linearWithSolrozoProgram) &&
                            x.PARAM_VAL.ToInt32() != 1)
                       )
                    {
                        _AddAutoMarkIntoPart(wsRow, usinagesListForMaterial, part);

                        // The per-workstation dictionary decides whether this workstation reuses
                        // the SOLROZO program file.
                        if (_wsPARAM_Dictionary != null && _wsPARAM_Dictionary.TryGetValue(currentWsId,
                                out var linearWithSolrozoProgram) && linearWithSolrozoProgram == true)
                        {
                            //KUBOTAN WS  --->  SOLROZOProgram using dstv file
                            //Use the exact same file used for exporting to SOLROZO
                            material.KeepSolrozoProgramName = true;

                            //For 2 components same cross-section part cut profile is not kept. Need to recreate cut profile as new step file keep cut profile : Hot fix SOLROZO 3D-2
                            var nestdetCompo = nestdetTable
                                .Where(x => x.NES_BON == nestingRowNesID && x.PCE_ID == part.PCE_ID).FirstOrDefault();
                            // Cut profiles are recreated as a STEP file only when this nesting has
                            // a nestdet row for the part, the part has a Cam3D part, and its
                            // section is HD, Solive, HC or IPE; otherwise the DSTV file is
                            // generated.
                            var createCutProfileForLesser = false;

                            if (nestdetCompo is not null)
                            {
                                var currentPart = part.Cam3D.ProjectStructure.Parts.FirstOrDefault();
                                if (currentPart != null)
                                {
                                    var profile = currentPart.GetProfile();
                                    createCutProfileForLesser = 
                                            profile.Type == SectionType.HD
                                        ||  profile.Type == SectionType.Solive
                                        ||  profile.Type == SectionType.HC
                                        ||  profile.Type == SectionType.IPE;
                                }
                            }

                            if (createCutProfileForLesser)
                            {
                                dealName = Path.Combine(dstvFolder, part.COM_ID + convertOptions.FileSuffix + part.Name + Solrozo3DFileType.Step.GetAttribute<FileFormatAttribute>().Format);
                                fileType = _GenerateStepFile(part, convertOptions, dealName, options3D, usinagesListForMaterial);
                            }
                            else
                            {
                                if (nestdetCompo != null)
                                {
                                    dealName = Path.Combine(dstvFolder, part.COM_ID + convertOptions.FileSuffix + part.Name + Solrozo3DFileType.Dstv.GetAttribute<FileFormatAttribute>().Format);
                                    
                                    // In this branch only a return value of 1 counts as success,
                                    // while the branch below accepts anything other than -1;
                                    // failures leave fileType Undefined and the part is skipped
                                    // further down.
                                    if(Part3DCuttingHelper.GenerateDSTVFile(nestdetCompo, dealName, usinagesListForMaterial) == 1)
                                    {
                                        fileType = Solrozo3DFileType.Dstv;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Here the nestdet row is matched by part and attached workstation,
                            // not by nesting number; a part without such a row gets no file and is
                            // skipped.
                            var nestDetForMaterial = nestdetTable.Where(x => x.PCE_ID == part.PCE_ID).AsEnumerable();

                            nestDetForMaterial = nestDetForMaterial.Where(x => x.ATT_WST_ID == currentWsId);
                            var nestdet = nestDetForMaterial.FirstOrDefault();
                            if (nestdet == null)
                                continue;

                            dealName = Path.Combine(dstvFolder, part.COM_ID + convertOptions.FileSuffix + part.Name + Solrozo3DFileType.Dstv.GetAttribute<FileFormatAttribute>().Format);
                            if (Part3DCuttingHelper.GenerateDSTVFile(nestdet, dealName, usinagesListForMaterial) != -1)
                            {
                                fileType = Solrozo3DFileType.Dstv;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        // Parts that reach this point without a file type, for example with no
                        // nestdet row in the reuse branch, are left out of the material; the STEP
                        // paths keep whatever type _GenerateStepFile returns.
                        if(fileType == Solrozo3DFileType.Undefined)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        //Normal Kubotan strategy ---> DPR   file inside a NPS
                        dealName = Path.Combine(dstvFolder, part.COM_ID + convertOptions.FileSuffix + part.Name + Solrozo3DFileType.Step.GetAttribute<FileFormatAttribute>().Format);
                        fileType = _GenerateStepFile(part, convertOptions, dealName, options3D, usinagesListForMaterial);
                    }
                }
                else
                {
                    dealName = Path.Combine(dstvFolder, part.COM_ID + convertOptions.FileSuffix + part.Name + Solrozo3DFileType.Step.GetAttribute<FileFormatAttribute>().Format);
                    fileType = _GenerateStepFile(part, convertOptions, dealName, options3D, usinagesListForMaterial);
                }
                
                var nestPart = new NestPart
                {
                    PartName = part.Name,
                    DprFilePath = dealName,
                    PartId = part.PCE_ID.ToInt32(),
                    FileType = fileType
                };

                // All nestdet rows of the part are taken, across nestings and workstations, both
                // for the material data and for the quantity sum.
                var nestDetails = nestdetTable.Where(x => x.PCE_ID == part.PCE_ID).ToList();
                if (nestDetails is not null && nestDetails.Count > 0)
                {
                    // Profile, material and material code are filled once per call, from the first
                    // part that has nesting details; later parts inherit that material code.
                    if (string.IsNullOrEmpty(material.ProfileName))
                    {
                        material.NestingNumber = nestingRow.NES_BON.ToInt32();
                        //Helps the determine how many to nest vs how many to use
                        var prf = ((NormeLin.Table<Profile_Row>)profileTable).FindPrimaryKey(prfId);
                        // When the profile is not found, the part is skipped before the warning
                        // check, and ProfileName stays empty so the next part tries the lookup
                        // again.
                        if (prf == null)
                        {
                            continue;
                        }
                        material.ProfileName = prf.PRF_NAM.ToString();
                        material.MaterialId = nestDetails[0].MAT_ID.ToInt32();
                        material.MaterialName = nestDetails[0].MAT_NAM.ToString();

                        // Without a computed code in interactive mode, the workstation's default
                        // material is tried first and then the next default; a result of 0 means
                        // none was found, and the part is recorded in errMsg.
                        if (!addToDatabase && (nestDetails[0].CALC_MAT_COD_ID == DBNull.Value || nestDetails[0].CALC_MAT_COD_ID == null))
                        {
                            material.MaterialCodeId = Nestdet_Factory.GetDefaultMaterialForWS(nestDetails[0], material.WsId, 1);
                            if (material.MaterialCodeId == 0)
                            {
                                material.MaterialCodeId = Nestdet_Factory.GetNextDefaultMaterialForWS(nestDetails[0], material.WsId, 1);
                            }

                            if (material.MaterialCodeId == 0)
                            {
                                errMsg += $"{Environment.NewLine}{Session.Instance.SessionTag}{material.GetName()}{Session.Instance.SessionTag}{part.Name}{Environment.NewLine}";
                                Log.WriteLog(LogEventType.Verbose, $"FindMaterialCodeID for part {part.Name} not found in ws table {material.GetName()}", "EROR", "");
                            }
                        }
                        else
                        {
                            // A stored computed code is used as is; when writing to the database
                            // it is also flagged as automatic.
                            material.MaterialCodeId = nestDetails[0].CALC_MAT_COD_ID.ToInt32();
                            if(addToDatabase)
                                material.AutoMaterialCode = true;
                        }

                        if ((nestDetails[0].MAT_COD_NAM == DBNull.Value || nestDetails[0].MAT_COD_NAM == null) && material.MaterialCodeId > 0)
                        {
                            //Sometimes MAT_COD_NAM is wrong so we try to recalculate from index
                            material.MaterialCode = materialCodTable?.First(m => m.MAT_COD_ID == material.MaterialCodeId).MAT_COD_NAM.ToString();
                        }
                        else
                        {
                            material.MaterialCode = nestDetails[0].MAT_COD_NAM?.ToString();
                        }
                        material.Thickness = prf.PRF_A.ToDouble(-1);
                    }

                    // When not writing to the database, parts are only kept while a material code
                    // is known.
                    if (addToDatabase || material.MaterialCodeId != 0)
                    {
                        // Quantity is the amount still to nest; e.g. rows with NED_QTY 5 and 3 and
                        // QTY_USE 2 and 0 give 8 - 2 = 6.
                        nestPart.Quantity = nestDetails.Sum(ned=> ned.NED_QTY.ToInt32()) - nestDetails.Sum(ned => ned.QTY_USE.ToInt32());
                        nestPart.NestdetId = nestDetails[0].NED_ID.ToInt32();
                        material.NestParts.Add(nestPart);
                    }
                }

                // errMsg is never reset inside the loop, so once it holds text this warning is
                // shown again after every later part.
                if (!addToDatabase)
                {
                    if (material.MaterialCodeId == 0 || !string.IsNullOrEmpty(errMsg))
                    {
                        Log.WriteLog(LogEventType.Verbose, $"FindMaterialCodeID for workstation {material.WsName}", "EROR", "");

                        var msg = $"{Traduction.TradWord("MatForWS")}{Session.Instance.SessionTag}{material.WsName}{Session.Instance.SessionTag}{Traduction.TradWord("MatForWSEOR")}";

                        //if we have more material codes missing add them
                        if ((!string.IsNullOrEmpty(errMsg)))
                            msg += $"{Environment.NewLine}{errMsg}";

                        MessageBox.Show(msg, Traduction.TradWord("warning"), SP_Message_Image.Warning);

                        if (material.MaterialCodeId == 0)
                        {
                            // A missing material code stops processing of the remaining parts; the
                            // parts already collected still go through the final check.
                            break;
                        }
                    }
                }
            }

            // A material is added to materialsList only when at least one part was kept; in
            // interactive mode it is first updated for the nesting and advances materialIndex by
            // reference.
            if (material.NestParts?.Count > 0)
            {
                if (!addToDatabase)
                {
                    _UpdateMaterialForNesting(material, prfId, ref materialIndex);
                }
                
                materialsList.Add(material);
                
            }
        }

        /// <summary>
        /// Applies the workstation's auto-mark options to every Cam3D part of the part row, unless
        /// the workstation row is missing or marking is in its machining list.
        /// </summary>
        private void _AddAutoMarkIntoPart(Ws_Row currentWsRow, List<Usinage> usinages, Part_Row pce_Cie)
        {
            if (currentWsRow == null || usinages.Contains(Usinage.Marquage))
                return;

            var tstestAutomark = pce_Cie.GetAutoMarks();
            // Count >= 0 holds for any list, so only the null result stops the adjustment.
            if (tstestAutomark != null && tstestAutomark.Count >= 0)
            {
                var am = currentWsRow.GetAutoMarkOptions();

                if (am != null)
                {
                    foreach (var part in pce_Cie.Cam3D.ProjectStructure.Parts)
                    {
                        part.AjustAutoMark(am);
                    }
                }
            }
        }
    }
}
