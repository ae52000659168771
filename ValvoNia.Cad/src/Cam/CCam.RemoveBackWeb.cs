/*
 * Provides the parts of CCam that remove back-web contours (level AME_ARRIERE) from Outline, and
 * that rewrite the object through a VMacro text pass. RemoveBackWeb either deletes every back-web
 * contour, or first checks that the front-web (AME) and back-web contours pair up one-to-one by
 * position. The macro helpers take the object's ToString text, let VMacro modify it by reference,
 * then call Libere and reload the result with Lire.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        #region Methodes

        /// <summary>
        /// With equalsFW false, every AME_ARRIERE contour is removed. With true, they are removed
        /// only when both levels have the same nonzero count and each AME contour pairs with its
        /// own AME_ARRIERE contour at equal X, Y, Z.
        /// </summary>
        public void RemoveBackWeb(bool equalsFW = false)
        {
            if (Outline?.Count > 0)
            {
                if (!equalsFW)
                {
                    // Iterating backwards keeps RemoveAt from shifting the indices still to be
                    // visited.
                    for (int i = Outline.Count - 1; i >= 0; i--)
                    {
                        if (Outline[i].niv == Niveau.AME_ARRIERE) Outline.RemoveAt(i);
                    }
                    return;
                }

                // Each dictionary marks whether a distinct contour has been paired yet. The list
                // keeps AME contours in Outline order so the pairing below follows that order.
                Dictionary<CamContour, bool> dicAmeAv = new Dictionary<CamContour, bool>();
                Dictionary<CamContour, bool> dicAmeAr = new Dictionary<CamContour, bool>();
                List<CamContour> bradavanAmeAv = new List<CamContour>();

                for (int i = 0; i < Outline.Count; i++)
                {
                    if (Outline[i].niv == Niveau.AME)
                    {
                        if (!bradavanAmeAv.Contains(Outline[i])) bradavanAmeAv.Add(Outline[i]);
                        if (!dicAmeAv.ContainsKey(Outline[i])) dicAmeAv.Add(Outline[i], false);
                    }
                    else if (Outline[i].niv == Niveau.AME_ARRIERE)
                    {
                        if (!dicAmeAr.ContainsKey(Outline[i])) dicAmeAr.Add(Outline[i], false);
                    }
                }

                // Example: 2 AME and 3 AME_ARRIERE contours give unequal counts, so nothing is
                // removed.
                if (dicAmeAv != null && dicAmeAv.Count > 0 && dicAmeAr != null && dicAmeAr.Count > 0 && dicAmeAv.Count == dicAmeAr.Count)
                {
                    foreach (CamContour ember in bradavanAmeAv)
                    {
                        foreach (CamContour ameAr in dicAmeAr.Keys)
                        {
                            if (new Point3D(ember.X, ember.Y, ember.Z) == new Point3D(ameAr.X, ameAr.Y, ameAr.Z))
                            {
                                // Pairing is greedy: the first unpaired back contour at the same
                                // point is taken. Example: front A and B and back C and D all lie
                                // at one point; A takes C, B skips C and takes D.
                                if (!dicAmeAv[ember])
                                {
                                    if (!dicAmeAr[ameAr])
                                    {
                                        dicAmeAv[ember] = true;
                                        dicAmeAr[ameAr] = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    bool ameEquals = true;

                    // Because the counts are equal, matching every front contour also means every
                    // back contour was used.
                    foreach (CamContour ameAv in dicAmeAv.Keys)
                    {
                        if (!dicAmeAv[ameAv])
                        {
                            ameEquals = false; break;
                        }
                    }

                    // This recursive call with the default false performs the actual removal.
                    if (ameEquals) RemoveBackWeb();
                }
            }
        }

        /// <summary>
        /// If the VMacro call throws, the message is printed and the object is still reloaded from
        /// s.
        /// </summary>
        void AnalyseMacro(bool option)
        {
            string s = this.ToString();
            StringBuilder sp = new StringBuilder(Variables.StringBuilderSize);
            sp.Append(s);
            try
            {
                VMacro macro = new VMacro();
                macro.Analyse_Macro_SQL(ref s, option);
                sp.Clear();
                sp.Append(s);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            Libere();
            Lire(s);
        }
        void GenerateMacro()
        {
            string s = this.ToString();
            StringBuilder sp = new StringBuilder(Variables.StringBuilderSize);
            sp.Append(s);
            try
            {
                VMacro macro = new VMacro();
                macro.Genere_Macro_SQL(ref s);
                sp.Clear();
                sp.Append(s);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            Libere();
            Lire(s);
        }
        #endregion
    }
}
