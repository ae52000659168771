using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Pni;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Drawing;
using Core = ValvoNia;
using Data = NormeLin;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartPlane = Jalvavel.Pni.PartPlane;
using StockType = Jalvavel.Pni.StockType;
using Math = System.Math;

namespace Jalvavel.Processes.Plm.Pni
{
    /// <summary>
    /// Class containing a series of extension methods.
    /// </summary>
    public static class Extensions
    {
        #region PartRetStateEnum

        /// <summary>
        /// Converts a part rotation string to a <see cref="PartRetState"/> enum value.
        /// </summary>
        /// <param name="rotation">Part retreat state string value to convert to an enum value.</param>
        /// <returns></returns>
        public static PartRetState ToPartRetState(this string rotation)
        {
            // Null, empty or whitespace gives None. Matching ignores case, so "ab" gives AB. Any
            // other text also gives None.
            if (string.IsNullOrWhiteSpace(rotation)) return PartRetState.None;
            switch (rotation.ToUpperInvariant())
            {
                case "A": return PartRetState.A;
                case "B": return PartRetState.B;
                case "AB": return PartRetState.AB;
            }

            return PartRetState.None;
        }

        /// <summary>
        /// Converts a <see cref="PartRetState"/> enum value to its string representation.
        /// </summary>
        /// <param name="partRetState">Partretreat enum value to convert to its string representation.</param>
        /// <returns></returns>
        public static string ToRotationString(this PartRetState partRetState)
        {
            // None and any unmapped value give an empty string, which ToPartRetState reads back as
            // None.
            var rotation = string.Empty;

            switch (partRetState)
            {
                case PartRetState.A: return "A";
                case PartRetState.B: return "B";
                case PartRetState.AB: return "AB";
            }

            return rotation;
        }
        #endregion


        #region BarObject

        /// <summary>
        /// Converts a Pni inventory item to a bar scrap.
        /// </summary>
        /// <param name="inventoryItem">Inventory item to convert.</param>
        /// <returns>A <see cref="BarScrap"/> instance.</returns>
        public static BarScrap ToBarScrap(this InventoryItem inventoryItem)
        {
            if (inventoryItem == null) throw new ArgumentNullException(nameof(inventoryItem));

            return new BarScrap
            {
                bsPrfNam = inventoryItem.Profile,
                bsMatNam = inventoryItem.Grade,
                bsPloLen = inventoryItem.Length.ToMetric(inventoryItem.Length.UOM),
                bsPloWdt = inventoryItem.Width.ToMetric(inventoryItem.Width.UOM),
                bsPloPds = inventoryItem.Weight.ToMetric(),
                bsPloQty = inventoryItem.Quantity,
                bsPloReusable = true
            };
        }

        /// <summary>
        /// Converts a Pni inventory item to a BarEntity.
        /// </summary>
        /// <param name="inventoryItem">Inventory item to convert.</param>
        /// <returns>A <see cref="BarEntity"/> instance.</returns>
        public static BarEntity ToBarEntity(this InventoryItem inventoryItem)
        {
            if (inventoryItem == null) throw new ArgumentNullException(nameof(inventoryItem));

            var barEntity = new BarEntity
            {
                Id = inventoryItem.Id,
                ProfileName = inventoryItem.Profile,
                Length = inventoryItem.Length.ToMetric(inventoryItem.Length.UOM),
                Width = inventoryItem.Width.ToMetric(inventoryItem.Width.UOM),
                MaterialName = inventoryItem.Grade,
                Quantity = inventoryItem.Quantity,
                Warehouse = inventoryItem.Warehouse,
                Location = inventoryItem.Location,
                HeatNumber = inventoryItem.HeatNumber,
                Comment1 = inventoryItem.Comment1,
                Comment2 = inventoryItem.Comment2,
                Comment3 = inventoryItem.Comment3,
                Project = inventoryItem.Project,
                Unit = inventoryItem.Length.UOM.ToUnit(),
                StockType = (ValvoNia.Base.Enums.StockType)inventoryItem.StockType.Value,
                ItemCode = inventoryItem.ItemCode,
                Order = inventoryItem.Order,
                Supplier = inventoryItem.Supplier,
                Certificate = inventoryItem.Certificate,
                Country = inventoryItem.Country
            };

            // DorrevikPriority is copied only for FLAT stock, and only when it is above 0. Otherwise it
            // keeps its default.
            if (inventoryItem.DSTVProgarlaVel == DstvProgarlaVel.B)
            {
                if (inventoryItem.Priority > 0)
                    barEntity.DorrevikPriority = inventoryItem.Priority;
            }

            if (!string.IsNullOrWhiteSpace(inventoryItem.Name))
            {
                // Offcut ids carry an "@" prefix before the name, and the file name adds ".dxf".
                // For example, name "X1" gives "@X1" and "@X1.dxf".
                barEntity.OffcutId = $"@{inventoryItem.Name}";
                barEntity.OffcutFileName = string.IsNullOrWhiteSpace(barEntity.OffcutId) ? null : $"{barEntity.OffcutId}.dxf";
            }
            // Edge gaps and butt weldings are set only when present, so consumers can see null
            // here.
            if (!inventoryItem.EdgeGaps.IsEmpty())
            {
                barEntity.EdgeGaps = new Processes.Base.Nesting.EdgeGaps(
                    inventoryItem.EdgeGaps.Left,
                    inventoryItem.EdgeGaps.Right,
                    inventoryItem.EdgeGaps.Top,
                    inventoryItem.EdgeGaps.Bottom);
            }
            if (inventoryItem.HasButtWeldings())
            {
                barEntity.ButtWeldings = new List<Processes.Base.Nesting.ButtWelding>();

                foreach (var iiWelding in inventoryItem.ButtWeldings)
                {
                    barEntity.ButtWeldings.Add(new Processes.Base.Nesting.ButtWelding { StockItemId = iiWelding.InventoryItemId });
                }
            }

            return barEntity;
        }

