/*
 * Picks the break tooling, if any, that a nested part gets at one end (left or right) on a given
 * workstation, using that workstation's parameter rows and the part's CAM macros and holes. A
 * notch mode parameter selects one of three strategies: notch depth taken from notch macros,
 * saw-notch overhang beyond the part ends, or a cope macro sitting at that end. If the chosen mode
 * yields nothing, the method goes on to an open-border notch check, then to saw and mill break
 * macros, and finally returns the caller's default. Modes 1 and 2 also write end depths into
 * NWP_ECG (left end) and NWP_ECD (right end) and into the matching per-workstation part row, so a
 * call can change row state as well as return a value.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using static ValvoNia.Cad.Geometry.Geometry3D.Face3D;
using NormeLin.Base;
using NormeLin.Base.ToolMill;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Fnc;
using Jalvavel.Fnc.PartBlock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Math = System.Math;

namespace NormeLin.Plm.Nestdet
{
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
	public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading
	{
        /// <summary>
        /// Checks run in a fixed order, and the first match wins: notch mode result, then
        /// open-border notch, then saw break, then mill break, then defaultValue. When WsParamTable
        /// is null, no parameters are read and the default is returned straight away.
        /// </summary>
        public LinearNestingBreakTooling GetLinearNestingBreakNotch(int wsId, PartMacroPosition position, ValvoNia.Cad.Cam3D.ProjectStructure.Part camPart, LinearNestingBreakTooling? defaultValue = default(LinearNestingBreakTooling?))
        {
			if(defaultValue == null)
            {
				// Without a supplied default, the empty struct is used so that the final
				// defaultValue.Value cannot fail.
				defaultValue = default(LinearNestingBreakTooling);
            }
			if(camPart == null)
            {
				// A null camPart falls back to the first part of the manager's CAM project; the
				// exception below is thrown only if that is also null.
				camPart = GetManager().GetCam3D().ProjectStructure.Parts.GetFirst();
            }
			if(camPart == null)
            {
				throw new Exception( String.Format(strings.WS_COULD_NOT_DETERMINE_PART_FOR_PROGRAM, NED_ID, PCE_ID));
            }
			if(this.Table.WsParamTable != null)
            {
				// Without a NOTCH1 row the switch is skipped, but the open-border and break checks
				// below still run.
				WSPARAM_Row wsParam = this.Table.WsParamTable.FindPrimaryKey(wsId, strings.WSPARAM_WPT_ID_NOTCH1);
				if(wsParam != null)
                {
					// The numeric parameter value selects the mode (1, 2 or 3); any other value
					// selects nothing here and falls through to the later checks.
					int wsNotchtype = wsParam.WPM_N.ToInt32();
					switch(wsNotchtype)
                    {
					case 1:
						//Nachsehen, welche Macros verhanden sind.
						//Nur die beachten, die Breakmacros sind
						//Dann nachsehen, ob die Position im erlaubten Bereich liegt
						double? macroLeft = null;
						// A null side means no notch or cope was found at that end; a cope macro
						// sets its side to 0, and a notch macro sets it to the macro's X value.
						double? macroRight = null;
						if(camPart.GetToolings().Macros != null)
                        {
							for(int i = 0; i < camPart.GetToolings().Macros.Count; i++)
                            {
								PartMacro macro = camPart.GetToolings().Macros[i];
								// Only the two notch macro names are measured; other macros count
								// only if they are copes, and only mark their own side.
								if(macro.Name != Jalvavel.Enums.Production.Tooling.macroNameNotchLeft && macro.Name != Jalvavel.Enums.Production.Tooling.macroNameNotchRight)
								{
									if(macro.Type == PartMacroType.Cope)
									{
										if(macro.GetPosition() == PartMacroPosition.Left)
										{
											macroLeft = 0d;
										}
										else if(macro.GetPosition() == PartMacroPosition.Right)
										{
											macroRight = 0d;
										}
									}
									continue;
								}
								//Position suchen
								double macroPos = macro.Parameters.Contains(strings.X_POSITION_PARAMETER) ? macro.Parameters[strings.X_POSITION_PARAMETER] : 0;
								double macroX = macro.Parameters.Contains(strings.X_PARAMETER) ? macro.Parameters[strings.X_PARAMETER] : 0;
								double macroC = macro.Parameters.Contains(strings.C_PARAMETER) ? macro.Parameters[strings.C_PARAMETER] : 0;
								// A macro starting at position 0 sits at the end named by its own
								// position.
								if(macroPos == 0)
                                {
									if(macro.GetPosition() == PartMacroPosition.Left)
                                    {
										macroLeft = macroX;
                                    } else if(macro.GetPosition() == PartMacroPosition.Right)
                                    {
										macroRight = macroX;
                                    }
								}
								// A macro that reaches the profile length also covers the opposite
								// end, e.g. length 6000, position 5900, C 100 gives 6000 >= 6000,
								// so a Left macro sets macroRight.
								if(macroPos + macroC >= camPart.GetProfileItem().Length)
                                {
									if (macro.GetPosition() == PartMacroPosition.Left)
									{
										macroRight = macroX;
									}
									else if (macro.GetPosition() == PartMacroPosition.Right)
									{
										macroLeft = macroX;
									}
								}
							}
                        }
						// NOTCH2 gives the notch depth; without it the mode ends here and the
						// later checks decide.
						WSPARAM_Row wsNotchPosition = this.Table.WsParamTable.FindPrimaryKey(wsId, strings.WSPARAM_WPT_ID_NOTCH2);
						if(wsNotchPosition == null)
						{
							break;
						}
						// When both end fields are still DBNull, the depths are only pushed to the
						// per-workstation part row, and NWP_ECG/NWP_ECD stay unset.
						if(NWP_ECD == DBNull.Value && NWP_ECG == DBNull.Value && this.Table.NestwsPartTable != null)
                        {
							if(macroLeft != null)
                            {
								UpdateNestwsPart(PartMacroPosition.Left, wsNotchPosition.WPM_N.ToDouble());
							}
							if(macroRight != null)
                            {
								UpdateNestwsPart(PartMacroPosition.Right, wsNotchPosition.WPM_N.ToDouble());
							}
							// Returns the parameter depth together with the macro's X value for
							// the requested end; for an end with no macro, control reaches the
							// open-border checks.
							if(macroLeft != null && position == PartMacroPosition.Left)
							{
								return new LinearNestingBreakTooling(new NotchValue(wsNotchPosition.WPM_N.ToDouble(), macroLeft.Value));
							}
							if (macroRight != null && position == PartMacroPosition.Right)
							{
								return new LinearNestingBreakTooling(new NotchValue(wsNotchPosition.WPM_N.ToDouble(), macroRight.Value));
							}
                        }
                        else
                        {
							// An end with a macro gets the NOTCH2 depth and an end without one
							// gets 0, so a stored depth at a now-empty end is reset to 0.
							double nestLeft = macroLeft != null ? wsNotchPosition.WPM_N.ToDouble() : 0d;
							double nestRight = macroRight != null ? wsNotchPosition.WPM_N.ToDouble() : 0d;
							double nestwsLeft = NWP_ECG.ZeroSiNull();
							double nestwsRight = NWP_ECD.ZeroSiNull();
							// A write happens only on a difference of more than 0.01, e.g. stored
							// 12.004 against 12 is treated as equal and nothing is written.
							if(!CompareFunctions.EqualWithPrecision(nestwsLeft, nestLeft, 0.01))
                            {
								UpdateNestwsPart(PartMacroPosition.Left, nestLeft);
								NWP_ECG = nestLeft;
								nestwsLeft = NWP_ECG.ZeroSiNull();
							}
							if(!CompareFunctions.EqualWithPrecision(nestwsRight, nestRight, 0.01))
                            {
								UpdateNestwsPart(PartMacroPosition.Right, nestRight);
								NWP_ECD = nestRight;
								nestwsRight = NWP_ECD.ZeroSiNull();
                            }
							// The returned depth is the stored value after syncing, and the macro
							// X passed with it is still nullable.
							if(position == PartMacroPosition.Left && nestwsLeft > 0)
                            {
								return new LinearNestingBreakTooling(new NotchValue(nestwsLeft, macroLeft));
							}
							if(position == PartMacroPosition.Right && nestwsRight > 0)
                            {
								return new LinearNestingBreakTooling(new NotchValue(nestwsRight, macroRight));
							}
						}
						break;
					// Mode 2 measures how far saw notches overhang the part ends, using the
					// NOTCH_Z width.
					case 2: //Einschnitt NEST-WS-PART
						if(this.Table.NestwsPartTable != null)
                        {
							WSPARAM_Row notchRowCut = this.Table.WsParamTable.FindPrimaryKey(wsId, strings.WSPARAM_WPT_ID_NOTCH_Z);
							if(notchRowCut != null && notchRowCut.WPM_N.ToDouble() > 0)
                            {
								if(camPart.GetToolings().Holes != null)
                                {
									List<NotchToolItem> cutWsLeft = new List<NotchToolItem>();
									List<NotchToolItem> cutWsRight = new List<NotchToolItem>();
									// Both ends are reset to 0 so that the loop below records only
									// the largest overhang from the current holes.
									NWP_ECG = 0;
									NWP_ECD = 0;
									foreach(PartHole hole in camPart.GetToolings().Holes)
                                    {
										if (hole.Process != PartHoleProcess.NotchSaw)
										{
											continue;
										}
										// The notch spans half the width on each side of the
										// hole's reference X, e.g. width 10 and X 2 give left -3,
										// an overhang of 3 at the left end; with length 6000 and X
										// 5998, right is 6003, an overhang of 3 at the right end.
										double delta = notchRowCut.WPM_N.ToDouble() / 2;
										Point3D refPoint = hole.RefPoints.PointList[0, 0];
										double left = ((Point2D)refPoint).X - delta;
										double right = ((Point2D)refPoint).X + delta;
										double excessLeft = 0;
										if(left < 0)
                                        {
											excessLeft = -left;
                                        }
										double excessRight = 0;
										if (right > PCE_LEN.ToDouble())
										{
											excessRight = right - PCE_LEN.ToDouble();
										}
										if (excessLeft > 0)
                                        {
											// The last argument is true when the reference point
											// lies within 0.1 of the part start (X = 0).
											NotchToolItem notchLeft = new NotchToolItem(hole.ToolNumber, excessLeft, hole.RefPoints.Plane, refPoint, Math.Abs(((Point2D)refPoint).X) < 0.1);
											cutWsLeft.Add(notchLeft);
											// Several holes can overhang the same end; the end
											// field keeps the largest overhang, while every
											// overhanging hole is still kept in the list.
											if(excessLeft > NWP_ECG.ZeroSiNull())
                                            {
												NWP_ECG = excessLeft;
                                            }
										}
										if(excessRight > 0)
                                        {
											NotchToolItem notchRight = new NotchToolItem(hole.ToolNumber, excessRight, hole.RefPoints.Plane, refPoint, Math.Abs(((Point2D)refPoint).X - PCE_LEN.ToDouble()) < 0.1);
											cutWsRight.Add(notchRight);
											if(excessRight > NWP_ECD.ZeroSiNull())
                                            {
												NWP_ECD = excessRight;
                                            }
                                        }
									}
									if(NWP_ECD != DBNull.Value || NWP_ECG != DBNull.Value)
                                    {
										// The per-workstation part row is keyed by nesting,
										// workstation and piece, and is created when missing so
										// that the depths have somewhere to go.
										Nestwspart_Row nestwsPart = this.Table.NestwsPartTable.FindPrimaryKey((int)this.NES_ID, wsId, this.PCE_ID);
										if(nestwsPart == null)
                                        {
											nestwsPart = new Nestwspart_Row((DataTable)this.Table.NestwsPartTable.GetTable());
											nestwsPart.NES_ID = this.NES_ID;
											nestwsPart.WS_ID = wsId;
											nestwsPart.PCE_ID = this.PCE_ID;
											this.Table.NestwsPartTable.NewRow(nestwsPart);
                                        }
										nestwsPart.NWP_ECG = NWP_ECG;
										nestwsPart.NWP_ECD = NWP_ECD;

										// Returns all left-end saw notches as one tool, not only
										// the deepest one.
										if(position == PartMacroPosition.Left && NWP_ECG.ZeroSiNull() > 0 && cutWsLeft.Count > 0)
                                        {
											return new LinearNestingBreakTooling(new NotchTool(cutWsLeft.ToArray()));
										}
										if(position == PartMacroPosition.Right && NWP_ECD.ZeroSiNull() > 0 && cutWsRight.Count > 0)
                                        {
											return new LinearNestingBreakTooling(new NotchTool(cutWsRight.ToArray()));
										}
                                    }
                                }
                            }
                        } else
                        {
							// Without a per-workstation part table, the depths already stored on
							// this row are used as plain values.
							double nestwsLeft = NWP_ECG.ZeroSiNull();
							double nestwsRight = NWP_ECD.ZeroSiNull();
							if(position == PartMacroPosition.Left && nestwsLeft > 0)
                            {
								return new LinearNestingBreakTooling(new NotchValue(nestwsLeft));
							}
							if (position == PartMacroPosition.Right && nestwsRight > 0)
							{
								return new LinearNestingBreakTooling(new NotchValue(nestwsRight));
							}
						}
						
						break;
					// Mode 3 returns the first macro at the requested end that converts to a cope
					// block.
					case 3:
						//Nachsehen, welche Macros verhanden sind.
						//Nur die beachten, die Breakmacros sind
						//Dann nachsehen, ob die Position im erlaubten Bereich liegt
						if(camPart.GetToolings().Macros != null)
                        {
							ProfileItem pItem = camPart.GetPartProfileItem();
							foreach(PartMacro macro in camPart.GetToolings().Macros)
                            {
								double macroPos = macro.Parameters.Contains(strings.X_POSITION_PARAMETER) ? macro.Parameters[strings.X_POSITION_PARAMETER] : 0;
								double macroC = macro.Parameters.Contains(strings.C_PARAMETER) ? macro.Parameters[strings.C_PARAMETER] : 0;
								PartMacroPosition macroPosition = macro.GetPosition();

								// The set is built per macro, so a notch macro at position 0 that
								// also reaches the profile length can add both ends.
								HashSet<PartMacroPosition> macroPositions = new HashSet<PartMacroPosition>();
								if(macroPosition != PartMacroPosition.None)
								{
									if (macro.Name == Jalvavel.Enums.Production.Tooling.macroNameNotchLeft || macro.Name == Jalvavel.Enums.Production.Tooling.macroNameNotchRight)
									{
										if (macroPos == 0)
										{
											if (macroPosition == PartMacroPosition.Left)
											{
												macroPositions.Add(PartMacroPosition.Left);
											}
											else if (macroPosition == PartMacroPosition.Right)
											{
												macroPositions.Add(PartMacroPosition.Right);
											}
										}
										if (macroPos + macroC >= camPart.GetProfileItem().Length)
										{
											if (macroPosition == PartMacroPosition.Left)
											{
												macroPositions.Add(PartMacroPosition.Right);
											}
											else if (macroPosition == PartMacroPosition.Right)
											{
												macroPositions.Add(PartMacroPosition.Left);
											}
										}
									}
									else if (macro.Type == PartMacroType.Cope)
									{
										macroPositions.Add(macroPosition);
									}

									foreach (PartMacroPosition candidatePosition in macroPositions)
									{
										if (candidatePosition == position)
										{
											// A macro that matches the end but yields no CopeBlock
											// is skipped, and the search moves on to the next
											// macro.
											if (macro.ToFnc<CopeBlock>(false) != null)
											{
												// The flag marks whether the macro is one of the two
												// named notch macros; the shape comes from
												// GetPartProfileItem, while the length checks above
												// use GetProfileItem.
												NotchMacro macroNotch = new NotchMacro(macro, (macro.Name == Jalvavel.Enums.Production.Tooling.macroNameNotchLeft ||  macro.Name == Jalvavel.Enums.Production.Tooling.macroNameNotchRight) , ValvoNia.Cad.Cam.CamConverter.GetCamShape(pItem));
												return new LinearNestingBreakTooling(macroNotch);
											}
										}
									}
								}
							}
						}
						break;
					default:
						break;
					}
                }
				// A positive OPEN_BORDER parameter turns any Notch-type macro at the requested end
				// into a plain break marker, provided the table accepts that macro name for the
				// profile category.
				WSPARAM_Row wsWorkPosition = this.Table.WsParamTable.FindPrimaryKey(wsId, strings.WSPARAM_WPT_ID_OPEN_BORDER);
				if(wsWorkPosition != null && wsWorkPosition.WPM_N.ToDouble() > 0)
				{
					if(camPart.GetToolings() != null && camPart.GetToolings().Macros != null)
					{
						foreach(PartMacro macro in camPart.GetToolings().Macros)
                        {
							PartMacroPosition macroPosition = macro.GetPosition();
							if(macro.Type == PartMacroType.Notch)
                            {
								if(macroPosition != PartMacroPosition.None)
                                {
									// GetDeltaForMacro decides from the workstation, macro name
									// and profile category whether this notch counts.
									if(this.Table.GetDeltaForMacro(wsId, macro.Name, camPart.GetProfile().GetProfileCategory()))
                                    {
										if(macroPosition == position)
                                        {
											return new LinearNestingBreakTooling(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
				// The saw and mill breaks are enabled separately by positive parameter values; if
				// neither is enabled, this block is skipped.
				WSPARAM_Row wsSawBreak = this.Table.WsParamTable.FindPrimaryKey(wsId, strings.WSPARAM_WPT_ID_BREAK_SAW);
				WSPARAM_Row wsMillBreak = this.Table.WsParamTable.FindPrimaryKey(wsId, strings.WSPARAM_WPT_ID_BREAK_MILL);
				bool useSawBreak = wsSawBreak != null && wsSawBreak.WPM_N.ToDouble() > 0;
				bool useMillBreak = wsMillBreak != null && wsMillBreak.WPM_N.ToDouble() > 0;
				if(useSawBreak || useMillBreak)
				{
					if(camPart.GetToolings().Macros != null)
					{
						foreach(PartMacro macro in camPart.GetToolings().Macros)
						{
							PartMacroPosition macroPosition = macro.GetPosition();
							// Only macros at the requested end are considered; macros with no
							// position are skipped.
							if(macroPosition == PartMacroPosition.None || macroPosition != position)
							{
								continue;
							}
							IPartMacroBlock[] blocks = macro.ToFnc(false);
							foreach(IPartMacroBlock block in blocks)
							{
								// Within each block the saw is tested before the mill, and blocks
								// are visited in macro order, so the first qualifying block of any
								// macro wins.
								if(useSawBreak && block is MSawBlock)
								{
									MSawBlock sourceSaw = block as MSawBlock;
									if(sourceSaw == null)
									{
										continue;
									}
									MSawBlock sawBlock = sourceSaw;
									// For C-category profiles the A/B and C/D values are swapped
									// and E is negated on the result of Copy(), and that swapped
									// block is used.
									if(camPart.GetProfile().GetProfileCategory().IsC())
									{
										sawBlock = sourceSaw.Copy();
										sawBlock.A = sourceSaw.C;
										sawBlock.B = sourceSaw.D;
										sawBlock.C = sourceSaw.A;
										sawBlock.D = sourceSaw.B;
										sawBlock.E = -sourceSaw.E;
									}
									return new LinearNestingBreakTooling(new SawingMacro(sawBlock));
								}
								if(useMillBreak)
								{
									CopeBlock copeBlock = block as CopeBlock;
									// Only cope blocks named by one of the four break-mill macro
									// constants qualify as mill breaks.
									if(copeBlock != null && (copeBlock.Mac == strings.BREAK_MILL_MACRO_1 || copeBlock.Mac == strings.BREAK_MILL_MACRO_2 || copeBlock.Mac == strings.BREAK_MILL_MACRO_3 || copeBlock.Mac == strings.BREAK_MILL_MACRO_4))
									{
										// The mill tool is looked up by converted profile category
										// and macro name; if none is found, the search moves on to
										// the next block.
										ToolMill_Row toolMill = this.Table.ToolmillTable.FindPrimaryKey(FncConverter.ToFnc(camPart.GetProfile().GetProfileCategory()), copeBlock.Mac);
										if(toolMill != null)
										{
											ESTx155Macro millMacro = new ESTx155Macro(macro, ValvoNia.Cad.Cam.CamConverter.GetCamShape(camPart.GetProfileItem()), toolMill.TOM_DIA1.ToDouble(), toolMill.TOM_DIA2.ToDouble(), toolMill.TOM_DIA3.ToDouble());
											return new LinearNestingBreakTooling(millMacro);
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached when no check above returned a tooling; with no caller default this is the
			// empty struct.
			return defaultValue.Value;
        }
    }

}
