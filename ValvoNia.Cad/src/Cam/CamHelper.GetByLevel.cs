/*
 * Groups CAM elements by level and rebuilds either the lead-cut paths or the Cut scribings of the
 * chosen levels into inline and outline contours. GetByLevel groups one collection's elements by
 * level, keeping only the levels whose flag passes IsSelected. GetListByLevel merges several such
 * groupings so that each level maps to one list per source, in argument order. Both conversion
 * methods group their paths, inlines and outlines this way and hand each level's three lists to
 * PathToInlineOutline2. They then collect the results, remove the selected levels' old items from
 * the CCam and append the new ones.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamHelper
    {
        #region by Level

        /// <summary>
        /// Cree un <see cref="Dictionary{TKey, TValue}"/> ou la cle est le niveau et la valeur une copie de la <see cref="IReadOnlyList{T}"/> des parametres (sauf les ame arriere, ame si le parametre est false).
        /// </summary>
        /// <param name="list">Liste d'element a trier</param>
        /// <param name="web">Inclure les ames dans le resultat</param>
        /// <param name="topFlange">Inclure les ailes sup dans le resultat</param>
        /// <param name="bottomFlange">Inclure les ailes inf dans le resultat</param>
        /// <param name="backWeb">Inclure les ames arrieres dans le resultat</param>
        /// <returns></returns>
        public static Dictionary<Niveau, IReadOnlyList<T>> GetByLevel<T>(IEnumerable<T> list, bool web, bool topFlange, bool bottomFlange, bool backWeb) where T : CamBNiv
        {
            // A null source throws, while an empty source gives an empty dictionary.
            if (list == null)
                throw new ArgumentNullException(nameof(list));

            // Lists stay mutable while elements are appended per level and are only wrapped as
            // read-only at the end.
            Dictionary<Niveau, List<T>> dico = new();

            foreach (T value in list)
            {
                // Example: with only web set, an AILE_SUP element is skipped and an AME element
                // goes into the AME list. Within a level, elements keep their input order.
                if (IsSelected(value.niv, web, topFlange, bottomFlange, backWeb))
                {
                    List<T>? sublist = null;
                    // The first element seen for a level creates that level's list.
                    if (dico.ContainsKey(value.niv))
                        sublist = dico[value.niv];
                    else
                        dico.Add(value.niv, sublist = new List<T>());
                    sublist.Add(value);
                }
            }
            // The returned values are AsReadOnly wrappers over the per-level lists, so callers get
            // an IReadOnlyList without Add or Remove.
            Dictionary<Niveau, IReadOnlyList<T>> resul = new();
            foreach (var item in dico)
            {
                resul.Add(item.Key, item.Value.AsReadOnly());
            }
            return resul;
        }


        /// <summary>
        /// Cree a partir de plusieur <see cref="Dictionary{TKey, TValue}"/> un nouveau <see cref="Dictionary{TKey, TValue}"/> ou la cle est le niveau et chaque element est une collection de collections
        /// </summary>
        /// <param name="collections"></param>
        /// <returns></returns>
        public static Dictionary<Niveau, IReadOnlyList<CamBNiv>[]> GetListByLevel(params Dictionary<Niveau, IReadOnlyList<CamBNiv>>[] collections)
        {
            // The union of keys from every input means a level present in any one grouping appears
            // in the result.
            HashSet<Niveau> keys = new();
            int index;
            for (index = 0; index < collections.Length; index++)
            {
                keys.UnionWith(collections[index].Keys);
            }

            Dictionary<Niveau, IReadOnlyList<CamBNiv>[]> resul = new();

            foreach (Niveau key in keys)
            {
                // Slot i always comes from collections[i]. Callers rely on this to read index 0, 1
                // and 2 as specific sources.
                IReadOnlyList<CamBNiv>[] values = new IReadOnlyList<CamBNiv>[collections.Length];
                for (index = 0; index < collections.Length; index++)
                {
                    Dictionary<Niveau, IReadOnlyList<CamBNiv>> dico = collections[index];

                    if (dico.ContainsKey(key))
                    {
                        values[index] = dico[key];
                    }
                    else
                    {
                        // A level missing from one source gets an empty list rather than null, so
                        // every slot can be enumerated. Example: if paths hold AME and AILE_SUP
                        // but inlines only AME, the AILE_SUP entry is [paths, empty, empty] for
                        // three inputs.
                        values[index] = (new List<CamBNiv>()).AsReadOnly();
                    }
                }
                resul.Add(key, values);
            }
            return resul;
        }

        #endregion

        #region Particular Treatment

        /// <summary>
        /// Converti les <see cref="StampType.LEAD_CUT"/> en <see cref="StampType.INLINE_OUTLINE"/>
        /// </summary>
        /// <param name="cam"></param>
        /// <param name="web"></param>
        /// <param name="topFlange"></param>
        /// <param name="bottomFlange"></param>
        /// <param name="backWeb"></param>
        public static void ConvertLeadCutToInlineOutline(CCam cam, bool web = false, bool topFlange = false, bool bottomFlange = false, bool backWeb = false, bool updateChamfers = true)
        {
            if (cam == null)
                throw new ArgumentNullException(nameof(cam));
            // At least one level flag must be true, otherwise an ArgumentException is thrown,
            // since no element could be selected.
            if ((web || topFlange || bottomFlange || backWeb) == false)
                throw new ArgumentException("Chaque parametre ne peut pas etre a true en meme temps");


            // The conversion only runs when Path holds at least one element; a null or empty Path
            // leaves the CCam untouched.
            if (cam.Path?.Count > 0)
            {
                if (cam.Outline?.Count > 0)
                    cam.OrientTrigo(true);

                // GetByLevel throws on a null list, so Outline and Inline must not be null once
                // Path is non-empty.
                Dictionary<Niveau, IReadOnlyList<CamBNiv>>
                    dicoRawPath = GetByLevel<CamBNiv>(cam.Path, web, topFlange, bottomFlange, backWeb),
                     dicoRawOutline = GetByLevel<CamBNiv>(cam.Outline, web, topFlange, bottomFlange, backWeb),
                     dicoRawInline = GetByLevel<CamBNiv>(cam.Inline, web, topFlange, bottomFlange, backWeb);

                // The argument order fixes the slots read below: 0 is path, 1 is inline and 2 is
                // outline.
                Dictionary<Niveau, IReadOnlyList<CamBNiv>[]> dico = GetListByLevel(dicoRawPath, dicoRawInline, dicoRawOutline);

                List<CamContour> allOutline = new(), allInline = new();
                List<CamPath> allPath = new();

                foreach (KeyValuePair<Niveau, IReadOnlyList<CamBNiv>[]> pair in dico)
                {
                    // ToCamList casts each element, so an element of another type throws
                    // InvalidCastException.
                    List<CamPath> pathList = ToCamList<CamPath>(pair.Value[0]);
                    List<CamContour> inlineList = ToCamList<CamContour>(pair.Value[1]);
                    List<CamContour> OutlineList = ToCamList<CamContour>(pair.Value[2]);

                    List<CamPathEntity> subPath = new();

                    // When chamfers are not to be updated, each outline's chamfer is parked in
                    // Metadata and reset to None for the conversion, then restored at the end.
                    // Contours without a chamfer get a null Metadata so the restore skips them.
                    if (!updateChamfers)
                    {
                        foreach (CamContour contour in OutlineList)
                        {
                            if (contour.Chamfer != ContourChamfer.None)
                            {
                                contour.Metadata = contour.Chamfer;
                                contour.Chamfer = ContourChamfer.None;
                            }
                            else
                                contour.Metadata = null;
                        }
                    }

                    // Whatever inlineList and OutlineList hold after this call is taken as the
                    // level's new contours, and the entries added to subPath supply its new paths.
                    PathToInlineOutline2(pathList, inlineList, OutlineList, pair.Key, null, subPath, SelectContour.Auto, null, false);

                    allOutline.AddRange(OutlineList);
                    allInline.AddRange(inlineList);
                    // Each CamPathEntity's paths are flattened into one list for the whole CCam.
                    foreach (CamPathEntity item in subPath)
                    {
                        allPath.AddRange(item.Path);
                    }
                }

                // Only the selected levels were collected above, so only their paths and contours
                // are replaced. Path3D is cleared and not refilled here.
                RemoveSelected(cam.Path, web, topFlange, bottomFlange, backWeb);
                RemoveSelected(cam.Outline, web, topFlange, bottomFlange, backWeb);
                RemoveSelected(cam.Inline, web, topFlange, bottomFlange, backWeb);
                cam.Path3D.Clear();

                // The new items are appended after the removal, so items of unselected levels stay
                // ahead of the rebuilt ones.
                cam.Outline.AddRange(allOutline);
                cam.Inline.AddRange(allInline);
                cam.Path.AddRange(allPath);

                //Orientation
                if (cam.Outline?.Count > 0)
                    cam.OrientTrigo(true);

                // After UpdateCamContourWithChamfers, the parked chamfer goes back onto each
                // outline that had one. Metadata is then cleared on every outline, including those
                // of unselected levels.
                if (updateChamfers == false)
                {
                    cam.UpdateCamContourWithChamfers(true);
                    foreach (CamContour cont in cam.Outline)
                    {
                        if (cont.Metadata != null)
                            cont.Chamfer = (ContourChamfer)cont.Metadata;

                        cont.Metadata = null;
                    }
                }
            }
        }

        public static void ConvertScribingCutToInlineOutline(CCam cam, bool web = false, bool topFlange = false, bool bottomFlange = false, bool backWeb = false)
        {
            if (cam == null)
                throw new ArgumentNullException(nameof(cam));
            // At least one level flag must be set, as in the lead-cut conversion.
            if ((web || topFlange || bottomFlange || backWeb) == false)
                throw new ArgumentException("Chaque parametre ne peut pas etre a true en meme temps");

            // Scribing takes the place of Path here, and there is no early exit when it is empty.
            // A level still enters the loop if it has only outlines or inlines.
            Dictionary<Niveau, IReadOnlyList<CamBNiv>>
                dicoRawScribing = GetByLevel<CamBNiv>(cam.Scribing, web, topFlange, bottomFlange, backWeb),
                dicoRawOutline = GetByLevel<CamBNiv>(cam.Outline, web, topFlange, bottomFlange, backWeb),
                dicoRawInline = GetByLevel<CamBNiv>(cam.Inline, web, topFlange, bottomFlange, backWeb);

            // The same slot order applies: 0 is scribing, 1 is inline and 2 is outline.
            Dictionary<Niveau, IReadOnlyList<CamBNiv>[]> dico = GetListByLevel(dicoRawScribing, dicoRawInline, dicoRawOutline);

            List<CamContour> allOutline = new(), allInline = new();
            List<CamPath> allPath = new();

            foreach (KeyValuePair<Niveau, IReadOnlyList<CamBNiv>[]> pair in dico)
            {
                List<CamPath> pathList = ToCamList<CamPath>(pair.Value[0]);
                List<CamContour> inlineList = ToCamList<CamContour>(pair.Value[1]);
                List<CamContour> OutlineList = ToCamList<CamContour>(pair.Value[2]);

                List<CamPathEntity> subPath = new();

                //Conservation des Cut uniquement
                for (int index = pathList.Count - 1; index >= 0; index--)
                {
                    if (pathList[index].Type != ScribingType.Cut)
                        pathList.RemoveAt(index);
                }

                PathToInlineOutline2(pathList, inlineList, OutlineList, Niveau.UNKNOW, null, subPath, SelectContour.Auto, null, false);

                allOutline.AddRange(OutlineList);
                allInline.AddRange(inlineList);
                foreach (CamPathEntity item in subPath)
                {
                    allPath.AddRange(item.Path);
                }
            }


            // dans tous les cas
            for (int index = cam.Scribing.Count - 1; index >= 0; index--)
            {
                // Only Cut scribings of selected levels are removed, which matches the ones
                // converted above. Other types and levels remain, and the rebuilt paths are
                // appended after them.
                if (cam.Scribing[index].Type == ScribingType.Cut && IsSelected(cam.Scribing[index].niv, web, topFlange, bottomFlange, backWeb))
                    cam.Scribing.RemoveAt(index);
            }
            cam.Scribing.AddRange(allPath);

            // Outline and inline contours of the selected faces are replaced by the rebuilt lists,
            // which hold only the selected faces.
            RemoveSelected(cam.Outline, web, topFlange, bottomFlange, backWeb);
            cam.Outline.AddRange(allOutline);
            RemoveSelected(cam.Inline, web, topFlange, bottomFlange, backWeb);
            cam.Inline.AddRange(allInline);
        }

        #endregion

        #region Convert and Set

        /// <summary>
        /// Convertie une <see cref="IEnumerable{CamBNiv}"/> en <see cref="List{CamBNiv}"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="camBNivList"></param>
        /// <returns></returns>
        public static List<T> ToCamList<T>(this IEnumerable<CamBNiv> camBNivList) where T : CamBNiv
        {
            // A null source throws ArgumentNullException, while an empty one yields an empty list.
            if (camBNivList == null)
                throw new ArgumentNullException(nameof(camBNivList));

            List<T> list = new();
            foreach (CamBNiv item in camBNivList)
            {
                // This is an explicit cast, so any element that is not a T throws instead of being
                // skipped.
                list.Add((T)item);
            }
            return list;
        }


        /// <summary>
        /// A null target throws ArgumentNullException rather than failing on the property access.
        /// </summary>
        public static void SetPoint(this ICamPoint camPoint, CamPoint point)
        {
            if (camPoint == null)
                throw new ArgumentNullException(nameof(camPoint));
            camPoint.Point = point;
        }

        /// <summary>
        /// A null source throws ArgumentNullException, otherwise the current Point is returned as
        /// stored.
        /// </summary>
        public static CamPoint GetCamPoint(this ICamPoint camPoint)
        {
            if (camPoint == null)
                throw new ArgumentNullException(nameof(camPoint));
            return camPoint.Point;
        }

        #endregion

        #region Misc

        /// <summary>
        /// Retourne la liste des contours filtree si <paramref name="niv"/> est different de <see cref="Niveau.UNKNOW"/>
        /// </summary>
        /// <param name="contours"></param>
        /// <param name="niv"></param>
        /// <returns></returns>
        public static List<CamContour> GetContour(List<CamContour> contours, Niveau niv = Niveau.UNKNOW)
        {
            // A new list is always returned, and a null or empty input gives an empty list instead
            // of throwing. Example: with UNKNOW every contour is copied, and with AME only
            // contours whose niv is AME are copied.
            List<CamContour> resul = new();
            if (contours != null && contours.Count > 0)
            {
                foreach (CamContour item in contours)
                {
                    if (niv == Niveau.UNKNOW || item.niv == niv)
                        resul.Add(item);
                }
            }
            return resul;
        }

        private static bool IsSelected(Niveau niv, bool web, bool topFlange, bool bottomFlange, bool backWeb)
        {
            // && binds tighter than ||, so each level is kept only with its own flag. Items of
            // any other level, such as UNKNOW, are never selected.
            return niv == Niveau.AME && web || niv == Niveau.AILE_SUP && topFlange || niv == Niveau.AILE_INF && bottomFlange || niv == Niveau.AME_ARRIERE && backWeb;
        }

        /// <summary>
        /// The loop runs from the end so removals never skip an element. Both conversions use this
        /// to clear the selected levels before appending the rebuilt items.
        /// </summary>
        private static void RemoveSelected<T>(IList<T> list, bool web, bool topFlange, bool bottomFlange, bool backWeb) where T : CamBNiv
        {
            for (int index = list.Count - 1; index >= 0; index--)
            {
                if (IsSelected(list[index].niv, web, topFlange, bottomFlange, backWeb))
                    list.RemoveAt(index);
            }
        }
        #endregion
    }
}
