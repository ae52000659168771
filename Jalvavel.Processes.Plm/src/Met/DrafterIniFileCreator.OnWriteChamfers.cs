/*
 * Writes a part's chamfers, bottom-plane markings and bottom-plane scribings into the drafter INI
 * output. Each chamfer becomes one Chamfers entry holding the section name, the chamfer's 1-based
 * position, a numeric type code and its formatted dimensions. Each marking becomes a geometry
 * rectangle followed by its ASCII text. Each scribing's curves go to WriteCurves with a
 * mark-process code. Workstation parameters from _wsParamGetter set the angle limits, default
 * processes and style heights, and the marking code stores some of its decisions back as misc
 * parameters so later calls can read them.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Ini;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        /// Genera els chamfers del drafter
        /// </summary>
        private void OnWriteChamfers()
        {
            int red = 0;
            string angles = null;
            double angle1 = 0;
            double angle2 = 0;

            // A null or empty chamfer list writes nothing and logs nothing.
            if (_partChamfers != null && _partChamfers.Count > 0)
            {
                bool checkCutEnabled = _wsParamGetter.IsChamferCheckCutEnabled(WsId);
                // The limit stays 0 when the check is disabled, so the validation block below is
                // skipped.
                double maxCutAngle = checkCutEnabled ? _wsParamGetter.GetChamferMaxCutAngle(WsId) : 0;

                foreach (PartChamfer cham in _partChamfers)
                {
                    base.OnLog(LogEventType.Information, "Chamfer key: " + cham.Key, "");
                    red = 0;
                    angles = null;
                    angle1 = cham.Angle;
                    angle2 = cham.Angle2;

                    if (checkCutEnabled && maxCutAngle > 0)
                    {
                        if (cham.Type == PartChamferType.FlatSingle_Roller)
                        {
                            // Roller chamfers are clamped into [-max, max] instead of rejected;
                            // with max 30, an angle of 45 becomes 30 and -40 becomes -30.
                            angle1 = Math.Max(-maxCutAngle, Math.Min(maxCutAngle, angle1));
                            angle2 = Math.Max(-maxCutAngle, Math.Min(maxCutAngle, angle2));
                        }
                        else if (!VerifyChamferAngle(cham, angle1))
                        {
                            // Any other type whose first angle fails verification is dropped
                            // entirely: no INI entry and no closing log line.
                            continue;
                        }

                        // Only two-angle and U-extern chamfers have a second angle to verify;
                        // roller angles were already clamped above.
                        if ((cham.Type == PartChamferType.FlatTwoAngles || cham.Type == PartChamferType.UExtern) && !VerifyChamferAngle(cham, angle2))
                        {
                            continue;
                        }
                    }

                    // Only the roller case writes the clamped angle1/angle2. The other cases
                    // format the chamfer's own angles, which verification leaves unchanged. Types
                    // with no case leave angles null, so nothing is written for them.
                    switch (cham.Type)
                    {
                        case PartChamferType.FlatRight:  //ChamferType.FlatRelative
                        {
                            // ToString and the interpolations below format with the current
                            // culture, one decimal place each.
                            angles = cham.Angle.ToString("0.0"); //Angle = (90-CHAM_Flat_Angle/2) and Width = 0.  The angle of width=0 is 45º
                            // The code is 1 for an exterior side and 2 for any other side.
                            red = cham.Side == PartChamferSide.Exterior ? 1 : 2;
                            break;
                        }
                        case PartChamferType.FlatRectangle: //ChamferType.FlatEscal
                        {
                            // Lengths are scaled by 10 before formatting; Angle 30 with HeelHeight
                            // 0.5 gives "30.0, 5.0".
                            angles = $"{cham.Angle:0.0}, {cham.HeelHeight * 10:0.0}"; //Angle = CHAM_Flat_Angle/2 and Width = CHAM_Flat_Width
                            red = cham.Side == PartChamferSide.Exterior ? 3 : 4;
                            break;
                        }
                        case PartChamferType.FlatTwoAngles: // ChamferType.FlatTwoAngle
                        {
                            angles = $"{cham.Angle:0.0}, {cham.Angle2:0.0}, {(cham.HeelPosition) * 10:0.0}"; //Angle = ChamferAngle1/2. Angle1 = ChamferAngle2/2. Width = Heel  angle to Reference of the footprint.
                            // Code 5 is used whatever the side.
                            red = 5;
                            break;
                        }
                        case PartChamferType.UExtern: //ChamferType.DoubleChamfer
                        {
                            // Four values: both angles, then heel height and heel position, each
                            // length scaled by 10.
                            angles = $"{cham.Angle:0.0}, {cham.Angle2:0.0}, {(cham.HeelHeight) * 10:0.0}, {(cham.HeelPosition) * 10:0.0}";
                            red = 6;
                            break;
                        }
                        case PartChamferType.FlatLeftRight:  //ChamferType.FlatUnique
                        {
                            angles = $"{cham.Angle:0.0}, {cham.HeelHeight * 10:0.0}, {cham.Radius * 10:0.0}, {cham.HeelWidth * 10:0.0}"; //Angle = CHAM_Flat_Angle/2. Width = CHAM_Flat_Width. Radius = CHAM_Radius_Up. Offset = CHAM_Radius_Up_Heel.
                            // The code is 9 for an exterior side and 10 otherwise.
                            red = cham.Side == PartChamferSide.Exterior ? 9 : 10;
                            break;
                        }
                        case PartChamferType.FlatTwoAnglesOneHeel: //ChamferType.SpecialEscal
                        {
                            angles = $"{cham.Angle:0.0}, {(cham.HeelHeight) * 10:0.0}, {(cham.HeelPosition) * 10:0.0}";
                            red = cham.Side == PartChamferSide.Exterior ? 11 : 12;
                            break;
                        }
                        case PartChamferType.FlatSingle_Roller: //ChamferType.RollerLocator
                            {
                                // Code 8, with both angles already clamped when the cut check is
                                // active.
                                angles = $"{angle1:0.0}, {angle2:0.0}";
                                red = 8;
                                break;
                            }
                    }

                    // Catches chamfer types that no case handled.
                    if (!string.IsNullOrEmpty(angles))
                    {
                        // FindIndex returns the first element equal to cham, so the third chamfer
                        // gets 3, and equal duplicates share one index; a result looks like
                        // "section,3,5,30.0, 45.0, 12.0".
                        string geombbdd = $"{IniDefines.Drafter.SectionParchas},{_partChamfers.FindIndex(cham.Equals) + 1},{red},{angles}";
                        _iniFile.Part.Chamfers.AddValue(geombbdd);
                    }

                    base.OnLog(LogEventType.Information, "Chamfer: " + cham.Type.ToString(), "");
                }
            }
        }

        /// <summary>
        /// Genera els textos de marcatge
        /// </summary>
        /// <param name="markings"></param>
        /// <param name="row"></param>
        private void OnWriteMarkings(List<PartMarking> markings, Nestdet_Row row)
        {
            // A null or empty list writes nothing, and the change_depth parameter is left
            // untouched.
            if (markings != null && markings.Count > 0)
            {
                // Tags the geometry written below as marking tooling.
                _type = ToolingType.Marking;

                // The stored default type is converted to the enum, falling back to NotchTool.
                PartMarkingProcess markingType = _wsParamGetter.GetDefaultMarkingType(WsId).ToEnumType(PartMarkingProcess.NotchTool);
                bool flag = false;

                if (markingType == PartMarkingProcess.Engrave)
                {
                    object value = null;
                    // The flag is read from a value cached for the workstation, and it is used
                    // only if the stored value is a bool.
                    _wsParamGetter.GetMiscParameterValue(WsId, "change_depth", out value);

                    if (value is bool b)
                    {
                        flag = b;
                    }
                    else
                    {
                        // With no cached bool, depth change is enabled when style0 has a positive
                        // height, and the result is stored so later calls read it directly.
                        double? height = _wsParamGetter.GetStyleHeight(WsId, wsName, "style0");
                        if (height.HasValue && height > 0)
                        {
                            flag = true;
                        }

                        _wsParamGetter.AddMiscParameterValue(WsId, "change_depth", flag);
                    }
                }

                foreach (PartMarking marking in markings)
                {
                    // Only markings on the bottom plane that are not deleted are written.
                    if (marking.Plane == PartPlane.Bottom && marking.Status != ToolingStatus.Deleted)
                    {
                        if (!string.IsNullOrEmpty(marking.Text) && marking.Text.Length > 0)
                        {
                            if (marking.IsMultiline)
                            {
                                // A multiline marking is split (argument 5) and the pieces go
                                // through this method again with the same row; the original
                                // marking itself is then skipped.
                                OnWriteMarkings(marking.GetSplitedMultiLineMarking(5).ToList(), row);
                                continue;
                            }

                            string text = marking.Text;
                            if (marking.Text.Contains("%%"))
                            {
                                // Text containing "%%" is expanded from the nest row's values.
                                text = ConvertParamAsText(row, marking.Text);
                            }

                            PartMarkingProcess process = marking.Process;

                            // The workstation default replaces an undefined process, and also
                            // replaces inkjet when inkjet is not defined for this workstation.
                            if (process == PartMarkingProcess.Undefined || (process == PartMarkingProcess.Inkjet && !_wsParamGetter.IsInkJetMarkingDefined(WsId, wsName)))
                            {
                                process = markingType;
                            }

                            int style = 0;
                            SolrozoConstants.IniFile.MarkingStyleProcess styleProcess = _wsParamGetter.GetCurrentMarkingTypeParam(WsId, process);
                            // With a plasma-arc style process, style stays 0, so the style lookup
                            // below is skipped.
                            if (styleProcess != SolrozoConstants.IniFile.MarkingStyleProcess.PlasmaArc)
                            {
                                switch (process)
                                {
                                    case PartMarkingProcess.Undefined:
                                        // This warning is logged and style stays 0; processes with
                                        // no case also leave it 0.
                                        base.OnLog(LogEventType.Warning, "Marking type is none", "");
                                        break;
                                    case PartMarkingProcess.NotchTool:
                                        style = 1;
                                        break;
                                    case PartMarkingProcess.Hammer:
                                        style = 2;
                                        break;
                                    case PartMarkingProcess.Engrave:
                                        style = 3;
                                        break;
                                    case PartMarkingProcess.Inkjet:
                                        style = 4;
                                        break;
                                    case PartMarkingProcess.PlasmaArc:
                                        style = 7;
                                        break;
                                }
                            }

                            double prop = 1.0;
                            double textSize = _wsParamGetter.GetMarkingTextSize(WsId);
                            double height;
                            // Height rules: without plasma, the marking height is used unless it
                            // is 0. With plasma, a non-label marking prefers its own positive
                            // height and a label prefers a positive text size.
                            if (styleProcess != SolrozoConstants.IniFile.MarkingStyleProcess.PlasmaArc)
                            {
                                height = marking.Height == 0 ? textSize : marking.Height;
                            }
                            else if (marking.Type != PartMarkingType.Label)
                            {
                                height = marking.Height > 0 ? marking.Height : textSize;
                            }
                            else
                            {
                                height = textSize > 0 ? textSize : marking.Height;
                            }

                            // Style 0 leaves prop at 1, unless the plasma rule below changes it.
                            if (style != 0)
                            {
                                double? h = null;

                                //Posem l'estil correcte en funció del tipus de marca de la peça. 
                                string style1 = ((SolrozoConstants.IniFile.Styles)style).GetDescription().ToLower();

                                // The style's description may list several comma-separated style
                                // names; they are tried in order and the first one with a height
                                // wins.
                                if (!string.IsNullOrWhiteSpace(style1))
                                {
                                    bool flag2 = false;
                                    var list = new List<string>();
                                    string[] array = style1.Split(new char[] { ',' });
                                    int i = 0;
                                    while (i < array.Length)
                                    {
                                        style1 = array[i];
                                        h = _wsParamGetter.GetStyleHeight(WsId, wsName, style1);

                                        if (h.HasValue)
                                        {
                                            if (style1.Equals("style0", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Finding style0 forces the depth flag on and
                                                // records it as EstiloPorElSuelo.
                                                flag = true;
                                                _wsParamGetter.AddMiscParameterValue(WsId, "EstiloPorElSuelo", flag);
                                            }

                                            object value2 = null;
                                            // Names tried earlier without a height receive the
                                            // winning style's misc value, if it has one.
                                            if (list != null && list.Count > 0 && _wsParamGetter.GetMiscParameterValue(WsId, style1, out value2))
                                            {
                                                foreach (string item in list)
                                                {
                                                    _wsParamGetter.AddMiscParameterValue(WsId, item, value2);
                                                }
                                            }

                                            // The scale is the text height over the style height
                                            // divided by 10; height 5 with style height 25 gives 5
                                            // / 2.5 = 2.
                                            prop = height / (h.Value / 10.0);
                                            flag2 = true;
                                            break;
                                        }

                                        list.Add(style1);
                                        i++;
                                    }

                                    if (!flag2)
                                    {
                                        // No listed style has a height, so the marking is written
                                        // unstyled.
                                        style = 0;
                                    }
                                    else if (flag && style == 3)
                                    {
                                        // An engrave marking with depth change enabled becomes
                                        // style 5 for low quality and 6 for high quality; any
                                        // other quality keeps 3.
                                        if (marking.ProcessQuality == Mark3DProcessQuality.Low)
                                        {
                                            style = 5;
                                        }
                                        else if (marking.ProcessQuality == Mark3DProcessQuality.High)
                                        {
                                            style = 6;
                                        }
                                    }
                                }
                            }

                            if (styleProcess == SolrozoConstants.IniFile.MarkingStyleProcess.PlasmaArc)
                            {
                                // Plasma replaces any earlier scale with height / 100, so height
                                // 50 gives 0.5.
                                prop = height / 100.0;
                            }

                            // The rectangle runs from the marking point along its angle, 10 units
                            // per character; 4 characters at 90 degrees end about 40 above the
                            // start. prop is passed for both scale factors.
                            addGeometryRect(1, marking.Point.X, marking.Point.Y, marking.Point.X + 10 * text.Length * Math.Cos(Utility.DegreesToRadians(marking.Angle)), marking.Point.Y + 10 * text.Length * Math.Sin(Utility.DegreesToRadians(marking.Angle)), style, prop, prop, -1, 31, 0, 0);
                            // The text is converted with _encoder and stored right after its
                            // rectangle.
                            string text1 = StringExtensions.ToASCII(text, _encoder);
                            _iniFile.Part.Geometries.AddValue(text1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Genera l'objecte scribing
        /// </summary>
        /// <param name="scribings"></param>
        private void OnWriteScribings(List<PartScribing> scribings)
        {
            if (scribings != null && scribings.Count > 0)
            {
                // The default process comes from the workstation scribing setting, with no
                // quality.
                SolrozoConstants.ToolCodes.MarkProcess markProcess = GetMarkProcess(WsParamGetter.GetScribingProcess(WsId, wsName), PartScribingProcessQuality.None);
                // Tags the curves written below as scribing tooling.
                _type = ToolingType.Scribing;
                foreach (var item in scribings)
                {
                    var scrib = (PartScribing)item;
                    // Scribings that are not on the bottom plane are skipped without logging.
                    if (scrib.Plane != PartPlane.Bottom)
                        continue;

                    this.OnLog(LogEventType.Information, "Scribing: " + scrib.Key, "");

                    SolrozoConstants.ToolCodes.MarkProcess process = markProcess;
                    if (scrib.Process != PartScribingProcess.None)
                    {
                        // A scribing with its own process overrides the default, using its own
                        // quality.
                        process = GetMarkProcess(scrib.Process, scrib.ProcessQuality);
                    }

                    // The mark-process enum value is passed to WriteCurves as the numeric
                    // parameter id.
                    int parid = (int)process;
                    WriteCurves(1, parid, scrib.Path.Curves, null, 0, 0, null, -1, null, null, false);
                }
            }
        }
    }
}
