/*
 * Analyzes the IFC geometry attached to a part's CAD file and writes the results back onto the
 * part. Run collects the part's CAD geometries, groups them by GUID, and walks the part items in
 * order. For each item it builds an IfcObject for the item's first external GUID, then chains
 * position, profile, part and assembly analyzers. Those analyzers receive this instance and read
 * its shared state through the public and internal properties, so partGeometries and cadObjects
 * are filled before any analyzer is created. Item and assembly transforms are accumulated by
 * multiplying matrices computed against the reference CAD object, and a failed stage ends the run
 * with an IfcAnalyzerException naming its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;
using ValvoNia.Cad.Ifc;
using Jalvavel.Graphics.Cad.Ifc;
using Solid = devDept.Eyeshot.Entities.Solid;
using Tr = ValvoNia.Cad.Cam3D.IfcAnalyzer.IfcAnalyzerTexts;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    /// <summary>
    /// Holds the CAD file and the analyzers created during Run. The constructor populates nothing,
    /// so the analyzer and dictionary properties return null until Run has processed at least one
    /// part item. Dispose releases the built IfcObject instances.
    /// </summary>
    public class IfcAnalyzer : IDisposable
    {
        #region Variabili
        /// <summary>
        /// Source file whose part is analyzed; its ObjectType is overwritten with the reference CAD
        /// object's type during the run.
        /// </summary>
        private PartCadFile partCadFile;
        /// <summary>
        /// The part's 3D geometries grouped by GUID; geometries with a null or empty GUID share the
        /// empty-string key.
        /// </summary>
        private Dictionary<string, List<PartGeometry3D>> partGeometries;
        /// <summary>
        /// One IfcObject per external GUID, built on demand by BuildCadObject; the entry the
        /// dictionary enumerates first serves as the reference object.
        /// </summary>
        private Dictionary<string, IfcObject> cadObjects;
        /// <summary>
        /// Analyzer for the current part item's main GUID; it is replaced on every processed item.
        /// </summary>
        private IfcPositionAnalyzer positionAnalyzer;
        /// <summary>
        /// Analyzer for the first item's secondary GUIDs; it is only checked for a part solid and
        /// never used to update a position.
        /// </summary>
        private IfcPositionAnalyzer itemPositionAnalyzer;
        /// <summary>
        /// Created by AnalyzePart to suit beams or plates; while it is null, GetItemMatrix returns
        /// identity.
        /// </summary>
        private IfcPartItemAnalyzer partItemAnalyzer;
        private IfcProfileAnalyzer profileAnalyzer;
        private IfcToolingsAnalyzer toolingsAnalyzer;
        /// <summary>
        /// This and the rotation checker may be null; both are passed unchanged to whichever
        /// tooling analyzer AnalyzePart creates.
        /// </summary>
        private IFlatStdConverter flatStdConverter;
        private IRotationChecker rotationChecker;
        #endregion
        #region Proprietà
        public PartCadFile CadFile => partCadFile;
        /// <summary>
        /// Builds a new dictionary on every read, so each access walks all of partGeometries, and
        /// methods in this class read it several times per call. Only Cad3D geometries whose Source
        /// is IFC are kept and cast to IfcCad3D. A key whose list is null is left out, while a key
        /// with no IFC geometry stays with an empty list. Returns null before AnalyzeGeometries has
        /// grouped the geometries.
        /// </summary>
        public Dictionary<string, List<IfcCad3D>> Geometries
        {
            get
            {
                if (partGeometries != null)
                {
                    Dictionary<string, List<IfcCad3D>> hasGeometries = new Dictionary<string, List<IfcCad3D>>();
                    Cad3D item;
                    foreach (string key in partGeometries.Keys)
                    {
                        if (partGeometries[key] != null)
                        {
                            hasGeometries.Add(key, new List<IfcCad3D>());
                            foreach (PartGeometry3D geometry in partGeometries[key])
                            {
                                if (geometry.Geometry != null)
                                {
                                    if (geometry.Geometry is Cad3D)
                                    {
                                        item = (Cad3D)geometry.Geometry;
                                        if (item.Source == CadSource.IFC)
                                        {
                                            hasGeometries[key].Add((IfcCad3D)item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return hasGeometries;
                }
                return null;
            }
        }
        public Dictionary<string, IfcObject> CadObjects => cadObjects;
        /// <summary>
        /// Returns the object under the first key the dictionary enumerates, or null when the
        /// dictionary is null or empty or that key is null or empty. Other methods compare solids
        /// and matrices against this object, so the GUID that was built first decides which object
        /// is the reference.
        /// </summary>
        public IfcObject ReferenceCadObject
        {
            get
            {
                if (cadObjects != null && cadObjects.Count > 0)
                {
                    string key = cadObjects.Keys.FirstOrDefault();
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (cadObjects.ContainsKey(key))
                        {
                            return cadObjects[key];
                        }
                    }
                }
                return null;
            }
        }
        public IfcPositionAnalyzer PositionAnalyzer => positionAnalyzer;
        public IfcProfileAnalyzer ProfileAnalyzer => profileAnalyzer;
        #endregion
        #region Interne
        internal IfcPartItemAnalyzer PartItemAnalyzer => partItemAnalyzer;
        internal IfcToolingsAnalyzer ToolingsAnalyzer => toolingsAnalyzer;
        #endregion
        #region Costruttori
        /// <summary>
        /// Only stores the arguments; no analysis happens until Run.
        /// </summary>
        public IfcAnalyzer(PartCadFile cadFile, IFlatStdConverter flatStdConverter = null, IRotationChecker rotationChecker = null)
        {
            partCadFile = cadFile;
            cadObjects = null;
            this.flatStdConverter = flatStdConverter;
            partItemAnalyzer = null;
            this.rotationChecker = rotationChecker;
            positionAnalyzer = null;
            partGeometries = null;
            profileAnalyzer = null;
            toolingsAnalyzer = null;
        }
        #endregion
        #region Metodi
        /// <summary>
        /// Entry point. It throws NoGeometries when the part has no CAD geometries, which includes
        /// a null file or part. Otherwise it delegates to AnalyzeGeometries, which throws on its
        /// own failures.
        /// </summary>
        public void Run()
        {
            #region Procedura
            List<PartGeometry> hasGeometries = GetCadGeometries();
            if (hasGeometries != null)
            {
                if (hasGeometries.Count > 0)
                {
                    AnalyzeGeometries(hasGeometries);
                    return;
                }
            }
            throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoGeometries);
            #endregion
        }
        #region Metodi interni
        /// <summary>
        /// Maps the profile's section type to a concrete profile analyzer. Returns null when the
        /// part has no profile, or when a C section has a subtype other than C1, C2 or C3. Those
        /// three subtypes and the U type share the U analyzer, and B and BF share the B analyzer.
        /// Any other section type throws UnknownProfileAnalyzer. Example: a profile of type C with
        /// subtype C2 yields a ProfileUCadAnalyzer.
        /// </summary>
        internal static IfcBaseProfileAnalyzer GetAnalyzer(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (part.GetProfile() != null)
            {
                SectionType sectionType = part.GetProfile().Type;
                switch (sectionType)
                {
                    case SectionType.I:
                        return new ProfileICadAnalyzer(part);
                    case SectionType.U:
                        return new ProfileUCadAnalyzer(part);
                    case SectionType.M:
                        return new ProfileMCadAnalyzer(part);
                    case SectionType.L:
                        return new ProfileLCadAnalyzer(part);
                    case SectionType.T:
                        return new ProfileTCadAnalyzer(part);
                    case SectionType.C:
                        SectionSubType subType = part.GetProfile().SubType;
                        switch (subType)
                        {
                            case SectionSubType.C3:
                                return new ProfileUCadAnalyzer(part);
                            case SectionSubType.C1:
                                return new ProfileUCadAnalyzer(part);
                            case SectionSubType.C2:
                                return new ProfileUCadAnalyzer(part);
                            default:
                                return null;
                        }
                    case SectionType.B:
                        return new ProfileBCadAnalyzer(part);
                    case SectionType.BF:
                        return new ProfileBCadAnalyzer(part);
                    case SectionType.RU:
                        return new ProfileRUCadAnalyzer(part);
                    case SectionType.RO:
                        return new ProfileROCadAnalyzer(part);
                    case SectionType.Z:
                        return new ProfileZCadAnalyzer(part);
                    default:
                        throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownProfileAnalyzer);
                }
            }
            return null;
        }
        #endregion
        #region Metodi privati
        #region Procedure
        /// <summary>
        /// Core loop. After the input and part checks it regroups the geometries, clears analyzed
        /// toolings and walks the part items by index. Items with no GUIDs, or whose first GUID is
        /// empty, are skipped. For every other item the main GUID must yield a CAD object with
        /// solids, or the run stops with NoSolidsInCadObject. Reaching the end of the list returns
        /// normally. A null file, an empty list, a null part or geometries that are all null fall
        /// through to NoGeometries.
        /// </summary>
        private void AnalyzeGeometries(List<PartGeometry> geometries)
        {
            #region Variabili
            // i indexes the part items; n keeps the reference solid count recorded after the last
            // full profile, part and assembly analysis; q and r walk an item's GUIDs.
            int i = 0;
            PartItem item;
            int n, q, r;
            string text;
            #endregion

            #region Procedura

            #region Controllo CadFile
            if (partCadFile != null)
            {
                #region Controllo geometrie
                if (geometries != null)
                {
                    if (geometries.Count > 0)
                    {
                        #region Controllo Part
                        // GetPart is checked here and called again below; a null part ends in
                        // NoGeometries rather than a null reference.
                        if (GetPart() != null)
                        {
                            #region Settaggio parametri
                            partGeometries = new Dictionary<string, List<PartGeometry3D>>();
                            // Disposes the IfcObject instances left by an earlier run before
                            // cadObjects is replaced, since the new dictionary would otherwise
                            // drop them without releasing them.
                            Dispose();
                            cadObjects = new Dictionary<string, IfcObject>();
                            foreach (PartGeometry geom in geometries)
                            {
                                if (geom.Geometry != null)
                                {
                                    // The GUID is copied with Clone; a null or empty GUID maps to
                                    // the empty string, so those geometries still land together in
                                    // one group.
                                    string guid = (string)geom.Guid?.Clone();
                                    if (string.IsNullOrEmpty(guid))
                                    {
                                        guid = string.Empty;
                                    }
                                    if (!partGeometries.ContainsKey(guid))
                                    {
                                        partGeometries.Add(guid, new List<PartGeometry3D>());
                                    }
                                    // The 'as' cast stores null for a geometry that is not a
                                    // PartGeometry3D.
                                    partGeometries[guid].Add(geom.Geometry as PartGeometry3D);
                                }
                            }
                            #endregion
                            #region Controllo geometrie temporaneo
                            // partGeometries is never null at this point; Count is zero only when
                            // every input geometry was null, and that case falls through to
                            // NoGeometries.
                            if (partGeometries != null)
                            {
                                if (partGeometries.Count > 0)
                                {
                                    Part part = GetPart();
                                    // Called once before the loop, so toolings tagged as analyzed
                                    // are cleared at the start of the run and not again for each
                                    // item.
                                    part.ClearToolings(ToolingOrigin.Analyzed);
                                    n = 0;
                                    // The index advances by hand. A processed item increments it
                                    // just before continue and never reaches the bottom increment,
                                    // while a skipped item uses the bottom one.
                                    while (i < part.PartItems.Count)
                                    {
                                        #region Settaggio parametri
                                        item = part.PartItems[i];
                                        if (item.Guids != null && item.Guids.Count > 0)
                                        {
                                            #region Controllo guid
                                            // Only the first GUID decides whether the item is
                                            // analyzed; any further GUIDs are handled in the
                                            // blocks below.
                                            string guid = item.Guids[0].ExternalGuid;
                                            if (!string.IsNullOrEmpty(guid))
                                            {
                                                // Builds and caches the object. On the first
                                                // processed item this object becomes the reference,
                                                // because cadObjects was emptied above.
                                                BuildCadObject(guid);
                                                if (cadObjects != null)
                                                {
                                                    if (cadObjects.Count > 0)
                                                    {
                                                        #region Controllo parte
                                                        if (!string.IsNullOrEmpty(guid))
                                                        {
                                                            if (ReferenceCadObject != null)
                                                            {
                                                                #region Controllo oggetto CAD
                                                                if (cadObjects.ContainsKey(guid))
                                                                {
                                                                    if (cadObjects[guid].Solids != null)
                                                                    {
                                                                        if (cadObjects[guid].Solids.Count > 0)
                                                                        {
                                                                            #region Setting
                                                                            // The file's ObjectType always follows the reference
                                                                            // object, not the current item.
                                                                            partCadFile.ObjectType = ReferenceCadObject.ObjectType;
                                                                            #endregion
                                                                            #region Settaggio posizione
                                                                            // Runs on every processed item and replaces
                                                                            // positionAnalyzer; it throws ErrorPartModeling when
                                                                            // no part solid is found.
                                                                            AnalyzePosition(guid, true);
                                                                            #endregion
                                                                            #region Controllo modellazione
                                                                            // The plate flag passed to GetSolid comes from the
                                                                            // part's profile item. A missing solid aborts the
                                                                            // run only on the first item; later items continue.
                                                                            if (cadObjects[guid].GetSolid(GetPart().GetProfileItem().ProfileType == ProfileType.Plate) == null)
                                                                            {
                                                                                if (i == 0)
                                                                                {
                                                                                    throw new IfcAnalyzerException(IfcAnalyzerExceptionType.ErrorPartModeling);
                                                                                }
                                                                            }
                                                                            #endregion
                                                                            #region Settaggio profilo
                                                                            // The full profile, part and assembly analysis runs
                                                                            // on the first processed item and again whenever the
                                                                            // reference object's solid count differs from the
                                                                            // stored count. A stored count of zero also forces a
                                                                            // rerun. Example: the reference has 3 solids, the
                                                                            // analyses run and n becomes 3, and a later item
                                                                            // still seeing 3 skips them. The order matters:
                                                                            // AnalyzePart reads the profile type found by
                                                                            // AnalyzeProfile, and AnalyzeAssembly needs the
                                                                            // tooling analyzer that AnalyzePart creates.
                                                                            if (n == 0 || n != ReferenceCadObject.Solids.Count)
                                                                            {
                                                                                AnalyzeProfile();
                                                                                AnalyzePart();
                                                                                AnalyzeAssembly();
                                                                                n = ReferenceCadObject.Solids.Count;
                                                                            }
                                                                            #endregion
                                                                            #region Settaggio posizione
                                                                            // When the tooling analysis produced a transform
                                                                            // other than identity, the position is updated again
                                                                            // with it. This follows the UpdatePosition(null)
                                                                            // already done in AnalyzePosition, and
                                                                            // toolingsAnalyzer has been set by AnalyzePart on
                                                                            // the first processed item.
                                                                            if (positionAnalyzer != null)
                                                                            {
                                                                                if (toolingsAnalyzer.Matrix != null)
                                                                                {
                                                                                    if (toolingsAnalyzer.Matrix != Matrix.Identity(4))
                                                                                    {
                                                                                        PositionAnalyzer.UpdatePosition(toolingsAnalyzer.Matrix);
                                                                                    }
                                                                                }
                                                                            }
                                                                            #endregion
                                                                            #region Analisi
                                                                            // For items after the first, each of the item's
                                                                            // GUIDs already present in cadObjects contributes
                                                                            // one factor to item.Matrix. The factor is computed
                                                                            // against the reference solid with main false, so
                                                                            // the CAD objects' own matrices are included. GUIDs
                                                                            // not yet built are skipped, since only the first
                                                                            // GUID is built above. Example: an item with two
                                                                            // built GUIDs has item.Matrix multiplied twice.
                                                                            if (part.PartItems.Count > 1 && i > 0)
                                                                            {
                                                                                if (ReferenceCadObject != null)
                                                                                {
                                                                                    for (q = 0; q < item.Guids.Count; q++)
                                                                                    {
                                                                                        Solid reference, current;
                                                                                        // The reference solid is fetched again for every
                                                                                        // GUID, using the same plate flag as the current
                                                                                        // solid.
                                                                                        reference = ReferenceCadObject.GetSolid(GetPart().GetProfileItem().ProfileType == ProfileType.Plate);
                                                                                        text = item.Guids[q].ExternalGuid;
                                                                                        if (cadObjects.ContainsKey(text))
                                                                                        {
                                                                                            current = cadObjects[text].GetSolid(GetPart().GetProfileItem().ProfileType == ProfileType.Plate);
                                                                                            item.Matrix *= GetItemMatrix(reference, current, text);
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                            #endregion
                                                                            #region Analisi guid
                                                                            // Applies only to the first item, and only when the
                                                                            // part has several items and this item has several
                                                                            // GUIDs. Secondary GUIDs from index 1 onward are
                                                                            // built here. Each one must have a part solid, or
                                                                            // AnalyzePosition throws. Each assembly item's
                                                                            // matrix is multiplied by a GetItemMatrix result
                                                                            // with main true, so the CAD objects' matrices are
                                                                            // not applied.
                                                                            if (part.PartItems.Count > 1 && item.Guids.Count > 1)
                                                                            {
                                                                                if (i == 0)
                                                                                {
                                                                                    Solid reference, current;
                                                                                    reference = ReferenceCadObject.GetSolid(GetPart().GetProfileItem().ProfileType == ProfileType.Plate);
                                                                                    r = 1;
                                                                                    while (r < item.Guids.Count)
                                                                                    {
                                                                                        string itemGuid = item.Guids[r].ExternalGuid;
                                                                                        BuildCadObject(itemGuid);
                                                                                        if (cadObjects != null)
                                                                                        {
                                                                                            if (cadObjects.Count > 0)
                                                                                            {
                                                                                                if (ReferenceCadObject != null)
                                                                                                {
                                                                                                    if (cadObjects.ContainsKey(itemGuid))
                                                                                                    {
                                                                                                        if (cadObjects[itemGuid].Solids != null)
                                                                                                        {
                                                                                                            if (cadObjects[itemGuid].Solids.Count > 0)
                                                                                                            {
                                                                                                                AnalyzePosition(itemGuid, false);
                                                                                                                current = cadObjects[itemGuid].GetSolid(GetPart().GetProfileItem().ProfileType == ProfileType.Plate);
                                                                                                                // The factor goes to the secondary GUID's assembly
                                                                                                                // item, not to item.Matrix.
                                                                                                                item.Guids[r].GetAssemblyItem().Matrix *= GetItemMatrix(reference, current, itemGuid, true);
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        r++;
                                                                                    }
                                                                                }
                                                                            }
                                                                            #endregion
                                                                            #region Controllo tooling exceptions
                                                                            // Only the first recorded tooling exception of the
                                                                            // main object is reported. It is wrapped as
                                                                            // ErrorPartToolingModeling with its type name and
                                                                            // message, and it stops the run after this item's
                                                                            // matrices have already been updated.
                                                                            if (cadObjects[guid].ToolingExceptions != null)
                                                                            {
                                                                                if (cadObjects[guid].ToolingExceptions.Count > 0)
                                                                                {
                                                                                    Exception exception = cadObjects[guid].ToolingExceptions[0];
                                                                                    throw new IfcAnalyzerException(IfcAnalyzerExceptionType.ErrorPartToolingModeling, exception.GetType()?.ToString() + Tr.TXN01 + exception.Message);
                                                                                }
                                                                            }
                                                                            #endregion
                                                                            i++;
                                                                            continue;
                                                                        }
                                                                    }
                                                                }
                                                                #endregion
                                                            }
                                                        }
                                                        #endregion
                                                    }
                                                }
                                                #region Controllo oggetto cad
                                                // Failure path for a non-empty main GUID: the file's
                                                // ObjectType is still set from whatever reference
                                                // object exists before NoSolidsInCadObject is
                                                // thrown.
                                                if (ReferenceCadObject != null)
                                                {
                                                    partCadFile.ObjectType = ReferenceCadObject.ObjectType;
                                                }
                                                #endregion
                                                throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoSolidsInCadObject);
                                            }
                                            #endregion
                                        }
                                        // Reached only by items skipped for having no GUIDs or an
                                        // empty first GUID.
                                        i++;
                                        #endregion
                                    }
                                    return;
                                }
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
                #endregion
            }
            #endregion
            throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoGeometries);
            #endregion
        }
        /// <summary>
        /// Builds and caches the IfcObject for one GUID. It throws NoGeometries when Geometries is
        /// null, and does nothing when Geometries is empty or the GUID is empty. A GUID already in
        /// cadObjects is not rebuilt. The IfcObject receives the whole filtered geometry dictionary
        /// together with the GUID and the IFC version.
        /// </summary>
        private void BuildCadObject(string guid)
        {
            #region Procedura
            if (Geometries != null)
            {
                if (Geometries.Count > 0)
                {
                    try
                    {
                        // IFC2X3 is the fallback when the file has no version, or one that
                        // Enum.TryParse cannot match to an IfcVersion name.
                        IfcVersion version = IfcVersion.IFC2X3;
                        #region Controlli
                        if (partCadFile != null)
                        {
                            if (!string.IsNullOrEmpty(partCadFile.FileVersion))
                            {
                                if (Enum.TryParse(partCadFile.FileVersion, out version) == false)
                                {
                                    // Reassigned because a failed TryParse sets the out value to
                                    // the enum's default, not to IFC2X3.
                                    version = IfcVersion.IFC2X3;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(guid))
                        {
                            if (!cadObjects.ContainsKey(guid))
                            {
                                // The object is added before Build, so if Build throws, the entry
                                // stays in the dictionary and a later call with the same GUID will
                                // not rebuild it.
                                cadObjects.Add(guid, new IfcObject(Geometries, guid, version));
                                cadObjects[guid].Build();
                            }
                        }
                        #endregion
                    }
                    catch (Exception exception)
                    {
                        // Any build failure is rewrapped as ErrorPartModeling, keeping the inner
                        // type name and message.
                        throw new IfcAnalyzerException(IfcAnalyzerExceptionType.ErrorPartModeling, exception.GetType()?.ToString() + Tr.TXN01 + exception.Message);
                    }
                }
            }
            else
            {
                throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoGeometries);
            }
            #endregion
        }
        /// <summary>
        /// Main GUIDs replace positionAnalyzer and apply its position through UpdatePosition(null).
        /// Secondary GUIDs use itemPositionAnalyzer only to verify that a part solid exists. Both
        /// paths throw ErrorPartModeling when Run finds no part solid.
        /// </summary>
        private void AnalyzePosition(string guid, bool isMain = true)
        {
            #region Procedura
            if (isMain)
            {
                positionAnalyzer = new IfcPositionAnalyzer(this, guid);
                PositionAnalyzer.Run();
                if (PositionAnalyzer.HasPartSolid)
                {
                    PositionAnalyzer.UpdatePosition(null);
                    return;
                }
                throw new IfcAnalyzerException(IfcAnalyzerExceptionType.ErrorPartModeling);
            }
            itemPositionAnalyzer = new IfcPositionAnalyzer(this, guid);
            itemPositionAnalyzer.Run();
            if (itemPositionAnalyzer.HasPartSolid == false)
            {
                throw new IfcAnalyzerException(IfcAnalyzerExceptionType.ErrorPartModeling);
            }
            #endregion
        }
        /// <summary>
        /// Returns identity unless partItemAnalyzer exists. In that case the analyzer's item matrix
        /// is used when Check accepts the current solid, and identity otherwise. With main false
        /// the result is then expressed relative to the CAD objects: the inverse of the GUID
        /// object's matrix, times the item matrix, times the reference object's matrix. Example: if
        /// Check fails, so the value stays I, and both objects carry the same matrix M, the result
        /// is M⁻¹·I·M = I.
        /// </summary>
        private Matrix GetItemMatrix(Solid reference, Solid current, string guid, bool main = false)
        {
            #region Variabili
            Matrix value = Matrix.Identity(4);
            #endregion
            #region Procedura
            #region Controllo partitem analyzer
            if (partItemAnalyzer != null)
            {
                #region Settaggi
                // Reference is set on the shared analyzer on every call, before Check and
                // ComputeItemMatrix use it.
                partItemAnalyzer.Reference = reference;
                if (partItemAnalyzer.Check(current))
                {
                    value = partItemAnalyzer.ComputeItemMatrix(current);
                }
                #endregion

                #region Gestione assemblaggio
                if (main == false)
                {
                    // Valorizzazione della matrice di trasformazione totale per il singolo pezzo partendo dalla posizione che viene attribuita
                    // ad ogni cad
                    if (!string.IsNullOrEmpty(guid))
                    {
                        if (CadObjects != null && CadObjects.Count > 0)
                        {
                            if (CadObjects.ContainsKey(guid))
                            {
                                if (CadObjects[guid] != null)
                                {
                                    if (ReferenceCadObject != null)
                                    {
                                        if (CadObjects[guid].Matrix != null)
                                        {
                                            if (ReferenceCadObject.Matrix != null)
                                            {
                                                Matrix inv = null;
                                                // When the GUID object's matrix cannot be inverted,
                                                // the item matrix is returned without the CAD-object
                                                // correction.
                                                if (CadObjects[guid].Matrix.Inverse(out inv))
                                                {
                                                    value = inv * value * ReferenceCadObject.Matrix;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            return value;
            #endregion
        }
        /// <summary>
        /// Creates a fresh profile analyzer on every call. The result is accepted only when the
        /// analyzer found a part solid and a known profile, with known profile type, section type
        /// and subtype and a non-null Profile; UpdateProfile then writes it back. Any other outcome
        /// throws UnknownProfile.
        /// </summary>
        private void AnalyzeProfile()
        {
            #region Procedura
            profileAnalyzer = new IfcProfileAnalyzer(this);
            profileAnalyzer.Run();
            if (profileAnalyzer.HasPartSolid)
            {
                if (profileAnalyzer.UnknownProfile == false)
                {
                    if (profileAnalyzer.ProfileType != ProfileType.Unknown)
                    {
                        if (profileAnalyzer.SectionType != SectionType.Unknown)
                        {
                            if (profileAnalyzer.SectionSubtype != SectionSubType.Unknown)
                            {
                                if (profileAnalyzer.Profile != null)
                                {
                                    profileAnalyzer.UpdateProfile();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownProfile);
            #endregion
        }
        /// <summary>
        /// Chooses the beam or plate tooling and part-item analyzers from the profile type found by
        /// AnalyzeProfile, so it must run after it; any other type throws UnknownCadObjectType. It
        /// returns without action when Geometries is null or empty. It throws NoSolidsInCadObject
        /// when there is no reference object or its Solids is null. The two new analyzers replace
        /// those from an earlier call.
        /// </summary>
        private void AnalyzePart()
        {
            #region Procedura
            if (Geometries != null)
            {
                if (Geometries.Count > 0)
                {
                    if (cadObjects != null)
                    {
                        if (cadObjects.Count > 0)
                        {
                            if (ReferenceCadObject != null)
                            {
                                if (ReferenceCadObject.Solids != null)
                                {
                                    // profileAnalyzer must already be set here; it is non-null
                                    // only after AnalyzeProfile has run.
                                    ProfileType type = profileAnalyzer.ProfileType;
                                    switch (type)
                                    {
                                        case ProfileType.Beam:
                                            toolingsAnalyzer = new IfcBeamToolingsAnalyzer(this, flatStdConverter, rotationChecker);
                                            partItemAnalyzer = new IfcBeamPartItemAnalyzer(this);
                                            break;
                                        case ProfileType.Plate:
                                            toolingsAnalyzer = new IfcPlateToolingsAnalyzer(this, flatStdConverter, rotationChecker);
                                            partItemAnalyzer = new IfcPlatePartItemAnalyzer(this);
                                            break;
                                        default:
                                            throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownCadObjectType);
                                    }
                                    if (toolingsAnalyzer != null)
                                    {
                                        toolingsAnalyzer.RunPartAnalysis();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoSolidsInCadObject);
                }
            }
            #endregion
        }
        /// <summary>
        /// Runs the assembly pass on the tooling analyzer left by AnalyzePart. It has the same
        /// guards as AnalyzePart but also requires at least one reference solid. A null
        /// toolingsAnalyzer also ends in NoSolidsInCadObject.
        /// </summary>
        private void AnalyzeAssembly()
        {
            #region Procedura
            if (Geometries != null)
            {
                if (Geometries.Count > 0)
                {
                    if (cadObjects != null)
                    {
                        if (cadObjects.Count > 0)
                        {
                            if (ReferenceCadObject != null)
                            {
                                if (ReferenceCadObject.Solids != null)
                                {
                                    if (ReferenceCadObject.Solids.Count > 0)
                                    {
                                        if (toolingsAnalyzer != null)
                                        {
                                            toolingsAnalyzer.RunAssemblyAnalysis();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoSolidsInCadObject);
                }
            }
            #endregion
        }
        #endregion
        #region Funzioni
        /// <summary>
        /// Returns null when the file or its part is missing or the part reports no geometries; Run
        /// treats null and an empty list alike as NoGeometries.
        /// </summary>
        private List<PartGeometry> GetCadGeometries()
        {
            #region Procedura
            if (partCadFile != null)
            {
                Part part = GetPart();
                if (part != null)
                {
                    if (part.HasGeometries())
                    {
                        return part.GetGeometries(partCadFile, GeometryType.Cad);
                    }
                }
            }
            return null;
            #endregion
        }
        #endregion
        #endregion
        #region Interfacce
        /// <summary>
        /// Disposes each built IfcObject but leaves the dictionary and its entries in place.
        /// AnalyzeGeometries calls it before replacing cadObjects, so calling Dispose again
        /// afterwards disposes only the current run's objects.
        /// </summary>
        public void Dispose()
        {
            #region Procedura
            if (cadObjects != null)
            {
                if (cadObjects.Count > 0)
                {
                    foreach (IDisposable item in cadObjects.Values)
                    {
                        item.Dispose();
                    }
                }
            }
            #endregion
        }
        #endregion
        #region Ereditati
        /// <summary>
        /// Returns null when no CAD file was given; otherwise it returns the file's part. Other
        /// methods call it repeatedly instead of storing the part.
        /// </summary>
        public Part GetPart()
        {
            #region Procedura
            if (partCadFile != null)
            {
                return partCadFile.GetPart();
            }
            return null;
            #endregion
        }
        #endregion
        #endregion
    }
}
