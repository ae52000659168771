/*
 * Reads one worksheet row of an SpWorkBook into a Part. FillBaseDataFromXls reads the identity
 * fields, quantity and length from fixed columns, FillShapeDataFromXls passes column 3 to
 * Profile.ParseName, and FillHole reads repeated hole groups whose layout comes from the header
 * text in row 0. GetFieldLimits finds where the next group starts, GetElementText picks one named
 * column inside that group, and FillHole turns each group into Hole entries, one for each side.
 * FillBaseDataFromXls also clears the hole list, so FillHole must run after it or the holes are
 * lost.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Xls;
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    /// <summary>
    /// Part holds one parsed row. The debugger summary shows the hole count, which counts one entry
    /// per side and can be larger than the number of hole groups.
    /// </summary>
    [DebuggerDisplay("Project={this.ProjectSequence}, Phase={this.PhaseName}, Assembly={this.AssemblyName}, Component={this.ComponentName}, Quantity={this.Quantity}, Length={this.Length}, Holes={this.Holes.Count}")]
    class Part
    {
        /// <summary>
        /// The indices are fixed by the code: [4] gives x, [0] gives y, [1] gives the hole type
        /// letter, [2] gives the size text and [3] gives the side code. Reordering the array
        /// changes which column feeds which value. Any of the five names also marks the start of a
        /// hole group in GetFieldLimits.
        /// </summary>
        string[] FieldsName = new string[] { "X", "DIMENSION", "DESCRIPTION", "SIDE", "POS" };

        string projectSequence;
        public string ProjectSequence { get { return projectSequence; } set { projectSequence = value; } }
        string phaseName;
        public string PhaseName { get { return phaseName; } set { phaseName = value; } }
        string assemblyName;
        public string AssemblyName { get { return assemblyName; } set { assemblyName = value; } }
        string componentName;
        public string ComponentName { get { return componentName; } set { componentName = value; } }
        int quantity;
        public int Quantity { get { return quantity; } set { quantity = value; } }
        Profile profile;
        public Profile Profile { get { return profile; } set { profile = value; } }
        double length;
        public double Length { get { return length; } set { length = value; } }
        List<Hole> holeList;
        public List<Hole> Holes { get { return holeList; } set { holeList = value; } }

        /// <summary>
        /// The list and the profile are created here, so Holes and Profile are never null until a
        /// caller assigns null through a setter.
        /// </summary>
        public Part()
        {
            holeList = new List<Hole>();
            profile = new Profile();
        }

        /// <summary>
        /// Returns false if a required value is blank, if quantity or length is not positive, or if
        /// any read or parse throws; int.Parse on a non-numeric quantity is one such case. On
        /// failure the fields keep whatever was read before the failing step, so callers should
        /// discard the Part rather than use it.
        /// </summary>
        public bool FillBaseDataFromXls(int row, SpWorkBook workBook)
        {
            // Resetting first means a reused Part never carries values from the previous row into
            // a failed read.
            projectSequence = null;
            phaseName = null;
            assemblyName = null;
            componentName = null;
            quantity = 0;
            length = 0.0;

            holeList.Clear();

            try
            {
                // Column 3 is skipped here because FillShapeDataFromXls reads it.
                projectSequence = workBook.readText(row, 0);
                phaseName = workBook.readText(row, 1);
                quantity = int.Parse(workBook.readText(row, 2));
                assemblyName = workBook.readText(row, 4);
                componentName = workBook.readText(row, 5);
                length = FileUtilities.Imperial2Metric(workBook.readText(row, 6));

                // IsNullOrWhiteSpace alone already covers the null and empty cases; both checks
                // reject blank cells.
                if (string.IsNullOrEmpty(projectSequence) || string.IsNullOrWhiteSpace(projectSequence))
                    return false;
                if (string.IsNullOrEmpty(phaseName) || string.IsNullOrWhiteSpace(phaseName))
                    return false;
                if (string.IsNullOrEmpty(assemblyName) || string.IsNullOrWhiteSpace(assemblyName))
                    return false;
                if (string.IsNullOrEmpty(componentName) || string.IsNullOrWhiteSpace(componentName))
                    return false;
                if (this.quantity <= 0)
                    return false;
                if (this.length <= 0)
                    return false;

                // Upper-casing happens only after validation succeeds, so a rejected row keeps its
                // text as read.
                projectSequence = projectSequence.ToUpper();
                assemblyName = assemblyName.ToUpper();
                phaseName = phaseName.ToUpper();
                componentName = componentName.ToUpper();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This has no try block, unlike FillBaseDataFromXls, so an exception from readText or
        /// ParseName reaches the caller. ParseName resets the profile before parsing, so a false
        /// result leaves it invalid.
        /// </summary>
        public bool FillShapeDataFromXls(int row, SpWorkBook workBook)
        {
            string shapeName = workBook.readText(row, 3);
            return Profile.ParseName(shapeName);
        }

        /// <summary>
        /// This always returns true. An exception inside a group is logged and ends the scan, and
        /// the holes added before it are kept. A group is skipped without a hole if x or y is not
        /// positive, the type letter is unknown, or the slot or square size does not parse.
        /// </summary>
        public bool FillHole(int row, SpWorkBook workBook)
        {
            holeList.Clear();

            // The loop has no condition. It ends only when GetFieldLimits finds no further header,
            // and each pass advances tmpCol to lastCol, which is past the previous start, so the
            // scan always moves right.
            for (int tmpCol = 0; ; )
            {
                int firstCol, lastCol;
                double xVal, yVal, diameter, lenX, lenY;
                string holeType = null, holeSide = null;
                ElemType elemType;

                xVal = yVal = diameter = lenX = lenY = 0;

                if (!GetFieldLimits(workBook, tmpCol, out firstCol, out lastCol))
                    break;
                try
                {
                    xVal = FileUtilities.Imperial2Metric(GetElementText(row, firstCol, lastCol, FieldsName[4], workBook));

                    yVal = FileUtilities.Imperial2Metric(GetElementText(row, firstCol, lastCol, FieldsName[0], workBook));

                    holeType = GetElementText(row, firstCol, lastCol, FieldsName[1], workBook);

                    holeSide = GetElementText(row, firstCol, lastCol, FieldsName[3], workBook);

                    // The continue statements set tmpCol first. Without that, the same group would
                    // be found again and the loop would never end.
                    if (xVal <= 0.0)
                    {
                        tmpCol = lastCol;
                        continue;
                    }

                    if (yVal <= 0.0)
                    {
                        tmpCol = lastCol;
                        continue;
                    }

                    // A null type cell would throw here, which is caught below and ends the scan.
                    holeType = holeType.ToUpper().Trim();
                    {
                    // Only R, O and S are recognised, giving round, slot and square holes; any
                    // other letter becomes Unknown and the group is skipped.
                    elemType = holeType == "R" ? ElemType.HoleRound : holeType == "O" ? ElemType.HoleSlot : holeType == "S" ? ElemType.HoleSquare : ElemType.Unknown;
                    }
                    if (elemType == ElemType.Unknown)
                    {
                        tmpCol = lastCol;
                        continue;
                    }

                    lenX = lenY = diameter = 0.0;

                    switch (elemType)
                    {
                        case ElemType.HoleRound:
                            {
                                // A round hole uses the size text as the diameter only, so lenX
                                // and lenY stay 0.
                                diameter = FileUtilities.Imperial2Metric(GetElementText(row, firstCol, lastCol, FieldsName[2], workBook));
                            }
                            break;
                        case ElemType.HoleSlot:
                            {
                                // A slot's size text must yield two values, the diameter and lenX.
                                // If the two-value parse fails, the group is skipped.
                                if (!FileUtilities.Imperial2Metric(GetElementText(row, firstCol, lastCol, FieldsName[2], workBook), out diameter, out lenX))
                                {
                                    tmpCol = lastCol;
                                    continue;
                                }
                            }
                            break;
                        case ElemType.HoleSquare:
                            {
                                // A square's two values go to lenX and lenY, and the diameter
                                // stays 0.
                                if (!FileUtilities.Imperial2Metric(GetElementText(row, firstCol, lastCol, FieldsName[2], workBook), out lenX, out lenY))
                                {
                                    tmpCol = lastCol;
                                    continue;
                                }
                            }
                            break;
                    }

                    holeSide = holeSide.ToUpper().Trim();
                    // A lone "A" adds four identical holes, one each on Lev1 to Lev4.
                    if (holeSide == "A")
                    {
                        holeList.Add(new Hole(Side.Lev1, diameter, xVal, yVal, elemType, lenX, lenY));
                        holeList.Add(new Hole(Side.Lev2, diameter, xVal, yVal, elemType, lenX, lenY));
                        holeList.Add(new Hole(Side.Lev3, diameter, xVal, yVal, elemType, lenX, lenY));
                        holeList.Add(new Hole(Side.Lev4, diameter, xVal, yVal, elemType, lenX, lenY));
                    }
                    else if (holeSide == "AC")
                    {
                        // "AC" adds Lev3 then Lev2.
                        holeList.Add(new Hole(Side.Lev3, diameter, xVal, yVal, elemType, lenX, lenY));
                        holeList.Add(new Hole(Side.Lev2, diameter, xVal, yVal, elemType, lenX, lenY));
                    }
                    else if (holeSide.Contains("&"))
                    {
                        // Codes joined by & use a different letter mapping from the character
                        // branch below. For example, "B&D" gives Lev2 and Lev4, while "BD" gives
                        // Lev1 and Lev4. Splitting on space as well tolerates "B & D", and empty
                        // pieces match no letter.
                        string[] sidesList = holeSide.Split(new char[] { '&', ' ' });
                        for (int i = 0; i < sidesList.Length; i++)
                        {
                            string s = sidesList[i];
                            if (s == "C")
                                holeList.Add(new Hole(Side.Lev3, diameter, xVal, yVal, elemType, lenX, lenY));
                            else if (s == "A")
                                holeList.Add(new Hole(Side.Lev1, diameter, xVal, yVal, elemType, lenX, lenY));
                            else if (s == "D")
                                holeList.Add(new Hole(Side.Lev4, diameter, xVal, yVal, elemType, lenX, lenY));
                            else if (s == "B")
                                holeList.Add(new Hole(Side.Lev2, diameter, xVal, yVal, elemType, lenX, lenY));
                        }
                    }
                    else
                    {
                        // Each character is read on its own. Letters other than A to D are
                        // ignored, so an empty side text adds no hole for a valid group.
                        foreach (var item in holeSide)
                        {
                            switch (item)
                            {
                                case 'C':
                                    holeList.Add(new Hole(Side.Lev3, diameter, xVal, yVal, elemType, lenX, lenY));
                                    break;
                                case 'B':
                                    holeList.Add(new Hole(Side.Lev1, diameter, xVal, yVal, elemType, lenX, lenY));
                                    break;
                                case 'D':
                                    holeList.Add(new Hole(Side.Lev4, diameter, xVal, yVal, elemType, lenX, lenY));
                                    break;
                                case 'A':
                                    holeList.Add(new Hole(Side.Lev2, diameter, xVal, yVal, elemType, lenX, lenY));
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    // Breaking here, instead of continuing, drops every group to the right of a
                    // failing one.
                    break;
                }

                tmpCol = lastCol;
            }

            return true;
        }

        /// <summary>
        /// The scan starts at colStart + 1 so that passing the previous group's last column moves
        /// past it. The first header matching any FieldsName entry is taken as the start of a
        /// five-column group. For example, a match at column 7 gives the range 7 to 11, whichever
        /// of the five names it was.
        /// </summary>
        protected bool GetFieldLimits(SpWorkBook workBook, int colStart, out int rangeStart, out int rangeEnd)
        {
            rangeStart = 0;
            rangeEnd = 0;
            string cellName;
            for (int icol = colStart + 1; icol <= workBook.LastCol; icol++)
            {
                cellName = workBook.readText(0, icol);
                if (string.IsNullOrEmpty(cellName) || string.IsNullOrWhiteSpace(cellName))
                    continue;
                cellName = cellName.ToUpper();
                cellName = cellName.Trim();
                // Array.Find returns null when no entry matches, so a non-null result means the
                // header is one of the known names.
                if (Array.Find(FieldsName, cl => cl == cellName) != null)
                {
                    rangeStart = icol;
                    rangeEnd = icol + 4;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the row's cell under the first header in rStart..rEnd, inclusive, whose trimmed
        /// upper-cased text equals fName. It throws ArgumentException if no header matches, if the
        /// cell reads as null, or if any read throws. This throw is what makes FillHole log and
        /// stop.
        /// </summary>
        protected string GetElementText(int row, int rStart, int rEnd, string fName, SpWorkBook workBook)
        {
            string fValue = null;

            try
            {
                // rEnd can run past workBook.LastCol, because GetFieldLimits always adds 4. Reads
                // there are inside the try, and any exception becomes an ArgumentException.
                for (int icol = rStart; icol <= rEnd; icol++)
                {
                    string colHeader = workBook.readText(0, icol);
                    if (string.IsNullOrEmpty(colHeader) || string.IsNullOrWhiteSpace(colHeader))
                        continue;
                    else
                    {
                        colHeader = colHeader.Trim();
                        colHeader = colHeader.ToUpper();

                        if (colHeader == fName)
                        {
                            fValue = workBook.readText(row, icol);
                            break;
                        }
                    }
                }
            }
            catch
            {
                throw new ArgumentException(@"Error parsing part holes");
            }

            if (fValue == null)
                throw new ArgumentException(@"Error parsing part holes");

            return fValue;
        }
    }
}
