using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Interfaces.Feedback.Mivifen;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.Mivifen.Import
{
    /// <summary>
    /// Holds the production bars read from one feedback file, checked by CheckProdBars before the
    /// instance is handed out by Read.
    /// </summary>
    class MivifenFile
    {
        public List<ProdBar> ProdBars;
        public bool IsPlateNesting { get { return isPlateNesting; } }

        string filePath = string.Empty;
        bool isPlateNesting;
        MivifenFile(string filePath, List<ProdBar> prodBars, bool isPlateNesting)
        {
            this.filePath = filePath;
            ProdBars = prodBars;
            this.isPlateNesting = isPlateNesting;
        }

        /// <summary>
        /// Lit le fichier d'import PMC, le Fichier doit avoir une structure 
        /// ordonnee par prodbar/part
        /// exemple
        /// 
        /// 3f; ... ------------> prodbar;...
        ///     37; ----> part 37.1
        ///     38; ----> part 37.2
        ///     39; ----> part 37.3
        ///     40; ----> part 37.4
        ///     45; ----> part 37.5 ...
        /// 
        /// </summary>
        /// <param name="filePath">chemin d'acces au fichier PMC</param>
        /// <param name="importOptions">options d'importation</param>
        /// <returns></returns>
        static internal MivifenFile Read(string filePath, ImportOptions importOptions)
        {
            // Bar currently receiving part lines; null between bars in plate nesting mode, so a
            // part line seen then has no owner.
            ProdBar prodBar = null;
            List<ProdBar> prodbars = null;
            bool isPlateNesting = false;
            string[] currentLines = null;
            if (File.Exists(filePath))
            {
                // The whole file is loaded at once; an empty file yields null, the same as a
                // missing one.
                currentLines = File.ReadAllLines(filePath);
                if (currentLines.Length > 0)
                {
                    prodbars = new List<ProdBar>();
                    int i = 0;
                    string currentString;
                    while (i < currentLines.Length)
                    {
                        currentString = currentLines[i];


                        // Once a "3h;" or "0;" line is seen, plate nesting stays on for the rest
                        // of the file and changes how later bars are closed.
                        if (currentString.StartsWith("3h;") || currentString.StartsWith("0;"))
                        {
                            isPlateNesting = true;
                        }

                        //Lécture des lignes /== ProdBar
                        if (currentString.StartsWith("3f;") || currentString.StartsWith("3h;"))
                        {
                            //début d'une ProdBar
                            if (isPlateNesting && prodBar != null)
                            {
                                //Si l'on arrive sur une déclaration d'une nouvelle ProdBar 
                                //alors la prodbar courante est cloturée
                                if (prodBar.Parts.Count > 0)
                                    prodBar.GUID = prodBar.Parts[0].PartName.Replace("R", "B");

                                // In plate nesting, a bar that is still open when the next header
                                // arrives is given a fixed one-minute span, so CheckProdBars keeps
                                // it.
                                prodBar.EndDateTime = prodBar.StartDateTime.AddMinutes(1);
                                prodbars.Add(prodBar);
                            }

                            // A header that is too short or unparsable throws from the ProdBar
                            // constructor, which aborts the whole read.
                            prodBar = new ProdBar(currentString);
                        }
                        else if (currentString.StartsWith("3r;") || currentString.StartsWith("0;"))
                        {
                            //fin d'une ProdBar
                            if (prodBar != null)
                            {
                                //L'ecriture des conditions de fin 
                                prodBar.SetEndInformations(currentString);

                                // Plate nesting closes the bar here so following part lines need a
                                // new header; otherwise the bar stays current and later part lines
                                // still join it.
                                if (isPlateNesting)
                                {
                                    if (prodBar.Parts.Count > 0)
                                        prodBar.GUID = prodBar.Parts[0].PartName.Replace("R", "B");

                                    // The GUID is taken from the first part name with every "R"
                                    // replaced by "B"; a bar with no parts keeps a null GUID.
                                    prodbars.Add(prodBar);
                                    prodBar = null;
                                }
                                else
                                {
                                    // In bar mode the same instance stays current, so a second end
                                    // line for it adds the same bar again and moves its end time.
                                    prodbars.Add(prodBar);
                                }
                            }
                            else
                            {
                                // An end line with no open bar is logged and skipped; the read
                                // carries on.
                                Log.WriteLog(LogEventType.ERROR, "Ligne non Prise en compte dans le Fichier PMC " + filePath, "", "");
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(currentString))
                        {
                            //sinon lecture des lignes Part
                            if (prodBar != null)
                            {
                                //on ajoute une part à la prodbar en cours
                                prodBar.Parts.Add(new Part(currentString));
                            }
                            else
                            {
                                // Part lines before any header are logged; in bar mode they are
                                // then dropped.
                                Log.WriteLog(LogEventType.ERROR, "Ligne non Prise en compte dans le Fichier PMC " + filePath, "", "");

                                //create a fake prodbar
                                if (isPlateNesting)
                                {
                                    // The placeholder bar has fewer than 12 fields, so the
                                    // constructor throws here and the read fails.
                                    prodBar = new ProdBar("3f;Date;DES;" + DateTime.Now.Date.ToShortDateString() + ";PRFL;;0;#FFFFFF;0;1");
                                    prodBar.Parts.Add(new Part(currentString));
                                    prodBar.EndDateTime = prodBar.StartDateTime.AddMinutes(1);
                                }
                            }
                        }
                        i++;
                    }

                    // In plate nesting, a bar still open at the end of the file is closed as when
                    // a new header arrives; in bar mode it is added only if an end line added it.
                    if (isPlateNesting && prodBar != null)
                    {
                        if (prodBar.Parts.Count > 0)
                            prodBar.GUID = prodBar.Parts[0].PartName.Replace("R", "B");

                        prodBar.EndDateTime = prodBar.StartDateTime.AddMinutes(1);
                        prodbars.Add(prodBar);
                    }
                    MivifenFile res = new MivifenFile(filePath, prodbars, isPlateNesting);
                    res.CheckProdBars();
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// Verification des ProdBar qui ne doivent pas avoir d'heure de debut > heure de fin
        /// Cela peut arriver de par la structure du fichier PMC, l'heure de fin d'une ProdBar etant situé
        /// au tout début de la ProdBar suivante;
        /// </summary>
        void CheckProdBars()
        {
            {
                // The index moves on only when a bar is kept, because RemoveAt shifts the next bar
                // into the current slot.
                int currentid = 0;
                ProdBar currentProdBar;
                while (currentid < ProdBars.Count)
                {
                    currentProdBar = ProdBars[currentid];
                    //Detection des dates de chaque prodbar qui peuvent etre inversées.
                    if (currentProdBar.EndDateTime <= currentProdBar.StartDateTime)
                    {
                        Log.WriteLog(LogEventType.ERROR,
                            "Le plan de Coupe : " + this.filePath + " contient une Ligne avec des dates inversées" + Environment.NewLine +
                            "Ligne concernée : " + currentProdBar.RunNumberNesting + Environment.NewLine +
                            string.Format("date de debut {0}, date de fin {1}", currentProdBar.StartDateTime, currentProdBar.EndDateTime) + Environment.NewLine +
                            "Le plan n'inclue pas cette ligne de debit"
                            , "", "");

                        //si on detecte des dates inversées les lignes de decoupe sont supprimées
                        ProdBars.RemoveAt(currentid);
                    }
                    else
                    {
                        currentid++;
                        //Detection que la date et heure de debut de la prodbar
                        //n'est pas plus ancienne que les dates et heures de debuts des parts
                        if (currentProdBar.Parts != null)
                            if (currentProdBar.Parts.Count > 0)
                            {
                                // Bar times are only ever widened to cover their parts, never
                                // narrowed.
                                DateTime prodbarStartDate = currentProdBar.Parts.Select(p => p.StartDateTime).Min();
                                DateTime prodbarEndDate = currentProdBar.Parts.Select(p => p.EndDateTime).Max();

                                if (currentProdBar.StartDateTime > prodbarStartDate)
                                {
                                    currentProdBar.StartDateTime = prodbarStartDate;
                                }

                                if (currentProdBar.EndDateTime < prodbarEndDate)
                                {
                                    currentProdBar.EndDateTime = prodbarEndDate;
                                }
                            }
                    }
                }
            }
        }
    }
}
