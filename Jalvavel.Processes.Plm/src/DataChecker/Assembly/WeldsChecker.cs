/*
 * Finds a "so_balloon_value" segment in each part's CAM data and removes it. When Param.Welds is
 * false, every part is loaded and its PCE_CAM bytes are turned into a string. Each part with the
 * marker is counted, and in Correct mode the shortened string is written back and the part's
 * graphics are refreshed. After the loop, Calculate mode only reports the count, while any other
 * mode saves the whole part table. When Param.Welds is true the run logs warnings and ends as
 * cancelled without touching any part.
 */
using Core = ValvoNia;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using Jalvavel.Fnc;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;

using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.DataChecker.Assembly
{
    [ApplicationProcessDescription(
            category: "Assemblage",
            displayName: "Soudures"
            )]
    public class WeldsChecker : DataCheckerProcess
    {


        public override string Name => "WeldsChecker";

        public override string Text => "Test et reparation des caracteristiques soudures sur  les assemblages";

        #region Fonctions privées

        /// <summary>
        /// Progress text as processed over total, e.g. "7/250".
        /// </summary>
        string showProressInfo()
        {
            return $"{this.NbProcessed}/{this.NbTotal}";
        }
        #endregion

        protected override void OnRun(RunParam<object, object> param)
        {
            // Récupération  des attributs de la classe
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(this.GetType());

            //Lancement du process..
            base.OnStarted($"{Core.Base.Traduction.TradWord(description.Category)} : {Core.Base.Traduction.TradWord(description.DisplayName)}");

            try
            {
                // The part scan runs only when the Welds setting is false; otherwise the else
                // branch cancels.
                if (Param.Welds == false)
                {
                    //On initialise le process
                    base.OnInitializing(Traduction.TradWord("Initialisation du process.."));


                    // Counts parts where the marker was found, in every mode.
                    int i = 0;
                    Part_Table table = Part_Factory.GetAll();

                    base.NbTotal = table.Count;
                    base.OnWorking("");

                    // There is no cancellation check in this loop, so every part is scanned.
                    foreach (Part_Row row in table)
                    {
                        string balloonValue = "";
                        string cam = Core.Cad.Cam.CamHelper.GetCamString(row.PCE_CAM as byte[]);
                        if (cam != null && cam.Length > 0)
                        {
                            //On recupère le ballonage
                            Int32 i1 = cam.IndexOf("so_balloon_value");
                            // Only a marker found after position 0 is handled; a string that
                            // starts with the marker is left unchanged.
                            if (i1 > 0)
                            {
                                // Keeps what follows the marker, so the segment can be cut at the
                                // next '['.
                                balloonValue = cam.Remove(0, i1 + "so_balloon_value".Length);

                                // The segment ends just before the next '[', or at the end of the
                                // string. Example: "XYso_balloon_value12[Z" gives i1 = 2,
                                // remainder "12[Z", i3 = 2, segment "so_balloon_value12" of length
                                // 18, and cam becomes "XY[Z".
                                Int32 i3 = balloonValue.IndexOf('[');
                                // A '[' right after the marker (index 0) is treated like no '[' at
                                // all, so everything from the marker to the end is removed;
                                // "XYso_balloon_value[Z" becomes "XY".
                                if (i3 <= 0)
                                {
                                    i3 = balloonValue.Length;
                                }
                                if (i3 != balloonValue.Length)
                                {
                                    balloonValue = balloonValue.Remove(i3);
                                }
                                // The marker is put back so the segment length covers both the
                                // marker and its value for the Remove below.
                                balloonValue = balloonValue.Insert(0, "so_balloon_value");

                                cam = cam.Remove(i1, balloonValue.Length);

                                //si correction on sauvegarde
                                if (base.Mode == DataCheckerMode.Correct)
                                {
                                    // Writes the shortened string back as bytes and refreshes the
                                    // part's graphics through its Cam3DRowManager.
                                    row.PCE_CAM = ValvoNia.Cad.Cam.CamHelper.GetCamBytes(cam);
                                    ((Cam3DRowManager)row.GetManager(false)).UpdateGraphics(false);
                                }

                                i++;
                            }
                        }


                        int oldProccessed = base.NbProcessed;
                        base.NbProcessed++;
                        base.OnProgressChanged(-1, this.showProressInfo(), null);
                    }
                    //si correction on sauvegarde
                    if (base.Mode == DataCheckerMode.Calculate)
                    {
                        // Calculate mode only reports how many parts hold the marker; nothing is
                        // saved.
                        base.OnWorking(string.Format("{0} {1}", i, Traduction.TradWord("pieces (ne pas utiliser Corriger la base!)")));
                    }
                    else
                    {
                        // Every mode other than Calculate saves the whole part table in one call.
                        Part_Factory.Save(table);
                        base.OnWorking(string.Format("{0} {1}", i, Traduction.TradWord("pieces corrigées")));
                    }

                }
                else
                {
                    // Reached when Param.Welds is true; the run ends as cancelled and OnCompleted
                    // is not reached.
                    base.OnLog(Core.Base.Enums.LogEventType.Warning, this.Text + " : Fonctionnalité Controle Soudures désactivé dans Parametrage Global", "");
                    base.OnLog(Core.Base.Enums.LogEventType.Warning, Traduction.TradWord("Interrompu par l'utilisateur"), "");
                    base.OnCancelled("");
                    return;
                }
                base.OnCompleted(Traduction.TradWord("Operation effectuee."));
            }


            catch (Exception ex)
            {
                // Any exception during the scan or the save is logged and reported through
                // OnAborted.
                base.OnLog(ex, "Error executing process " + this.Name + ".");
                base.OnAborted(ex);
            }
        }


    }



}