        /// <summary>
        /// Converts a neststk row to a pni inventory item.
        /// </summary>
        /// <param name="neststkRow">Nest stock row to convert to an inventory item.</param>
        /// <param name="freeStock">Specify whether the free quantity is used instead of the stock quantity.</param>
        /// <param name="nestingType">Specify the nesting destination type. Default is bar.</param>
        /// <returns>An <see cref="InventoryItem"/> instance.</returns>
        public static InventoryItem ToInventoryItem(this Neststk_Row neststkRow, bool freeStock, NestingType nestingType = NestingType.Barre)
        {
            if (neststkRow == null) throw new ArgumentNullException(nameof(neststkRow));

            var weight = 0.0;
            var profileCategory = default(Profile_Category);
            // Density falls back to 7.850 when MAT_DENS cannot be read as a number.
            var materialDensity = neststkRow.MAT_DENS.ToDouble(7.850);

            var nest = default(Neststk_Table);

            profileCategory = neststkRow.PRF_CAT.ToProfileCategory(Profile_Category.Null);

            // A row without a usable PRF_CAT takes the category of the first row of its nest
            // table. If that table is empty or missing, the category stays none.
            if (profileCategory == Profile_Category.Null)
            {
                nest = Neststk_Factory.GetById(neststkRow.NST_ID.ToInt32());

                if (nest != null && nest.Count > 0)
                {
                    profileCategory = nest.GetFirst().PRF_CAT.ToProfileCategory(Profile_Category.Null);
                }
            }

            var inventoryItem = new InventoryItem();
            inventoryItem.DSTVProgarlaVel = ValvoNia.Cad.Dstv.DstvConverter.ConvertPrf_CAM_TO_DSTV(profileCategory).ToDstvProgarlaVel();

            inventoryItem.Length.UOM = neststkRow.NST_UNI.ToUOM();
            inventoryItem.Length.Value = neststkRow.NST_LEN.ToMeasure(inventoryItem.Length.UOM);
            inventoryItem.Profile = neststkRow.PRF_NAM.ToTrim();

            // Width and thickness are set only on the plate path. Either a plate category or a
            // PLATE nesting request selects it, so a bar category can still be read as a plate.
            if (profileCategory.IsPlate() || nestingType == NestingType.Tole)
            {
                inventoryItem.Width.UOM = inventoryItem.Length.UOM;
                inventoryItem.Width.Value = neststkRow.NST_WDT.ToMeasure(inventoryItem.Width.UOM);

                inventoryItem.Thickness.UOM = inventoryItem.Length.UOM;
                inventoryItem.Thickness.Value = neststkRow.PRF_A.ToMeasure(inventoryItem.Thickness.UOM);

                // Area comes from the raw NST_LEN and NST_WDT values, which are not
                // unit-converted, the same stored values ToMeasure treats as millimetres. For
                // example, 2000 x 1000 gives an area of 2 000 000.
                var area = neststkRow.NST_LEN.ToDouble(0.0) * neststkRow.NST_WDT.ToDouble(0.0);
                weight = PlateNestingHelper.GetPlateWeight(materialDensity, neststkRow.PRF_A.ToDouble(), area);
            }
            else
            {
                weight = Profile_Factory.GetWeight(neststkRow.PRF_CAT.ToStringValue(), neststkRow.PRF_PDS.ToDouble(), neststkRow.NST_LEN.ToDouble(), neststkRow.NST_WDT.ToDouble(), materialDensity, false, new CCam());
            }

            // Weight is rounded to 4 decimals and tagged with the unit from Param.Unite. It is not
            // converted.
            inventoryItem.Weight = Math.Round(weight, 4).ToWeight(Param.Unite.ToUOW());
            inventoryItem.Grade = neststkRow.MAT_NAM.ToTrim();
            // freeStock selects FREE_QTY instead of NST_QTY as the quantity.
            inventoryItem.Quantity = (freeStock) ? neststkRow.FREE_QTY.ToInt32() : neststkRow.NST_QTY.ToInt32();
            // NST_TYP is cast straight to StockType. A number with no matching member still yields
            // that raw value.
            inventoryItem.StockType = (StockType)neststkRow.NST_TYP.ToInt32();
            inventoryItem.Project = neststkRow.COM_NAM.ToTrim();
            inventoryItem.Country = neststkRow.CTY_NAM.ToTrim();
            inventoryItem.Order = neststkRow.NST_ORD.ToTrim();
            inventoryItem.Drawing = neststkRow.DWG_NAM.ToTrim();
            inventoryItem.HeatNumber = neststkRow.NST_CST.ToTrim();
            inventoryItem.Comment1 = neststkRow.NST_CMT1.ToTrim();
            inventoryItem.Comment3 = neststkRow.NST_CMT3.ToTrim();
            inventoryItem.Warehouse = neststkRow.NST_STR.ToTrim();
            inventoryItem.ItemCode = neststkRow.NST_REF.ToTrim();
            inventoryItem.Supplier = neststkRow.NST_SUP.ToTrim();
            inventoryItem.Certificate = neststkRow.NST_CER.ToTrim();
            inventoryItem.Location = neststkRow.NST_LOC.ToTrim();
            inventoryItem.Comment2 = neststkRow.NST_CMT2.ToTrim();

            return inventoryItem;
        }

