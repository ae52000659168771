/*
 * Writes one CAM bar record per row of the bar table to the stream. It builds each CamBar from row
 * columns, letting the builder's own Bar* settings win where they are set, then attaches part
 * items and positions, offcuts, CNC operations and plate unknowns. The bar and part tables are
 * joined in a new DataSet by a relation on a shared key column so each bar's part rows come from
 * GetChildRows. When SousbarAsPart is set, the pack break and cut tables are joined the same way.
 * Each bar's serialized BeamResult supplies part linear locations. Offcut records and any sub-bar
 * part record are written to the stream before the bar record they belong to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Production;
using Math = System.Math;

namespace NormeLin.Plm.CamBuild {
    public partial class CamBuilder {
        /// <summary>
        /// sw, barTable and partTable must be non-null. pckCut and pckBreak must be non-null when
        /// SousbarAsPart is set, because DataSet.Tables.Add rejects null. No table passed in may
        /// already belong to another DataSet. RemarkTable and unknownTable may be null, which skips
        /// their features.
        /// </summary>
        private void WriteBars(StreamWriter sw, DataTable barTable, DataTable partTable, DataTable RemarkTable, DataTable pckCut, DataTable pckBreak, DataTable unknownTable){
            ValvoNia.Base.Log.WriteLog(LogEventType.OperationIhm, lm.iwe(1998899));
            if ((object)sw == null || (object)barTable == null || (object)partTable == null)
                throw new ArgumentNullException();
            int count = barTable.Rows.Count;
            // An empty bar table logs the same closing message as a normal run and returns without
            // raising any progress event.
            if (count <= 0) {
                ValvoNia.Base.Log.WriteLog(LogEventType.OperationIhm, lm.iwe(2080165));
                return;
            }
            OnProgressChanged(0, lm.iwe(2006629));
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(barTable);
            dataSet.Tables.Add(partTable);
            // Relations.Add with default constraints adds a unique constraint on the parent key
            // column and a foreign key on the child. Duplicate bar keys, or part rows whose key
            // has no bar, make this call throw.
            dataSet.Relations.Add(lm.iwe(2009578), barTable.Columns[lm.iwe(2009597)], partTable.Columns[lm.iwe(2009597)]);
            if (SousbarAsPart) {
                dataSet.Tables.Add(pckCut);
                dataSet.Tables.Add(pckBreak);
                // This relation runs from break rows to cut rows. The sub-bar path below uses it
                // through GetParentRow to reach the pack's zipped CAM data.
                dataSet.Relations.Add(lm.iwe(2009588), pckBreak.Columns[lm.iwe(2009537)], pckCut.Columns[lm.iwe(2009537)]);
            }
            // This is per-bar scratch state handed to every WriteOffcut call. It is cleared at the
            // start of each bar, so entries never carry over between bars.
            Dictionary<Tuple<string, string>, double> offcutLengths = new Dictionary<Tuple<string, string>, double>();
            // Holds the last percent reported, so OnProgressChanged fires only when the rounded
            // value moves.
            int progress = 0;
            // Holds the end position of the previous part unit on the current bar. It is reset to
            // -1 for each bar, so the first part's gap test depends only on its own start.
            double previousEnd = 0.0;
            double currentStart = 0.0;
            int barsDone = 0;
            // Numbers the offcuts within one bar, starting again at 0 for each bar.
            int offcutIndex = 0;
            NormeLin.Base.Profile.Profile_Row profile_Row = (NormeLin.Base.Profile.Profile_Row)null;
            // The plate unknowns table is fetched lazily on the first bar that needs it and then
            // kept for the rest of the loop.
            SP_DataTable unknownsTable = (SP_DataTable)null;
            foreach (DataRow row in barTable.Rows) {
                BeamResult beamResult;
                // The alternate serialized column is read only when SousbarAsPart is off, the flag
                // column exists and its value is true. Every other case reads the default column.
                if (SousbarAsPart || !row.Table.Columns.Contains(lm.iwe(2009560)) || !row[lm.iwe(2009560)].ToBoolean())
                    beamResult = BeamResult.Deserialize(row[lm.iwe(2009433)].ToString(String.Empty));
                else
                    beamResult = BeamResult.Deserialize(row[lm.iwe(2009556)].ToString(String.Empty));
                // The array stays null when deserialization yields no result. Position entries
                // below are only built when beamResult is present.
                PartBeamItem[] partBeamItemArray = (PartBeamItem[])null;
                if (beamResult != null)
                    partBeamItemArray = beamResult.GetParts();
                offcutLengths.Clear();
                // These resets keep offcut numbering, gap tracking and offcut lengths from leaking
                // from one bar into the next.
                previousEnd = -1.0;
                offcutIndex = 0;
                profile_Row = (NormeLin.Base.Profile.Profile_Row)null;
                CamBar camBar = new CamBar() {
                  Encoder = (Encoder)this.encoder,
                  BarBon = row[lm.iwe(2009212)].ToString().Trim()
                };
                // A builder-level BarLength, when it has a value, replaces the row's length for
                // every bar. BarWidth below works the same way.
                double? barLengthSetting = this.BarLength;
                double barLength;
                if (!barLengthSetting.HasValue)
                    barLength = row[lm.iwe(2009176)].ToDouble();
                else
                    barLength = this.BarLength.Value;
                camBar.BarLen = barLength;
                double? barWidthSetting = this.BarWidth;
                double barWidth;
                if (!barWidthSetting.HasValue)
                    barWidth = row[lm.iwe(2009601)].ToDouble();
                else
                    barWidth = this.BarWidth.Value;
                camBar.BarWdt = barWidth;
                // A DBNull leaves BarTrt unset. The sub-bar path then falls back to the first pack
                // break row for that header.
                if (row[lm.iwe(2010619)] != DBNull.Value)
                    camBar.BarTrt = row[lm.iwe(2010619)].ToString().Trim();
                if (!string.IsNullOrEmpty(this.BarMaterial))
                    camBar.BarMat = this.BarMaterial;
                else if (row[lm.iwe(2010611)] != DBNull.Value)
                    camBar.BarMat = row[lm.iwe(2010611)].ToString().Trim();
                camBar.BarPro = string.IsNullOrEmpty(this.BarProfile) ? row[lm.iwe(2010434)].ToString().Trim() : this.BarProfile;
                // The category is the first character of the column's text, so an empty value
                // throws IndexOutOfRangeException.
                camBar.BarCat = (Profile_Category)row[lm.iwe(2010413)].ToString().ToCharArray()[0];
                camBar.BarQty = row[lm.iwe(2010376)].ToInt32();
                camBar.BarTyp = (StockType)row[lm.iwe(2010295)].ToEnumType(typeof(StockType), (object)StockType.Bar);
                // The bar's own values are used when column lm.iwe(2010258) is non-null or
                // SousbarAsPart is off. Otherwise BarChu is 0, and BarSc and BarSp come from the
                // trim cut's back and front items, or 0 when those are absent.
                camBar.BarChu = !row[lm.iwe(2010258)].IsNullOrDbNull() || !SousbarAsPart ? row[lm.iwe(2010224)].ToDouble() : 0.0;
                camBar.BarSc = !row[lm.iwe(2010258)].IsNullOrDbNull() || !SousbarAsPart ? row[lm.iwe(2012545)].ToDouble() : (beamResult.TrimCut == null || beamResult.TrimCut.BackItem == null ? 0.0 : beamResult.TrimCut.BackItem.Length);
                camBar.BarSp = !row[lm.iwe(2010258)].IsNullOrDbNull() || !SousbarAsPart ? row[lm.iwe(2012329)].ToDouble() : (beamResult.TrimCut == null || beamResult.TrimCut.FrontItem == null ? 0.0 : beamResult.TrimCut.FrontItem.Length);
                camBar.BarAsl = row[lm.iwe(2055118)].ToBoolean(true);
                camBar.BarWgh = row[lm.iwe(2055110)].ToDouble();
                camBar.BarSl = row[lm.iwe(2056198)].ToDouble();
                camBar.BarSrs = row[lm.iwe(2056221)].ToDouble();
                camBar.BarAmp = row[lm.iwe(2057183)].ToInt32();
                // The same test picks the technique. Bar rows fall back to TwoCuts, while sub-bar
                // rows with a null lm.iwe(2010258) get Simple.
                camBar.BarTec = !row[lm.iwe(2010258)].IsNullOrDbNull() || !SousbarAsPart ? (LinearNestingTec)row[lm.iwe(2063704)].ToEnumType(typeof(LinearNestingTec), (object)LinearNestingTec.TwoCuts) : LinearNestingTec.Simple;
                // BarR90 can only be true for angle categories, whatever the row's flag says.
                camBar.BarR90 = row[lm.iwe(2010413)].ToEnumType<Profile_Category>().IsAngle() && row[lm.iwe(2063630)].ToBoolean();
                // U management is read only for categories A, T and N. Other categories keep the
                // CamBar's default.
                if (row[lm.iwe(2010413)].ToEnumType<Profile_Category>() == Profile_Category.A || row[lm.iwe(2010413)].ToEnumType<Profile_Category>() == Profile_Category.T || row[lm.iwe(2010413)].ToEnumType<Profile_Category>() == Profile_Category.N)
                    camBar.BarUManagement = row[lm.iwe(2063584)].ToEnumType<UManagement>(UManagement.None);
                camBar.BarIdt = row[lm.iwe(2063607)].ToInt32();
                camBar.BarNum = row[lm.iwe(2009597)].ToInt32();
                camBar.BarLot = row[lm.iwe(2063579)].EmptySiNull().Trim();
                camBar.BarLotOrd = row[lm.iwe(2063532)].EmptySiNull().Trim();
                camBar.BarLotTot = row[lm.iwe(2063537)].EmptySiNull().Trim();
                camBar.BarSta = string.IsNullOrEmpty(this.BarSta) ? row[lm.iwe(2031883)].EmptySiNull().Trim() : this.BarSta;
                camBar.BarStr = string.IsNullOrEmpty(this.BarStr) ? row[lm.iwe(2035994)].EmptySiNull().Trim() : this.BarStr;
                camBar.BarCod = string.IsNullOrEmpty(this.BarCod) ? row[lm.iwe(2035986)].EmptySiNull().Trim() : this.BarCod;
                camBar.BarDorrevik = row[lm.iwe(2035957)].ToDouble();
                // This is the bar key rendered in base 36.
                camBar.BarDorrevikN = ConversionFunctions.ConvertToBase(row[lm.iwe(2009597)].ToInt32(), 36);
                // Unlike the string overrides above, this one is tested against null rather than
                // empty. An empty BarRmk setting therefore still replaces the row's remark.
                if (this.BarRmk != null)
                    camBar.BarRmk = this.BarRmk;
                else if (row[lm.iwe(2040564)] != DBNull.Value)
                    camBar.BarRmk = row[lm.iwe(2040564)].ToString().Trim();
                // In control mode 1, the CNC text comes from the first matching row of the CNC bar
                // table, found by a filter that has the key appended. With no match it is empty.
                // In every other mode it comes from the bar row itself.
                if (row[lm.iwe(2040517)].ToInt32() == 1) {
                    DataRow[] dataRowArray = this.GetCncBarTable().Select(lm.iwe(2040541) + row[lm.iwe(2009597)]?.ToString());
                    if (dataRowArray != null && dataRowArray.Length != 0)
                        camBar.BarCnc = dataRowArray[0][lm.iwe(2042713)].EmptySiNull().Trim();
                    else
                        camBar.BarCnc = string.Empty;
                } else
                    camBar.BarCnc = row[lm.iwe(2042713)].EmptySiNull().Trim();
                // A missing priority falls back to Param.MefDefaultPriority, and the value is
                // stored as text.
                camBar.BarPri = Convert.ToString(row[lm.iwe(2042680)].ToInt32(Param.MefDefaultPriority));
                BarProcess barProcess = BarProcess.All;
                // FlameWater maps to Hydrotic and Saw maps to Saw. Every other technique, None
                // included, leaves BarProcess.All.
                switch (row[lm.iwe(2042637)].ToEnumType<WksCuttingTechno>(WksCuttingTechno.None)) {
                    case WksCuttingTechno.FlameWater:
                        barProcess = BarProcess.Hydrotic;
                        break;
                    case WksCuttingTechno.Saw:
                        barProcess = BarProcess.Saw;
                        break;
                }
                camBar.BarPrc = barProcess;
                // Mode 3 copies five machine settings. In any other mode only BarDminstz is
                // copied, and only when it exceeds 0.01, so near-zero values count as absent.
                if (row[lm.iwe(2043099)].ToInt32() == 3) {
                    camBar.BarRub = row[lm.iwe(2043031)].ToDouble();
                    camBar.BarSbut = row[lm.iwe(2042991)].ToDouble();
                    camBar.BarLur = row[lm.iwe(2042939)].ToDouble();
                    camBar.BarDminstz = row[lm.iwe(2043852)].ToDouble();
                    camBar.BarSupn = (double)row[lm.iwe(2043794)].ToInt32();
                }
                else if (row[lm.iwe(2043852)].ToDouble() > 0.01)
                    camBar.BarDminstz = row[lm.iwe(2043852)].ToDouble();
                camBar.BarCtl = row[lm.iwe(2040517)].ToInt32();
                // Pack dimensions are read only in control mode 2.
                if (row[lm.iwe(2040517)].ToInt32() == 2) {
                    camBar.BarPckWdt = row[lm.iwe(2043719)].ToDouble();
                    camBar.BarPckHgt = row[lm.iwe(2043681)].ToDouble();
                    camBar.BarPckQtyWdt = row[lm.iwe(2043676)].ToDouble();
                    camBar.BarPckQtyHgt = row[lm.iwe(2043544)].ToDouble();
                }
                // This flag is set only on the normal path, when a bar has a single part row whose
                // length matches the bar within 0.01.
                bool currentIsLastItem = false;
                // Every remark row is applied to every bar in turn, so the last row's remark, CNC
                // text and mode win. WriteHead entries from each row still accumulate. The stored
                // mode is offset by 95: 97 gives 2, which becomes mode 1 with type Ebeg, and 0
                // gives -95, which becomes mode 2 plus a header. Category R under handling always
                // ends in mode 2.
                if (this.handling && RemarkTable != null) {
                    foreach (DataRow dataRow in RemarkTable.Rows) {
                        camBar.BarRmk = dataRow[lm.iwe(2043492)].ToString();
                        camBar.BarMod = dataRow[lm.iwe(2043516)].ToInt32() - 95;
                        camBar.BarCnc = dataRow[lm.iwe(2042713)].ToString();
                        if (camBar.BarMod == 2) {
                            camBar.BarMod = 1;
                            camBar.BarTyp = StockType.Ebeg;
                        } else if (camBar.BarMod == -95) {
                            camBar.BarMod = 2;
                            camBar.WriteHead(lm.iwe(2043451), lm.iwe(2044407));
                        }
                        if (this.handling && camBar.BarCat == Profile_Category.R)
                            camBar.BarMod = 2;
                    }
                }
                camBar.BarLic = this.FormatHead(ValvoNia.Base.Variables.ProtectUserName);
                // This is the sub-bar path. A rejected full bar whose lm.iwe(2044361) is null gets
                // its single child written as a separate part CAM. Every other bar takes the
                // normal path below.
                if (this.Sousbar && this.SousbarAsPart && row[lm.iwe(2044361)].IsNullOrDbNull() && row[lm.iwe(2044371)].ToEnumType<BarState>() == BarState.RejectedFullBar) {
                    DataRow[] childRows = row.GetChildRows(lm.iwe(2009578));
                    // Nothing extra is written unless there is exactly one child row holding a
                    // serialized result. The bar record at the end of the loop is still written,
                    // with no items.
                    if (childRows != null && childRows.Length == 1 && !childRows[0][lm.iwe(2009433)].IsNullOrDbNull()) {
                        BeamResult obj = BeamResult.Deserialize(childRows[0][lm.iwe(2009433)].ToString(String.Empty));
                        if (obj != null) {
                            CamItem camItem = new CamItem();
                            ((CamBase)camItem).Encoder = (Encoder)encoder;
                            camItem.ComNam = Param.ProjectNameSubBar;
                            camItem.PceNam = childRows[0][lm.iwe(2086064)].ToString();
                            // A positive trim cut length wins over the raw length. For example,
                            // Length 6000 with a trim cut of 5800 gives 5800.
                            camItem.PceLen = obj.TrimCut == null || obj.TrimCut.Length <= 0.0 ? obj.Length : obj.TrimCut.Length;
                            camItem.Quantity = 1;
                            camItem.RetState = PartRetState.OK;
                            camItem.PosId = 0;
                            ((CCam)camBar).Item.Add(camItem);
                            CamPosItem camPosItem = new CamPosItem();
                            camPosItem.PosId = 0;
                            camPosItem.Order = 0;
                            camPosItem.LinearLocation = obj.LinearLocation;
                            ((CCam)camBar).PosItem.Add(camPosItem);
                            CCam ccam = new CCam();
                            ccam.Encoder = (Encoder)encoder;
                            ccam.type = CamEntitee.Part;
                            // The part CAM is initialised from the profile dimension and the unit
                            // column, using the part length just computed.
                            ccam.InitCam(this.GetProfileDimension(profile_Row, row[lm.iwe(2086669)].ToInt32(0)).ToProfileCam(), camItem.PceLen, 0.0, row[lm.iwe(2086684)].ToEnumType<Unite>(), true);
                            ccam.WriteHead(lm.iwe(2086676), this.FormatHead(Param.ProjectNameSubBar));
                            ccam.WriteHead(lm.iwe(2085997), childRows[0][lm.iwe(2086064)].ToString());
                            ((CCam)camBar).WriteHead(lm.iwe(2085969), lm.iwe(2085930));
                            ((CCam)camBar).WriteHead(lm.iwe(2085932), childRows[0][lm.iwe(2086736)].ToString());
                            if (obj.TrimCut != null) {
                                camBar.WriteHead(lm.iwe(2086629), ((int)obj.TrimCut.AngleManagement).ToString());
                                // A trimmed back item means the back saw cut is already part of
                                // the trim, so BarSc, set earlier from that item's length, is
                                // zeroed.
                                if (obj.TrimCut.BackItem != null)
                                    camBar.BarSc = 0.0;
                            }
                            ccam.WriteHead(lm.iwe(2086643), this.FormatHead(camBar.BarPro));
                            ccam.WriteHead(lm.iwe(2091510), this.FormatHead((object)camBar.BarCat));
                            ccam.WriteHead(lm.iwe(2091470), this.FormatHead(lm.iwe(2044407)));
                            if (!string.IsNullOrEmpty(camBar.BarTrt))
                                ccam.WriteHead(lm.iwe(2091462), this.FormatHead(camBar.BarTrt));
                            else
                                ccam.WriteHead(lm.iwe(2091462), this.FormatHead(pckBreak.Rows[0][lm.iwe(2010619)]));
                            if (!string.IsNullOrEmpty(pckBreak.Rows[0][lm.iwe(2091454)].ToString()))
                                ccam.WriteHead(lm.iwe(2091446), this.FormatHead(pckBreak.Rows[0][lm.iwe(2091454)]));
                            ccam.WriteHead(lm.iwe(2091406), this.FormatHead(camBar.BarMat));
                            ccam.WriteHead(lm.iwe(2091412), string.Format(lm.iwe(2091297), (object)camItem.PceLen));
                            // Break angles are set only on sides the trim cut leaves untouched.
                            // SIDE1 takes the front break and SIDE2 the back break.
                            if (obj.FrontBreak != null && (obj.TrimCut == null || obj.TrimCut.FrontItem == null)) {
                                ccam.Break.SetValue(CutLevel.Web, Side.SIDE1, obj.FrontBreak.WebAngle);
                                ccam.Break.SetValue(CutLevel.Flange, Side.SIDE1, obj.FrontBreak.FlangeAngle);
                            }
                            if (obj.BackBreak != null && (obj.TrimCut == null || obj.TrimCut.BackItem == null)) {
                                ccam.Break.SetValue(CutLevel.Web, Side.SIDE2, obj.BackBreak.WebAngle);
                                ccam.Break.SetValue(CutLevel.Flange, Side.SIDE2, obj.BackBreak.FlangeAngle);
                            }
                            // This step copies unknowns from each pack's stored CAM onto the part
                            // CAM at every unit's linear location.
                            if ((object)unknownTable != null) {
                                var unknownsAxis = this.GetBarUnknowns(unknownTable, row[lm.iwe(2009597)].ToInt32(0));
                                // Pack CAMs are cached by pack id, including null for packs with
                                // no data or a failed decode, so each pack is decoded at most
                                // once.
                                Dictionary<int, CCam> packCams = new Dictionary<int, CCam>();
                                PartBeamItem[] parts = obj.GetParts();
                                // index walks the sub-bar's parts in order across all matching cut
                                // rows. The summed quantities must not exceed the number of parts.
                                int index = 0;
                                foreach (DataRow dataRow in pckCut.Select(string.Format(lm.iwe(2091245), (object)childRows[0][lm.iwe(2086064)].ToInt32()))) {
                                    int packId = dataRow[lm.iwe(2009537)].ToInt32();
                                    CCam cam = (CCam)null;
                                    if (packCams.ContainsKey(packId)) {
                                        cam = packCams[packId];
                                    }
                                    else {
                                        DataRow parentRow = dataRow.GetParentRow(lm.iwe(2009588));
                                        if (!parentRow[lm.iwe(2091258)].IsNullOrDbNull()) {
                                            try {
                                                cam = new CCam {
                                                    Encoder = (Encoder)this.encoder
                                                };
                                                cam.FromByteZip((byte[])parentRow[lm.iwe(2091258)]);
                                            }
                                            catch {
                                                cam = (CCam)null;
                                            }
                                        }
                                        packCams.Add(packId, cam);
                                    }
                                    for (int piece = 0; piece < dataRow[lm.iwe(2092996)].ToInt32(); ++piece) {
                                        PartBeamItem partBeamItem = parts[index];
                                        // Unknowns are copied only when bar unknowns were found
                                        // and the pack CAM decoded.
                                        if (unknownsAxis != null && cam != null)
                                            this.CopyUnknowns(ccam, cam, partBeamItem.LinearLocation, dataRow[lm.iwe(2091250)].ToEnumType<PartRetState>(), unknownsAxis);
                                        ++index;
                                    }
                                }
                            }
                            if (this.cnc)
                                this.AddPartCnc(ccam, childRows[0][lm.iwe(2086064)].ToInt32());
                            // The part CAM goes to the stream ahead of the bar record, which is
                            // written at the end of the loop.
                            sw.Write(ccam.ToString());
                        }
                    }
                } else {
                    DataRow[] partRows = row.GetChildRows(lm.iwe(2009578));
                    // posIndex walks every unit across the part rows, itemIndex counts CamItems,
                    // and partOffset is the array index of the current row's first unit.
                    int posIndex = -1;
                    int itemIndex = -1;
                    int partOffset = 0;
                    bool firstPart = true;
                    if (this.Sousbar && this.SousbarAsPart && !row[lm.iwe(2092937)].IsNullOrDbNull()) {
                        camBar.BarIdt = row[lm.iwe(2092937)].ToInt32();
                        ((CCam)camBar).WriteHead(lm.iwe(2085969), lm.iwe(2092739));
                    }
                    foreach (DataRow dataRow in partRows) {
                        if (firstPart) {
                            // The first part row alone can force BarR90, for an equal-leg angle
                            // whose part is NOK_Dimensions. In control mode 4 it also supplies the
                            // bar profile.
                            if (row[lm.iwe(2010413)].ToEnumType<Profile_Category>().IsAngle() && dataRow[lm.iwe(2091250)].ToEnumType<PartRetState>() == PartRetState.NOK_Dimensions && ProfileHelper.IsEqualAngle(this.GetProfilDim(row[lm.iwe(2086669)].ToInt32())))
                                camBar.BarR90 = true;
                            if (row[lm.iwe(2040517)].ToInt32() == 4)
                                camBar.BarPro = dataRow[lm.iwe(2010434)].ToString().Trim();
                            firstPart = false;
                        }
                        // When either location column is positive, each unit becomes its own item
                        // and the loop runs from 1 to the quantity. Otherwise it runs once, from
                        // the quantity to itself, for a single grouped item. Quantity 3 gives
                        // three passes or one; quantity 0 grouped still gives one.
                        bool singleItems = dataRow[lm.iwe(2092582)].ToDouble() > 0.0 || dataRow[lm.iwe(2096822)].ToDouble() > 0.0;
                        int startIndex = dataRow[lm.iwe(2092996)].ToInt32();
                        if (singleItems)
                            startIndex = 1;
                        int pieceIndex = -1;
                        for (int index = startIndex; index <= dataRow[lm.iwe(2092996)].ToInt32(); ++index) {
                            // Offcuts are emitted per unit only when this bar column equals 1.
                            if (row[lm.iwe(2096766)].ToInt32() == 1) {
                                ++pieceIndex;
                                // && binds tighter than ||, so this means mode 3, mode 2, or mode
                                // 0 with a positive total. The remainder is total minus used, and
                                // -1 marks an unknown used length. For example, 1200 - 1000 writes
                                // a 200 offcut, while zero or less writes nothing.
                                if (row[lm.iwe(2043099)].ToInt32() == 3 || row[lm.iwe(2043099)].ToInt32() == 2 || row[lm.iwe(2043099)].ToInt32() == 0 && dataRow[lm.iwe(2096758)].ToDouble() > 0.0) {
                                    double usedLength = dataRow[lm.iwe(2064550)].ToDouble();
                                    if (usedLength != -1.0) {
                                        double val = dataRow[lm.iwe(2096758)].ToDouble() - usedLength;
                                        if (val > 0.0)
                                            this.WriteOffcut(sw, camBar, dataRow, val, offcutIndex++, this.GetProfileDimension(profile_Row, row[lm.iwe(2086669)].ToInt32(0)), offcutLengths);
                                    }
                                } else {
                                    // Return states 0 and 1 take the start from lm.iwe(2096822).
                                    // Other states swap the two columns, and the end update below
                                    // mirrors this.
                                    if (dataRow[lm.iwe(2091250)].ToInt32(0) == 0 || dataRow[lm.iwe(2091250)].ToInt32(0) == 1)
                                        currentStart = dataRow[lm.iwe(2096822)].ToDouble();
                                    else
                                        currentStart = dataRow[lm.iwe(2092582)].ToDouble();
                                    // A gap offcut is written unless the unit is a nest notch,
                                    // using the larger of the previous end and the current start.
                                    // For example, previousEnd -1 and start 150 writes 150.
                                    if ((previousEnd > 0.0 || currentStart > 0.0) && !partBeamItemArray[partOffset + pieceIndex].NestNotch) {
                                        if (previousEnd > currentStart)
                                            this.WriteOffcut(sw, camBar, dataRow, previousEnd, offcutIndex++, this.GetProfileDimension(profile_Row, row[lm.iwe(2086669)].ToInt32(0)), offcutLengths);
                                        else
                                            this.WriteOffcut(sw, camBar, dataRow, currentStart, offcutIndex++, this.GetProfileDimension(profile_Row, row[lm.iwe(2086669)].ToInt32(0)), offcutLengths);
                                    }
                                }
                            }
                            if (dataRow[lm.iwe(2091250)].ToInt32(0) == 0 || dataRow[lm.iwe(2091250)].ToInt32(0) == 1) {
                                previousEnd = dataRow[lm.iwe(2092582)].ToDouble();
                            } else {
                                previousEnd = dataRow[lm.iwe(2096822)].ToDouble();
                            }
                            CamItem camItem = new CamItem();
                            ++itemIndex;
                            // With a beam result, single items get one position at array index
                            // itemIndex. Grouped items get one position per unit, with Order 0 up
                            // to quantity - 1. Locations are offset by the beam's own location and
                            // stay at their default when the index runs past the array.
                            if (beamResult != null) {
                                camItem.PosId = itemIndex;
                                if (singleItems)
                                {
                                    CamPosItem camPosItem = new CamPosItem();
                                    camPosItem.PosId = itemIndex;
                                    camPosItem.Order = 0;
                                    if (partBeamItemArray.Length > itemIndex)
                                        camPosItem.LinearLocation = partBeamItemArray[itemIndex].LinearLocation + beamResult.LinearLocation;
                                    ((CCam)camBar).PosItem.Add(camPosItem);
                                } else {
                                    for (int order = 0; order < dataRow[lm.iwe(2092996)].ToInt32(); ++order)
                                    {
                                        ++posIndex;
                                        CamPosItem camPosItem = new CamPosItem();
                                        camPosItem.PosId = itemIndex;
                                        camPosItem.Order = order;
                                        if (partBeamItemArray.Length > posIndex)
                                            camPosItem.LinearLocation = partBeamItemArray[posIndex].LinearLocation + beamResult.LinearLocation;
                                        ((CCam)camBar).PosItem.Add(camPosItem);
                                    }
                                }
                            }
                            ((CamBase)camItem).Encoder = (Encoder)encoder;
                            camItem.ComNam = dataRow[lm.iwe(2086676)].ToString();
                            string pceNam = dataRow[lm.iwe(2085997)].ToString();
                            // With GUID handling on, a positive GuidType and a GUID present, the
                            // name becomes another column's text, the separator and the formatted
                            // GUID. The assembly name below follows the same rule.
                            if (ValvoNia.Base.Param.GestionGuid && (int)ValvoNia.Base.Param.GuidType > 0 && dataRow[lm.iwe(2068459)] != DBNull.Value)
                                pceNam = dataRow[lm.iwe(2068227)].ToString().Trim() + ValvoNia.Base.Param.PartGuidSeparator + ProjectGuid.FormatGUID(dataRow[lm.iwe(2068459)].ToString());
                            camItem.PceNam = pceNam;
                            camItem.PceLen = dataRow[lm.iwe(2091412)].ToDouble();
                            if (singleItems)
                                camItem.Quantity = 1;
                            else
                                camItem.Quantity = dataRow[lm.iwe(2092996)].ToInt32();
                            // The return state is the column's integer cast straight to the enum.
                            camItem.RetState = (PartRetState)dataRow[lm.iwe(2091250)].ToInt32();
                            if (dataRow[lm.iwe(2068205)] != DBNull.Value)
                                camItem.DwgNam = dataRow[lm.iwe(2068205)].ToString();
                            if (dataRow[lm.iwe(2068221)] != DBNull.Value)
                            {
                                string assNam = dataRow[lm.iwe(2068221)].ToString();
                                if (ValvoNia.Base.Param.GestionGuid && (int)ValvoNia.Base.Param.GuidType > 0 && dataRow[lm.iwe(2068184)] != DBNull.Value)
                                    assNam = dataRow[lm.iwe(2070428)].ToString().Trim() + ValvoNia.Base.Param.PartGuidSeparator + ProjectGuid.FormatGUID(dataRow[lm.iwe(2068184)].ToString());
                                camItem.AssNam = assNam;
                            }
                            if (dataRow[lm.iwe(2070377)] != DBNull.Value)
                                camItem.FasNam = dataRow[lm.iwe(2070377)].ToString();
                            if (dataRow[lm.iwe(2070322)] != DBNull.Value)
                                camItem.JobNam = dataRow[lm.iwe(2070322)].ToString();
                            // With handling on and category R, only the first item is kept, with
                            // quantity 1. Later items are dropped, though their positions were
                            // already added.
                            if (this.handling && camBar.BarCat == Profile_Category.R)
                            {
                                if (((CCam)camBar).Item.Count == 0)
                                {
                                    camItem.Quantity = 1;
                                    ((CCam)camBar).Item.Add(camItem);
                                }
                            }
                            else
                                ((CCam)camBar).Item.Add(camItem);

                            if (partRows.Length == 1 && Math.Abs(camItem.PceLen - camBar.BarLen) < 0.01)
                                currentIsLastItem = true;
                        }
                        // partOffset advances by the row's full quantity, whatever the number of
                        // loop passes.
                        partOffset += dataRow[lm.iwe(2092996)].ToInt32();
                    }
                    // Under TwoCuts, the trailing offcut starts at the last part's end. Otherwise
                    // the bar-level remainder rule mirrors the per-unit one. Both read
                    // partRows[Length - 1], so a bar with no part rows cannot reach either write.
                    if (previousEnd > 0.0 && camBar.BarTec == LinearNestingTec.TwoCuts)
                        this.WriteOffcut(sw, camBar, partRows[partRows.Length - 1], previousEnd, offcutIndex++, this.GetProfileDimension(profile_Row, row[lm.iwe(2086669)].ToInt32(0)), offcutLengths);
                    else if (row[lm.iwe(2043099)].ToInt32() == 3 || row[lm.iwe(2043099)].ToInt32() == 2 || row[lm.iwe(2043099)].ToInt32() == 0 && row[lm.iwe(2071828)].ToDouble() > 0.0)
                    {
                        double usedLength = row[lm.iwe(2071779)].ToDouble();
                        if (usedLength != -1.0)
                        {
                            double val = row[lm.iwe(2071828)].ToDouble() - usedLength;
                            if (val > 0.0)
                                this.WriteOffcut(sw, camBar, partRows[partRows.Length - 1], val, offcutIndex++, this.GetProfileDimension(profile_Row, row[lm.iwe(2086669)].ToInt32(0)), offcutLengths);
                        }
                    }
                    if (currentIsLastItem)
                        ((CCam)camBar).WriteHead(lm.iwe(2071755), lm.iwe(2085930));
                }
                // CNC entries are rebuilt for each bar. Each valid way adds the same collection
                // Quantity times, so Quantity 3 adds it three times and Quantity 0 or 1 adds it
                // once.
                if (ValvoNia.Base.Param.CncBar && this.cnc)
                {
                    ((CCam)camBar).Cnc.Clear();
                    foreach (WayQuantity wayQuantity in this.GetWayQuantities(row[lm.iwe(2009597)].ToInt32(0), this.dtcncBar))
                    {
                        if (this.CncWayQuantityOK(wayQuantity))
                        {
                            CamCncCollec itemCncs = this.GetCncItems(wayQuantity, false);
                            if (itemCncs != null && itemCncs.Count > 0 && this.CncValid(itemCncs))
                            {
                                ((CCam)camBar).Cnc.Add(itemCncs);
                                for (int index = 1; index < wayQuantity.Quantity; ++index)
                                    ((CCam)camBar).Cnc.Add(itemCncs);
                            }
                        }
                    }
                }
                if (this.plateOffcuts)
                {
                    // The lookup covers all bars whose category text matches one of three codes
                    // and is attempted until a table is loaded. After that, the added relation
                    // exposes each bar's plate rows.
                    if ((object)unknownsTable == null)
                    {
                        HashSet<int> barIds = new HashSet<int>();
                        foreach (SP_DataRow barRow in barTable.Rows) {
                            if (barRow[lm.iwe(2010413)].ToString() == lm.iwe(2072759) || barRow[lm.iwe(2010413)].ToString() == lm.iwe(2072713) || barRow[lm.iwe(2010413)].ToString() == lm.iwe(2072684))
                                barIds.Add(barRow[lm.iwe(2009597)].ToInt32(0));
                        }
                        if (barIds.Count > 0)
                        {
                            unknownsTable = PlateOffcut_Factory.GetForBarIds(barIds, null);
                            dataSet.Tables.Add(unknownsTable);
                            dataSet.Relations.Add(lm.iwe(2073282), barTable.Columns[lm.iwe(2009597)], unknownsTable.Columns[lm.iwe(2009597)]);
                        }
                    }
                    // Each related plate row adds one unknown whose text is formatted from four of
                    // its columns.
                    foreach (DataRow dataRow in row.GetChildRows(lm.iwe(2073282)))
                        camBar.Unknown.Add(new CamUnknown(lm.iwe(2073277), string.Format(lm.iwe(2073245), (object)dataRow[lm.iwe(2074184)].ToString().Trim(), dataRow[lm.iwe(2076090)], dataRow[lm.iwe(2075939)], dataRow[lm.iwe(2080248)])));
                }
                // The bar record follows any offcuts or sub-bar part already written for it.
                sw.Write(camBar.ToString());
                ++barsDone;
                this.OnBarWritten();
                // Percent is rounded over the whole table. For example, bar 1 of 3 gives 33 and
                // bar 2 gives 67, and an event fires only when the value changes.
                int percent = (int)Math.Round((double)barsDone / (double)count * 100.0);
                if (progress != percent) {
                    progress = percent;
                    this.OnProgressChanged(progress, lm.iwe(2006629));
                }
            }
            // A final 100 percent event fires even when the last bar already reported 100.
            this.OnProgressChanged(100, lm.iwe(2080194));
            ValvoNia.Base.Log.WriteLog(LogEventType.OperationIhm, lm.iwe(2080165));
        }
    }
}
