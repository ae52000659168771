/*
 * Turns each leadcut's 3D path into lists of TorchPoint and collects them in this.torches, doing
 * nothing when this.cam is null. For each leadcut it snapshots the path and chamfer curve ids,
 * then prepends lead-in curves and appends lead-out curves. It trims the path by the part's
 * section type in TrimPathBySection, then runs once for every PartLeadcutType value. Each run
 * starts from the trimmed clone, remaps chamfers for the chamfer types, splits with
 * ConvertLeadcutAndSplit and turns each curve list into torch points. A finally block puts back
 * the saved path and chamfer ids, and a failing leadcut is logged without stopping the others.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Robot
{
    /// <summary>
    /// Tratta le geometrie dei leadcuts e le converte in una lista di TorchPoint
    /// </summary>
    public partial class LeadcutAnalyzer
    {
        #region Methods

        /// <summary>
        /// Converte i path di ciascun Leadcut tridimensionale del pezzo in listini di punti di posizionamento per la macchina
        /// </summary>
        internal void ComputePath3D(List<PartLeadcut> leadcuts)
        {
            // A null list and an empty list both raise ArgumentNullException, so callers must pass
            // at least one leadcut.
            if(leadcuts == null || leadcuts.Count == 0) throw new ArgumentNullException("leadcuts");
            if(this.cam != null)
            {
                // this.torches is rebuilt on each call, so points from an earlier call do not remain. When
                // this.cam is null, this.torches is left untouched.
                this.torches = new List<List<TorchPoint>>();
                // Each leadcut has its own try/catch/finally, so an exception in one is logged and
                // the loop goes on with the next one.
                foreach(PartLeadcut leadcut in leadcuts)
                {
                    // These are declared outside the try so the finally block can still restore
                    // from them after an exception.
                    Path3D originalPath = null;
                    List<List<int>> originalChamferIds = null;
                    try
                    {
                        originalPath = (Path3D)leadcut.Path.Clone();
                        // Each chamfer's CurvesId is copied into a new list, and a null CurvesId
                        // stays null, so later in-place edits cannot reach the snapshot. The
                        // result is null when GetChamfers returns null, and it is matched back to
                        // chamfers by position.
                        originalChamferIds = leadcut.GetChamfers()?.Select(x => x.CurvesId == null ? null : new List<int>(x.CurvesId)).ToList();
                        // Lead-in and lead-out curves are added to this separate clone and written
                        // to leadcut.Path only at the end, so the leadcut's own path is not edited
                        // while it is being built.
                        Path3D updatedPath = (Path3D)leadcut.Path.Clone();
                        /*
                         * Aggiusto i Path adding the leadin and leadout geometry
                         */
                        // Non entro nell'if se non ho leadin (LeadIn e Arc) E leadout (LeadOut) adiacenti
                        if(leadcut.LeadInType != LeadInType.Point || leadcut.LeadOutType != LeadOutType.Point)
                        {
                            // The lead-in geometry is used only when GetLeadInGeometry returns a
                            // tuple tagged GeometryType.LeadIn; any other result leaves the path
                            // start as it was.
                            if(leadcut.LeadInType != LeadInType.Point)
                            {
                                var leadin = leadcut.GetLeadInGeometry();
                                // ovviamente entro solo se esiste
                                if(leadin != null && leadin.Item1 == GeometryType.LeadIn)
                                {
                                    // The lead-in curves go in at index 0, which moves every
                                    // existing curve to a higher index.
                                    updatedPath.Curves.InsertRange(0, leadin.Item2.Curves);
                                    // L'inserimento delle LeadIn shifta le curve di 1!!
                                    // Quindi aggiornare gli Id delle curve sulle quali è definito il chamfer
                                    List<PartChamfer> chamfers = leadcut.GetChamfers();
                                    // Chamfer ids point at curve indices, so after the insertion
                                    // they are moved up to keep them on the same curves. For
                                    // example, a chamfer on curves {2, 3} becomes {3, 4}. The
                                    // CurvesId lists returned by GetChamfers are changed in place.
                                    if(chamfers != null && chamfers.Count > 0)
                                    {
                                        foreach(PartChamfer chamfer in chamfers)
                                        {
                                            if(chamfer.CurvesId != null && chamfer.CurvesId.Count > 0)
                                            {
                                                for(int i = 0; i < chamfer.CurvesId.Count; i++)
                                                {
                                                    // Each id goes up by exactly one, whatever the
                                                    // number of lead-in curves inserted.
                                                    chamfer.CurvesId[i]++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Lead-out curves are appended at the end, so the indices of the
                            // existing curves stay the same and chamfer ids need no shift here.
                            if(leadcut.LeadOutType != LeadOutType.Point)
                            {
                                var leadout = leadcut.GetLeadOutGeometry();
                                // ovviamente entro solo se esiste
                                if(leadout != null && leadout.Item1 == GeometryType.LeadOut)
                                {
                                    updatedPath.Curves.AddRange(leadout.Item2.Curves);
                                }
                            }
                            // The path is replaced only when at least one of the two types is not
                            // Point. If neither geometry is found, the new path is just an
                            // unchanged clone.
                            leadcut.Path = updatedPath;
                        }
                        // Dovrebbe essere sempre vero!
                        if(leadcut.Path != null && leadcut.Path.Curves?.Count > 0)
                        {
                            // Applico trim Start angle e end angle ma solo se sono read - ottimizza curve
                            TrimPathBySection(leadcut);
                            // Forzo la cosa anche se in bottom il taglio supera il pezzo
                            // Riclacolo i chamfer se la curva è > del pezzo
                            var leadcutClone = (PartLeadcut)leadcut.Clone();
                            // Ricopio i chamfer nel caso siano antepozizionati
                            List<PartChamfer> chamferList = null;
                            // chamferList is a snapshot of the chamfers after the lead-in shift
                            // and the trim. Each PartLeadcutType run uses it to reset and remap
                            // the chamfers' CurvesId.
                            if(leadcut.HasChamfers())
                            {
                                chamferList = new List<PartChamfer>();
                                foreach(var chamfer in leadcut.GetChamfers())
                                {
                                    // Non so perche ma il clone non tira su!
                                    PartChamfer clone = null;
                                    try
                                    {
                                        // Clone failures are logged and that chamfer is left out.
                                        // Id is copied onto the clone by hand, and the remap below
                                        // finds chamfers by that Id.
                                        clone = (PartChamfer)chamfer.Clone();
                                        clone.Id = chamfer.Id;
                                        chamferList.Add(clone);
                                    }
                                    catch(Exception ex)
                                    {
                                        Log.WriteLog(ex);
                                    }
                                }
                            }
                            // This first copy is replaced at the start of every loop pass, so it
                            // matters only when the loop body does not run.
                            var leadcutCopy = (PartLeadcut)leadcut.Clone();

                            // The loop runs once for each value that Enum.GetValues returns for
                            // PartLeadcutType. A leadcut with status DoNotMachine leaves the loop
                            // on its first pass, so it adds no torch points.
                            foreach(PartLeadcutType PartLeadcutType in Enum.GetValues(typeof(PartLeadcutType)))
                            {
                                // Skippo i leadcuts che non devono essere tagliati
                                if(leadcut.Status == ToolingStatus.DoNotMachine)
                                    break;
                                // Each pass starts from leadcutClone, the state right after
                                // trimming, so edits made for one leadcut type never carry over
                                // into the next.
                                leadcutCopy = (PartLeadcut)leadcutClone.Clone();
                                // leadcut.Path is reset to a fresh clone so RemoveLeadcutChamfers
                                // and ConvertLeadcutAndSplit work on the trimmed path and not on
                                // the previous pass's result.
                                leadcut.Path = (Path3D)leadcutCopy.Path.Clone();
                                // The chamfer branch runs only for ChamferTop and ChamferBottom,
                                // and only when the leadcut has chamfers; other types go straight
                                // to conversion.
                                if(leadcut.HasChamfers())
                                {
                                    // avviene SOLO se *chamferLimiter
                                    if(PartLeadcutType == PartLeadcutType.ChamferTop || PartLeadcutType == PartLeadcutType.ChamferBottom)
                                    {
                                        // RemoveLeadcutChamfers runs only for the chamfer types and only when the
                                        // leadcut has chamfers.
                                        RemoveLeadcutChamfers(leadcut, PartLeadcutType);
                                        // Reset Path x Chamfer
                                        if(leadcut.Path != null && leadcut.Path.Curves?.Count > 0 && leadcutCopy.Path != null && leadcutCopy.Path.Curves?.Count > 0 && leadcut.Path.Curves.Count != leadcutCopy.Path.Curves.Count)
                                        {
                                            // Remap Chamfer
                                            if(chamferList != null && chamferList.Count > 0)
                                            {
                                                // The curve count changed after chamfer removal, so
                                                // each chamfer's CurvesId is first reset from the
                                                // snapshot at the same position. This assumes the
                                                // snapshot and the live chamfer list line up index
                                                // by index.
                                                var chamfers = leadcut.GetChamfers();
                                                for(int i = 0; i < chamfers.Count; i++)
                                                {
                                                    var chamfer = chamfers[i];
                                                    var profileChamfer = chamferList[i];
                                                    if(profileChamfer != null)
                                                    {
                                                        chamfer.CurvesId = new List<int>();
                                                        foreach(var curveId in profileChamfer.CurvesId)
                                                        {
                                                            chamfer.CurvesId.Add(curveId);
                                                        }
                                                    }
                                                }
                                            }
                                            // The copy's path, which still has its chamfers, is
                                            // polygonized with Param.UnpolygonizeArcChordal and
                                            // becomes leadcut.Path. This replaces the result of
                                            // the first removal, and its ObjectData keys are
                                            // remapped next.
                                            leadcutCopy.Path.Polygonize(Param.UnpolygonizeArcChordal);
                                            leadcut.Path = (Path3D)leadcutCopy.Path.Clone();
                                            // Remap le chiavi sui pezzi
                                            if(leadcut.Path.ObjectData != null)
                                            {
                                                // ObjectData is handled only when it is an IList.
                                                // Each entry is a per-curve key that is either an
                                                // int or a string carrying a number and the markers
                                                // "v" and/or "h".
                                                if(leadcut.Path.ObjectData is IList)
                                                {
                                                    var lista = leadcut.Path.ObjectData as IList;
                                                    if(lista != null && lista.Count > 0)
                                                    {
                                                        var chamfers = leadcut.GetChamfers();
                                                        if(chamfers != null && chamfers.Count > 0)
                                                        {
                                                            // A chamfer's CurvesId is cleared when its first
                                                            // entry is met, and later entries are appended, also
                                                            // when the chamfer shows up again after another one.
                                                            HashSet<int> clearedChamferIds = new HashSet<int>();
                                                            // Each key is looked up in the snapshot chamfers and
                                                            // rewritten to the Id of the live chamfer at the
                                                            // same position. The entry's index i is then added
                                                            // to that chamfer's CurvesId, so chamfer ids end up
                                                            // as indices into this list.
                                                            for(int i = 0; i <= lista.Count - 1; i++)
                                                            {
                                                                var curveId = lista[i];
                                                                if(curveId != null)
                                                                {
                                                                    bool isVertical = false;
                                                                    bool isCAD = false;
                                                                    // For string keys, the markers are noted and
                                                                    // removed, and the rest is parsed. For example,
                                                                    // "v5h" sets isVertical and isCAD and becomes the
                                                                    // int 5. A string that does not parse stays a string
                                                                    // and is skipped below.
                                                                    if(!(curveId is int))
                                                                    {
                                                                        isVertical = curveId.ToString().Contains("v");
                                                                        isCAD = curveId.ToString().Contains("h");
                                                                        int n = -1;
                                                                        curveId = curveId.ToString().Replace("v", "");
                                                                        curveId = curveId.ToString().Replace("h", "");
                                                                        if(int.TryParse(curveId.ToString(), out n))
                                                                        {
                                                                            curveId = n;
                                                                        }
                                                                    }
                                                                    if(curveId is int)
                                                                    {
                                                                        // associo ogni chamfer a siegna un chamfer che viene modificato shiftandolo
                                                                        var c = ((int)curveId);
                                                                        // Negative ids are not mapped and keep their old
                                                                        // value in the list.
                                                                        if(c > -1)
                                                                        {
                                                                            // This takes the first snapshot chamfer whose
                                                                            // CurvesId contains the key. When two chamfers share
                                                                            // a curve id, the earlier one wins.
                                                                            var originalChamfer = chamferList.Where(x => x.CurvesId.Contains(c)).FirstOrDefault();
                                                                            if(originalChamfer != null)
                                                                            {
                                                                                var chamferId = -1;
                                                                                // The snapshot chamfer's position is found by Id,
                                                                                // and the live chamfer at that same position gets
                                                                                // the new mapping.
                                                                                for(int j = 0; j < chamferList.Count; j++)
                                                                                {
                                                                                    if(originalChamfer.Id == chamferList[j].Id)
                                                                                    {
                                                                                        chamferId = j;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                                // Mappo il main path per associarlo a quello esterno
                                                                                if(chamferId > -1)
                                                                                {
                                                                                    var chamfer = chamfers[chamferId];
                                                                                    if(chamfer != null)
                                                                                    {
                                                                                        // HashSet.Add returns true only the first time an Id
                                                                                        // is seen, so a chamfer's old CurvesId is dropped
                                                                                        // once and all later matches are appended.
                                                                                        if(clearedChamferIds.Add(originalChamfer.Id))
                                                                                        {
                                                                                            chamfer.CurvesId = new List<int>();
                                                                                        }
                                                                                        // mappiamo l'id del lead con quello del chamfer {PROFILE MAPPING}
                                                                                        lista[i] = chamfer.Id;
                                                                                        chamfer.CurvesId.Add(i);
                                                                                        if(isVertical)
                                                                                            lista[i] = "v" + chamfer.Id;
                                                                                        if(isCAD)
                                                                                            lista[i] = lista[i]?.ToString() + "h";
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            leadcut.Path.ObjectData = lista;
                                                        }
                                                    }
                                                }
                                            }
                                            // RemoveLeadcutChamfers runs a second time so that it sees the remapped
                                            // chamfer ids and ObjectData keys.
                                            RemoveLeadcutChamfers(leadcut, PartLeadcutType);
                                        }
                                    }
                                }

                                // Calcolo x ogni tipolologia di leadcut
                                var forced = ConvertLeadcutAndSplit(leadcut, leadcutCopy, PartLeadcutType);
                                // forced holds one list of TorchCurve per piece of the split path
                                // for the current leadcut type.
                                if(forced != null)
                                {
                                    if(forced != null && forced.Count > 0)
                                    {
                                        // Entro se ci siano due o PIU'
                                        for(int a = 0; a < forced.Count; a++)
                                        {
                                            var curves = forced[a];
                                            // Only lists with two or more curves are scanned,
                                            // since each step compares a curve with the one before
                                            // it.
                                            int i = 1;
                                            if(curves != null && curves.Count > 1)
                                            {
                                                // Eseguo shift TOP LEAD dal Vertical Cut al Horizontal Cut -- per eliminare il problema dei flags {*chamferLimiter}
                                                for(; i < curves.Count; i++)
                                                {
                                                    var curve1 = curves[i];
                                                    var curve2 = curves[i - 1];
                                                    // A split happens at the first chamfer-type curve
                                                    // where both that curve and the previous one have a
                                                    // positive StartAngle. Post-processor version RAZ
                                                    // never splits.
                                                    if(curve1.CutType == PartLeadcutType.ChamferTop || curve1.CutType == PartLeadcutType.ChamferBottom)
                                                    {
                                                        if(curve1.StartAngle > 0 && curve2.StartAngle > 0)
                                                        {
                                                            switch (this.options.PostProcessor.Version)
                                                            {
                                                                case Version.RAZ:
                                                                    break;
                                                                default:
                                                                    // Curves from index i to the end are cloned into
                                                                    // Path2 in their original order and removed from
                                                                    // curves. Only the clone of curve i gets Lead set.
                                                                    // For example, with five curves and a split at i =
                                                                    // 2, curves keeps 0 and 1, and Path2 holds clones of
                                                                    // 2, 3 and 4 with Lead on the first.
                                                                    List<TorchCurve> Path2 = new List<TorchCurve>();
                                                                    // Sposto tutte le curve fino alla prima curva dell'HCUT sempre decrescendo gli indici degli elementi sulla casella precedente
                                                                    for(int j = curves.Count - 1; j >= i ; j--)
                                                                    {
                                                                        var curve1Clone = (TorchCurve)curves[j].Clone();
                                                                        // Metto il lead SOLO sulla prima curva
                                                                        if(j == i) { curve1Clone.Lead = true; }
                                                                        Path2.Insert(0, curve1Clone);
                                                                        curves.RemoveAt(j);
                                                                    }
                                                                    if(Path2 != null && Path2.Count > 0)
                                                                    {
                                                                        // The new list goes right after the current one. The
                                                                        // outer loop reads forced.Count on every pass, so it
                                                                        // visits the new list next and can split it again.
                                                                        forced.Insert(a + 1, Path2);
                                                                    }
                                                                  // After the move, curves.Count equals i, so the
                                                                  // inner loop ends and scanning moves on to the next
                                                                  // list.
                                                                  break;
                                                              }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // This second pass runs only after all splitting is done,
                                        // so the torch lists follow the final order of forced.
                                        for(int a = 0; a < forced.Count; a++)
                                        {

                                            var curves = forced[a];
                                            if(curves != null)
                                            {
                                                if(curves != null && curves.Count > 0)
                                                {
                                                    List<TorchPoint> curvesT = new List<TorchPoint>();
                                                    for(int i = 0; i < curves.Count; i++)
                                                    {
                                                        // A list of n curves gives n + 1 points: one from
                                                        // each curve with the last argument false, then one
                                                        // more from the last curve with it true.
                                                        var torchPointOn = CreateTorchPoint(curves[i], PartLeadcutType, false);
                                                        curvesT.Add(torchPointOn);
                                                    }
                                                    var torchPointEnd = CreateTorchPoint(curves[curves.Count - 1], PartLeadcutType, true);
                                                    curvesT.Add(torchPointEnd);
                                                    // Every non-empty curve list becomes its own torch
                                                    // point list in this.torches, in the order the lists appear
                                                    // after splitting.
                                                    this.torches.Add(curvesT);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Riordino i chamfer
                                if(chamferList != null && chamferList.Count > 0)
                                {
                                    // CurvesId is reset from the snapshot after every leadcut
                                    // type, so each pass starts from the same chamfer ids whatever
                                    // the remap did.
                                    var chamfers = leadcut.GetChamfers();
                                    for(int i = 0; i < chamfers.Count; i++)
                                    {
                                        var chamfer = chamfers[i];
                                        var profileChamfer = chamferList[i];
                                        if(profileChamfer != null)
                                        {
                                            chamfer.CurvesId = new List<int>();
                                            foreach(var curveId in profileChamfer.CurvesId)
                                            {
                                                chamfer.CurvesId.Add(curveId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // A failure anywhere in this leadcut's processing, including the section
                        // checks in TrimPathBySection, is only logged. The points this leadcut
                        // already added stay in this.torches.
                        Log.WriteLog(ex);
                    }
                    finally
                    {
                        // Restoring the clone taken before any change keeps the lead-in, lead-out,
                        // trim and polygonize edits local to this call. Chamfer CurvesId values
                        // are restored from the copies taken before any change.
                        leadcut.Path = originalPath;
                        // Ids are written back by position, and only while both the live chamfer
                        // list and the snapshot still have entries.
                        if(originalChamferIds != null)
                        {
                            var chamfersBack = leadcut.GetChamfers();
                            for(int k = 0; chamfersBack != null && k < chamfersBack.Count && k < originalChamferIds.Count; k++)
                            {
                                chamfersBack[k].CurvesId = originalChamferIds[k];
                            }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Taglia i path ai valori degli angoli relativi
        /// </summary>
        /// <param name="leadcut"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        private void TrimPathBySection(PartLeadcut leadcut)
        {
            // The part's profile decides how the path is trimmed. A missing profile or
            // SectionType.Unknown raises InvalidOperationException, which ComputePath3D catches
            // and logs.
            if(leadcut == null) throw new ArgumentNullException(nameof(leadcut));
            var prof = this.part.GetProfile();
            if(prof == null || prof.Type == SectionType.Unknown)
                throw new InvalidOperationException("La profilatura del pezzo è assente, incompleta o non valida.");
            // Section L uses PrepareLeadHalfHWeb, U and C share PrepareLeadHalfCWeb, and M uses
            // PrepareLeadHalfMWeb. Any other known section type makes no call, and the path goes
            // on as it came in.
            switch (prof.Type)
            {
                case SectionType.L:
                    PrepareLeadHalfHWeb(leadcut);
                    break;
                case SectionType.U:
                case SectionType.C:
                    PrepareLeadHalfCWeb(leadcut);
                    break;
                case SectionType.M:
                    PrepareLeadHalfMWeb(leadcut);
                    break;
            }
        }

        #endregion Path3D
    }
}