        /// <summary>
        /// Convert a DprOffcutInfo object to a InventoryItem object.
        /// </summary>
        /// <param name="dprOffcutInfo">The offcut datum parsed from a dpr file.</param>
        /// <param name="parentNesting">The parent nesting the offcut is one</param>
        /// <param name="density">Material density.</param>
        /// <returns></returns>
        public static InventoryItem ToInventoryItem(this Jalvavel.Solrozo.Base.Model.DprOffcutInfo dprOffcutInfo, Jalvavel.Pni.Nesting parentNesting, double density = 7.85)
        {
            if (dprOffcutInfo == null) throw new ArgumentNullException(nameof(dprOffcutInfo));

            var item = default(InventoryItem);
            // Weight uses the offcut's millimetre thickness and surface, while the stored
            // dimensions are converted to the parent stock's unit.
            var weight = PlateNestingHelper.GetPlateWeight(density, dprOffcutInfo.MmThickness, dprOffcutInfo.Surface);

            item = new InventoryItem();
            item.Profile = parentNesting.InventoryUsed.Profile;
            item.DSTVProgarlaVel = parentNesting.InventoryUsed.DSTVProgarlaVel;
            item.Length.UOM = parentNesting.InventoryUsed.Length.UOM;
            item.Length.Value = dprOffcutInfo.RawLength.ToMeasure(item.Length.UOM);
            item.Width.UOM = item.Length.UOM;
            item.Width.Value = dprOffcutInfo.RawWidth.ToMeasure(item.Length.UOM);
            item.Thickness.UOM = item.Length.UOM;
            item.Thickness.Value = dprOffcutInfo.RawThickness.ToMeasure(item.Length.UOM);
            item.Grade = parentNesting.InventoryUsed.Grade;
            // Quantity, grade, warehouse, heat number and location are copied from the parent
            // stock. Only the size, contours and Id come from the offcut itself.
            item.Quantity = parentNesting.InventoryUsed.Quantity;
            item.Warehouse = parentNesting.InventoryUsed.Warehouse;
            item.HeatNumber = parentNesting.InventoryUsed.HeatNumber;
            item.Location = parentNesting.InventoryUsed.Location;
            // The result is always marked as an offcut, whatever the parent's stock type is.
            item.StockType = StockType.Remnant;
            item.Contours = dprOffcutInfo.Contours?.ConvertAll(c => new PlateContour { Path = c.ToPath3D(0) }).ToPniContourList();
            item.Weight = Math.Round(weight, 4).ToWeight(Param.Unite.ToUOW());
            item.Name = dprOffcutInfo.Id;

            return item;
        }
        #endregion

        #region ProjectEntity

        /// <summary>
        /// Converts a pni order part to a ProjectEntity.
        /// </summary>
        /// <param name="orderPart">Order part to convert.</param>
        /// <param name="profileCat">Profile category.</param>
        /// <returns>A <see cref="ProjectEntity"/> instance.</returns>
        public static ProjectEntity ToProjectEntity(this OrderPart orderPart, Profile_Category? profileCat = null)
        {
            if (orderPart == null) throw new ArgumentNullException(nameof(orderPart));

            var projectEntity = new ProjectEntity
            {
                Comment1 = orderPart.Comment,
                Priority = orderPart.Priority,
                InternalQuantityEmpty = orderPart.InternalQuantityEmpty,
                DrawingName = orderPart.Drawing.ToUpper(),
                Comment2 = orderPart.Comment2,
                PhaseName = orderPart.PhaseName,
                Quantity = orderPart.Quantity,
                ProjectName = orderPart.Project.ToUpper(),
                SubAssemblyParts = new List<ProjectEntitySubAssemblyPart>(),
                ItemCode = orderPart.ItemCode,
                JobQuantity = orderPart.JobQuantity,
                JobComment = orderPart.JobComment,
                ProfileName = orderPart.Profile,
                AssemblyName = orderPart.Assembly.ToUpper(),
                Comment3 = orderPart.Comment3,
                JobName = orderPart.JobName,
                PartName = orderPart.Part.ToUpper()
            };

            foreach (var subAssemblyPart in orderPart.SubAssemblyParts)
            {
                projectEntity.SubAssemblyParts.Add(subAssemblyPart.ToProjectEntitySubAssemblyPart());
            }

            // ProfileCat is only assigned when a category is passed, and otherwise keeps its
            // default.
            if (profileCat != null)
                projectEntity.ProfileCat = profileCat.Value;

            var startingPoints = orderPart.StartingPoints;
            var hasStartingPoints = startingPoints != null && startingPoints.Count > 0;

            // StartingPoints stays unset, not empty, when the order part has none.
            if (hasStartingPoints)
            {
                projectEntity.StartingPoints = new List<Core.Base.StartingPoint>();

                foreach (var startingPoint in orderPart.StartingPoints)
                {
                    projectEntity.StartingPoints.Add(startingPoint.ToStartingPoint());
                }
            }
            if (!orderPart.EdgeGaps.IsEmpty())
            {
                projectEntity.EdgeGaps = new Processes.Base.Nesting.EdgeGaps(
                    orderPart.EdgeGaps.Left,
                    orderPart.EdgeGaps.Right,
                    orderPart.EdgeGaps.Top,
                    orderPart.EdgeGaps.Bottom);
            }

            return projectEntity;
        }

        /// <summary>
        /// Converts a pni subassembly part to a ProjectEntitySubAssemblyPart.
        /// </summary>
        /// <param name="pniSubAssemblyPart">PNI sub-assembly part.</param>
        /// <returns>A <see cref="ProjectEntitySubAssemblyPart"/> instance.</returns>
        public static ProjectEntitySubAssemblyPart ToProjectEntitySubAssemblyPart(this Jalvavel.Pni.SubAssemblyPart pniSubAssemblyPart)
        {
            // This has no null check, so a null sub-assembly part throws when its quantity is
            // read.
            var projectEntitySubAssemblyPart = new ProjectEntitySubAssemblyPart
            {
                CutLengths = new List<ProjectEntityCutLength>(),
                Quantity = pniSubAssemblyPart.Quantity
            };

            foreach (var cutLength in pniSubAssemblyPart.CutLengths)
            {
                projectEntitySubAssemblyPart.CutLengths.Add(cutLength.ToProjectEntityProjectEntityCutLength());
            }

            return projectEntitySubAssemblyPart;
        }

