/*
 * Maps a requested hole tool onto a row of a tooling table and returns a copy of it that carries
 * the row's diameter. For round, slot and oval holes the rows are scanned in table order. The
 * first row that matches the tool type, the ID, the diameter window and the flange height window
 * supplies its D value. Any other geometry, or a scan with no matching row, keeps the original
 * diameter. The copy repeats the input's type, geometry, planes, length, width, quantity and
 * trusquin.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar,
        ILinearNestingProfile, SOLVEVAN_Cam3DRowItem
    {
        /// <summary>
        /// holeTool and dataTable must be non-null; flangeHeight and persoID are used only to
        /// filter table rows.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Rimuovere il parametro non utilizzato", Justification = "<In sospeso>")]
        private static HoleTool CreateNewHoleToolFromDictionary(HoleTool holeTool, DataTable dataTable, double flangeHeight, int persoID)
        {
            #region Controlli corretti

            int dId;
            double minDiam, maxDiam;

            if (holeTool == null)
                throw new ArgumentNullException("NormeLin.ERP.SyriRio.Drararo.Optimize.ManagerBar.CreateNewHoleToolFromDictionary.holeTool");

            if (dataTable == null)
                throw new ArgumentNullException("NormeLin.ERP.SyriRio.Drararo.Optimize.ManagerBar.CreateNewHoleToolFromDictionary.dataTable");

            #endregion

            // qui siamo sicuri di avere holeTool != null

            double diameterSum = holeTool.Diameter;




            // Only these three geometries look up the table; every other geometry keeps
            // holeTool.Diameter unchanged.
            if (holeTool.Geometry == PartHoleGeometry.Round || 
                holeTool.Geometry == PartHoleGeometry.Slot || 
                holeTool.Geometry == PartHoleGeometry.Oval )
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    if (row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.ToolType].ToEnumType<ToolType>() != holeTool.ToolType)
                        continue;

                    dId = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.ID].ToInt32(-1);

                    // A row whose ID reads as -1 applies to any persoID; any other ID must equal
                    // persoID.
                    if (dId != -1 && dId != persoID)
                        continue;

                    // param di tipo double presente in database
                    double pDeviz = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.DevFlangTolOver].ToDouble(0);

                    // param di tipo double presente in database
                    double pMaxIdea = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.MaxIdoneity].ToDouble(0);

                    // When both limits are negative, both become D. The row then matches only a
                    // diameter exactly equal to D (D = 10 accepts 10 and rejects 10.5), as long as
                    // D is not negative.
                    if (pDeviz < 0 && pMaxIdea < 0)
                    {
                        pDeviz = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.D].ToDouble(0);
                        pMaxIdea = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.D].ToDouble(0);
                    }

                    if (holeTool.Diameter >= pDeviz)
                    {
                        // A negative upper limit means there is no upper bound. For example,
                        // limits of 8 and 12 accept a diameter of 10.
                        if (pMaxIdea < 0 || holeTool.Diameter <= pMaxIdea)
                        {
                            minDiam = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.MinFlangeHeight].ToDouble(0);

                            // A zero flange bound leaves that side unchecked. A failed flange test
                            // moves on to the next row rather than ending the search.
                            if (minDiam != 0 && flangeHeight < minDiam)
                                continue;

                            maxDiam = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.MaxFlangeHeight].ToDouble(0);

                            if (maxDiam != 0 && flangeHeight > maxDiam)
                                continue;

                            diameterSum = row[RefersToDrararo.Const.Nesting.Tools.TableToolsZ.D].ToDouble(0);
                            // The first match wins, so the row order in the table decides between
                            // overlapping rows.
                            break;
                        }
                    }
                }
            }


            HoleTool result = new HoleTool(holeTool.ToolType, holeTool.Geometry, holeTool.PartPlane, diameterSum,
                holeTool.Length, holeTool.Width, holeTool.OppositePlane)
            {
                Quantity = holeTool.Quantity
            };

            // The input's trusquin is added to the copy, so it travels with the new diameter.
            result.AddTrusquin(holeTool.GetTrusquin());

            return result;
        }


    } 
}
