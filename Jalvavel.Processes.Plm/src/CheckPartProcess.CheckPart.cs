/*
 * Checks each solid lying on one plane of a part against the part's tooling solids, and returns
 * the problems it finds as PartCheckingError values. CheckPart first builds, for each tooling
 * type, a list of every tooling clipped to the part, indexed the same way as the input lists. It
 * then runs six flag checks for each plane solid, using the Positive toolings and, in one case,
 * the Negative ones. Each raised flag becomes an error that is thrown, caught on the spot and
 * appended unless the list already contains it. A modeling failure while clipping ends the run at
 * once with one error, while a failure inside one solid's checks only records an error for that
 * solid.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin.Base.EventClass;
using NormeLin.Plm;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Контроль профиля
    /// </summary>
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {


        #region Methods

        /// <summary>
        /// Errors come out in the order the plane solids are visited, and for each solid in flag
        /// order 0 to 5; an empty array means no check was raised. argPlane must be a key of
        /// argPlanes, because that lookup runs outside any try and would throw to the caller.
        /// </summary>
        private static CheckPartProcess.PartCheckingError[] CheckPart(devDept.Eyeshot.Entities.Solid argPart, Dictionary<ValvoNia.Cad.Cam3D.PartPlane, List<devDept.Eyeshot.Entities.Solid>> argPlanes, ValvoNia.Cad.Cam3D.PartPlane argPlane, Dictionary<ValvoNia.Cad.Cam3D.ToolingSolidType, List<devDept.Eyeshot.Entities.Solid>> argToolings, bool argIsTopCoord, bool argIsFacadeFrame)
        {
            List<devDept.Eyeshot.Entities.Solid> planesolids = argPlanes[argPlane];
            List<Jalvavel.Processes.Plm.CheckPartProcess.PartCheckingError> chk = new List<CheckPartProcess.PartCheckingError>();
            // For each tooling type, holds every tooling clipped to the part; the main loop reads
            // it as othertool by the same index it uses in argToolings.
            Dictionary<ValvoNia.Cad.Cam3D.ToolingSolidType, List<devDept.Eyeshot.Entities.Solid>> offsettoolings = new Dictionary<Core.Cad.Cam3D.ToolingSolidType, List<devDept.Eyeshot.Entities.Solid>>();
            foreach (ValvoNia.Cad.Cam3D.ToolingSolidType type in argToolings.Keys)
            {
                // Every key gets a list even when its source is null, so later lookups by the same
                // key do not throw; a null source just leaves the list empty.
                offsettoolings.Add(type, new List<devDept.Eyeshot.Entities.Solid>());
                List<devDept.Eyeshot.Entities.Solid> source = argToolings[type];
                if (source != null)
                {
                    foreach (devDept.Eyeshot.Entities.Solid tooling in source)
                    {
                        devDept.Eyeshot.Entities.Solid chosentool = null;
                        try
                        {
                            // Clips the tooling to the part. Exactly one resulting body is kept;
                            // zero or several pieces fall back to the whole part, so each tooling
                            // still adds one entry.
                            var unioninters = devDept.Eyeshot.Entities.Solid.Intersection(tooling, argPart);
                            if (unioninters != null && unioninters.Length == 1)
                                chosentool = unioninters[0];
                            else///если результат объединения ноль, значит есть касательные поверхности
                                chosentool = argPart;
                        }
                        catch
                        {
                            // An exception here aborts the whole check: chk is still empty at this
                            // point, so the caller gets this single CheckingProfileSolidModeling
                            // error and no per-solid results.
                            var err = new CheckPartProcess.PartCheckingError();
                            err.ErrorType = CheckPartProcess.bz.CheckingProfileSolidModeling;
                            chk.Add(err);
                            return chk.ToArray();
                        }
                        // With a non-null choice, one entry is added per tooling, which keeps
                        // offsettoolings[type][i] paired with argToolings[type][i].
                        if (chosentool != null)
                            offsettoolings[type].Add(chosentool);
                    }
                }
            }

            foreach (var tool in planesolids)
            {
                // Runs before the try, so an exception from it leaves CheckPart instead of being
                // recorded; its ElementData tags every error raised for this solid.
                var tooldata = cc.GetSolidData(tool);
                // Only the Positive toolings drive the checks below; if argToolings has no
                // Positive key, the lookup throws and the catch records ToolingSolidModeling for
                // this solid.
                ValvoNia.Cad.Cam3D.ToolingSolidType tooltype = Core.Cad.Cam3D.ToolingSolidType.Positive;
                try
                {
                    // One flag per check, indexed 0 to 5. 0 is the forbidden tooling set, 1 the
                    // back-web side, 2 no positive tooling tested, 3 no overlap with the clipped
                    // tooling, 4 no merge into it, and 5 the scribing offset not meeting it.
                    bool[] IsError = new bool[6];
                    IsError[0] = false;
                    // Set when the Positive list is null or IsErrorToolingSolidValidationValid
                    // returns true for it. The result depends only on the list, so every plane
                    // solid gets the same answer.
                    if (argToolings[tooltype] == null || IsErrorToolingSolidValidationValid(argToolings[tooltype]))
                        IsError[0] = true;
                    IsError[1] = false;
                    // Example: argPlane Bottom with argIsFacadeFrame false sets the flag whatever
                    // argIsTopCoord is. SecondSideHorizontal sets it only when argIsTopCoord is
                    // false, and planes other than these three never set it.
                    if ((argPlane == Core.Cad.Cam3D.PartPlane.SecondSideHorizontal && !argIsTopCoord) || ((argPlane == Core.Cad.Cam3D.PartPlane.FirstSideHorizontal || argPlane == Core.Cad.Cam3D.PartPlane.Bottom) && !argIsFacadeFrame))
                        IsError[1] = true;
                    // Checks 2 to 5 start raised, so when the Positive list is null or empty and
                    // the loop never runs, all four report for this solid.
                    IsError[2] = true;
                    IsError[3] = true;
                    IsError[4] = true;
                    IsError[5] = true;
                    // Boolean-operation results; slots 2 to 5 follow the flag indexes, and slot 1
                    // is reused as scratch by the Negative-tooling search.
                    devDept.Eyeshot.Entities.Solid[][] interstt = new devDept.Eyeshot.Entities.Solid[6][];
                    // Declared outside the loop, so after it this holds the offset from the last
                    // tooling that overlapped the solid, or null if none did.
                    devDept.Eyeshot.Entities.Solid scribingsolid = null;
                    // Each pass resets flags 2 to 5 before deciding them, so the values left after
                    // the loop come from the last tooling in the list only.
                    for (int indtool = 0; argToolings[tooltype] != null && indtool < argToolings[tooltype].Count; indtool++)
                    {
                        // Both branches below clear flag 2, so with at least one tooling it ends
                        // false; it survives only when the loop body never runs.
                        IsError[2] = true;
                        IsError[3] = false;
                        IsError[4] = false;
                        IsError[5] = false;
                        devDept.Eyeshot.Entities.Solid curtool = argToolings[tooltype][indtool];

                        // Taken by the same index as curtool. If offsettoolings holds fewer
                        // entries, this indexer throws and the solid is reported as
                        // ToolingSolidModeling.
                        devDept.Eyeshot.Entities.Solid othertool = offsettoolings[tooltype][indtool];
                        // The code treats null or empty as no overlap; in that case checks 3 to 5
                        // stay cleared for this pass.
                        interstt[2] = devDept.Eyeshot.Entities.Solid.Intersection(tool, curtool);

                        if (interstt[2] == null || interstt[2].Length == 0)
                            IsError[2] = false;
                        else
                        {
                            // The solid overlaps this tooling, so checks 3 to 5 are raised, and
                            // each is cleared only if its own geometric test passes.
                            IsError[2] = false;
                            IsError[3] = true;
                            IsError[4] = true;
                            IsError[5] = true;
                            // Check 3 passes when the solid also overlaps the tooling as clipped
                            // to the part.
                            interstt[3] = devDept.Eyeshot.Entities.Solid.Intersection(tool, othertool);

                            if (interstt[3] != null && interstt[3].Length != 0)
                                IsError[3] = false;

                            // Check 4 merges the solid into the clipped tooling and then subtracts
                            // that tooling. An empty remainder means the solid lies wholly inside
                            // it. Example: a solid fully within the tooling gives a union equal to
                            // the tooling and an empty difference, which clears the flag. A union
                            // of zero or several pieces leaves the flag raised.
                            interstt[4] = devDept.Eyeshot.Entities.Solid.Union(othertool, tool);
                            if (interstt[4] != null && interstt[4].Length == 1)///группируем, если объединение не равно нулю
                            {
                                interstt[4] = devDept.Eyeshot.Entities.Solid.Difference(interstt[4][0], othertool);///пытаемся убрать присоединенные поверхности
                                if (interstt[4] == null || interstt[4].Length == 0)///если объединение ноль - инструмент полностью сидит на другом инструменте
                                    IsError[4] = false;
                            }

                            // Offset solid built from the plane solid; a null result leaves check
                            // 5 raised, which is later reported as ToolingSolidModeling.
                            scribingsolid = cc.GetOffsetScribingSolid(tool, true);

                            if (scribingsolid != null)
                            {
                                // A null union clears check 5 outright; an empty union or one of
                                // several pieces leaves it raised.
                                interstt[5] = devDept.Eyeshot.Entities.Solid.Union(othertool, scribingsolid);
                                if (interstt[5] == null || interstt[5].Length == 1)
                                {
                                    if (interstt[5] == null)
                                        IsError[5] = false;
                                    else
                                    {
                                        interstt[5] = devDept.Eyeshot.Entities.Solid.Difference(interstt[5][0], othertool);//пытаемся удалить объект othertool из результата объединения scribingsolid и othertool
                                        if (interstt[5] == null || interstt[5].Length == 0)//если результат пуст, значит есть пересечение othertool и scribingsolid, требуемое пересечение получено
                                            IsError[5] = false;
                                        else
                                        {
                                            // Reached when union minus othertool left material.
                                            // This reverses the subtraction, taking the first
                                            // leftover piece away from othertool.
                                            interstt[5] = devDept.Eyeshot.Entities.Solid.Difference(othertool, interstt[5][0]);
                                            if (interstt[5] == null || interstt[5].Length == 0)//если результат пуст, значит есть пересечение othertool и scribingsolid, требуемое пересечение получено
                                                IsError[5] = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Flags are reported in index order, so for one solid the errors appear as
                    // checks 0 through 5.
                    if (IsError[0])///проверка попадания в запрещенную зону
                    {
                        try
                        {
                            // The exception is caught in the same block, so the net effect is just
                            // the conditional append; the same pattern repeats for every check.
                            throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError() {ElementData=tooldata.ElementData,
                                ErrorType=CheckPartProcess.bz.ToolingForbidden});
                        }
                        catch (CheckPartProcess.PartCheckingException ex1)
                        {
                            // chk.Contains de-duplicates only when PartCheckingError compares equal by
                            // value; with reference equality each newly built error is always
                            // added.
                            if (!chk.Contains(ex1.CheckingError))
                                chk.Add(ex1.CheckingError);
                        }
                    }
                    if (IsError[1])///проверка попадания в запрещенную зону Back Web
                    {
                        try
                        {
                            throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                            {
                                ElementData = tooldata.ElementData,
                                ErrorType = CheckPartProcess.bz.BackWebToolingForbidden
                            });
                        }
                        catch (CheckPartProcess.PartCheckingException ex1)
                        {
                            if (!chk.Contains(ex1.CheckingError))
                                chk.Add(ex1.CheckingError);
                        }
                    }
                    // Reached only when no positive tooling was tested; the Negative toolings then
                    // decide which error is reported.
                    if (IsError[2])///проверка расположения tooling на профиле
                    {
                        bool tm = true;
                        // A missing key, a null list or an empty list all keep tm true, which
                        // reports ToolingOutOfSurface.
                        if (argToolings.ContainsKey(Core.Cad.Cam3D.ToolingSolidType.Negative) && argToolings[Core.Cad.Cam3D.ToolingSolidType.Negative] != null && argToolings[Core.Cad.Cam3D.ToolingSolidType.Negative].Count > 0)
                        {
                            for (int indb = 0; indb < argToolings[Core.Cad.Cam3D.ToolingSolidType.Negative].Count; indb++)
                            {
                                interstt[1] = devDept.Eyeshot.Entities.Solid.Intersection(tool, argToolings[Core.Cad.Cam3D.ToolingSolidType.Negative][indb]);
                                if (interstt[1] != null)
                                {
                                    if (interstt[1].Length != 0)
                                    {
                                        tm = false;
                                        // Stops at the first Negative tooling that overlaps the
                                        // solid; any overlap switches the report to
                                        // ToolingForbidden.
                                        if (tm == false)
                                            break;
                                    }
                                }
                            }
                        }

                        // Example: with two Negative toolings where only the second overlaps the
                        // solid, tm turns false at index 1 and the solid gets ToolingForbidden.
                        // With no overlap it gets ToolingOutOfSurface.
                        if (tm)
                        {
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingOutOfSurface
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingForbidden
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                    }
                    if (IsError[3])///проверка попадания расширенного tooling на другой tooling
                    {
                        try
                        {
                            throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                            {
                                ElementData = tooldata.ElementData,
                                ErrorType = CheckPartProcess.bz.ToolingInsideAnotherTooling
                            });
                        }
                        catch (CheckPartProcess.PartCheckingException ex1)
                        {
                            if (!chk.Contains(ex1.CheckingError))
                                chk.Add(ex1.CheckingError);
                        }
                    }
                    if (IsError[4])///проверка объединения расширенного tooling с другим tooling
                    {
                        // A single body here means the union succeeded but the difference left one
                        // piece, which is reported as ToolingOnSurfaceEdge. A null union or one of
                        // several pieces, or a leftover of several pieces, gives
                        // ToolingOutOfSurface. This includes the case where the loop never ran and
                        // the slot is still null.
                        if (interstt[4] != null && interstt[4].Length == 1)
                        {
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingOnSurfaceEdge
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingOutOfSurface
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                    }
                    if (IsError[5])
                    {
                        // A missing scribing offset is reported as a modeling error. This also
                        // covers the case where no positive tooling was tested.
                        if (scribingsolid == null)
                        {
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingSolidModeling
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                        else if (interstt[5] == null || interstt[5] != null && interstt[5].Length != 1)//если результат объединения ноль, значит есть касательные поверхности
                        {
                            // Once the offset exists, this branch and the next both report
                            // ToolingOnSurfaceEdgeGap, so the shape of interstt[5] does not change
                            // the error type.
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingOnSurfaceEdgeGap
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ElementData = tooldata.ElementData,
                                    ErrorType = CheckPartProcess.bz.ToolingOnSurfaceEdgeGap
                                });
                            }
                            catch (CheckPartProcess.PartCheckingException ex1)
                            {
                                if (!chk.Contains(ex1.CheckingError))
                                    chk.Add(ex1.CheckingError);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception inside this solid's checks, whether from a boolean operation
                    // or a dictionary lookup, becomes one ToolingSolidModeling error, and the loop
                    // moves on to the next solid. This append skips the Contains check.
                    var err = new CheckPartProcess.PartCheckingError();
                    err.ElementData = tooldata.ElementData;
                    err.ErrorType = CheckPartProcess.bz.ToolingSolidModeling;
                    chk.Add(err);
                }
            }
            // Holds every error collected across all plane solids; it is empty when no check was
            // raised.
            return chk.ToArray();
        }


        #endregion Methods
    }
}