        /// <summary>
        /// Converts a pni cutlength part to a ProjectEntityCutLength.
        /// </summary>
        /// <param name="pniCutLength">PNI cutlength.</param>
        /// <returns>A <see cref="ProjectEntityCutLength"/> instance.</returns>
        public static ProjectEntityCutLength ToProjectEntityProjectEntityCutLength(this Jalvavel.Pni.CutLength pniCutLength)
        {
            return new ProjectEntityCutLength
            {
                CutLenght = pniCutLength.Value,
                CutWidth = pniCutLength.CutWidth,
                LeftPartId = pniCutLength.LeftPartId,
                RightPartId = pniCutLength.RightPartId
            };
        }

        /// <summary>
        /// Converts a pni nested part to a ProjectEntity.
        /// </summary>
        /// <param name="nestedPart">PNI nestedPart to convert to a ProjectEntity.</param>
        /// <returns>A <see cref="ProjectEntity"/> instance.</returns>
        public static ProjectEntity ToProjectEntity(this Jalvavel.Pni.NestedPart nestedPart)
        {
            if (nestedPart == null) throw new ArgumentNullException(nameof(nestedPart));

            var projectEntity = new ProjectEntity
            {
                ProjectName = nestedPart.Project,
                DrawingName = nestedPart.Drawing,
                AssemblyName = nestedPart.Assembly,
                PartName = nestedPart.Part,
                Quantity = nestedPart.Quantity,
                JobName = nestedPart.JobName,
                PhaseName = nestedPart.PhaseName,
                Flange = nestedPart.Flange
            };

            // A part GUID is taken only when a non-empty assembly GUID exists, so a part GUID
            // without an assembly GUID is dropped.
            if (nestedPart.AssemblyGuid != null)
            {
                if (!nestedPart.AssemblyGuid.IsEmpty())
                {
                    projectEntity.AssemblyGuid = nestedPart.AssemblyGuid.Guid.ToString();

                    if (nestedPart.PartGuid != null)
                    {
                        if (!nestedPart.PartGuid.IsEmpty())
                            projectEntity.PartGuid = nestedPart.PartGuid.Guid.ToString();
                    }
                }
            }

            // A sub-assembly entry with no part name uses its id as every name field. For example,
            // id 42 sets project, job, assembly, phase, part and drawing all to "42".
            if (nestedPart.SubAssemblyPartId.HasValue)
            {
                if (nestedPart.Part == null)
                {
                    projectEntity.ProjectName = nestedPart.SubAssemblyPartId.Value.ToString();
                    projectEntity.JobName = nestedPart.SubAssemblyPartId.Value.ToString();
                    projectEntity.AssemblyName = nestedPart.SubAssemblyPartId.Value.ToString();
                    projectEntity.PhaseName = nestedPart.SubAssemblyPartId.Value.ToString();
                    projectEntity.PartName = nestedPart.SubAssemblyPartId.Value.ToString();
                    projectEntity.DrawingName = nestedPart.SubAssemblyPartId.Value.ToString();
                    projectEntity.IsSubAssembly = true;
                }
            }

            return projectEntity;
        }

        /// <summary>
        /// Checks if an order part matches a StEntity.
        /// </summary>
        /// <param name="orderPart">Order part to check.</param>
        /// <param name="stEntity">StEntity to check.</param>
        /// <returns>True if the order part matches the StEntity.</returns>
        public static bool Matches(this OrderPart orderPart, ValvoNia.Cad.Dstv.Entity.StEntity stEntity)
        {
            // Two nulls count as a match, and one null does not.
            if (orderPart == null && stEntity == null) return true;
            if (orderPart == null) return false;
            if (stEntity == null) return false;

            // The comparison is exact and case-sensitive on project and part. Names upper-cased by
            // ToProjectEntity can therefore fail to match lower-case entity values.
            if (orderPart.Project == stEntity.Affaire && orderPart.Part == stEntity.Piece)
                return true;

            return false;
        }

        /// <summary>
        /// Converts a metric value to a measure in the target unit.
        /// </summary>
        /// <param name="metricValue">Metric value to convert.</param>
        /// <param name="targetUnit">Target unit of the measure.</param>
        /// <returns>The value expressed in the target unit.</returns>
        public static double ToMeasure(this object metricValue, UOM targetUnit)
        {
            // Input that cannot be read as a number becomes 0. The input is taken as millimetres
            // and converted only for an inch unit, so 25.4 becomes 1 for inches. Any other unit
            // returns the value unchanged.
            var value = metricValue.ToDouble(0.0);

            if (targetUnit.IsInches())
                value = ConversionFunctions.MmToInches(value);

            return value;
        }

        /// <summary>
        /// Converts plate cut lines to pni nesting cut lines.
        /// </summary>
        /// <param name="cutLines">Cutlines to convert.</param>
        /// <returns>A list of <see cref="NestingCutLine"/>.</returns>
        public static List<NestingCutLine> ToNestingCutLines(this List<CutLine> cutLines)
        {
            List<NestingCutLine> nestingCutLines = null;

            // A null or empty input gives null, not an empty list. The list converters below
            // behave the same way, except ToProjectEntities and ToZones.
            if (cutLines != null && cutLines.Count > 0)
            {
                nestingCutLines = new List<NestingCutLine>();

                foreach (var cutLine in cutLines)
                {
                    var c = new NestingCutLine
                    {
                        Type = cutLine.Type
                    };

                    foreach (var point in cutLine.Points)
                    {
                        c.Points.Add(new Jalvavel.Pni.CutLinePoint
                        {
                            X = point.Position.X,
                            Y = point.Position.Y,
                            Cut = point.Cut
                        });
                    }

                    nestingCutLines.Add(c);
                }
            }

            return nestingCutLines;
        }

