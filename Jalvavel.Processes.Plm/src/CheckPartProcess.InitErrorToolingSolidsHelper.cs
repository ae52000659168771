/*
 * Checks the tooling solids of one part plane against the part solid using Eyeshot Boolean
 * operations, and turns the results into error records. InitErrorToolingSolidsHelper first clips
 * every solid in toolingSolids against PartSb1, building one list per type in the order of the
 * source list. It then runs five pass/fail flags for each tooling of the chosen plane and turns
 * each failed flag into a PartCheckingError, skipping errors already in the list. The two
 * Is...Valid helpers accept a null or non-empty list and reject an empty one.
 * ConvertErrorArrayToPartError maps the collected errors to PartError values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, NormeLin.Base.EventClass.UpdateData[]>
    {
        #region macro check code
        /// <summary>
        /// Returns the errors found for every tooling of the given plane, in the order they were
        /// detected. The first pass can abort the whole check with a single
        /// CheckingProfileSolidModeling error. In the main loop, a failure inside one tooling's
        /// checks adds a ToolingSolidModeling error and moves on to the next tooling.
        /// </summary>
        private static PartCheckingError[] InitErrorToolingSolidsHelper(Solid PartSb1, Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> sortedTooling, PartPlane plane, Dictionary<ToolingSolidType, List<Solid>> toolingSolids)
        {
            // buffer[k] keeps the Boolean result that flag k tests, so the reporting code after
            // the j loop can look at the shape of the last result, such as its piece count.
            Solid[][] buffer = null;
            Solid PartSb2 = null, toolingSolid = null;

            // This lookup is outside every try block, so a plane missing from sortedTooling throws
            // KeyNotFoundException out of the method.
            List<Tuple<ToolingSolidType, Solid>> sortedPlaneTooling = sortedTooling[plane];
            List<PartCheckingError> checkingErrors = new List<PartCheckingError>();
            Dictionary<ToolingSolidType, List<Solid>> preVerification = new Dictionary<ToolingSolidType, List<Solid>>();

            #region Validation 1:Regular/Main verification
            // Each key gets its own list even when its source list is null, so the
            // preVerification[toolingType] lookup in the main loop finds an entry for every key of
            // toolingSolids.
            foreach (var key in toolingSolids.Keys)
            {
                preVerification.Add(key, new List<Solid>());

                List<Solid> verificationSolids = toolingSolids[key];

                if (verificationSolids != null)
                {
                    foreach (var item in verificationSolids)
                    {
                        var res = (Solid)null;

                        try
                        {
                            // Only a single-piece intersection is kept. An intersection that
                            // returns null, no pieces or several pieces falls back to the whole
                            // PartSb1. For example, a clip that splits into two pieces stores
                            // PartSb1 for that source solid.
                            Solid[] intersectionResult = Solid.Intersection(item, PartSb1);

                            if (intersectionResult != null && intersectionResult.Length == 1)
                            {
                                res = intersectionResult[0];
                            }
                            else
                            {
                                res = PartSb1;
                            }
                        }
                        catch
                        {
                            // Any exception from Solid.Intersection aborts the entire check. No
                            // other error has been added yet, so the returned array holds exactly
                            // this one entry.
                            checkingErrors.Add(new PartCheckingError() { ErrorType = bz.CheckingProfileSolidModeling });
                            return checkingErrors.ToArray();
                        }

                        // A non-null result is appended in source order. The main loop reads
                        // PartSb2 by the same index j, so the two lists must stay the same length.
                        if (res != null)
                        {
                            preVerification[key].Add(res);
                        }
                    }
                }
            }
            #endregion

            // Each tooling of the plane is checked on its own, with fresh flags and a fresh buffer
            // array.
            for (int i = 0; i < sortedPlaneTooling.Count; i++)
            {
                Solid toolingSb1 = sortedPlaneTooling[i].Item2;
                // This call runs before the try block, so an exception from it is not caught here
                // and leaves the method. Its ElementData is attached to every error raised for
                // this tooling.
                SolidData toolingInformation = cc.GetSolidData(toolingSb1);
                var toolingType = sortedPlaneTooling[i].Item1;
                // All five flags start false. Flag 0 checks that the type's list is usable, flag 1
                // checks for overlap with a solid of the same type, and flags 2, 3 and 4 check the
                // overlap, union and gap with the clipped part solid.
                bool[] validations = new bool[5];

                try
                {
                    // A new buffer for each tooling keeps the previous tooling's Boolean results
                    // from being inspected in the reports below.
                    buffer = new Solid[5][];

                    //validation 1 - preliminary tooling verification

                    validations[0] = false;
                    // A null list fails this check, and the loop below then meets no solid.
                    if (toolingSolids[toolingType] != null && IsErrorToolingSolidValidationValid(toolingSolids[toolingType]))
                    {
                        validations[0] = true;
                    }

                    Solid buff = null;

                    // The loop runs zero times when the list is null or empty. Every pass sets
                    // validations[1] to true, so after the loop it equals validations[0]. When the
                    // loop does not run, flags 1 to 4 keep their false defaults, and every report
                    // below fires.
                    for (int j = 0; toolingSolids[toolingType] != null && j < toolingSolids[toolingType].Count; j++)
                    {
                        // The flags are reset on each pass, so after the loop they describe only
                        // the last solid j. A last pass with no overlap also sets flags 2 to 4
                        // back to true.
                        validations[1] = false;
                        validations[2] = true;
                        validations[3] = true;
                        validations[4] = true;
                        toolingSolid = toolingSolids[toolingType][j];
                        // PartSb2 is the clipped part solid that the first pass stored for this
                        // same source solid.
                        PartSb2 = preVerification[toolingType][j];

                        // When the tooling does not overlap this solid, the remaining checks are
                        // skipped and flags 2 to 4 stay true.
                        buffer[1] = Solid.Intersection(toolingSb1, toolingSolid);

                        if (buffer[1] == null || buffer[1].Length == 0)
                        {
                            validations[1] = true;
                            continue;
                        }
                        validations[1] = true;

                        // An overlap means flags 2 to 4 must each be proven again by the tests
                        // below.
                        validations[2] = false;
                        validations[3] = false;
                        validations[4] = false;
                        // Flag 2 passes when the tooling overlaps the clipped part solid PartSb2
                        // by at least one piece.
                        buffer[2] = Solid.Intersection(toolingSb1, PartSb2);

                        if (buffer[2] != null && buffer[2].Length != 0)
                        {
                            validations[2] = true;
                        }

                        // Flag 3 passes only when the union is one piece and removing PartSb2 from
                        // it leaves nothing. That means the tooling adds no volume outside
                        // PartSb2. A tooling lying half outside leaves one piece, so the flag
                        // fails.
                        buffer[3] = Solid.Union(PartSb2, toolingSb1);

                        if (buffer[3] != null && buffer[3].Length == 1)
                        {
                            buffer[3] = Solid.Difference(buffer[3][0], PartSb2);
                            if (buffer[3] == null || buffer[3].Length == 0)
                            {
                                validations[3] = true;
                            }
                        }

                        //validation 4 - Furo/chanfro validation
                        buff = cc.GetMillingScribingSolid(toolingSb1, true);
                        // A null result leaves flag 4 false, and the report below records that as
                        // ToolingSolidModeling.
                        if (buff != null)
                        {
                            buffer[4] = Solid.Union(PartSb2, buff);
                            // A null union counts as a pass. A union of two or more pieces leaves
                            // the flag false, with buffer[4] still holding the union result.
                            if (buffer[4] == null)
                            {
                                validations[4] = true;
                            }
                            else if (buffer[4].Length == 1)
                            {
                                // First, PartSb2 minus the union is tested. If anything remains,
                                // the first remaining piece minus PartSb2 is tested next. Either
                                // result being empty passes flag 4.
                                buffer[4] = Solid.Difference(PartSb2, buffer[4][0]);
                                if (buffer[4] == null || buffer[4].Length == 0)
                                {
                                    validations[4] = true;
                                }
                                else
                                {
                                    // Only piece [0] of the previous difference is examined here.
                                    // Any other pieces are ignored.
                                    buffer[4] = Solid.Difference(buffer[4][0], PartSb2);
                                    if (buffer[4] == null || buffer[4].Length == 0)
                                    {
                                        validations[4] = true;
                                    }
                                }
                            }
                        }
                    }

                    // Flag 0 fails when this tooling's type has a null or empty list, and that is
                    // reported as ToolingForbidden.
                    if (!validations[0])
                    {
                        try
                        {
                            // The exception is thrown and caught in the same block, which only
                            // hands the error to the add below. Nothing escapes to the outer
                            // catch.
                            throw new PartCheckingException(new PartCheckingError()
                            {
                                ElementData = toolingInformation.ElementData,
                                ErrorType = bz.ToolingForbidden
                            });
                        }
                        catch (PartCheckingException e)
                        {
                            // A PartCheckingError is added only if it is not already in the list
                            // by Contains, which uses Equals. Whether two errors for the same
                            // element count as duplicates depends on how PartCheckingError
                            // compares.
                            if (!checkingErrors.Contains(e.CheckingError))
                            {
                                checkingErrors.Add(e.CheckingError);
                            }
                        }
                    }

                    //validation 5 - tooling Out of surface verification
                    if (!validations[1])
                    {
                        // negativeFlag stays true unless some solid under the default type key
                        // overlaps the tooling. A missing key, a null list or an empty list all
                        // count as no overlap.
                        bool negativeFlag = true;
                        if (toolingSolids.ContainsKey(default(ToolingSolidType)) &&
                            toolingSolids[default(ToolingSolidType)] != null &&
                            toolingSolids[default(ToolingSolidType)].Count > 0)
                        {
                            for (int x = 0; x < toolingSolids[default(ToolingSolidType)].Count; x++)
                            {
                                // buffer[1] is overwritten here, and no later report reads it.
                                buffer[1] = Solid.Intersection(toolingSb1, toolingSolids[default(ToolingSolidType)][x]);

                                if (buffer[1] != null && buffer[1].Length != 0)
                                {
                                    negativeFlag = false;
                                    break;
                                }
                            }
                        }

                        // With no overlap the tooling is reported as ToolingOutOfSurface. With an
                        // overlap it is reported as ToolingForbidden, which can match the error
                        // already added by the flag 0 check.
                        if (negativeFlag)
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError()
                                {
                                    ElementData = toolingInformation.ElementData,
                                    ErrorType = bz.ToolingOutOfSurface
                                });
                            }
                            catch (PartCheckingException e)
                            {
                                if (!checkingErrors.Contains(e.CheckingError))
                                {
                                    checkingErrors.Add(e.CheckingError);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError()
                                {
                                    ElementData = toolingInformation.ElementData,
                                    ErrorType = bz.ToolingForbidden
                                });
                            }
                            catch (PartCheckingException e)
                            {
                                if (!checkingErrors.Contains(e.CheckingError))
                                {
                                    checkingErrors.Add(e.CheckingError);
                                }
                            }
                        }
                    }

                    // Flag 2 fails when the tooling overlapped a solid of its own type but not the
                    // clipped part solid PartSb2, or when the loop never ran.
                    if (!validations[2])
                    {
                        try
                        {
                            throw new PartCheckingException(new PartCheckingError()
                            {
                                ElementData = toolingInformation.ElementData,
                                ErrorType = bz.ToolingInsideAnotherTooling
                            });
                        }
                        catch (PartCheckingException e)
                        {
                            if (!checkingErrors.Contains(e.CheckingError))
                            {
                                checkingErrors.Add(e.CheckingError);
                            }
                        }
                    }

                    //validation 6 - tooling Out of surface verification
                    if (!validations[3])
                    {
                        // buffer[3] holds a single piece only when the union was one piece and the
                        // difference left exactly one piece. That case is reported as
                        // ToolingOnSurfaceEdge. A union of zero or several pieces, a difference of
                        // two or more pieces, or an unset buffer (as when the loop never ran)
                        // falls to ToolingOutOfSurface.
                        if (buffer[3] != null && buffer[3].Length == 1)
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError()
                                {
                                    ElementData = toolingInformation.ElementData,
                                    ErrorType = bz.ToolingOnSurfaceEdge
                                });
                            }
                            catch (PartCheckingException e)
                            {
                                if (!checkingErrors.Contains(e.CheckingError))
                                {
                                    checkingErrors.Add(e.CheckingError);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError()
                                {
                                    ElementData = toolingInformation.ElementData,
                                    ErrorType = bz.ToolingOutOfSurface
                                });
                            }
                            catch (PartCheckingException e)
                            {
                                if (!checkingErrors.Contains(e.CheckingError))
                                {
                                    checkingErrors.Add(e.CheckingError);
                                }
                            }
                        }
                    }

                    //validation 7 - tooling on surface edge gap verification
                    if (!validations[4])
                    {
                        // Flag 4 also fails when the loop never ran, since buff is then still
                        // null.
                        if (buff == null)
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError()
                                {
                                    ElementData = toolingInformation.ElementData,
                                    ErrorType = bz.ToolingSolidModeling
                                });
                            }
                            catch (PartCheckingException e)
                            {
                                if (!checkingErrors.Contains(e.CheckingError))
                                {
                                    checkingErrors.Add(e.CheckingError);
                                }
                            }
                        }
                        else
                        {
                            // Both branches record ToolingOnSurfaceEdgeGap, so the Length test
                            // does not change the result.
                            if (buffer[4] == null || buffer[4].Length == 1)
                            {
                                try
                                {
                                    throw new PartCheckingException(new PartCheckingError()
                                    {
                                        ElementData = toolingInformation.ElementData,
                                        ErrorType = bz.ToolingOnSurfaceEdgeGap
                                    });
                                }
                                catch (PartCheckingException e)
                                {
                                    if (!checkingErrors.Contains(e.CheckingError))
                                    {
                                        checkingErrors.Add(e.CheckingError);
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    throw new PartCheckingException(new PartCheckingError()
                                    {
                                        ElementData = toolingInformation.ElementData,
                                        ErrorType = bz.ToolingOnSurfaceEdgeGap
                                    });
                                }
                                catch (PartCheckingException e)
                                {
                                    if (!checkingErrors.Contains(e.CheckingError))
                                    {
                                        checkingErrors.Add(e.CheckingError);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception from the checks of this tooling lands here. Errors already
                    // recorded for this tooling stay in the list. This one is added without the
                    // Contains check, and the loop goes on with the next tooling.
                    PartCheckingError buff = new PartCheckingError();
                    buff.ElementData = toolingInformation.ElementData;
                    buff.ErrorType = bz.ToolingSolidModeling;
                    checkingErrors.Add(buff);
                }
            }

            // The array may be empty when every tooling passed or when the plane has no tooling.
            return checkingErrors.ToArray();
        }

        /// <summary>
        /// Returns false only when helper.GetToolingSolids returns an empty list. A null result and
        /// a non-empty list both return true.
        /// </summary>
        private static bool IsVerificationSolidValid(cc helper, PartPlane plane, ToolingSolidType type)
        {
            var res = helper.GetToolingSolids(plane, type);

            if (res != null)
            {
                if (res.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same rule to a list passed in directly. Null and non-empty lists return
        /// true, and an empty list returns false. InitErrorToolingSolidsHelper checks for null
        /// before calling it, so a null list still fails flag 0 there.
        /// </summary>
        private static bool IsErrorToolingSolidValidationValid(List<Solid> toolingSolid)
        {
            if (toolingSolid != null)
            {
                if (toolingSolid.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;// default
        }
        #endregion
        /// <summary>
        /// Maps each PartCheckingError to a PartError. Process-level error types become
        /// SystemError. Tooling-level types take their Error from the element subtype and their
        /// DetailedError from the error type. Throws ArgumentNullException on a null sequence.
        /// </summary>
        private static PartError[] ConvertErrorArrayToPartError(IEnumerable<PartCheckingError> errorToolingSolidsHelpers)
        {
            if (errorToolingSolidsHelpers == null)
            {
                throw new ArgumentNullException(nameof(errorToolingSolidsHelpers));
            }
            // An empty input sequence yields an empty array.
            List<PartError> retErrors = new List<PartError>();
            if (errorToolingSolidsHelpers != null)
            {
                foreach (var item in errorToolingSolidsHelpers)
                {
                    PartError toolingError = new PartError();

                    // Process-level error types are mapped from the error type alone, and their
                    // ElementData is not read.
                    switch (item.ErrorType)
                    {
                        case bz.Unknown:
                        case bz.System:
                            toolingError.Error = PartErrorType.UnknownError;
                            toolingError.DetailedError = PartDetailedErrorType.Modeling;
                            break;
                        case bz.XmlDeserialization:
                            toolingError.Error = PartErrorType.UnknownError;
                            toolingError.DetailedError = PartDetailedErrorType.DataSource;
                            break;
                        case bz.PartSolidModeling:
                        case bz.CheckingProfileSolidModeling:
                            toolingError.Error = PartErrorType.UnknownError;
                            toolingError.DetailedError = PartDetailedErrorType.Modeling;
                            break;
                        default:
                            // Tooling-level error types need ElementData. Without it they are
                            // mapped to UnknownError with Modeling.
                            if (item.ElementData != null)
                            {
                                // The element subtype chooses Error. An unlisted subtype becomes
                                // UnknownError with Modeling, and its ToolingId is not set.
                                switch (item.ElementData.Subtype)
                                {
                                    case ElementSubtype.PartProfileItem:
                                    case ElementSubtype.LeadcutTooling:
                                        toolingError.Error = PartErrorType.ContourError;
                                        break;
                                    case ElementSubtype.HoleTooling:
                                        toolingError.Error = PartErrorType.HoleError;
                                        break;
                                    case ElementSubtype.ScribingTooling:
                                        toolingError.Error = PartErrorType.ScribingError;
                                        break;
                                    case ElementSubtype.ChamferTooling:
                                        toolingError.Error = PartErrorType.PartGeometryError;
                                        break;
                                    default:
                                        toolingError.Error = PartErrorType.UnknownError;
                                        toolingError.DetailedError = PartDetailedErrorType.Modeling;
                                        break;
                                }

                                // ToolingId prefers ParentId whenever ParentId is above -1. For
                                // example, Id 12 with ParentId 3 reports 3, while Id 12 with
                                // ParentId -1 reports 12.
                                if (toolingError.Error != PartErrorType.UnknownError)
                                {
                                    toolingError.ToolingId = item.ElementData.Id;
                                    if (item.ElementData.ParentId > -1)
                                    {
                                        toolingError.ToolingId = item.ElementData.ParentId;
                                    }

                                    // Error types not listed in this switch leave DetailedError as
                                    // the PartError constructor left it.
                                    switch (item.ErrorType)
                                    {
                                        case bz.ToolingForbidden:
                                            toolingError.DetailedError = PartDetailedErrorType.NotAllowed;
                                            break;
                                        case bz.BackWebToolingForbidden:
                                            toolingError.DetailedError = PartDetailedErrorType.NotAllowed;
                                            break;
                                        case bz.ToolingSolidModeling:
                                            toolingError.DetailedError = PartDetailedErrorType.Modeling;
                                            break;
                                        case bz.ToolingOutOfSurface:
                                            toolingError.DetailedError = PartDetailedErrorType.OutOfContour;
                                            break;
                                        case bz.ToolingInsideAnotherTooling:
                                            toolingError.DetailedError = PartDetailedErrorType.InsideToolingContour;
                                            break;
                                        case bz.ToolingOnSurfaceEdge:
                                            toolingError.DetailedError = PartDetailedErrorType.OnContourEdge;
                                            break;
                                        case bz.ToolingOnSurfaceEdgeGap:
                                            toolingError.DetailedError = PartDetailedErrorType.TooCloseFromEdge;
                                            break;
                                        case bz.ToolingIntersectionWithAnotherOne:
                                            toolingError.DetailedError = PartDetailedErrorType.ToolingIntersection;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                toolingError.Error = PartErrorType.UnknownError;
                                toolingError.DetailedError = PartDetailedErrorType.Modeling;
                            }
                            break;
                    }

                    // An entry is dropped only when its mapped Error equals PartErrorType.None.
                    if (toolingError.Error != PartErrorType.None)
                    {
                        retErrors.Add(toolingError);
                    }
                }
            }
            return retErrors.ToArray();
        }
    }
}
