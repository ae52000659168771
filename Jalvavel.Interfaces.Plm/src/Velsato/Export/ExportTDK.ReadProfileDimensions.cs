/*
 * Reads the current profile's section dimensions into shared fields and picks a roller index,
 * turns marking text into NC moves from per-character template files, and appends formatted lines
 * to the part's .tdk and .nc files. ReadProfileDimensions sets profileHeight, profileWidth,
 * webThickness, flangeThickness, bhk, bhl, bhi, sectionLetter and S11 from the profile category
 * and the rotation flag. WriteMarkingLetters reads each character's template, scales its H and F
 * points by the character width and sends the moves through WriteNcLine. On F6_PCD it also sets
 * markerHeads and calls WriteToolMarkerPosition. Both writers reopen their file in append mode
 * with code page 1252 for every line, so lines land in call order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Interfaces.Plm.Velsato;
namespace Jalvavel.Interfaces.Plm.Velsato.Export;

internal partial class ExportTDK
{
    /// <summary>
    /// The category fills the fields, a rotation swaps height and width, and bhi comes from the
    /// swapped values. S11 always ends as 11 plus a code: 0 when nothing chose one, 1 for a
    /// thick-web E, -1 when a roller lookup found no step, or 1 to 7 from that lookup. Possible
    /// results are therefore 10, 11 and 12 to 18.
    /// </summary>
    private void ReadProfileDimensions(bool isRotated)
    {
        // Both values are reset so a code set for the previous profile cannot carry over into this
        // one's lookup or final offset.
        S11 = 0.0;
        webRadius = 0.0;
        // Categories not listed leave the dimension fields and the section letter as they were
        // from the previous call; only S11 and webRadius are reset.
        switch (currentProfile.GetProfileCategory())
        {
            // For B and C, bhk and bhl copy the full width and flange thickness. The -1 marks S11
            // for the roller lookup below.
            case Profile_Category.B:
            case Profile_Category.C:
                sectionLetter = 'I';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetWidth();
                flangeThickness = currentProfile.GetFlangeThickness(true);
                bhk = currentProfile.GetWidth();
                webRadius = currentProfile.GetWebRadius();
                bhl = currentProfile.GetFlangeThickness(true);
                if (!isRotated)
                {
                    S11 = -1.0;
                }

                break;
            // P takes the bottom width and bottom flange for the main fields and the top flange
            // for bhl. bhk is not assigned here, so it keeps whatever value an earlier call left.
            case Profile_Category.P:
                sectionLetter = 'I';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetBottomWidth();
                flangeThickness = currentProfile.GetBottomFlangeThickness(true);
                bhl = currentProfile.GetTopFlangeThickness(true);
                if (!isRotated)
                {
                    S11 = -1.0;
                }

                break;
            // A and T never request the lookup, so S11 stays 0 and ends as 11.
            case Profile_Category.A:
            case Profile_Category.T:
                sectionLetter = 'U';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetBottomWidth();
                flangeThickness = currentProfile.GetBottomFlangeThickness(true);
                bhk = currentProfile.GetBottomWidth();
                bhl = currentProfile.GetBottomFlangeThickness(true);
                break;
            // M and N have no separate flange value here, so the web thickness is used for
            // flangeThickness and bhl too.
            case Profile_Category.M:
            case Profile_Category.N:
                sectionLetter = 'U';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetBottomWidth();
                flangeThickness = currentProfile.GetWebThickness(false);
                bhk = currentProfile.GetBottomWidth();
                bhl = currentProfile.GetWebThickness(false);
                break;
            case Profile_Category.D:
            case Profile_Category.L:
                sectionLetter = 'L';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetBottomWidth();
                flangeThickness = currentProfile.GetWebThickness(false);
                bhk = currentProfile.GetWebThickness(false);
                bhl = 0.0;
                // Here the roller lookup depends on the options.S11 option rather than on the rotation
                // flag.
                if (!options.S11)
                {
                    S11 = -1.0;
                }

                break;
            case Profile_Category.R:
            case Profile_Category.Y:
                sectionLetter = 'P';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetWebThickness(false);
                flangeThickness = 0.0;
                bhk = currentProfile.GetHeight();
                bhl = 0.0;
                if (isRotated)
                {
                    S11 = -1.0;
                }

                break;
            // E skips the lookup: a web of 6.0 or more gives 1 and so 12, and a thinner web leaves
            // 0 and so 11.
            case Profile_Category.E:
                sectionLetter = 'T';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetBottomWidth();
                flangeThickness = currentProfile.GetTopFlangeThickness(true);
                bhk = currentProfile.GetBottomWidth();
                bhl = currentProfile.GetTopFlangeThickness(true);
                if (webThickness >= 6.0)
                {
                    S11 = 1.0;
                }

                break;
            // F always requests the lookup and uses the height as the width.
            case Profile_Category.F:
                sectionLetter = 'T';
                profileHeight = currentProfile.GetHeight();
                webThickness = currentProfile.GetWebThickness(false);
                profileWidth = currentProfile.GetHeight();
                bhk = currentProfile.GetHeight();
                bhl = currentProfile.GetWebThickness(false);
                flangeThickness = currentProfile.GetWebThickness(false);
                S11 = -1.0;
                break;
        }

        // Example: height 200 and width 100 with isRotated become height 100 and width 200. The
        // bhi formula and the roller lookup below then both work from the swapped width.
        if (isRotated)
        {
            double height = profileHeight;
            profileHeight = profileWidth;
            profileWidth = height;
        }

        switch (sectionLetter)
        {
            case 'I':
                bhi = (profileWidth + webThickness) / 2.0;
                break;
            case 'U':
                bhi = profileWidth;
                break;
            case 'L':
            case 'P':
                bhi = webThickness;
                break;
            case 'T':
                bhi = profileWidth;
                break;
        }

        // Each threshold met overwrites the code, so the result is the highest-numbered S12 to S18
        // limit that half the width reaches, whatever order the limits are in. Example: width 80
        // gives 40; with S12 20, S13 35 and S14 50 the code is 2, so S11 ends as 13. If no limit
        // is met, S11 stays -1 and ends as 10.
        if (S11 < 0.0)
        {
            if (profileWidth / 2.0 >= options.Roller.S12)
            {
                S11 = 1.0;
            }

            if (profileWidth / 2.0 >= options.Roller.S13)
            {
                S11 = 2.0;
            }

            if (profileWidth / 2.0 >= options.Roller.S14)
            {
                S11 = 3.0;
            }

            if (profileWidth / 2.0 >= options.Roller.S15)
            {
                S11 = 4.0;
            }

            if (profileWidth / 2.0 >= options.Roller.S16)
            {
                S11 = 5.0;
            }

            if (profileWidth / 2.0 >= options.Roller.S17)
            {
                S11 = 6.0;
            }

            if (profileWidth / 2.0 >= options.Roller.S18)
            {
                S11 = 7.0;
            }
        }

        S11 += 11.0;
    }

    /// <summary>
    /// Writes a ToolMarkerPosition line only when the head on the plane being marked changes. A
    /// quote character stands for "no head" in each slot, and lastMarkerHeads keeps the last written 1-based
    /// head per slot, with -1 for none.
    /// </summary>
    private void WriteToolMarkerPosition()
    {
        // The slot stays a quote when no row matches the bkc predicate, because the index is then
        // -1. Otherwise the row's zero-based Tete plus one becomes the head text.
        int index0 = rows.IndexOf(rows.FirstOrDefault(bkc));
        string head0 = ((index0 != -1) ? (rows[index0].Tete + 1).ToString() : "'");
        int index1 = rows.IndexOf(rows.FirstOrDefault(bkd));
        string head1 = ((index1 != -1) ? (rows[index1].Tete + 1).ToString() : "'");
        int index2 = rows.IndexOf(rows.FirstOrDefault(bke));
        string head2 = ((index2 != -1) ? (rows[index2].Tete + 1).ToString() : "'");
        // A head equal to the last one written for the slot is blanked. While bjs is set, a slot
        // whose written flag is already true is also blanked.
        if (head0 == lastMarkerHeads[0].ToString() || (bjs && head0Written))
        {
            head0 = "'";
        }

        if (head1 == lastMarkerHeads[1].ToString() || (bjs && head1Written))
        {
            head1 = "'";
        }

        if (head2 == lastMarkerHeads[2].ToString() || (bjs && head2Written))
        {
            head2 = "'";
        }

        // These flags are set before the plane check below. A slot counts as written even when
        // this call writes no line for the current plane.
        if (head0 != "'")
        {
            head0Written = true;
        }

        if (head1 != "'")
        {
            head1Written = true;
        }

        if (head2 != "'")
        {
            head2Written = true;
        }

        // The written order is slot 0, slot 2, slot 1, matching xz, yz and xy, and lastMarkerHeads is updated
        // only when a line is actually written.
        if ((markedPlane == PartPlane.XZ && head0 != "'") || (markedPlane == PartPlane.YZ && head2 != "'") || (markedPlane == PartPlane.XY && head1 != "'"))
        {
            WriteNcLine("ToolMarkerPosition={0},{1},{2})", head0, head2, head1);
            // The real head numbers are stored, including slots blanked above as repeats, so the
            // next call compares against them.
            lastMarkerHeads[0] = ((index0 != -1) ? (rows[index0].Tete + 1) : (-1));
            lastMarkerHeads[2] = ((index2 != -1) ? (rows[index2].Tete + 1) : (-1));
            lastMarkerHeads[1] = ((index1 != -1) ? (rows[index1].Tete + 1) : (-1));
        }
    }

    /// <summary>
    /// Character i starts at marking.X + i * characterWidth. With width 10, the fourth character
    /// starts 30 to the right of marking.X. An empty Text writes nothing.
    /// </summary>
    private void WriteMarkingLetters(JalnoRa marking)
    {
        string letter = "";
        double characterWidth = options.AutoMarkOptions.Text.CharacterWidth;
        PartMarking partMarking = (PartMarking)marking.Tooling;
        bool anyStarted = false;
        for (int index = 0; index < partMarking.Text.Length; index++)
        {
            double originX = marking.X + index * characterWidth;
            double originY = marking.Y;
            bool penDown = false;
            bool started = false;
            string toolCommand = "";
            char character = partMarking.Text[index];
            // Only ASCII digits and uppercase letters keep their own template name. Lowercase
            // letters and other unlisted characters fall to the "_" template, and a space gets no
            // template but still uses up one character width.
            if ((character >= '0' && character <= '9') || (character >= 'A' && character <= 'Z'))
            {
                letter = character.ToString();
            }
            else
            {
                switch (character)
                {
                    case '\'':
                        letter = "Apo";
                        break;
                    case '"':
                        letter = "Qut";
                        break;
                    case '/':
                        letter = "Slh";
                        break;
                    case '\\':
                        letter = "Bls";
                        break;
                    case ',':
                        letter = "_c";
                        break;
                    case '.':
                        letter = "_d";
                        break;
                    case '-':
                        letter = "_mi";
                        break;
                    case '+':
                        letter = "_pl";
                        break;
                    case '_':
                        letter = "_";
                        break;
                    case ' ':
                        letter = "";
                        break;
                    default:
                        letter = "_";
                        break;
                }
            }

            StreamReader streamReader = null;
            if (letter != "")
            {
                // Templates come from lettersFolder when set, otherwise from the application folder. A
                // missing file makes the StreamReader constructor throw and stops the export.
                letter = Path.Combine(string.IsNullOrEmpty(lettersFolder) ? Application.StartupPath : lettersFolder, "Letters-" + letter + ".nc");
                streamReader = new StreamReader(letter);
            }

            if (streamReader != null)
            {
                double lastX = 0.0;
                double lastY = 0.0;
                // BDL never mirrors X but always flips Y. Other formats mirror X only on the plane
                // that faceIndexes maps to 1.
                int xSign = ((options.Format == Formats.F5_BDL) ? 1 : ((faceIndexes[marking.Tooling.Plane] != 1) ? 1 : (-1)));
                int ySign = ((options.Format == Formats.F5_BDL) ? (-1) : 1);
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    // An H or F line such as "HX50Y100" splits into "H", "50" and "100". values[1]
                    // is the X value and values[2] is the Y value.
                    string[] values = line.Split(new char[3] { 'X', 'Y', '\n' });
                    if (line.StartsWith("H"))
                    {
                        // Template coordinates are percentages of the character width: 50 with a
                        // width of 10 gives 5.
                        double offsetX = double.Parse(values[1]) * characterWidth / 100.0;
                        double offsetY = double.Parse(values[2]) * characterWidth / 100.0;
                        double targetX = originX + xSign * offsetX;
                        double targetY = originY + ySign * offsetY;
                        // penDown is true only right after an F move. In that case the tool is
                        // lifted and the rapid move is written relative to the last point.
                        // Otherwise the rapid move goes to the absolute target.
                        if (penDown)
                        {
                            if (options.Format == Formats.F5_BDL)
                            {
                                WriteNcLine("T1");
                            }

                            if (options.Format == Formats.F6_PCD)
                            {
                                WriteNcLine("T3");
                            }

                            // The "####.##" format writes at most two decimals, and a zero delta
                            // prints as an empty number. For example, 12.5 gives "12.5", and 0
                            // gives only "G0X" followed by the face letter.
                            WriteNcLine("G0X{0:####.##}{1}Y{2:####.##}", targetX - lastX, faceLetters[marking.Tooling.Plane], targetY - lastY);
                        }
                        else
                        {
                            WriteNcLine("G0X{0:####.##}{1}Y{2:####.##}", targetX, faceLetters[marking.Tooling.Plane], targetY);
                        }

                        if (options.Format == Formats.F5_BDL)
                        {
                            toolCommand = "T8";
                        }

                        // PCD picks the marker tool and records the 1-based head for the face
                        // index. A face index other than 0 to 2 leaves toolCommand empty.
                        if (options.Format == Formats.F6_PCD)
                        {
                            switch (faceIndexes[marking.Tooling.Plane])
                            {
                                case 0:
                                    markerHeads[0] = marking.Tete + 1;
                                    toolCommand = "T20";
                                    break;
                                case 1:
                                    markerHeads[1] = marking.Tete + 1;
                                    toolCommand = "T22";
                                    break;
                                case 2:
                                    markerHeads[2] = marking.Tete + 1;
                                    toolCommand = "T24";
                                    break;
                            }

                            WriteToolMarkerPosition();
                        }

                        // Every H point writes T3 and the MarkF13 option, then resets penDown so
                        // the next F move carries the tool command.
                        WriteNcLine("T3");
                        WriteNcLine("{0}", options.MarkF13);
                        started = true;
                        anyStarted = true;
                        lastX = targetX;
                        lastY = targetY;
                        penDown = false;
                    }
                    else if (line.StartsWith("F"))
                    {
                        double offsetX = double.Parse(values[1]) * characterWidth / 100.0;
                        double offsetY = double.Parse(values[2]) * characterWidth / 100.0;
                        double targetX = originX + xSign * offsetX;
                        double targetY = originY + ySign * offsetY;
                        // Feed moves are always relative to the last point. toolCommand is
                        // appended only to the first F after an H, so T8 or the PCD tool goes out
                        // once per stroke.
                        WriteNcLine("G1X{0:####.##}{1}Y{2:####.##}{3}", targetX - lastX, faceLetters[marking.Tooling.Plane], targetY - lastY, penDown ? "" : toolCommand);
                        lastX = targetX;
                        lastY = targetY;
                        penDown = true;
                    }
                }

                // started is true only if the template held at least one H line. A template with
                // only F lines writes no closing block.
                streamReader.Close();
                if (started)
                {
                    if (options.Format == Formats.F5_BDL)
                    {
                        WriteNcLine("T1");
                    }

                    if (options.Format == Formats.F6_PCD)
                    {
                        WriteNcLine("T3");
                    }

                    WriteNcLine("G1Y{0:####.##}", lastY);
                    // PCD closes the program after every character, while BDL closes it only after
                    // the last character. A final character with no template, such as a space,
                    // still closes a BDL program once an earlier character was marked.
                    if (options.Format == Formats.F6_PCD || index == partMarking.Text.Length - 1)
                    {
                        if (options.Format == Formats.F5_BDL)
                        {
                            WriteNcLine("TO");
                        }

                        WriteNcLine("M02");
                        WriteNcLine("%{0}", bid);
                    }
                }
            }

            if (options.Format == Formats.F5_BDL && !started && anyStarted && index == partMarking.Text.Length - 1)
            {
                WriteNcLine("TO");
                WriteNcLine("M02");
                WriteNcLine("%{0}", bid);
            }
        }
    }

    /// <summary>
    /// Appends one formatted line to the .tdk file. The file is reopened, written and disposed on
    /// every call, so each line is flushed before the method returns.
    /// </summary>
    private void WriteTdkLine(string format, params object[] args)
    {
        // The name is bgv and bgw joined by "_" when bjl is set, and the part name otherwise. The
        // .nc writer uses the same rule, so both files share one base name.
        StreamWriter streamWriter = new StreamWriter(Path.Combine(outputFolder, bjl ? (bgv + "_" + bgw + ".tdk") : (part.Name + ".tdk")), true, Encoding.GetEncoding(1252));
        try
        {
            // Invariant culture keeps a point as the decimal separator, so 1.5 is written as "1.5"
            // on any system locale.
            string value = string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            streamWriter.WriteLine(value);
        }
        finally
        {
            if (streamWriter != null)
            {
                ((IDisposable)streamWriter).Dispose();
            }
        }
    }

    /// <summary>
    /// Appends one line to the NC file. Every format except the default and F2_TDK gets an N block
    /// number, and lineNumber goes up once per line. F1_TDK numbers in tens, for example lineNumber 7 gives N70.
    /// </summary>
    private void WriteNcLine(string format, params object[] args)
    {
        // The file path follows the same bjl rule as the .tdk writer.
        StreamWriter streamWriter = new StreamWriter(Path.Combine(outputFolder, bjl ? (bgv + "_" + bgw + ".nc") : (part.Name + ".nc")), true, Encoding.GetEncoding(1252));
        try
        {
            string value = string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            if (options.Format != default(Formats) && options.Format != Formats.F2_TDK)
            {
                // The block number uses lineNumber before the increment. With the default format
                // or F2_TDK no number is written and lineNumber stays unchanged.
                streamWriter.Write("N{0}", ((options.Format == Formats.F1_TDK) ? 10 : 1) * lineNumber++);
            }

            streamWriter.WriteLine(value);
        }
        finally
        {
            if (streamWriter != null)
            {
                ((IDisposable)streamWriter).Dispose();
            }
        }
    }
}