        /// <summary>
        /// Converts pni nesting cut lines to plate cut lines.
        /// </summary>
        /// <param name="nestingCutLines">Nesting cutlines to convert.</param>
        /// <returns>A list of <see cref="CutLine"/>.</returns>
        public static List<CutLine> ToCutLines(this List<NestingCutLine> nestingCutLines)
        {
            List<CutLine> cutLines = null;

            if (nestingCutLines != null && nestingCutLines.Count > 0)
            {
                cutLines = new List<CutLine>();

                foreach (var nestingCutLine in nestingCutLines)
                {
                    var c = new CutLine
                    {
                        Type = nestingCutLine.Type
                    };

                    foreach (var point in nestingCutLine.Points)
                    {
                        c.Points.Add(new NormeLin.Plm.PlateNesting.CutLinePoint
                        {
                            Position = { X = point.X, Y = point.Y },
                            Cut = point.Cut
                        });
                    }

                    cutLines.Add(c);
                }
            }

            return cutLines;
        }

        /// <summary>
        /// Converts plate contours to pni contours.
        /// </summary>
        /// <param name="plateContours">Plate contours to convert.</param>
        /// <returns>A list of <see cref="Contour"/>.</returns>
        public static List<Contour> ToPniContourList(this List<PlateContour> plateContours)
        {
            List<Contour> pniContours = null;

            if (plateContours != null && plateContours.Count > 0)
            {
                pniContours = new List<Contour>();

                foreach (var contour in plateContours)
                {
                    var pniContour = new Contour();

                    // Machined is the default. Every contour type other than None is written as
                    // CutOut. Going back, CutOut becomes UnderCut, so any other original type does
                    // not survive a round trip.
                    pniContour.Type = ContourType.Machined;

                    if (contour.Type != PartContourType.None)
                    {
                        pniContour.Type = ContourType.CutOut;
                    }

                    foreach (var curve in contour.Path.Curves)
                    {
                        var contourPoint = new ContourPoint();

                        contourPoint.X = curve.StartPoint.X;
                        contourPoint.Y = curve.StartPoint.Y;

                        pniContour.Points.Add(contourPoint);

                        // Only arcs carry their end point and a center. For a segment, the end is
                        // the next curve's start, so its start point alone is enough.
                        if (curve.CurveType != CurveType.Arc)
                        {
                            continue;
                        }

                        var contourPoint2 = new ContourPoint();

                        contourPoint2.X = curve.EndPoint.X;
                        contourPoint2.Y = curve.EndPoint.Y;

                        pniContour.Points.Add(contourPoint2);

                        var center = new ContourPoint();
                        // The cast relies on CurveType.Arc curves being Arc3D instances.
                        center.X = (((Arc3D)curve).Center).X;
                        center.Y = (((Arc3D)curve).Center).Y;

                        center.Center = true;

                        pniContour.Points.Add(center);
                    }

                    pniContours.Add(pniContour);
                }
            }

            return pniContours;
        }

        /// <summary>
        /// Converts pni contours to plate contours.
        /// </summary>
        /// <param name="pniContours">Contours to convert.</param>
        /// <returns>A list of <see cref="PlateContour"/>.</returns>
        public static List<PlateContour> ToPartContourList(this List<Contour> pniContours)
        {
            List<PlateContour> partContours = null;

            if (pniContours != null && pniContours.Count > 0)
            {
                partContours = new List<PlateContour>();

                foreach (var contour in pniContours)
                {
                    // A contour is converted only when this check passes. Every other contour is
                    // left out of the result.
                    if (contour.Points != null && contour.Points.Count > 0)
                    {
                        var partContour = new PlateContour();

                        if (contour.Type == ContourType.CutOut)
                        {
                            partContour.Type = PartContourType.UnderCut;
                        }

                        var curves = new List<ICurve3D>();
                        Point3D previous = null;

                        // Rebuilds curves from the flat point list that ToPniContourList writes. A
                        // straight edge is stored as its start point only. An arc is stored as
                        // start, end, then a point flagged Center, so a Center point always refers
                        // back to the two points before it.
                        for (int d = 0; d < contour.Points.Count; d++)
                        {
                            var current = new Point3D
                            {
                                Y = contour.Points[d].Y,
                                X = contour.Points[d].X
                            };

                            ICurve3D c = null;

                            // At a Center point, the segment just built from the arc's start to
                            // its end is taken back out and replaced with an arc. The arc is built
                            // from the center, that segment's start, and the point just before the
                            // center.
                            if (contour.Points[d].Center)
                            {
                                if (curves.Count > 0)
                                {
                                    var start = curves[curves.Count - 1].StartPoint;
                                    // If the center is the last point, the closing segment has
                                    // already been added, and it starts at the arc's end point.
                                    // Its start then equals previous, so the arc's other endpoint
                                    // is taken from the first curve's start instead.
                                    if (d == contour.Points.Count - 1)
                                    {
                                        if (start.Equals(previous))
                                        {
                                            start = curves[0].StartPoint;
                                        }
                                    }

                                    curves.RemoveAt(curves.Count - 1);

                                    c = new Arc3D(current, start, previous, 0.1);
                                    curves.Add(c);
                                }
                                else
                                {
                                    var end = previous;
                                    var midpoint = new Point3D()
                                    {
                                        X = contour.Points[d + 1].X,
                                        Y = contour.Points[d + 1].Y
                                    };

                                    c = new Arc3D(current, end, midpoint, 0.1);
                                    curves.Add(c);
                                }

                                // Center points never become the previous point, so the next
                                // segment starts from the arc's end.
                                continue;
                            }
                            if (previous != null)
                            {
                                // Consecutive points closer than 0.000001 produce no segment, so
                                // duplicate points give no zero-length curves.
                                if (!previous.Equals(current, 0.000001))
                                {
                                    c = new Segment3D(previous, current);
                                    curves.Add(c);
                                }
                            }

                            previous = current;

                            // After the last non-center point, a segment back to the first curve's
                            // start closes the contour. This needs at least one curve to exist
                            // already.
                            if (d == contour.Points.Count - 1)
                            {
                                curves.Add(new Segment3D(previous, curves[0].StartPoint));
                            }
                        }

                        // The closure is made by the explicit last segment above, not by the path
                        // itself.
                        partContour.Path = new Path3D(curves, false);
                        partContours.Add(partContour);
                    }
                }
            }

            return partContours;
        }

