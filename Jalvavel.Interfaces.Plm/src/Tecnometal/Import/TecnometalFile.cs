/*
 * Converts a text CAM file into a CCam model in two steps that share the FileName and ListNivFold
 * properties. ReadTecnometal rewrites the source line by line into a temporary file. Along the way
 * it replaces certain header codes, turns the value lines of some sections into comma-separated
 * fields, records a level string in ListNivFold for each long line of the sections it tracks, and
 * finally points FileName at that file. ImportTecnometal then loads FileName into a CCam, rewrites
 * headers according to ImportOptions, and corrects dimensions and coordinates by profile category.
 * It also turns the CCam's unknown blocks into folds, contour chamfers and holes through
 * ConvertToExDecoupe and ConvertToExPerce. ReadTecnometal must run first, because fold blocks read
 * their level from ListNivFold by position and that lookup throws on an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using static System.Convert;
using Tools = ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
    /// <summary>
    /// Holds the path being converted and the levels gathered while preprocessing it. Use one
    /// instance per source file, since ReadTecnometal appends to ListNivFold without ever clearing
    /// it.
    /// </summary>
    public class TecnometalFile
    {
        /// <summary>
        /// Source path for ReadTecnometal. After that call it holds the temporary file's path,
        /// which is the file ImportTecnometal opens.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Level strings in source order, one per line longer than ten characters inside the
        /// sections ReadTecnometal tracks. ImportTecnometal consumes one per fold block, so their
        /// order must match the order of those blocks in the loaded CCam.
        /// </summary>
        public List<string> ListNivFold { get; set; } = new List<string>();

        /// <summary>
        /// Leaves FileName null, so it must be assigned before ReadTecnometal is called.
        /// </summary>
        public TecnometalFile()
        {
        }

        /// <summary>
        /// Only stores the path; nothing is read until ReadTecnometal runs.
        /// </summary>
        public TecnometalFile(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Single pass over the source lines in which four flags remember which section the current
        /// line belongs to. At most one flag is true at a time: each is set only from the branch
        /// reached when all are false, and a line starting with '#' clears them. Lines are appended
        /// to the temporary file, most of them unchanged.
        /// </summary>
        public void ReadTecnometal()
        {
            // Fixed temporary path. Any earlier copy is deleted because every write below appends,
            // so leftover content would otherwise come before this run's output.
            var TempFolder = Path.Combine(Variables.TempDirectory, "DalvelorFic.asc");
            if (File.Exists(TempFolder))
                File.Delete(TempFolder);


            // Section flags. SoisDevie and InFic copy lines and record levels; HFic and isHfic
            // reformat value lines; SwitchPercage reformats them with Niv as prefix. Niv is the
            // text recorded into ListNivFold and used as that prefix.
            var SoisDevie = false;

            var isHfic = false;
            var HFic = false;
            var InFic = false;
            var SwitchPercage = false;
            string Niv = string.Empty;

            // The source is decoded with the configured code page. Rewritten and copied lines
            // below are written as UTF-8, while blank lines are written with the code page again.
            var lignes = File.ReadAllLines(FileName, Tools.Encoding.GetEncoding(Param.CodePage));

            for (var i = 0; i < lignes.Length; i++)
            {
                var ligne = lignes[i];
                // Blank lines are handled first because the Substring(0, 1) tests below throw on
                // an empty string. They are still written, so blank lines survive in the output.
                if (ligne.Length == 0)
                {
                    File.AppendAllText(TempFolder, Environment.NewLine, Tools.Encoding.GetEncoding(Param.CodePage));
                    continue;
                }
                // Any line starting with '#' closes the active section before it is classified. A
                // section therefore covers only the lines between its opening header and the next
                // '#' line.
                if (ligne.Substring(0, 1) == "#")
                {
                    if (isHfic)
                        isHfic = false;

                    if (HFic)
                        HFic = false;

                    if (InFic)
                        InFic = false;

                    if (SwitchPercage)
                        SwitchPercage = false;


                    // A '#' line that follows the first section hands over to InFic when it begins
                    // with #2H012. Because SoisDevie is now false, that same line is then
                    // processed by the InFic branch below. For example, a nine-character #2H012000
                    // line is copied unchanged and adds no level.
                    if (SoisDevie)
                    {
                        if (ligne.Length >= 6 && ligne.Substring(0, 6) == "#2H012")
                            InFic = true;
                        SoisDevie = false;
                    }
                }

                if (SoisDevie)
                {
                    // Inside this section, a four-character line beginning with #HF sets Niv to
                    // its fourth character. Any line longer than ten characters adds the current
                    // Niv to ListNivFold, and every line is copied unchanged.
                    if (ligne.Length == 4)
                    {
                        if (ligne.Substring(0, 3) == "#HF")
                        {
                            if (Niv != ligne.Substring(3, 1))
                                Niv = ligne.Substring(3, 1);
                        }
                    }
                    else if (ligne.Length > 10)
                    {
                        ListNivFold.Add(Niv);
                    }

                    File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                }
                else if (InFic)
                {
                    if (ligne.Length == 3)
                    {
                        if (ligne.Substring(0, 3) == "#HF")
                            Niv = ligne.Substring(3, 1);
                    }
                    else if (ligne.Length > 10)
                    {
                        ListNivFold.Add(Niv);
                    }

                    File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                }
                else if (HFic)
                {
                    if (ligne.Substring(0, 3) == "#HF")
                    {
                        File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                        continue;
                    }

                    string estampe = string.Empty;
                    var Angle = ligne.Split(' ');

                    var Parametres = new List<string>();
                    for (var j = 0; j < Angle.Length; j++)
                    {
                        var valeur = Angle[j];

                        if (!string.IsNullOrEmpty(valeur))
                            Parametres.Add(valeur);
                    }

                    for (var j = 0; j < Parametres.Count; j++)
                    {
                        estampe += "," + Parametres[j];
                    }

                    File.AppendAllText(TempFolder, estampe + Environment.NewLine, Encoding.UTF8);
                }
                else if (isHfic)
                {
                    if (ligne.Substring(0, 3) == "#HF")
                    {
                        File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                        continue;
                    }

                    string estampe = string.Empty;
                    var Angle = ligne.Split(' ');

                    var Parametres = new List<string>();
                    for (var j = 0; j < Angle.Length; j++)
                    {
                        var valeur = Angle[j];

                        if (!string.IsNullOrEmpty(valeur))
                            Parametres.Add(valeur);
                    }

                    for (var j = 0; j < Parametres.Count; j++)
                    {
                        estampe += "," + Parametres[j];
                    }

                    File.AppendAllText(TempFolder, estampe + Environment.NewLine, Encoding.UTF8);

                }
                else if (SwitchPercage)
                {
                    if (ligne.Substring(0, 3) == "#HF")
                    {
                        Niv = ligne;
                        continue;
                    }

                    string estampe = Niv;
                    var Angle = ligne.Split(' ');

                    var Parametres = new List<string>();
                    for (var j = 0; j < Angle.Length; j++)
                    {
                        var valeur = Angle[j];

                        if (!string.IsNullOrEmpty(valeur))
                            Parametres.Add(valeur);
                    }

                    for (var j = 0; j < Parametres.Count; j++)
                    {
                        estampe += "," + Parametres[j];
                    }

                    File.AppendAllText(TempFolder, estampe + Environment.NewLine, Encoding.UTF8);
                }
                else if (ligne.Substring(0, 1) == "#")
                {
                    // The length test keeps Substring from throwing on lines shorter than six
                    // characters. After the rewritten header is written and the section opened,
                    // the loop continues, so the checks below do not handle this line and write it
                    // a second time.
                    if (ligne.Length >= 6 && ligne.Substring(0, 6) == "<devie-tag>")
                    {
                        var devie = ligne.Replace("<devie-tag>", "<devie-code>");

                        File.AppendAllText(TempFolder, devie + Environment.NewLine, Encoding.UTF8);
                        SoisDevie = true;
                        if (SoisDevie)
                            continue;
                    }

                    // Same pattern for the second marker, which opens the SwitchPercage section.
                    if (ligne.Length >= 6 && ligne.Substring(0, 6) == "<percage-tag>")
                    {
                        var perce = ligne.Replace("<percage-tag>", "<percage-code>");

                        File.AppendAllText(TempFolder, perce + Environment.NewLine, Encoding.UTF8);
                        SwitchPercage = true;
                        if (SwitchPercage)
                            continue;
                    }

                    // A ten-character line equal to one of these codes is the whole code, so
                    // Replace yields just the new code. For instance, #SXH000000 is written as
                    // #2H000000.
                    if (ligne.Length == 10)
                    {
                        // The first two codes are both rewritten to #UP3HH0 and open no section.
                        if (ligne.Substring(0, 10) == "#SXH501000")
                        {
                            var report = ligne.Replace("#SXH501000", "#UP3HH0");

                            File.AppendAllText(TempFolder, report + Environment.NewLine, Encoding.UTF8);
                        }
                        else if (ligne.Substring(0, 10) == "#SXH001000")
                        {
                            var percage = ligne.Replace("#SXH001000", "#UP3HH0");

                            File.AppendAllText(TempFolder, percage + Environment.NewLine, Encoding.UTF8);
                        }
                        else if (ligne.Substring(0, 10) == "#SXH000000")
                        {
                            // This header opens the HFic section, so the value lines after it are
                            // reformatted until the next '#' line.
                            var percage = ligne.Replace("#SXH000000", "#2H000000");

                            File.AppendAllText(TempFolder, percage + Environment.NewLine, Encoding.UTF8);
                            HFic = true;
                            if (HFic)
                                continue;
                        }
                        else if (ligne.Substring(0, 10) == "#SXH000500")
                        {
                            // This header opens the isHfic section in the same way, and the loop
                            // continues so the line is written only once.
                            var contour = ligne.Replace("#SXH000500", "#2H012000");

                            File.AppendAllText(TempFolder, contour + Environment.NewLine, Encoding.UTF8);

                            isHfic = true;
                            if (isHfic)
                                continue;
                        }
                        else
                            File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                    }
                    else if (ligne.Length == 7)
                    {
                        if (ligne.Substring(0, 7) == "#ESP032")
                        {
                            var esp = ligne.Replace("#ESP032", "#UP3HH0");

                            File.AppendAllText(TempFolder, esp + Environment.NewLine, Encoding.UTF8);
                        }
                        else

                            File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                    }
                    else
                        File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                }
                else if (ligne.Length == 6)
                {
                    if (ligne.Substring(0, 6) == "#SXH005")
                    {
                        var Enfoncement = ligne.Replace("#SXH005", "#UP3HH0");

                        File.AppendAllText(TempFolder, Enfoncement + Environment.NewLine, Encoding.UTF8);
                    }
                    else
                        File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                }
                else if (ligne.Length == 7)
                {
                    if (ligne.Substring(0, 7) == "#SXH006")
                    {
                        var Affleurement = ligne.Replace("#SXH006", "#UP3HH0");

                        File.AppendAllText(TempFolder, Affleurement + Environment.NewLine, Encoding.UTF8);
                    }
                    else if (ligne.Substring(0, 7) == "#SXH007")
                    {
                        var Chanfrein = ligne.Replace("#SXH007", "#UP3HH0");

                        File.AppendAllText(TempFolder, Chanfrein + Environment.NewLine, Encoding.UTF8);
                    }
                    else
                        File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
                }
                else
                    File.AppendAllText(TempFolder, ligne + Environment.NewLine, Encoding.UTF8);
            }

            // From here on, FileName names the temporary file, which ImportTecnometal reads. That
            // path is also the one deleted at the start, so a second call would delete its own
            // input before reading it and fail.
            FileName = TempFolder;
        }

        /// <summary>
        /// Loads FileName into a CCam. When a first entity is read, it applies the options and the
        /// per-category corrections, then converts unknown blocks into folds, chamfers and holes.
        /// In every case the unknown list is cleared and the file closed, and the CCam is returned
        /// even when no entity was read.
        /// </summary>
        public CCam ImportTecnometal(ImportOptions option)
        {
            // The CCam reads from FileName, which is the temporary file once ReadTecnometal has
            // run.
            var camEx = new CCam(FileName);
            camEx.SetPos(0);
            camEx.Open();
            // The finally block closes the CCam's file even when a parse below throws, for example
            // on a malformed number in a fold or hole block.
            try
            {
                if (camEx.LitNextEntite())
                {
                    // Several header keys are filled from the values of other keys. HcIM and HcDC
                    // are written back with their own values before the prefix step below reads
                    // them.
                    camEx.WriteHead(CCam.HcLX, camEx.ReadHead(CCam.HcLT));
                    camEx.WriteHead(CCam.HcIM, camEx.ReadHead(CCam.HcIM));
                    camEx.WriteHead("<head-a>", camEx.ReadHead("<head-a>"));
                    camEx.WriteHead(CCam.HcDC, camEx.ReadHead(CCam.HcDC));
                    camEx.WriteHead("<head-b>", camEx.ReadHead("<head-c>"));

                    // QuantityAssembly decides which header key receives the HcNA value and
                    // whether a second key is also filled.
                    if (option.QuantityAssembly)
                    {
                        camEx.WriteHead("<head-d>", camEx.ReadHead(CCam.HcNA));
                        camEx.WriteHead("<head-e>", camEx.ReadHead("<head-f>"));
                    }
                    else
                        camEx.WriteHead("<head-g>", camEx.ReadHead(CCam.HcNA));

                    // The prefix is added once to the final HcIM and HcDC values; for example,
                    // prefix "P-" and HcIM "12" give "P-12". Prefix must not be null, since its
                    // Length is read.
                    if (option.Prefix.Length != 0)
                    {
                        camEx.WriteHead(CCam.HcIM, option.Prefix + camEx.ReadHead(CCam.HcIM));
                        camEx.WriteHead(CCam.HcDC, option.Prefix + camEx.ReadHead(CCam.HcDC));
                    }

                    // Marks are cleared before the coordinate passes below, so with DeleteMark set
                    // those passes find no marks to adjust.
                    if (option.DeleteMark)
                        camEx.Mark.Clear();

                    camEx.Shape.Unit = option.Unit;

                    // A Plat profile becomes Tole and its width is written to the HW header. It
                    // then takes the Tole branch below instead of the profile branch.
                    if (camEx.Shape.Category == Profile_Category.Plat)
                    {
                        camEx.Shape.Category = Profile_Category.Tole;
                        camEx.WriteHead(CCam.HW, string.Format("{0}", camEx.Shape.Width));
                    }

                    // Profiles other than Tole: dimension fixes, length from the outline,
                    // per-category coordinate changes, and arc angles for the inner contours.
                    if (camEx.Shape.Category != Profile_Category.Tole)
                    {
                        // For this category, a zero A is taken from B.
                        if (camEx.Shape.Category == Profile_Category.LE_Acier_Zinc)
                        {
                            if (camEx.Shape.A == 0)
                                camEx.Shape.A = camEx.Shape.B;
                        }

                        // Length only grows: any outline X beyond it replaces it. With Length 1000
                        // and outline X values up to 1200, the HL header receives 1200; shorter
                        // outlines leave 1000.
                        for (var j = 0; j < camEx.Outline.Count; j++)
                        {
                            if (camEx.Outline[j].X > camEx.Shape.Length)
                            {
                                camEx.Shape.Length = camEx.Outline[j].X;
                            }
                        }

                        camEx.WriteHead(CCam.HL, string.Format("{0}", camEx.Shape.Length));

                        // For U_P profiles, every outline, inline, hole, path and mark point on
                        // the Surfa level has its Y negated. Each element is cast to CamBNiv, so
                        // every element of these lists must be one or the cast throws.
                        if (camEx.Shape.Category == Profile_Category.U_P)
                        {
                            for (var i = 0; i < camEx.Outline.Count; i++)
                            {
                                if (((CamBNiv)camEx.Outline[i]).niv == Niveau.Surfa)
                                    camEx.Outline[i].Y *= -1;
                            }

                            for (var i = 0; i < camEx.Inline.Count; i++)
                            {
                                if (((CamBNiv)camEx.Inline[i]).niv == Niveau.Surfa)
                                    camEx.Inline[i].Y *= -1;
                            }

                            for (var i = 0; i < camEx.Hole.Count(); i++)
                            {
                                if (((CamBNiv)camEx.Hole[i]).niv == Niveau.Surfa)
                                    camEx.Hole[i].Y *= -1;
                            }

                            for (var i = 0; i < camEx.Path.Count; i++)
                            {
                                if (((CamBNiv)camEx.Path[i]).niv == Niveau.Surfa)
                                    camEx.Path[i].Y *= -1;
                            }

                            for (var i = 0; i < camEx.Mark.Count; i++)
                            {
                                if (((CamBNiv)camEx.Mark[i]).niv == Niveau.Surfa)
                                    camEx.Mark[i].Y *= -1;
                            }
                        }

                        // For Cornieres and T profiles, the reference becomes Inline. Surfa points
                        // are negated first, then points on level 0 and Surfa are shifted by half
                        // of H. With H 100, a Surfa point at Y 30 goes to -30 and then 20, and a
                        // level 0 point at Y 30 goes to 80.
                        if (camEx.Shape.Category == Profile_Category.Cornieres || camEx.Shape.Category == Profile_Category.T)
                        {
                            camEx.Shape.Reference = Origine.Inline;

                            for (var i = 0; i < camEx.Outline.Count; i++)
                            {
                                if (((CamBNiv)camEx.Outline[i]).niv == Niveau.Surfa)
                                    camEx.Outline[i].Y *= -1;

                                // The shift comes after the negation, so a Surfa point ends at H/2
                                // minus its original Y, while a level 0 point ends at H/2 plus it.
                                if ((int)((CamBNiv)camEx.Outline[i]).niv == 0 ||
                                    ((CamBNiv)camEx.Outline[i]).niv == Niveau.Surfa)
                                    camEx.Outline[i].Y += camEx.Shape.H / 2;
                            }

                            for (var i = 0; i < camEx.Inline.Count; i++)
                            {
                                if (((CamBNiv)camEx.Inline[i]).niv == Niveau.Surfa)
                                    camEx.Inline[i].Y *= -1;

                                if ((int)((CamBNiv)camEx.Inline[i]).niv == 0 ||
                                    ((CamBNiv)camEx.Inline[i]).niv == Niveau.Surfa)
                                    camEx.Inline[i].Y += camEx.Shape.H / 2;
                            }

                            for (var i = 0; i < camEx.Hole.Count(); i++)
                            {
                                if (((CamBNiv)camEx.Hole[i]).niv == Niveau.Surfa)
                                    camEx.Hole[i].Y *= -1;

                                if ((int)((CamBNiv)camEx.Hole[i]).niv == 0 ||
                                    ((CamBNiv)camEx.Hole[i]).niv == Niveau.Surfa)
                                    camEx.Hole[i].Y += camEx.Shape.H / 2;
                            }

                            for (var i = 0; i < camEx.Path.Count; i++)
                            {
                                if (((CamBNiv)camEx.Path[i]).niv == Niveau.Surfa)
                                    camEx.Path[i].Y *= -1;

                                if ((int)((CamBNiv)camEx.Path[i]).niv == 0 ||
                                    ((CamBNiv)camEx.Path[i]).niv == Niveau.Surfa)
                                    camEx.Path[i].Y += camEx.Shape.H / 2;
                            }

                            for (var i = 0; i < camEx.Mark.Count; i++)
                            {
                                if (((CamBNiv)camEx.Mark[i]).niv == Niveau.Surfa)
                                    camEx.Mark[i].Y *= -1;

                                if ((int)((CamBNiv)camEx.Mark[i]).niv == 0 ||
                                    ((CamBNiv)camEx.Mark[i]).niv == Niveau.Surfa)
                                    camEx.Mark[i].Y += camEx.Shape.H / 2;
                            }
                        }

                        // Sets StartAngle and EndAngle for every inner contour point with a
                        // positive radius, using its previous and next neighbours. Neighbours wrap
                        // around: the first point uses the last as previous, and the last uses the
                        // first as next. With a single point, both neighbours are the point
                        // itself.
                        if (camEx.Inline.Count > 0)
                        {
                            for (var i = 0; i < camEx.Inline.Count; i++)
                            {
                                // ct0 is the previous point and ct1 the next one.
                                var ct = camEx.Inline[i];

                                CamContour ct0 = null;
                                if (i > 0)
                                    ct0 = camEx.Inline[i - 1];
                                else
                                    ct0 = camEx.Inline[camEx.Inline.Count - 1];
                                CamContour ct1 = null;
                                if (i < camEx.Inline.Count - 1)
                                    ct1 = camEx.Inline[i + 1];
                                else
                                    ct1 = camEx.Inline[0];


                                if (ct.Radius > 0)
                                {
                                    var y1 = ct0.X;
                                    double x1;
                                    var x2 = ct.X;
                                    double y2;
                                    var y0 = ct1.X;
                                    double x0;

                                    // Points on level 0 and Surfa use Y as the second coordinate;
                                    // other levels use Z. Each angle goes from a neighbour's X and
                                    // second coordinate to the current point's.
                                    if ((int)((CamBNiv)ct).niv == 0 || ((CamBNiv)ct).niv == Niveau.Surfa)
                                    {
                                        x1 = ct0.Y;
                                        y2 = ct.Y;
                                        x0 = ct1.Y;
                                    }
                                    else
                                    {
                                        x1 = ct0.Z;
                                        y2 = ct.Z;
                                        x0 = ct1.Z;
                                    }

                                    var angle1 = CamHelper.Angle2Point(y1, x1, x2, y2);
                                    var angle2 = CamHelper.Angle2Point(y0, x0, x2, y2);

                                    // On Surfa and Inter, the second coordinates are negated and
                                    // the neighbour roles swap, so angle1 comes from the next
                                    // point and angle2 from the previous one.
                                    if (((CamBNiv)ct).niv == Niveau.Surfa || ((CamBNiv)ct).niv == Niveau.Inter)
                                    {
                                        x1 *= -1;
                                        y2 *= -1;
                                        x0 *= -1;

                                        angle1 = CamHelper.Angle2Point(y0, x0, x2, y2);
                                        angle2 = CamHelper.Angle2Point(y1, x1, x2, y2);
                                    }

                                    // Values above 180 are moved down by 360, so 270 becomes -90.
                                    // The smaller of the two then becomes StartAngle and the
                                    // larger EndAngle.
                                    if (angle1 > 180)
                                        angle1 -= 360;
                                    if (angle2 > 180)
                                        angle2 -= 360;

                                    if (angle1 < angle2)
                                    {
                                        ct.StartAngle = angle1;
                                        ct.EndAngle = angle2;
                                    }
                                    else
                                    {
                                        ct.StartAngle = angle2;
                                        ct.EndAngle = angle1;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // For Tole, a zero A is filled from the HCA header when that header is not
                        // empty. double.Parse uses the current culture, so the header must be
                        // written in that format.
                        if (camEx.Shape.A == 0)
                        {
                            if (!string.IsNullOrEmpty(camEx.ReadHead(CCam.HCA)))
                                camEx.Shape.A = double.Parse(camEx.ReadHead(CCam.HCA));
                        }

                        // When the first outline point has a radius, a copy of the last point is
                        // inserted in front of it. The outline grows by one and now starts at the
                        // last point's position.
                        if (camEx.Outline.Count() != 0 && camEx.Outline[0].Radius != 0.0)
                        {
                            var newline = new CamContour();
                            newline.CopyFrom(camEx.Outline[camEx.Outline.Count() - 1]);

                            camEx.Outline.Insert(0, newline);
                        }
                    }

                    // count indexes ListNivFold and advances once per RC or RCF block turned into
                    // folds, so the n-th such block takes the n-th recorded level.
                    var count = 0;
                    for (var i = 0; i < camEx.Unknown.Count(); i++)
                    {
                        // The level is read before the field count is checked, so even a block
                        // relabelled below needs an entry in ListNivFold. The stored text minus
                        // one gives the level value, so "2" gives 1; Enum.Parse accepts the number
                        // even when no Niveau member has that value.
                        if (camEx.Unknown[i].GetBloc() == "RC")
                        {
                            var pfl = int.Parse(ListNivFold[count]);
                            pfl--;

                            var FoldStart = new CamFold();

                            var value = camEx.Unknown[i].GetLigne().Split(' ');
                            var list = new List<string>();
                            for (var j = 0; j < value.Length; j++)
                            {
                                if (value[j] != "")
                                {
                                    list.Add(value[j]);
                                }
                            }

                            // A block with exactly three fields is relabelled RCF and i is stepped
                            // back. The next iteration then handles the same entry in the RCF
                            // branch, which uses the same ListNivFold entry because count was not
                            // advanced.
                            if (list.Count == 3)
                            {
                                camEx.Unknown[i].SetBloc("RCF");
                                i--;
                            }
                            else
                            {
                                ((CamBNiv)FoldStart).niv = (Niveau)Enum.Parse(typeof(Niveau), pfl.ToString());

                                // Other RC blocks need at least six fields: start X and Y, end X
                                // and Y, then the two values that give the fold angle. Fewer
                                // fields make the indexing throw.
                                FoldStart.StartX = double.Parse(list[0]);
                                FoldStart.StartY = double.Parse(list[1]);
                                FoldStart.EndX = double.Parse(list[2]);
                                FoldStart.EndY = double.Parse(list[3]);

                                var Hauteur = double.Parse(list[4]);
                                var ArcTangent = double.Parse(list[5]);

                                // The angle is 180 minus (90 plus the arctangent of Hauteur over
                                // ArcTangent, in degrees), which equals 90 minus that arctangent.
                                // Hauteur 1 and ArcTangent 1 give 45. ArcTangent 0 with a positive
                                // Hauteur gives 0, since the division then yields infinity and its
                                // arctangent is 90.
                                FoldStart.Angle = 180 - (90 + Math.Atan(Hauteur / ArcTangent) * 180 / Math.PI);

                                // An end point of (0, 0) is read as a fold parallel to Y: the end
                                // takes the start X. When the start Y is also 0, the fold runs
                                // down to -H; otherwise EndY stays 0.
                                if (FoldStart.EndX == 0 && FoldStart.EndY == 0)
                                {
                                    FoldStart.EndX = FoldStart.StartX;

                                    if (FoldStart.StartY == 0)
                                        FoldStart.EndY = -camEx.Shape.H;
                                }

                                camEx.Fold.Add(FoldStart);

                                count++;
                            }
                        }
                        else if (camEx.Unknown[i].GetBloc() == "RCF")
                        {
                            var pfl = int.Parse(ListNivFold[count]);
                            pfl--;

                            var FoldLeft = new CamFold();
                            var FoldRight = new CamFold();

                            var value = camEx.Unknown[i].GetLigne().Split(' ');
                            var list = new List<string>();
                            for (var j = 0; j < value.Length; j++)
                            {
                                if (value[j] != "")
                                {
                                    list.Add(value[j]);
                                }
                            }

                            ((CamBNiv)FoldLeft).niv = ((CamBNiv)FoldRight).niv = (Niveau)Enum.Parse(typeof(Niveau), pfl.ToString());

                            var XAllFold = double.Parse(list[0]);
                            var XAllFoldRight = double.Parse(list[1]);

                            var AngleAllFold = double.Parse(list[2]);

                            // Both folds share that angle, and their Y span is fixed at 0 to -H
                            // whatever the block contains.
                            FoldLeft.Angle = FoldRight.Angle = AngleAllFold;

                            FoldLeft.StartY = FoldRight.StartY = 0;
                            FoldLeft.EndY = FoldRight.EndY = -camEx.Shape.H;

                            // On level 0, the left fold starts at its X and ends offset by -H
                            // times the tangent of the angle. With X 100, H 50 and 45 degrees, it
                            // runs from 100 to 50. Other levels swap start and end.
                            if ((int)((CamBNiv)FoldLeft).niv == 0)
                            {
                                FoldLeft.StartX = XAllFold;
                                FoldLeft.EndX = XAllFold + FoldLeft.EndY * Math.Tan(AngleAllFold * Math.PI / 180);
                            }
                            else
                            {
                                FoldLeft.StartX = XAllFold + FoldLeft.EndY * Math.Tan(AngleAllFold * Math.PI / 180);
                                FoldLeft.EndX = XAllFold;
                            }

                            camEx.Fold.Add(FoldLeft);

                            // The right fold leans the other way. With X 300, H 50 and 45 degrees,
                            // level 0 gives a run from 300 to 350; other levels again swap start
                            // and end.
                            if ((int)((CamBNiv)FoldRight).niv == 0)
                            {
                                FoldRight.StartX = XAllFoldRight;
                                FoldRight.EndX = XAllFoldRight - FoldRight.EndY * Math.Tan(AngleAllFold * Math.PI / 180);
                            }
                            else
                            {
                                FoldRight.StartX = XAllFoldRight - FoldRight.EndY * Math.Tan(AngleAllFold * Math.PI / 180);
                                FoldRight.EndX = XAllFoldRight;
                            }

                            camEx.Fold.Add(FoldRight);

                            count++;
                        }
                        else if (camEx.Unknown[i].GetBloc() == "RCD")
                        {
                            ConvertToExDecoupe(camEx, i);
                        }
                    }

                    // Holes are converted after the loop, once every fold and chamfer block has
                    // been handled. Entries relabelled RCF stay in the list and carry no hole
                    // label.
                    ConvertToExPerce(camEx);
                }

                // Unknown is cleared whether or not an entity was read, so the returned CCam
                // carries no unconverted blocks.
                camEx.Unknown.Clear();
            }
            finally { camEx.CloseFile(); }

            return camEx;
        }

        /// <summary>
        /// Turns every unknown block carrying the hole label into holes. Types other than 3 become
        /// CamHole entries, while type 3 is converted through the 3D part model into inner contour
        /// points. It runs after ImportTecnometal's coordinate passes, so it applies the same Y
        /// corrections to new point holes itself.
        /// </summary>
        private static void ConvertToExPerce(CCam camEx)
        {
            for (int i = 0; i < camEx.Unknown.Count(); i++)
            {
                if (camEx.Unknown[i].GetBloc() != "<hole-bloc>")
                    continue;

                // The first field holds the level digit as its fourth character. It is followed by
                // a one-character reference, the diameter, X, Y, Z, p1, p2 and the type; fields 9
                // to 11 are optional and default to 0. Fewer than nine fields, or a first field
                // shorter than four characters, makes the parsing below throw.
                string[] columns = camEx.Unknown[i].GetLigne().Split(' ');
                List<string> list = new List<string>();

                for (int j = 0; j < columns.Length; j++)
                    if (columns[j] != "")
                        list.Add(columns[j]);

                // The level is the digit minus one, so '1' gives level 0.
                int npfl = int.Parse(list[0].Substring(3, 1));
                npfl--;

                double dia = double.Parse(list[2]);
                double x = double.Parse(list[3]);
                double y = double.Parse(list[4]);
                double z = double.Parse(list[5]);
                // char.Parse needs the field to be exactly one character. The cast then uses that
                // character's code as the PercageRef value.
                char cref = char.Parse(list[1]);
                double p1 = double.Parse(list[6]);
                double p2 = double.Parse(list[7]);
                // The type and DC fields may be written as decimals. Convert.ToInt32 rounds to the
                // nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4.
                int typePercage = ToInt32(double.Parse(list[8]));
                int DC = 0;
                if (list.Count > 9)
                    DC = ToInt32(double.Parse(list[9]));
                double FirFraveNorm = 0;
                if (list.Count > 10)
                    FirFraveNorm = double.Parse(list[10]);
                double dFirFraveInv = 0;
                if (list.Count > 11)
                    dFirFraveInv = double.Parse(list[11]);

                if (typePercage != 3)
                {
                    CamHole pointHole = new CamHole();

                    ((CamBNiv)pointHole).niv = (Niveau)npfl;

                    pointHole.Ref = (PercageRef)cref;
                    pointHole.Dia = dia;
                    pointHole.X = x;
                    pointHole.Y = y;
                    pointHole.Z = z;

                    // Same corrections ImportTecnometal applies to existing holes: Surfa Y is
                    // negated for U_P, Cornieres and T, then points on level 0 and Surfa are
                    // shifted by half of H for Cornieres and T.
                    if (camEx.Shape.Category == Profile_Category.U_P ||
                        camEx.Shape.Category == Profile_Category.Cornieres ||
                        camEx.Shape.Category == Profile_Category.T)
                    {
                        if (((CamBNiv)pointHole).niv == Niveau.Surfa)
                            pointHole.Y *= -1;

                        if (camEx.Shape.Category == Profile_Category.Cornieres ||
                            camEx.Shape.Category == Profile_Category.T)
                        {
                            if ((int)((CamBNiv)pointHole).niv == 0 ||
                                ((CamBNiv)pointHole).niv == Niveau.Surfa)
                                pointHole.Y += camEx.Shape.H / 2;
                        }
                    }

                    // A positive p1 sets V0 to p1 plus the diameter, so p1 20 with diameter 10
                    // gives 30, and V1 takes p2. A DC of 0 then becomes 7, which sets the type to
                    // Oblongs below.
                    if (p1 > 0)
                    {
                        pointHole.V0 = p1 + dia;
                        pointHole.V1 = p2;

                        if (DC == 0)
                            DC = 7;
                    }

                    // typePercage sets a base type, and the DC switch runs afterwards, so any DC
                    // that sets a type wins. Type 1 with DC 1 ends as TroussagePoincon with V0 and
                    // V1 both equal to the diameter. Values not listed leave the type the CamHole
                    // already had.
                    switch (typePercage)
                    {
                        case 0:
                            pointHole.Type = CamHoleType.Depression;
                            break;
                        case 1:
                            pointHole.Type = CamHoleType.NormeFileteVis;
                            break;
                        case 2:
                            pointHole.Type = CamHoleType.EnfoncementFileteVis;
                            break;
                    }

                    // DC 3 and DC 4 both give FlowDrill but store the two optional values in
                    // different slots: V0 and V1 for 3, V2 and V1 for 4.
                    switch (DC)
                    {
                        case 1:
                            pointHole.Type = CamHoleType.TroussagePoincon;
                            pointHole.V0 = dia;
                            pointHole.V1 = dia;

                            break;
                        case 2:
                            pointHole.Type = CamHoleType.DeuxFacesSouduresCanette;
                            break;
                        case 3:
                            pointHole.Type = CamHoleType.FlowDrill;
                            pointHole.V0 = FirFraveNorm;
                            pointHole.V1 = dFirFraveInv;
                            break;
                        case 4:
                            pointHole.Type = CamHoleType.FlowDrill;
                            pointHole.V1 = dFirFraveInv;
                            pointHole.V2 = FirFraveNorm;
                            break;
                        // DC 5 adds a second hole at the same X, Y and Z on the same level, with
                        // FirFraveNorm as its diameter and dFirFraveInv as V0. A zero diameter
                        // switches it to PersonnalisePointCirculaire. The main hole is still added
                        // after the switch.
                        case 5:
                            var pointHole2 = new CamHole();
                            ((CamBNiv)pointHole2).niv = (Niveau)npfl;
                            pointHole2.Type = CamHoleType.NormeFileteVis;
                            pointHole2.Ref = (PercageRef)cref;
                            pointHole2.Dia = FirFraveNorm;
                            if (pointHole2.Dia == 0)
                                pointHole2.Type = CamHoleType.PersonnalisePointCirculaire;
                            pointHole2.X = x;
                            pointHole2.Y = y;
                            pointHole2.Z = z;
                            pointHole2.V0 = dFirFraveInv;
                            camEx.Hole.Add(pointHole2);
                            break;
                        // DC 6 does the same, but the extra hole swaps levels 0 and Surfa; other
                        // levels stay as read.
                        case 6:
                            var pointHole3 = new CamHole();

                            var nivPointhole = (Niveau)npfl;
                            if ((int)nivPointhole == 0)
                                ((CamBNiv)pointHole3).niv = Niveau.Surfa;
                            else if (nivPointhole == Niveau.Surfa)
                                ((CamBNiv)pointHole3).niv = 0;
                            else
                                ((CamBNiv)pointHole3).niv = (Niveau)npfl;

                            pointHole3.Type = CamHoleType.NormeFileteVis;
                            pointHole3.Ref = (PercageRef)cref;
                            pointHole3.Dia = FirFraveNorm;
                            if (pointHole3.Dia == 0)
                                pointHole3.Type = CamHoleType.PersonnalisePointCirculaire;
                            pointHole3.X = x;
                            pointHole3.Y = y;
                            pointHole3.Z = z;
                            pointHole3.V0 = dFirFraveInv;
                            camEx.Hole.Add(pointHole3);
                            break;
                        case 7:
                            pointHole.Type = CamHoleType.Oblongs;
                            break;
                    }

                    camEx.Hole.Add(pointHole);
                }
                else
                {
                    // Type 3: the last existing inner point is marked with SetEnd(true) before new
                    // points are appended, and the last appended point is marked the same way
                    // afterwards.
                    if (camEx.Inline.Count > 0)
                        camEx.Inline.Last().SetEnd(true);

                    CamHole pointHole = new CamHole();
                    ((CamBNiv)pointHole).niv = (Niveau)npfl;

                    pointHole.Ref = (PercageRef)cref;
                    pointHole.Dia = dia;
                    pointHole.X = x;
                    pointHole.Y = y;
                    pointHole.Z = z;
                    if (p1 > 0)
                        pointHole.V0 = p1 + dia;

                    // The hole is converted through a Part obtained from camEx. The part's tooling
                    // list is emptied, the hole is converted to a tooling and added, and that
                    // tooling is converted back into contour points appended to Inline.
                    // CamConverter.ToCam3D is called again for each type 3 hole.
                    Part part = CamConverter.ToCam3D(camEx).ProjectStructure.Parts.GetFirst();
                    var ListPartToolings = part.GetToolings();
                    ListPartToolings.Clear();

                    var testing = CamConverter.ConvertHoleBlock(part, pointHole, false);

                    ListPartToolings.Add(testing);
                    camEx.Inline.AddRange(new CamConverter.PartHoleCamContourConverter(testing).ToCamContour(false, false));

                    if (camEx.Inline.Count > 0)
                        camEx.Inline.Last().SetEnd(true);
                }
            }
        }

        /// <summary>
        /// Applies the chamfer described by the i-th unknown block to one edge of a Tole profile.
        /// It looks for consecutive level 0 points, wrapping from last to first, whose positions
        /// match the block's two points within 0.0001 in either order. The outline is searched
        /// first; the inner contours are searched only when found stays false.
        /// </summary>
        private static void ConvertToExDecoupe(CCam camEx, int i)
        {
            double x = 0, y = 0, rr = 0;
            string dc = "";
            double dc_t_d = 0, dc_v = 0, dc_o = 0, dc_k = 0, A = 0, dc_l = 0;

            // Only Tole profiles with at least one outline point are handled. For any other
            // profile the block changes nothing here and is later dropped with the rest of
            // Unknown.
            if (camEx.Shape.Category == Profile_Category.Tole)
            {
                if (camEx.Outline.Count > 0)
                {
                    // The block needs at least 13 fields. Fields 0 and 1 give the first point, 3
                    // and 4 the second, 6 the chamfer code, and 8 to 12 its dimensions. Fields 2,
                    // 5 and 7 are parsed and discarded, so they must still be numbers or the parse
                    // throws.
                    string[] columns = camEx.Unknown[i].GetLigne().Split(' ');
                    List<string> list = new List<string>();

                    for (int j = 0; j < columns.Length; j++)
                        if (columns[j] != "")
                            list.Add(columns[j]);


                    x = double.Parse(list[0]);
                    y = double.Parse(list[1]);
                    double.Parse(list[2]);
                    dc_v = double.Parse(list[3]);
                    dc_o = double.Parse(list[4]);
                    double.Parse(list[5]);
                    dc = list[6];
                    double.Parse(list[7]);
                    dc_t_d = double.Parse(list[8]);
                    A = double.Parse(list[9]);
                    dc_l = double.Parse(list[10]);
                    dc_k = double.Parse(list[11]);
                    rr = double.Parse(list[12]);

                    // found records that an outline edge took the code, which keeps the inner
                    // contours from being searched.
                    var found = false;
                    CamContour ct, ct0 = null;
                    // ct0 is the point after ct, wrapping to the first, so the closing edge from
                    // the last point to the first is also tested.
                    for (int j = 0; j < camEx.Outline.Count; j++)
                    {
                        ct = camEx.Outline[j];

                        if (j < camEx.Outline.Count - 1)
                            ct0 = camEx.Outline[j + 1];
                        else
                            ct0 = camEx.Outline[0];

                        // Only edges whose two ends are both on level 0 are considered.
                        if ((int)((CamBNiv)ct).niv == 0 && ((CamBNiv)ct).niv == ((CamBNiv)ct0).niv)
                        {
                            // Forward match: the edge runs from the block's first point to its
                            // second.
                            if (Math.Abs(ct.X - x) < 0.0001
                                && Math.Abs(ct.Y - y) < 0.0001
                                && Math.Abs(ct0.X - dc_v) < 0.0001
                                && Math.Abs(ct0.Y - dc_o) < 0.0001)
                            {
                                // An edge that already has a chamfer is left unchanged, and the
                                // search goes on to later edges.
                                if (ct.Chamfer == ContourChamfer.None)
                                {
                                    // The code is compared case-insensitively through ToUpper, so
                                    // ch11 matches CH11. The nested switch on length and last
                                    // character amounts to an exact match against the listed
                                    // codes. Any other code leaves the chamfer None but still ends
                                    // the search.
                                    string abc = dc.ToUpper();

                                    if (abc != null)
                                        switch (abc.Length)
                                        {
                                            case 4:
                                                switch (abc[abc.Length - 1])
                                                {
                                                    case '1' when abc == "CH11":
                                                        ct.Chamfer = ContourChamfer.C;
                                                        ct.V0 = rr;
                                                        break;
                                                    case '2' when abc == "CH12":
                                                        ct.Chamfer = ContourChamfer.E;
                                                        ct.V0 = rr;
                                                        ct.V2 = dc_t_d;
                                                        break;
                                                    case '3' when abc == "CH13":
                                                        {
                                                            ct.Chamfer = ContourChamfer.L;
                                                            ct.V0 = 0;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        }
                                                    case '4' when abc == "CH14":
                                                        {
                                                            ct.Chamfer = ContourChamfer.L;
                                                            ct.V0 = rr;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        }
                                                    // CH15 and CH16 use the shape's A. Shape A 10 gives
                                                    // V3 5 for CH15, and with dc_t_d 4 it gives V3 3 for
                                                    // CH16.
                                                    case '5' when abc == "CH15":
                                                        ct.Chamfer = ContourChamfer.G;
                                                        ct.V0 = rr;
                                                        ct.V1 = rr;
                                                        ct.V3 = camEx.Shape.A / 2;
                                                        break;
                                                    case '6' when abc == "CH16":
                                                        ct.Chamfer = ContourChamfer.B;

                                                        ct.V0 = rr;
                                                        ct.V1 = rr;
                                                        ct.V2 = dc_t_d;
                                                        ct.V3 = (camEx.Shape.A - dc_t_d) / 2;
                                                        break;
                                                    case '7' when abc == "CH17":
                                                        ct.Chamfer = ContourChamfer.G;

                                                        ct.V0 = dc_l;
                                                        ct.V1 = rr;
                                                        ct.V3 = camEx.Shape.A - dc_t_d;
                                                        break;
                                                    // CH18 subtracts dc_t_d plus the block's A from the
                                                    // shape's A, so shape A 10, dc_t_d 4 and A 2 give V3
                                                    // 4.
                                                    case '8' when abc == "CH18":
                                                        ct.Chamfer = ContourChamfer.B;

                                                        ct.V0 = rr;
                                                        ct.V1 = dc_l;
                                                        ct.V2 = dc_t_d;
                                                        ct.V3 = camEx.Shape.A - (dc_t_d + A);
                                                        break;
                                                    // CN15 and CN16 leave V0 and V3 as the contour point
                                                    // already had them.
                                                    case '5' when abc == "CN15":
                                                        ct.Chamfer = ContourChamfer.A;

                                                        ct.V1 = rr;
                                                        break;
                                                    case '6' when abc == "CN16":
                                                        ct.Chamfer = ContourChamfer.D;

                                                        ct.V1 = rr;
                                                        ct.V2 = dc_t_d;
                                                        break;
                                                    case '7' when abc == "CN17":
                                                        ct.Chamfer = ContourChamfer.H;

                                                        ct.V0 = 0;
                                                        ct.V1 = dc_t_d;
                                                        ct.V2 = dc_k;
                                                        ct.V3 = A;
                                                        break;
                                                    case '8' when abc == "CN18":
                                                        ct.Chamfer = ContourChamfer.H;

                                                        ct.V0 = rr;
                                                        ct.V1 = dc_t_d;
                                                        ct.V2 = dc_k;
                                                        ct.V3 = A;
                                                        break;
                                                    case '6' when abc == "CN26":
                                                        ct.Chamfer = ContourChamfer.G;

                                                        ct.V0 = rr;
                                                        ct.V1 = dc_l;
                                                        ct.V3 = dc_t_d;
                                                        break;
                                                    case '7' when abc == "CN27":
                                                        ct.Chamfer = ContourChamfer.B;

                                                        ct.V0 = dc_l;
                                                        ct.V1 = rr;
                                                        ct.V2 = dc_t_d;
                                                        ct.V3 = A;
                                                        break;
                                                }

                                                break;
                                        }

                                    // Reached for any code once the edge had no chamfer, so the
                                    // first eligible edge ends the outline search.
                                    found = true;
                                    break;
                                }
                            }

                            // Reverse match: the edge runs from the block's second point back to
                            // its first. The same code mapping is applied.
                            if (Math.Abs(ct.X - dc_v) < 0.0001
                                && Math.Abs(ct.Y - dc_o) < 0.0001
                                && Math.Abs(ct0.X - x) < 0.0001
                                && Math.Abs(ct0.Y - y) < 0.0001)
                            {
                                if (ct.Chamfer == ContourChamfer.None)
                                {
                                    string abc = dc.ToUpper();

                                    if (abc != null)
                                        switch (abc.Length)
                                        {
                                            case 4:
                                                switch (abc[abc.Length - 1])
                                                {
                                                    case '1' when abc == "CH11":
                                                        ct.Chamfer = ContourChamfer.C;
                                                        ct.V0 = rr;
                                                        break;
                                                    case '2' when abc == "CH12":
                                                        ct.Chamfer = ContourChamfer.E;
                                                        ct.V0 = rr;
                                                        ct.V2 = dc_t_d;
                                                        break;
                                                    case '3' when abc == "CH13":
                                                        {
                                                            ct.Chamfer = ContourChamfer.L;
                                                            ct.V0 = 0;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        }
                                                    case '4' when abc == "CH14":
                                                        {
                                                            ct.Chamfer = ContourChamfer.L;
                                                            ct.V0 = rr;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        }
                                                    case '5' when abc == "CH15":
                                                        ct.Chamfer = ContourChamfer.G;
                                                        ct.V0 = rr;
                                                        ct.V1 = rr;
                                                        ct.V3 = camEx.Shape.A / 2;
                                                        break;
                                                    case '6' when abc == "CH16":
                                                        ct.Chamfer = ContourChamfer.B;
                                                        ct.V0 = rr;
                                                        ct.V1 = rr;
                                                        ct.V2 = dc_t_d;
                                                        ct.V3 = (camEx.Shape.A - dc_t_d) / 2;
                                                        break;
                                                    case '7' when abc == "CH17":
                                                        ct.Chamfer = ContourChamfer.G;
                                                        ct.V0 = dc_l;
                                                        ct.V1 = rr;
                                                        ct.V3 = camEx.Shape.A - dc_t_d;
                                                        break;
                                                    case '8' when abc == "CH18":
                                                        ct.Chamfer = ContourChamfer.B;
                                                        ct.V0 = rr;
                                                        ct.V1 = dc_l;
                                                        ct.V2 = dc_t_d;
                                                        ct.V3 = camEx.Shape.A - (dc_t_d + A);
                                                        break;
                                                    case '5' when abc == "CN15":
                                                        ct.Chamfer = ContourChamfer.A;

                                                        ct.V1 = rr;
                                                        break;
                                                    case '6' when abc == "CN16":
                                                        ct.Chamfer = ContourChamfer.D;

                                                        ct.V1 = rr;
                                                        ct.V2 = dc_t_d;
                                                        break;
                                                    case '7' when abc == "CN17":
                                                        ct.Chamfer = ContourChamfer.H;

                                                        ct.V0 = 0;
                                                        ct.V1 = dc_t_d;
                                                        ct.V2 = dc_k;
                                                        ct.V3 = A;
                                                        break;
                                                    case '8' when abc == "CN18":
                                                        ct.Chamfer = ContourChamfer.H;

                                                        ct.V0 = rr;
                                                        ct.V1 = dc_t_d;
                                                        ct.V2 = dc_k;
                                                        ct.V3 = A;
                                                        break;
                                                    case '6' when abc == "CN26":
                                                        ct.Chamfer = ContourChamfer.G;

                                                        ct.V0 = rr;
                                                        ct.V1 = dc_l;
                                                        ct.V3 = dc_t_d;
                                                        break;
                                                    case '7' when abc == "CN27":
                                                        ct.Chamfer = ContourChamfer.B;

                                                        ct.V0 = dc_l;
                                                        ct.V1 = rr;
                                                        ct.V2 = dc_t_d;
                                                        ct.V3 = A;
                                                        break;
                                                }

                                                break;
                                        }

                                    found = true;
                                    break;
                                }
                            }
                        }

                    }

                    // Inner contours are searched only when no outline edge took the code. The
                    // same level, tolerance and direction rules and the same code mapping apply.
                    if (!found && camEx.Inline.Count > 0)
                    {
                        // As for the outline, the last inner point pairs with the first, so the
                        // closing edge is tested too.
                        for (int j = 0; j < camEx.Inline.Count; j++)
                        {
                            ct = camEx.Inline[j];

                            if (j < camEx.Inline.Count - 1)
                                ct0 = camEx.Inline[j + 1];
                            else
                                ct0 = camEx.Inline[0];


                            if ((int)((CamBNiv)ct).niv == 0 && ((CamBNiv)ct).niv == ((CamBNiv)ct0).niv)
                            {
                                if (Math.Abs(ct.X - x) < 0.0001
                                    && Math.Abs(ct.Y - y) < 0.0001
                                    && Math.Abs(ct0.X - dc_v) < 0.0001
                                    && Math.Abs(ct0.Y - dc_o) < 0.0001)
                                {
                                    if (ct.Chamfer == ContourChamfer.None)
                                    {
                                        string abc = dc.ToUpper();

                                        if (abc != null)
                                            switch (abc.Length)
                                            {
                                                case 4:
                                                    switch (abc[abc.Length - 1])
                                                    {
                                                        case '1' when abc == "CH11":
                                                            ct.Chamfer = ContourChamfer.C;
                                                            ct.V0 = rr;
                                                            break;
                                                        case '2' when abc == "CH12":
                                                            ct.Chamfer = ContourChamfer.E;
                                                            ct.V0 = rr;
                                                            ct.V2 = dc_t_d;
                                                            break;
                                                        case '3' when abc == "CH13":
                                                            {
                                                                ct.Chamfer = ContourChamfer.L;
                                                                ct.V0 = 0;
                                                                ct.V1 = dc_t_d;
                                                                ct.V2 = dc_k;
                                                                ct.V3 = A;
                                                                break;
                                                            }
                                                        case '4' when abc == "CH14":
                                                            {
                                                                ct.Chamfer = ContourChamfer.L;
                                                                ct.V0 = rr;
                                                                ct.V1 = dc_t_d;
                                                                ct.V2 = dc_k;
                                                                ct.V3 = A;
                                                                break;
                                                            }
                                                        case '5' when abc == "CH15":
                                                            ct.Chamfer = ContourChamfer.G;
                                                            ct.V0 = rr;
                                                            ct.V1 = rr;
                                                            ct.V3 = camEx.Shape.A / 2;
                                                            break;
                                                        case '6' when abc == "CH16":
                                                            ct.Chamfer = ContourChamfer.B;
                                                            ct.V0 = rr;
                                                            ct.V1 = rr;
                                                            ct.V2 = dc_t_d;
                                                            ct.V3 = (camEx.Shape.A - dc_t_d) / 2;
                                                            break;
                                                        case '7' when abc == "CH17":
                                                            ct.Chamfer = ContourChamfer.G;
                                                            ct.V0 = dc_l;
                                                            ct.V1 = rr;
                                                            ct.V3 = camEx.Shape.A - dc_t_d;
                                                            break;
                                                        case '8' when abc == "CH18":
                                                            ct.Chamfer = ContourChamfer.B;
                                                            ct.V0 = rr;
                                                            ct.V1 = dc_l;
                                                            ct.V2 = dc_t_d;
                                                            ct.V3 = camEx.Shape.A - (dc_t_d + A);
                                                            break;
                                                        case '5' when abc == "CN15":
                                                            ct.Chamfer = ContourChamfer.A;

                                                            ct.V1 = rr;
                                                            break;
                                                        case '6' when abc == "CN16":
                                                            ct.Chamfer = ContourChamfer.D;

                                                            ct.V1 = rr;
                                                            ct.V2 = dc_t_d;
                                                            break;
                                                        case '7' when abc == "CN17":
                                                            ct.Chamfer = ContourChamfer.H;

                                                            ct.V0 = 0;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        case '8' when abc == "CN18":
                                                            ct.Chamfer = ContourChamfer.H;

                                                            ct.V0 = rr;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        case '6' when abc == "CN26":
                                                            ct.Chamfer = ContourChamfer.G;

                                                            ct.V0 = rr;
                                                            ct.V1 = dc_l;
                                                            ct.V3 = dc_t_d;
                                                            break;
                                                        case '7' when abc == "CN27":
                                                            ct.Chamfer = ContourChamfer.B;

                                                            ct.V0 = dc_l;
                                                            ct.V1 = rr;
                                                            ct.V2 = dc_t_d;
                                                            ct.V3 = A;
                                                            break;
                                                    }

                                                    break;
                                            }

                                        // Leaves the inner contour loop at the first
                                        // forward-matching edge without a chamfer, whatever the
                                        // code.
                                        break;
                                    }
                                }

                                // Reverse match on the inner contours, which also ends the search
                                // at the first matching edge without a chamfer.
                                if (Math.Abs(ct.X - dc_v) < 0.0001
                                    && Math.Abs(ct.Y - dc_o) < 0.0001
                                    && Math.Abs(ct0.X - x) < 0.0001
                                    && Math.Abs(ct0.Y - y) < 0.0001)
                                {
                                    if (ct.Chamfer == ContourChamfer.None)
                                    {
                                        string abc = dc.ToUpper();

                                        if (abc != null)
                                            switch (abc.Length)
                                            {
                                                case 4:
                                                    switch (abc[abc.Length - 1])
                                                    {
                                                        case '1' when abc == "CH11":
                                                            ct.Chamfer = ContourChamfer.C;
                                                            ct.V0 = rr;
                                                            break;
                                                        case '2' when abc == "CH12":
                                                            ct.Chamfer = ContourChamfer.E;
                                                            ct.V0 = rr;
                                                            ct.V2 = dc_t_d;
                                                            break;
                                                        case '3' when abc == "CH13":
                                                            {
                                                                ct.Chamfer = ContourChamfer.L;
                                                                ct.V0 = 0;
                                                                ct.V1 = dc_t_d;
                                                                ct.V2 = dc_k;
                                                                ct.V3 = A;
                                                                break;
                                                            }
                                                        case '4' when abc == "CH14":
                                                            {
                                                                ct.Chamfer = ContourChamfer.L;
                                                                ct.V0 = rr;
                                                                ct.V1 = dc_t_d;
                                                                ct.V2 = dc_k;
                                                                ct.V3 = A;
                                                                break;
                                                            }
                                                        case '5' when abc == "CH15":
                                                            ct.Chamfer = ContourChamfer.G;
                                                            ct.V0 = rr;
                                                            ct.V1 = rr;
                                                            ct.V3 = camEx.Shape.A / 2;
                                                            break;
                                                        case '6' when abc == "CH16":
                                                            ct.Chamfer = ContourChamfer.B;
                                                            ct.V0 = rr;
                                                            ct.V1 = rr;
                                                            ct.V2 = dc_t_d;
                                                            ct.V3 = (camEx.Shape.A - dc_t_d) / 2;
                                                            break;
                                                        case '7' when abc == "CH17":
                                                            ct.Chamfer = ContourChamfer.G;
                                                            ct.V0 = dc_l;
                                                            ct.V1 = rr;
                                                            ct.V3 = camEx.Shape.A - dc_t_d;
                                                            break;
                                                        case '8' when abc == "CH18":
                                                            ct.Chamfer = ContourChamfer.B;
                                                            ct.V0 = rr;
                                                            ct.V1 = dc_l;
                                                            ct.V2 = dc_t_d;
                                                            ct.V3 = camEx.Shape.A - (dc_t_d + A);
                                                            break;
                                                        case '5' when abc == "CN15":
                                                            ct.Chamfer = ContourChamfer.A;

                                                            ct.V1 = rr;
                                                            break;
                                                        case '6' when abc == "CN16":
                                                            ct.Chamfer = ContourChamfer.D;

                                                            ct.V1 = rr;
                                                            ct.V2 = dc_t_d;
                                                            break;
                                                        case '7' when abc == "CN17":
                                                            ct.Chamfer = ContourChamfer.H;

                                                            ct.V0 = 0;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        case '8' when abc == "CN18":
                                                            ct.Chamfer = ContourChamfer.H;

                                                            ct.V0 = rr;
                                                            ct.V1 = dc_t_d;
                                                            ct.V2 = dc_k;
                                                            ct.V3 = A;
                                                            break;
                                                        case '6' when abc == "CN26":
                                                            ct.Chamfer = ContourChamfer.G;

                                                            ct.V0 = rr;
                                                            ct.V1 = dc_l;
                                                            ct.V3 = dc_t_d;
                                                            break;
                                                        case '7' when abc == "CN27":
                                                            ct.Chamfer = ContourChamfer.B;

                                                            ct.V0 = dc_l;
                                                            ct.V1 = rr;
                                                            ct.V2 = dc_t_d;
                                                            ct.V3 = A;
                                                            break;
                                                    }

                                                    break;
                                            }

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