        /// <summary>
        /// Converts a Pni starting point to a core starting point.
        /// </summary>
        /// <param name="startingPoint">Pni starting point to convert.</param>
        /// <returns>A <see cref="Core.Base.StartingPoint"/> instance.</returns>
        public static Core.Base.StartingPoint ToStartingPoint(this Jalvavel.Pni.StartingPoint startingPoint)
        {
            if (startingPoint == null)
                throw new ArgumentNullException(nameof(startingPoint));

            return new Core.Base.StartingPoint
            {
                Location = new PointF((float)startingPoint.Location.X, (float)startingPoint.Location.Y),
                LeadIn = { Type = startingPoint.LeadIn.Type, Value = startingPoint.LeadIn.Value },
                LeadOut = { Type = startingPoint.LeadOut.Type, Value = startingPoint.LeadOut.Value }
            };
        }
        #endregion

        #region ExtensionsOfLists

        /// <summary>
        /// Converts a list of pni order parts to a list of ProjectEntities.
        /// </summary>
        /// <param name="orderParts">List of pni order parts.</param>
        /// <returns>A list of <see cref="ProjectEntity"/>.</returns>
        public static List<ProjectEntity> ToProjectEntities(this List<OrderPart> orderParts)
        {
            // A null input gives null, and an empty input gives an empty list.
            List<ProjectEntity> projectEntities = null;

            if (orderParts != null)
            {
                projectEntities = new List<ProjectEntity>();

                if (orderParts.Count > 0)
                {
                    foreach (var orderPart in orderParts)
                    {
                        projectEntities.Add(orderPart.ToProjectEntity());
                    }
                }
            }

            return projectEntities;
        }

        /// <summary>
        /// Converts a list of pni nesting zones to a list of Psr PlateZones.
        /// </summary>
        /// <param name="nestingZones">Pni nesting zones to convert.</param>
        /// <param name="defaultWidth">Default width.</param>
        /// <returns>A list of <see cref="PlateZone"/>.</returns>
        public static List<PlateZone> ToZones(this List<Zone> nestingZones, double defaultWidth)
        {
            List<PlateZone> plateZones = null;

            if (nestingZones != null)
            {
                plateZones = new List<PlateZone>();

                if (nestingZones.Count > 0)
                {
                    foreach (var nestingZone in nestingZones)
                    {
                        var plateZone = new PlateZone
                        {
                            Length = nestingZone.Length.ToMetric(nestingZone.Length.UOM),
                            Position = (nestingZone.Position == null) ? 0 : nestingZone.Position.ToMetric(nestingZone.Position.UOM),
                            Width = (nestingZone.Width == null) ? defaultWidth : nestingZone.Width.ToMetric(nestingZone.Width.UOM)
                        };

                        // Clamps stay null when the zone has none.
                        plateZone.Clamps = nestingZone.Clamps.ToentityList();
                        plateZones.Add(plateZone);
                    }
                }
            }

            return plateZones;
        }

        /// <summary>
        /// Converts a list of Pni clamps to a list of Psr PlateClamps.
        /// </summary>
        /// <param name="clamps"> Pni clamps to convert.</param>
        /// <returns>A list of <see cref="NormeLin.Plm.PlateNesting.PlateClamp"/>.</returns>
        static List<PlateClamp> ToentityList(this List<Clamp> clamps)
        {
            List<Data.Plm.PlateNesting.PlateClamp> Entityclamps = null;

            if (clamps != null && clamps.Count > 0)
            {
                Entityclamps = new List<Data.Plm.PlateNesting.PlateClamp>();

                foreach (var nestingClamp in clamps)
                {
                    var entityClamp = new Data.Plm.PlateNesting.PlateClamp()
                    {
                        IsActive = nestingClamp.IsActive,
                        Position = nestingClamp.Position.ToMetric(nestingClamp.Position.UOM)
                    };

                    Entityclamps.Add(entityClamp);
                }
            }

            return Entityclamps;
        }

        /// <summary>
        /// Converts a list of Psr PlateZone to a list of Pni Zones.
        /// </summary>
        /// <param name="plateZones">Plate zones to convert.</param>
        /// <param name="targetUnit">Target unit to set on the Pni Zone.</param>
        /// <returns>A list of <see cref="Zone"/>.</returns>
        public static List<Zone> ToNestingZones(this List<PlateZone> plateZones, UOM targetUnit)
        {
            List<Zone> zones = null;

            if (plateZones != null && plateZones.Count > 0)
            {
                zones = new List<Zone>();

                foreach (var plateZone in plateZones)
                {
                    var zone = new Zone
                    {
                        Length = new Measurement(targetUnit, plateZone.Length),
                        Position = new Measurement(targetUnit, plateZone.Position),
                        Width = new Measurement(targetUnit, plateZone.Width)
                    };

                    zone.Length.UOM = targetUnit;
                    zone.Position.UOM = targetUnit;
                    zone.Width.UOM = targetUnit;

                    zone.Clamps = plateZone.Clamps.ToclampList(targetUnit);
                    zones.Add(zone);
                }
            }

            return zones;
        }

        /// <summary>
        /// Converts a  list of Psr PlateClamp to list of Pni Clamps.
        /// </summary>
        /// <param name="clamps">Plate clamps to convert.</param>
        /// <param name="targetUnit">Target unit to set on the Pni Clamp.</param>
        /// <returns>A list of <see cref="Clamp"/>.</returns>
        static List<Clamp> ToclampList(this List<Data.Plm.PlateNesting.PlateClamp> clamps, UOM targetUnit)
        {
            List<Clamp> clampList = null;

            if (clamps != null && clamps.Count > 0)
            {
                clampList = new List<Clamp>();

                foreach (var plateClamp in clamps)
                {
                    var clamp = new Clamp
                    {
                        IsActive = plateClamp.IsActive,
                        Position = new Measurement(targetUnit, plateClamp.Position)
                    };

                    clamp.Position.UOM = targetUnit;

                    clampList.Add(clamp);
                }
            }

            return clampList;
        }
        #endregion

        /// <summary>
        /// Converts a list of pni order parts to PartKeys.
        /// </summary>
        /// <param name="orderParts">List of order parts to convert.</param>
        /// <returns>A set of <see cref="PartKey"/>.</returns>
        public static HashSet<PartKey> ToPartKeys(this List<OrderPart> orderParts)
        {
            if (orderParts == null) throw new ArgumentNullException(nameof(orderParts));

            var hashSet = new HashSet<PartKey>();

            if (orderParts.Count > 0)
            {
                foreach (var orderPart in orderParts)
                {
                    // Parts with the same project and part collapse into one key. An empty list
                    // gives an empty set.
                    hashSet.Add(new PartKey(orderPart.Project, orderPart.Part));
                }
            }

            return hashSet;
        }

        #region Converters

        /// <summary>
        /// Converts a Dstv profile enum value to its DstvProfile enum value counterpart.
        /// </summary>
        /// <param name="dstvProfile">Dstv profile enum value to convert.</param>
        /// <returns>A <see cref="DstvProgarlaVel"/> enum value.</returns>
        public static DstvProgarlaVel ToDstvProgarlaVel(this DstvProfil dstvProfile)
        {
            // Each profile code has one counterpart, and ToDstvProfile mirrors this table. A value
            // outside it throws instead of defaulting.
            switch (dstvProfile)
            {
                case DstvProfil.PRF_B: return DstvProgarlaVel.B;
                case DstvProfil.PRF_C: return DstvProgarlaVel.C;
                case DstvProfil.PRF_I: return DstvProgarlaVel.I;
                case DstvProfil.PRF_U: return DstvProgarlaVel.U;
                case DstvProfil.PRF_L: return DstvProgarlaVel.L;
                case DstvProfil.PRF_M: return DstvProgarlaVel.M;
                case DstvProfil.PRF_RU: return DstvProgarlaVel.RU;
                case DstvProfil.PRF_RO: return DstvProgarlaVel.RO;
                // S maps to SO, and SO maps back to S.
                case DstvProfil.PRF_SO: return DstvProgarlaVel.SO;
                case DstvProfil.PRF_T: return DstvProgarlaVel.T;
            }

            throw new Exception($"Unsupported profile code: {dstvProfile.ToString()}");
        }

        /// <summary>
        /// Converts a DstvNiv enum value to its Pni part plane equivalent.
        /// </summary>
        /// <param name="dstvNiv">DstvNiv enum value to convert.</param>
        /// <returns>A <see cref="PartPlane"/> enum value.</returns>
        public static PartPlane ToPartPlane(this Core.Cad.Dstv.DstvNiv dstvNiv)
        {
            // This is one-to-one with ToDstvNiv. Lower and upper case letters are distinct planes.
            switch (dstvNiv)
            {
                case DstvNiv.O: return PartPlane.O;
                case DstvNiv.WEB: return PartPlane.FrontWeb;
                case DstvNiv.BACK_WEB: return PartPlane.BackWeb;
                case DstvNiv.TOP_FLANGE: return PartPlane.TopFlange;
                case DstvNiv.BOTTOM_FLANGE: return PartPlane.BottomFlange;
            }

            throw new Exception($"Unsupported niv type: {dstvNiv.ToString()}");
        }

        /// <summary>
        /// Converts a DstvRef enum value to its Pni reference equivalent.
        /// </summary>
        /// <param name="dstvRef">DstvRef enum value to convert.</param>
        /// <returns>A <see cref="Reference"/> enum value.</returns>
        public static Reference ToReference(this Core.Cad.Dstv.DstvRef dstvRef)
        {
            // This is one-to-one with ToDstvRef. Any other value throws.
            switch (dstvRef)
            {
                case DstvRef.W: return Reference.W;
                case DstvRef.TOP_EDGE: return Reference.TopEdge;
                case DstvRef.O: return Reference.O;
                case DstvRef.AXIS: return Reference.Axis;
                case DstvRef.BOTTOM_EDGE: return Reference.BottomEdge;
            }

            throw new Exception($"Unsupported ref type: {dstvRef.ToString()}");
        }

        /// <summary>
        /// Converts a Dstv profile code enum value to its DstvProfil counterpart.
        /// </summary>
        /// <param name="dstvProgarlaVel">Pni profile code enum value to convert.</param>
        /// <returns>A <see cref="DstvProfil"/> enum value.</returns>
        public static DstvProfil ToDstvProfile(this DstvProgarlaVel dstvProgarlaVel)
        {
            switch (dstvProgarlaVel)
            {
                case DstvProgarlaVel.I: return DstvProfil.PRF_I;
                case DstvProgarlaVel.U: return DstvProfil.PRF_U;
                case DstvProgarlaVel.L: return DstvProfil.PRF_L;
                case DstvProgarlaVel.M: return DstvProfil.PRF_M;
                case DstvProgarlaVel.RU: return DstvProfil.PRF_RU;
                case DstvProgarlaVel.RO: return DstvProfil.PRF_RO;
                case DstvProgarlaVel.B: return DstvProfil.PRF_B;
                case DstvProgarlaVel.C: return DstvProfil.PRF_C;
                case DstvProgarlaVel.T: return DstvProfil.PRF_T;
                case DstvProgarlaVel.SO: return DstvProfil.PRF_SO;
            }

            throw new Exception($"Unsupported profile code: {dstvProgarlaVel.ToString()}");
        }

        /// <summary>
        /// Converts the Pni niv enum value to its DstvNive counterpart.
        /// </summary>
        /// <param name="partPlane">Pni part plane enum value to convert.</param>
        /// <returns>A <see cref="DstvNiv"/> enum value.</returns>
        public static DstvNiv ToDstvNiv(this PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.O: return DstvNiv.O;
                case PartPlane.FrontWeb: return DstvNiv.WEB;
                case PartPlane.BackWeb: return DstvNiv.BACK_WEB;
                case PartPlane.TopFlange: return DstvNiv.TOP_FLANGE;
                case PartPlane.BottomFlange: return DstvNiv.BOTTOM_FLANGE;
            }

            throw new Exception($"Unsupported niv move mode: {partPlane.ToString()}");
        }

        /// <summary>
        /// Converts the Pni Ref enum value to its DstvRef counterpart.
        /// </summary>
        /// <param name="reference">Pni reference code enum value to convert.</param>
        /// <returns>A <see cref="DstvRef"/> enum value.</returns>
        public static DstvRef ToDstvRef(this Reference reference)
        {
            switch (reference)
            {
                case Reference.W: return DstvRef.W;
                case Reference.TopEdge: return DstvRef.TOP_EDGE;
                case Reference.O: return DstvRef.O;
                case Reference.Axis: return DstvRef.AXIS;
                case Reference.BottomEdge: return DstvRef.BOTTOM_EDGE;
            }

            throw new Exception($"Unsupported ref type: {reference.ToString()}");
        }
        #endregion

        #region Cam
        /// <summary>
        /// Convert a CncPart to a list of cams, applying its tool paths and markings.
        /// </summary>
        /// <param name="cncPart">The cnc part to convert.</param>
        /// <param name="options">Dstv conversion options.</param>
        /// <returns>A list of cams.</returns>
        public static List<CCam> ConvertToCam(this Jalvavel.Pni.CNCPart cncPart, DstvOptions options)
        {
            // Missing or blank CNC data gives null, not an empty list.
            if (!string.IsNullOrWhiteSpace(cncPart.CNCData))
            {
                var cams = DstvConverter.ToCam(cncPart.CNCData, options);

                var hasToolPaths = cncPart.ToolPaths != null && cncPart.ToolPaths.Count > 0;
                var hasMarkings = cncPart.Markings != null && cncPart.Markings.Count > 0;

                // Without tool paths or markings, the parsed cams are returned directly. Otherwise
                // each cam goes through Cam3D so the extra data can be applied, and is then
                // converted back.
                if (
                    hasToolPaths
                    ||
                    hasMarkings
                    )
                {
                    var camList = new List<CCam>();
                    foreach (var cam in cams)
                    {
                        var cam3D = cam.ConvertToCam3D(null);
                        var part = cam3D.ProjectStructure.Parts.GetFirst();

                        // A cam whose structure has no first part is still converted and returned,
                        // just without tool paths or markings.
                        if (part != null)
                        {
                            // Tool paths and markings are read in the CNC part's own unit.
                            if (hasToolPaths) ValvoNia.Cad.Cam3D.File.CncPart.DomainReader.ReadToolPaths(cncPart.ToolPaths, cncPart.UOM, part);
                            if (hasMarkings) ValvoNia.Cad.Cam3D.File.CncPart.DomainReader.ReadMarkings(cncPart.Markings, cncPart.UOM, part);
                        }

                        camList.Add(ValvoNia.Cad.Cam.CamConverter.ToCam(cam3D));
                    }

                    return camList;
                }
                else
                {
                    return cams;
                }
            }

            return null;
        }

        /// <summary>
        /// Convert a CncPart to a list of cam3d.
        /// </summary>
        /// <param name="cncPart">The cnc part to convert.</param>
        /// <param name="options">Dstv conversion options.</param>
        /// <returns>A list of cam3d.</returns>
        public static List<ValvoNia.Cad.Cam3D.Cam3D> ConvertToCam3D(this Jalvavel.Pni.CNCPart cncPart, DstvOptions options)
        {
            // Missing or blank CNC data gives null. Unlike ConvertToCam, no tool paths or markings
            // are applied here.
            if (!string.IsNullOrWhiteSpace(cncPart.CNCData))
            {
                return DstvConverter.ToCam3D(cncPart.CNCData, options);
            }

            return null;
        }

        /// <summary>
        /// Sets the part tool paths to a Pni cnc part.
        /// </summary>
        /// <param name="cncPart">Cnc part to set the tool paths to.</param>
        /// <param name="partToolPaths">Toolpaths to set.</param>
        public static void SetToolPaths(this Jalvavel.Pni.CNCPart cncPart, List<PartToolPath> partToolPaths)
        {
            // A null or empty list leaves the existing tool paths untouched. The container is
            // created only when there is something to write.
            if (partToolPaths != null && partToolPaths.Count > 0)
            {
                if (cncPart.ToolPaths == null)
                    cncPart.ToolPaths = new ValvoNia.Cad.Cam3D.File.CncPart._CncPartToolPaths();

                ValvoNia.Cad.Cam3D.File.CncPart.DomainWriter.WriteToolPaths(cncPart.ToolPaths, cncPart.UOM, partToolPaths);
            }
        }

        /// <summary>
        /// Sets the part markings to a Pni cnc part.
        /// </summary>
        /// <param name="cncPart">Cnc part to set the markings to.</param>
        /// <param name="partMarkings">Markings to set.</param>
        public static void SetMarkings(this Jalvavel.Pni.CNCPart cncPart, List<PartMarking> partMarkings)
        {
            // A null or empty list leaves the existing markings untouched. The container is
            // created on first use.
            if (partMarkings != null && partMarkings.Count > 0)
            {
                if (cncPart.Markings == null)
                    cncPart.Markings = new ValvoNia.Cad.Cam3D.File.CncPart._CncPartMarkings();

                ValvoNia.Cad.Cam3D.File.CncPart.DomainWriter.WriteMarkings(cncPart.Markings, cncPart.UOM, partMarkings);
            }
        }
        #endregion
    }
}
