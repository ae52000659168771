/*
 * Turns the bolt groups of exported parts into hole toolings on the CAM parts and, when the user
 * option is on, into bolt product parts inside a shared bolt assembly. GetPartBolts walks a part's
 * bolt groups and uses the counter in ExportCAM3D.Bolts so that a group shared by several parts
 * reaches GetPartHoles only on the visit of its last part. GetPartHoles reads the bolt catalog,
 * which is kept as a JSON file in the working directory's temp folder, orders the joined parts
 * along the bolt axis and picks each part's face and hole reference. It then adds marking,
 * drilled, oversized, slotted, tapped or plain holes for each bolt position. Many helpers first
 * make the bolt group, the part or the view the current work plane, so the coordinates they read
 * depend on the order of calls. Parts are resolved by identifier through ExportCAM3D.IpartsGuids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Catalogs;
using QuavoRio.ExportCAM3D.Export.ProjectStructure;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using ExportPart = QuavoRio.ExportCAM3D.Export.ProjectStructure.Part;
using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;

namespace QuavoRio.ExportCAM3D.Export.Toolings
{
    /// <summary>
    /// Holds the per-part hole map and the hole and bolt-export logic. It shares the work plane,
    /// the bolt counter, the bolt-standard cache and the part map of the ExportCAM3D instance given
    /// to the base class.
    /// </summary>
    public class PartsHoles : ExportCAM3DBase
    {
        /// <summary>
        /// Name of the single assembly in each Cam3D project that collects the exported bolt parts;
        /// ExportBolts looks it up by this name before it creates one.
        /// </summary>
        private const string BOLT_ASSEMBLY = "BOLT_ASSEMBLY";
        /// <summary>
        /// Keyed by IPart instance. The special-hole pass adds an entry with an empty list, and it
        /// first compares identifiers so that another instance of the same part gets no second key.
        /// </summary>
        private Dictionary<IPart, List<PartHole>> partHoles;

        /// <summary>
        /// Exposes the hole map; the setter replaces the whole dictionary.
        /// </summary>
        public Dictionary<IPart, List<PartHole>> PartHoles
        {
            get => partHoles;
            set => partHoles = value;
        }

        /// <summary>
        /// Starts with an empty hole map. The ExportCAM3D instance passed to the base class
        /// supplies the API, the settings and the shared maps used below.
        /// </summary>
        internal PartsHoles(ExportCAM3D exportCAM3D) : base(exportCAM3D)
        {
            partHoles = new Dictionary<IPart, List<PartHole>>();
        }

        /// <summary>
        /// Visits every bolt group of the given part. A group with one part gets its holes at once.
        /// A group joining n parts is counted in ExportCAM3D.Bolts and is handled only on the visit
        /// that brings its count to n, so its holes are made once for all parts. Example with three
        /// parts: the first visit stores 1, the second raises it to 2, and the third raises it to
        /// 3, which equals the part count, so GetPartHoles runs and the entry is removed.
        /// </summary>
        public void GetPartBolts(ExportPart part)
        {
            // The part's ERROR report property is read before the loop. It is stored as the part's
            // error only when a bolt group cannot be created and ExportDSTVParts is 1.
            string error = string.Empty;
            part.IPart.GetReportProperty("ERROR", ref error);
            // A new API instance of the part is made from its underlying object, and the bolts are
            // enumerated from that instance rather than from part.IPart.
            IPart p = (IPart)ExportCAM3D.Api.CreateInstanceFrom(part.IPart.Obj);
            if (p != null)
            {
                IBoltGroup boltGroup;
                IModelObjectEnumerator boltEnumerator = p.GetBolts();
                if (boltEnumerator != null)
                {
                    while (boltEnumerator.MoveNext())
                    {
                        boltGroup = null;
                        if (boltEnumerator.Current != null)
                        {
                            // Current can be null; boltGroup then stays null and takes the error
                            // branch below.
                            boltGroup = (IBoltGroup)ExportCAM3D.Api.CreateInstanceFrom(boltEnumerator.Current);
                        }


                        // A group that cannot be instantiated is skipped whatever the DSTV option
                        // says; the option only decides whether the part is recorded with its
                        // error text.
                        if (boltGroup == null)
                        {
                            if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                            {
                                ExportCAM3D.ErrorParts[part.IPart] = error;
                            }
                            continue;
                        }

                        // Parts named by the group, with the bolted part first; an empty list
                        // means nothing is exported for this group.
                        List<IPart> boltParts = GetBoltParts(boltGroup);
                        if (boltParts.Count > 0)
                        {
                            if (boltParts.Count == 1)
                            {
                                GetPartHoles(boltGroup, boltParts);
                            }
                            else
                            {
                                if (ExportCAM3D.Bolts != null)
                                {
                                    // Matching is by identifier because each visit creates a new
                                    // bolt-group instance, so the stored key is a different object
                                    // for the same group.
                                    if (ExportCAM3D.Bolts.Keys.Any(b => b.Identifier.ID == boltGroup.Identifier.ID))
                                    {
                                        // The first stored instance is the one whose counter is
                                        // raised and later removed.
                                        IBoltGroup bg = ExportCAM3D.Bolts.Keys.First(b => b.Identifier.ID == boltGroup.Identifier.ID);
                                        ExportCAM3D.Bolts[bg]++;
                                        if (ExportCAM3D.Bolts[bg] == boltParts.Count)
                                        {
                                            // alle Schraubenverbindungen wurden exportiert
                                            GetPartHoles(boltGroup, boltParts);
                                            // Removing the entry means a later visit of the same
                                            // group would start a fresh count.
                                            ExportCAM3D.Bolts.Remove(bg);
                                        }
                                        // A partial count stops here, so only the final visit
                                        // calls GetPartHoles. A group seen for the first time
                                        // falls through and is stored with count 1.
                                        continue;
                                    }
                                }
                                // Das erste Teil noch nicht exportiert
                                ExportCAM3D.Bolts[boltGroup] = 1;
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Adds the hole toolings of one bolt group to the CAM parts it joins. A tool entry in the
        /// catalog gives marking points on the first part only. Otherwise the parts are ordered
        /// along the bolt axis, and a catalog bolt may drill the first part with a work-area
        /// option. Parts chosen by the special-hole flags get holes from their own hole attributes.
        /// All remaining parts get round holes of bolt size plus tolerance, which are tilted when
        /// the bolt meets the face at a slope.
        /// </summary>
        public void GetPartHoles(IBoltGroup boltGroup, List<IPart> boltParts)
        {
            // Only bolt arrays and XY lists pass; any other bolt-group type yields no holes.
            if (!(
                (boltGroup is IBoltArray)
                || (boltGroup is IBoltXYList)
                )
            )
            {
                return;
            }

            // A group without positions yields no holes and no bolt parts.
            if (boltGroup.BoltPositions == null || boltGroup.BoltPositions.Count == 0)
            {
                return;
            }

            List<IPart> orderedHoleParts = new List<IPart>();
            Dictionary<IPart, IBoltHoleAttributes> boltHolesAttributes = new Dictionary<IPart, IBoltHoleAttributes>();
            // doExport and createToll come from the catalog match. They stay false when no catalog
            // data is found, which sends the group down the plain-hole path.
            bool doExport = false, createToll = false;
            // catalogDiameter and oversized receive the catalog's P5 and P1 values, or their
            // fallbacks, and feed only the work-area option of the first part. The long-hole and
            // slot values are overwritten for each special-hole part.
            double boltDiameter = 0, catalogDiameter = 0, longHoleX = 0, longHoleY = 0, oversized = 0, slotOffsetX = 0, slotOffsetY = 0;

            //1. get dimensions for the tool from the bolt catalog
            Tuple<List<Bolt>, List<BoltAssembly>> data = GetBoltsCatalog(boltGroup);
            // The bolt list and the assembly list must both be non-empty; otherwise GetBoltData is
            // not called and the group is exported without catalog data.
            if (data != null && data.Item1.Count > 0 && data.Item2.Count > 0)
            {
                GetBoltData(boltGroup, data.Item1, data.Item2, out doExport, out createToll, out catalogDiameter, out oversized);
            }
            // createToll is set by a matching catalog entry of type 301. Such groups produce
            // zero-diameter marking holes instead of drilled ones, and they export no bolt parts.
            if (createToll)
            {
                // The bolt group's local plane is made current before the face is chosen;
                // GetBoltFace then switches to the part's plane.
                SetToLocalCoordinateSystem(boltGroup);
                // Only the first entry of boltParts is marked. It is taken in the order
                // GetBoltParts gave, not in the axis order used further down.
                Part part = ExportCAM3D.IpartsGuids[boltParts[0].Identifier.ID].PartCam3d;
                if (part != null)
                {
                    // The chosen face must exist on the part's profile; PartPlane.None, or a face
                    // the profile lacks, skips the whole group.
                    PartPlane planeBolt = GetBoltFace(ExportCAM3D.IpartsGuids[boltParts[0].Identifier.ID], boltGroup);
                    if (ExportCAM3D.IpartsGuids[boltParts[0].Identifier.ID].PartCam3d.GetProfile().HasFace(planeBolt))
                    {
                        // The loop runs over an array copy of the position list, and each position
                        // is handled on its own.
                        foreach (object posBolt in boltGroup.BoltPositions.ToArray())
                        {
                            PartHole hole = new PartHole();

                            // Each position is an API object and is wrapped as a point before it
                            // is tested and transformed.
                            IPoint oP = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(posBolt);

                            //2. check if bolt is inside of part
                            if (IsBoltInsidePart(ExportCAM3D.IpartsGuids[boltParts[0].Identifier.ID], oP, boltGroup))
                            {
                                //3. transform the hole reference point to a Part coordinate system aligned origin
                                Point3D refPoint = GetBoltGroupRefPoint(boltParts[0], boltGroup, oP);
                                // A null reference point skips that position without ending the
                                // loop.
                                if (refPoint != null)
                                {
                                    // On folded parts the point is mapped onto the unfolded part
                                    // through the neutral fibre, so the hole lies where it will be
                                    // on the flat blank.
                                    List<double> foldingAngles = ExportCAM3D.IpartsGuids[boltParts[0].Identifier.ID].FoldingAngles;
                                    if (foldingAngles != null && foldingAngles.Count > 0)
                                        refPoint = ExportCAM3D.IpartsGuids[boltParts[0].Identifier.ID].GetUnfoldCoordinatesWithNeutralFiber(refPoint);
                                    // The new hole's current reference is passed in and then
                                    // overwritten once GetHoleReference has given the face's
                                    // reference below.
                                    hole.RefPoints = new PartHoleRefPoints(hole, planeBolt,hole.RefPoints.Reference, refPoint, 0);
                                    // Marking holes carry diameter 0, with no tolerance or catalog
                                    // size applied.
                                    hole.Diameter = 0;
                                    hole.Process = PartHoleProcess.MARKING;
                                    hole.RefPoints.Reference = GetHoleReference(boltParts[0], planeBolt);
                                    hole.Origin = ToolingOrigin.Center;

                                    // Marking toolings go straight onto the CAM part and are not
                                    // recorded in the PartHoles map.
                                    part.AddTooling(hole);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                List<IPart> others;
                // Multiple parts are connected
                if (boltParts.Count > 1)
                {
                    // Axis order puts the parts in the sequence in which the bolt passes through
                    // them. The special-hole flags index into this order.
                    orderedHoleParts = PartsBoltedInOrder(boltGroup, boltParts);

                    // When the counts differ, the parts missing from the ordered list are appended
                    // in their original order. An empty ordered list therefore becomes the input
                    // order.
                    if (orderedHoleParts.Count != boltParts.Count)
                    {
                        others = boltParts.Except(orderedHoleParts).ToList();
                        if (others.Any())
                            orderedHoleParts.AddRange(others);
                    }
                }
                else
                    orderedHoleParts.Add(boltParts[0]);

                bool specialHoles = false;
                List<IPart> boltPartsList = new List<IPart>(orderedHoleParts);
                // Hole1 to Hole5 give indices 0 to 4. For example, Hole2 and Hole4 set give [1,
                // 3], so the second and fourth ordered parts get special holes.
                List<int> specialHolesIndex = GetSpecialHoleIndex(boltGroup);
                if (specialHolesIndex.Count > 0)
                {
                    if (specialHolesIndex != null)
                    {
                        specialHoles = true;
                        for (int i = 0; i < specialHolesIndex.Count; i++)
                        {
                            // A flag beyond the number of parts is ignored; with two parts, index
                            // 3 is skipped.
                            if (specialHolesIndex[i] < orderedHoleParts.Count)
                            {
                                // A new part instance becomes the key, so later lookups in
                                // boltHolesAttributes compare identifiers instead of keys.
                                IPart ip = (IPart)ExportCAM3D.Api.CreateInstanceFrom(orderedHoleParts[specialHolesIndex[i]].Obj);
                                // The attributes at the flag's index give that part's hole type
                                // and sizes.
                                boltHolesAttributes[ip] = boltGroup.BoltHolesAttributes[specialHolesIndex[i]];
                                // Special-hole parts leave the plain-hole list, so they do not
                                // also get a plain hole.
                                boltPartsList.Remove(orderedHoleParts[specialHolesIndex[i]]);
                            }
                        }
                    }
                }
                // Bolt size and tolerance are the group's own values, not the catalog's;
                // GetHoleDiameter adds them.
                boltDiameter =  boltGroup.BoltSize;
                double tolerance = boltGroup.Tolerance;
                double depth = 0;
                // Only blind holes carry the group's blind depth. For every other plain hole type
                // the depth stays 0, which makes oversized, slotted and plain holes NotMachined.
                if (boltGroup.PlainHoleType == TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_BLIND)
                    // Bolzenschraube, Insenkloch
                    depth = boltGroup.BlindHoleDepth;

                // doExport comes from a matching catalog bolt of type 3. Only then do the first
                // ordered part's holes get drilled with the catalog work area.
                if (doExport)
                {
                    SetToLocalCoordinateSystem(boltGroup);

                    // The first ordered part must be registered in IpartsGuids; otherwise this
                    // step is skipped and the part stays in the plain-hole list.
                    if (ExportCAM3D.IpartsGuids.Keys.Any(id => id == orderedHoleParts.First().Identifier.ID))
                    {
                        Part profilePart = ExportCAM3D.IpartsGuids[orderedHoleParts.First().Identifier.ID].PartCam3d;
                        PartPlane planeBolt = GetBoltFace(ExportCAM3D.IpartsGuids[orderedHoleParts.First().Identifier.ID], boltGroup);
                        if (ExportCAM3D.IpartsGuids[orderedHoleParts.First().Identifier.ID].PartCam3d.GetProfile().HasFace(planeBolt))
                        {
                            foreach (object posBolt in boltGroup.BoltPositions.ToArray())
                            {
                                PartHole hole = new PartHole();

                                // The work-area option holds the catalog P5 value as its diameter
                                // and the P1 value as its depth. For example, bolt size 20,
                                // tolerance 2 and empty P values give 40 and 9.
                                PartHoleOption option = new PartHoleOption();
                                option.Type = PartHoleOptionType.WorkArea;
                                option.Diameter = catalogDiameter;
                                option.Depth = oversized;
                                hole.Options.Add(option);

                                // The first part's special attributes, if any, are found by
                                // identifier. A tapped type adds a Tapping option next to the work
                                // area.
                                IPart firstKey = boltHolesAttributes.Keys.FirstOrDefault(k => k.Identifier.ID == orderedHoleParts.First().Identifier.ID);
                                if (boltHolesAttributes.Count > 0 && firstKey != null)
                                {
                                    if (boltHolesAttributes[firstKey].HoleType == TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_TAPPED)
                                    {
                                        PartHoleOption option2 = new PartHoleOption();
                                        option2.Type = PartHoleOptionType.Tapping;
                                        hole.Options.Add(option2);
                                    }
                                }

                                IPoint oP = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(posBolt);

                                //2. check if bolt is inside of part
                                if (IsBoltInsidePart(ExportCAM3D.IpartsGuids[orderedHoleParts.First().Identifier.ID], oP, boltGroup))
                                {
                                    //3. transform the hole reference point to a Part coordinate system aligned origin
                                    Point3D refPoint = GetBoltGroupRefPoint(orderedHoleParts.First(), boltGroup, oP);
                                    List<double> foldingAngles = ExportCAM3D.IpartsGuids[orderedHoleParts.First().Identifier.ID].FoldingAngles;
                                    if (foldingAngles != null && foldingAngles.Count > 0)
                                        refPoint = ExportCAM3D.IpartsGuids[orderedHoleParts.First().Identifier.ID].GetUnfoldCoordinatesWithNeutralFiber(refPoint);
                                    hole.RefPoints = new PartHoleRefPoints(hole, planeBolt, hole.RefPoints.Reference, refPoint, 0);
                                    // Size plus tolerance, rounded; for example 20 + 2 with
                                    // rounding 0.5 gives 22.
                                    hole.Diameter = GetHoleDiameter(boltDiameter, tolerance);
                                    hole.Geometry = PartHoleGeometry.Round;
                                    hole.Process = PartHoleProcess.Drilling;
                                    hole.RefPoints.Reference = GetHoleReference(orderedHoleParts.First(), planeBolt);
                                    hole.Origin = ToolingOrigin.Center;
                                    hole.Depth = depth;
                                    profilePart.AddTooling(hole);
                                }
                            }
                            // Removes the first ordered part from the plain-hole list, unless that
                            // part was already taken out as a special-hole part.
                            boltPartsList.Remove(orderedHoleParts.First());
                        }
                    }
                    // doExport is cleared once the first part is done; the special-hole loop below
                    // tests it together with currHole.
                    doExport = false;
                }

                // The group's GUID report property is compared with part names in the project
                // structure to decide whether ExportBolts is called.
                string boltGuid = string.Empty;
                boltGroup.GetReportProperty("GUID", ref boltGuid);
                // Counts the special-hole parts handled by the switch below. NO_HOLE parts and
                // zero-sized slots leave through continue and are not counted.
                int currHole = 0;

                if (boltHolesAttributes.Count > 0)
                {
                    // Each key is a part chosen by a special-hole flag; keys not registered in
                    // IpartsGuids are skipped.
                    foreach (IPart key in boltHolesAttributes.Keys)
                    {
                        if (currHole == 0 && doExport)
                            // die erste Baugruppe besonders behandeln
                            continue;

                        if (ExportCAM3D.IpartsGuids.Keys.Contains(key.Identifier.ID))
                        {
                            if (!partHoles.Any(p => p.Key.Identifier.ID == key.Identifier.ID))
                                partHoles[key] = new List<PartHole>();

                            PartHole hole = new PartHole();

                            // The bolt group's local plane is made current again for each key,
                            // because GetBoltFace and the point helpers leave other planes active.
                            SetToLocalCoordinateSystem(boltGroup);

                            Part prt = ExportCAM3D.IpartsGuids[key.Identifier.ID].PartCam3d;
                            PartPlane planeBolt = GetBoltFace(ExportCAM3D.IpartsGuids[key.Identifier.ID], boltGroup);
                            // A face the profile lacks skips the part, and its bolt export with
                            // it.
                            if (prt.GetProfile().HasFace(planeBolt))
                            {
                                TBoltGroup.BoltHoleTypeEnum holetype = boltHolesAttributes[key].HoleType;
                                switch (holetype)
                                {
                                    // continue moves on to the next part here, so a NO_HOLE part
                                    // gets neither a hole nor a bolt export.
                                    case TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_NO_HOLE:
                                        continue;

                                    // Oversized holes are round, with LongHoleX added to size and
                                    // tolerance. For example, 20 + 2 + 3 with rounding 0.5 gives
                                    // 25.
                                    case TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED:
                                        {
                                            longHoleX = boltHolesAttributes[key].LongHoleX;
                                            foreach (object posBolt in boltGroup.BoltPositions.ToArray())
                                            {
                                                hole = new PartHole();

                                                IPoint oP = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(posBolt);

                                                //2. check if bolt is inside of part
                                                if (IsBoltInsidePart(ExportCAM3D.IpartsGuids[key.Identifier.ID], oP, boltGroup))
                                                {
                                                    //3. transform the hole reference point to a Part coordinate system aligned origin
                                                    Point3D refPoint = GetBoltGroupRefPoint(key, boltGroup, oP);
                                                    if (refPoint != null)
                                                    {
                                                        List<double> foldingAngles = ExportCAM3D.IpartsGuids[key.Identifier.ID].FoldingAngles;
                                                        if (foldingAngles != null && foldingAngles.Count > 0)
                                                            refPoint = ExportCAM3D.IpartsGuids[key.Identifier.ID].GetUnfoldCoordinatesWithNeutralFiber(refPoint);
                                                        hole.RefPoints = new PartHoleRefPoints(hole, planeBolt, hole.RefPoints.Reference, refPoint, 0);
                                                        hole.Diameter = GetHoleDiameter(boltDiameter, tolerance, longHoleX);
                                                        hole.Geometry = PartHoleGeometry.Round;
                                                        hole.Process = depth > 0 ? PartHoleProcess.Drilling : PartHoleProcess.NotMachined;
                                                        hole.RefPoints.Reference = GetHoleReference(key, planeBolt);
                                                        hole.Origin = ToolingOrigin.Center;
                                                        hole.Depth = depth;
                                                        prt.AddTooling(hole);
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    // A slot is sized by its X and Y long-hole lengths; the
                                    // offsets are read but not used to place the holes.
                                    case TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED:
                                        {
                                            longHoleX = boltHolesAttributes[key].LongHoleX;
                                            longHoleY = boltHolesAttributes[key].LongHoleY;
                                            slotOffsetX = boltHolesAttributes[key].SlotOffsetX;
                                            slotOffsetY = boltHolesAttributes[key].SlotOffsetY;

                                            // When both lengths are at most 0.0001, the part goes
                                            // back into the plain-hole list and gets a round hole
                                            // there instead.
                                            if (longHoleX <= 0.0001 && longHoleY <= 0.0001 )
                                            {
                                                boltPartsList.Add(key);
                                                continue;
                                            }
                                            foreach (object posBolt in boltGroup.BoltPositions.ToArray())
                                            {
                                                hole = new PartHole();

                                                IPoint oP = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(posBolt);

                                                //2. check if bolt is inside of part
                                                if (IsBoltInsidePart(ExportCAM3D.IpartsGuids[key.Identifier.ID], oP, boltGroup))
                                                {
                                                    //3. transform the hole reference point to a Part coordinate system aligned origin
                                                    Point3D refPoint = GetBoltGroupRefPoint(key, boltGroup, oP);
                                                    if (refPoint != null)
                                                    {
                                                        List<double> foldingAngles = ExportCAM3D.IpartsGuids[key.Identifier.ID].FoldingAngles;
                                                        if (foldingAngles != null && foldingAngles.Count > 0)
                                                            refPoint = ExportCAM3D.IpartsGuids[key.Identifier.ID].GetUnfoldCoordinatesWithNeutralFiber(refPoint);
                                                        hole.RefPoints = new PartHoleRefPoints(hole, planeBolt, hole.RefPoints.Reference, refPoint, 0);
                                                        // The base diameter is size plus tolerance; the slot
                                                        // lengths are stored in separate fields on top of
                                                        // it.
                                                        hole.Diameter = GetHoleDiameter(boltDiameter, tolerance);
                                                        // With both lengths set the hole is a Slot of
                                                        // LongHoleX by LongHoleY. With only one set,
                                                        // GetSlotOrientation turns it into an obround of
                                                        // that length at an angle in degrees.
                                                        if (longHoleX > 0.0001 && longHoleY > 0.0001)
                                                        {
                                                            hole.Length = longHoleX;
                                                            hole.Width = longHoleY;
                                                            hole.Geometry = PartHoleGeometry.Slot;
                                                        }
                                                        else
                                                        {
                                                            Tuple<double, double> slotData = GetSlotOrientation(ExportCAM3D.IpartsGuids[key.Identifier.ID], boltGroup, longHoleX, longHoleY);
                                                            double sL = slotData.Item1;
                                                            double angle = slotData.Item2;
                                                            hole.Length = sL;
                                                            hole.Angle = angle;
                                                            hole.Geometry = PartHoleGeometry.Obround;
                                                        }
                                                        // Slots with a blind depth become pockets; through
                                                        // slots are marked NotMachined.
                                                        hole.Process = depth > 0 ? PartHoleProcess.Pocket : PartHoleProcess.NotMachined;
                                                        hole.RefPoints.Reference = GetHoleReference(key, planeBolt);
                                                        hole.Origin = ToolingOrigin.Center;
                                                        hole.Depth = depth;
                                                        prt.AddTooling(hole);
                                                    }
                                                }
                                            }

                                        }
                                        break;

                                    // Tapped holes use LongHoleX as the drilled diameter and carry
                                    // a Tapping option with the bolt size. For example, LongHoleX
                                    // 17.5 and bolt 20 give a 17.5 drill with a size-20 tap.
                                    case TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_TAPPED:
                                        {
                                            foreach (object posBolt in boltGroup.BoltPositions.ToArray())
                                            {
                                                Point3D refPoint;
                                                hole = new PartHole();
                                                // longHoleX is read again for each position but
                                                // holds the same attribute value each time.
                                                longHoleX = boltHolesAttributes[key].LongHoleX;

                                                PartHoleOption option = new PartHoleOption();
                                                option.Type = PartHoleOptionType.Tapping;
                                                option.Diameter = boltDiameter;
                                                hole.Options.Add(option);

                                                IPoint oP = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(posBolt);

                                                //2. check if bolt is inside of part
                                                if (IsBoltInsidePart(ExportCAM3D.IpartsGuids[key.Identifier.ID], oP, boltGroup))
                                                {
                                                    //3. transform the hole reference point to a Part coordinate system aligned origin
                                                    refPoint = GetBoltGroupRefPoint(key, boltGroup, oP);
                                                    if (refPoint != null)
                                                    {
                                                        List<double> foldingAngles = ExportCAM3D.IpartsGuids[key.Identifier.ID].FoldingAngles;
                                                        if (foldingAngles != null && foldingAngles.Count > 0)
                                                            refPoint = ExportCAM3D.IpartsGuids[key.Identifier.ID].GetUnfoldCoordinatesWithNeutralFiber(refPoint);
                                                        hole.RefPoints = new PartHoleRefPoints(hole, planeBolt, hole.RefPoints.Reference, refPoint, 0);
                                                        hole.Diameter = longHoleX;
                                                        hole.Geometry = PartHoleGeometry.Round;
                                                        hole.Process = PartHoleProcess.Drilling;
                                                        hole.RefPoints.Reference = GetHoleReference(key, planeBolt);
                                                        hole.Origin = ToolingOrigin.Center;
                                                        hole.Depth = depth;
                                                        prt.AddTooling(hole);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }

                                // Bolt parts are exported only when the user option is on and the
                                // part's CAM item has no part named after the group's GUID.
                                if (ExportCAM3D.Application.Settings.UserOptions.ExportBolts
                                    && !ExportCAM3D.IpartsGuids[key.Identifier.ID].PartCam3d.ItemCam3D.ProjectStructure.Parts.Any(
                                                p => p.Name == boltGuid)
                                   )
                                {
                                    {
                                        ExportBolts(boltGroup, ExportCAM3D.IpartsGuids[key.Identifier.ID].PartCam3d.ItemCam3D, prt);
                                    }
                                }
                                currHole++;
                            }
                        }
                    }
                }

                // When special holes exist and no part is left, this pass is skipped. Otherwise
                // every remaining part gets round holes, including zero-size slot parts that were
                // added back above.
                if (boltPartsList.Count > 0 || !specialHoles)
                {
                    foreach (IPart bPart in boltPartsList)
                    {
                        // Parts without an identifier, or not in IpartsGuids, are passed over.
                        if (bPart.Identifier != null)
                        {
                            if (ExportCAM3D.IpartsGuids.ContainsKey(bPart.Identifier.ID))
                            {
                                Part prt = ExportCAM3D.IpartsGuids[bPart.Identifier.ID].PartCam3d;
                                if (prt != null)
                                {
                                    PartPlane planeBolt = GetBoltFace(ExportCAM3D.IpartsGuids[bPart.Identifier.ID], boltGroup);
                                    if (ExportCAM3D.IpartsGuids[bPart.Identifier.ID].PartCam3d.GetProfile().HasFace(planeBolt))
                                    {
                                        PartHole hole = new PartHole();

                                        // The part's plane is current while both coordinate
                                        // systems and the face normal are read, so the angles
                                        // below compare them in one frame.
                                        SetToPartCoordinatesSystem(ExportCAM3D.IpartsGuids[bPart.Identifier.ID].IPart);
                                        CoordinateSystem3D localCS = boltGroup.GetCoordinateSystem().AsCoordinateSystem3D();
                                        CoordinateSystem3D partCS = ExportCAM3D.IpartsGuids[bPart.Identifier.ID].IPart.GetCoordinateSystem().AsCoordinateSystem3D();
                                        // The face normal at the bolt group's origin is the
                                        // reference direction for both angles.
                                        Vector3D refVectorY = ExportCAM3D.IpartsGuids[bPart.Identifier.ID].GetNormalAtLocation(planeBolt, localCS.Origin);
                                        // angleZ is the angle between the bolt axis and the part's
                                        // X axis, taken with the normal as reference. It later
                                        // becomes the start angle of a sloped hole.
                                        double angleZ = Vector3D.AngleBetween(localCS.AxisZ, partCS.AxisX, refVectorY);
                                        double angleX = Vector3D.AngleBetween(localCS.AxisZ, partCS.AxisX, Vector3D.Cross(localCS.AxisX, refVectorY));
                                        // This first angleX serves only as a test: above 90
                                        // degrees, angleZ is turned by π. The tilt itself is
                                        // computed again below.
                                        if (angleX > Math.PI / 2)
                                        {
                                            angleZ += Math.PI;
                                        }
                                        // These loops step by 2π, so angleZ ends in the
                                        // range from −π to π.
                                        while (angleZ > Math.PI)
                                        {
                                            angleZ -= 2 * Math.PI;
                                        }
                                        while (angleZ < -Math.PI)
                                        {
                                            angleZ += 2 * Math.PI;
                                        }
                                        // The tilt is the angle between the bolt axis and the face
                                        // normal, folded by steps of π into −π/2 to π/2. For
                                        // example, 2.8 rad becomes about −0.34 rad.
                                        angleX = Vector3D.AngleBetween(localCS.AxisZ, refVectorY);
                                        while (angleX > Math.PI / 2)
                                        {
                                            angleX -= Math.PI;
                                        }
                                        while (angleX < -Math.PI / 2)
                                        {
                                            angleX += Math.PI;
                                        }

                                        // Positions are read and tested in the bolt group's plane,
                                        // as in the other passes.
                                        SetToLocalCoordinateSystem(boltGroup);

                                        //5. Schraubenkoordinaten auslesen, Achsen-Orientierung berücksichtigen, Projektion auf Profil
                                        foreach (object posBolt in boltGroup.BoltPositions.ToArray())
                                        {
                                            hole = new PartHole();

                                            IPoint oP = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(posBolt);

                                            //2. check if bolt is inside of part
                                            if (IsBoltInsidePart(ExportCAM3D.IpartsGuids[bPart.Identifier.ID], oP, boltGroup))
                                            {
                                                //3. transform the hole reference point to a Part coordinate system aligned origin
                                                Point3D refPoint = GetBoltGroupRefPoint(bPart, boltGroup, oP);
                                                if (refPoint != null)
                                                {
                                                    List<double> foldingAngles = ExportCAM3D.IpartsGuids[bPart.Identifier.ID].FoldingAngles;
                                                    if (foldingAngles != null && foldingAngles.Count > 0)
                                                        refPoint = ExportCAM3D.IpartsGuids[bPart.Identifier.ID].GetUnfoldCoordinatesWithNeutralFiber(refPoint);
                                                    if (refPoint != null)
                                                    {
                                                        hole.RefPoints = new PartHoleRefPoints(hole, planeBolt, hole.RefPoints.Reference, refPoint, 0);
                                                        hole.Diameter = GetHoleDiameter(boltDiameter, tolerance);
                                                        hole.Geometry = PartHoleGeometry.Round;
                                                        hole.Process = depth > 0 ? PartHoleProcess.Drilling : PartHoleProcess.NotMachined;
                                                        hole.RefPoints.Reference = GetHoleReference(bPart, planeBolt);
                                                        hole.Origin = ToolingOrigin.Center;
                                                        hole.Depth = depth;
                                                        // A hole is marked sloped only when its folded tilt
                                                        // in degrees lies strictly between
                                                        // BlotSlopeTolerance and MaxBoltAngle. With limits 1
                                                        // and 45, a tilt of 10 degrees sets SlopedAngleStart
                                                        // and SlopedAngle, while 0.5 degrees leaves the hole
                                                        // straight.
                                                        if (angleX.ToDegree() > ExportCAM3D.Application.Settings.UserOptions.BlotSlopeTolerance &&
                                                            angleX.ToDegree() < ExportCAM3D.Application.Settings.UserOptions.MaxBoltAngle)
                                                        {
                                                            hole.SlopedAngleStart = angleZ.ToDegree();
                                                            hole.SlopedAngle = angleX.ToDegree();
                                                        }

                                                        prt.AddTooling(hole);
                                                    }
                                                }
                                            }
                                        }
                                        if (ExportCAM3D.Application.Settings.UserOptions.ExportBolts)
                                        {
                                            if (!ExportCAM3D.IpartsGuids[bPart.Identifier.ID].PartCam3d.ItemCam3D.ProjectStructure.Parts.Any(
                                                        p => p.Name == boltGuid)
                                               )
                                            {
                                                ExportBolts(boltGroup, ExportCAM3D.IpartsGuids[bPart.Identifier.ID].PartCam3d.ItemCam3D, prt);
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

        /// <summary>
        /// Rounds diameter + tolerance + oversized to the nearest multiple of
        /// ExportCAM3D.HoleDiameterRounding, then truncates to two decimals if that step is not
        /// 0.01. With step 0.5, 20 + 2.2 = 22.2 and 22.2 / 0.5 = 44.4, which rounds to 44, giving
        /// 22.0. Math.Round sends halves to the even value, so 21.25 with step 0.5 gives 42.5, then
        /// 42, then 21.0.
        /// </summary>
        public double GetHoleDiameter(double diameter, double tolerance, double oversized = 0)
        {
            double holeDiameter = 0;
            holeDiameter = Math.Round((diameter + tolerance + oversized) / ExportCAM3D.HoleDiameterRounding) * ExportCAM3D.HoleDiameterRounding;
            if (ExportCAM3D.HoleDiameterRounding != 0.01)
            {
                holeDiameter = Math.Floor(holeDiameter / 0.01) * 0.01;
            }
            return holeDiameter;
        }

        /// <summary>
        /// Lists the group's parts: the bolted part first; then the part bolted to, but only when
        /// both parts and both identifiers exist and the identifiers differ; then each other part,
        /// wrapped as a new instance. Any exception gives an empty list, which GetPartBolts treats
        /// as a group without parts.
        /// </summary>
        public List<IPart> GetBoltParts(IBoltGroup boltGroup)
        {
            try
            {
                List<IPart> boltParts = new List<IPart>();
                if (boltGroup.PartToBeBolted != null)
                {
                    boltParts.Add(boltGroup.PartToBeBolted);
                }
                if (boltGroup.PartToBoltTo != null)
                {
                    // If PartToBeBolted is null, PartToBoltTo is not added either.
                    if (boltGroup.PartToBeBolted != null)
                    {
                        if (boltGroup.PartToBoltTo.Identifier != null)
                        {
                            if (boltGroup.PartToBeBolted.Identifier != null)
                            {
                                if (boltGroup.PartToBoltTo.Identifier.ID != boltGroup.PartToBeBolted.Identifier.ID)
                                    boltParts.Add(boltGroup.PartToBoltTo);
                            }
                        }
                    }
                }
                if (boltGroup.OtherPartsToBolt.Count > 0)
                {
                    foreach (var p in boltGroup.OtherPartsToBolt)
                    {
                        boltParts.Add((IPart)ExportCAM3D.Api.CreateInstanceFrom(p));
                    }
                }

                return boltParts;
            }
            catch
            {
            }
            return new List<IPart>();

        }

        /// <summary>
        /// Maps the five hole flags to zero-based positions in flag order. Hole1 and Hole3 give [0,
        /// 2]; no flag gives an empty list.
        /// </summary>
        private List<int> GetSpecialHoleIndex(IBoltGroup b)
        {
            List<int> indx = new List<int>();
            if (b.Hole1) indx.Add(0);
            if (b.Hole2) indx.Add(1);
            if (b.Hole3) indx.Add(2);
            if (b.Hole4) indx.Add(3);
            if (b.Hole5) indx.Add(4);

            return indx;
        }

        /// <summary>
        /// Turns a bolt position into a point that uses the part's axes and the bolt group's
        /// origin. The position is rotated from the bolt group's axes into a system at the bolt
        /// origin with the part's axes, and the bolt origin is then added. When both axis sets
        /// match, the result is simply the origin plus the position. The part's plane is made
        /// current first, so both systems are read in it.
        /// </summary>
        private Point3D GetBoltGroupRefPoint(IPart part, IBoltGroup boltGroup, IPoint bP)
        {
            SetToPartCoordinatesSystem(part);
            Point3D pt = bP.AsPoint3D();
            CoordinateSystem3D csPart, csBolt;
            csBolt = boltGroup.GetCoordinateSystem().AsCoordinateSystem3D();
            csPart = part.GetCoordinateSystem().AsCoordinateSystem3D();
            CoordinateSystem3D cs = new CoordinateSystem3D(boltGroup.GetCoordinateSystem().Origin.AsPoint3D(), csPart.AxisX, csPart.AxisY, csPart.AxisZ);
            Transformation3D trafo = csBolt.ToAnotherCS(cs);

            // Only the rotation is applied to the point; the origin is added separately on return.
            pt.TransformBy(trafo.Rotation.Matrix);

            return boltGroup.GetCoordinateSystem().Origin.AsPoint3D() + pt;
        }

        /// <summary>
        /// Rotates (x, y) about the origin by an angle in degrees, counter-clockwise for positive
        /// angles; (1, 0) turned by 90 gives about (0, 1).
        /// </summary>
        public (double, double) RotatePoint(double x, double y, double angleDegrees)
        {
            // Convert angle from degrees to radians
            double angleRadians = angleDegrees * Math.PI / 180.0;

            // Calculate the cosine and sine of the angle
            double cos = Math.Cos(angleRadians);
            double sin = Math.Sin(angleRadians);

            // Apply the rotation formula
            double newX = x * cos - y * sin;
            double newY = x * sin + y * cos;

            // Return the result as a tuple
            return (newX, newY);
        }

        /// <summary>
        /// Makes the object's own coordinate system the current work plane, passing through the
        /// global plane first so that the system is read in global coordinates. Nothing changes
        /// when ExportCAM3D.GlobalPlane is null. An object without a system throws
        /// ExportCAM3DException.
        /// </summary>
        private void SetToLocalCoordinateSystem(IModelObject b)
        {
            if (ExportCAM3D.GlobalPlane != null)
            {
                ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ExportCAM3D.GlobalPlane);

                QuavoRio.Api.Geometry3d.ICoordinateSystem csPart = null;
                csPart = b.GetCoordinateSystem();
                if (csPart == null)
                {
                    throw new ExportCAM3DException("No Bolt Localsystem found");
                }
                ITransformationPlane tp = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), csPart);
                ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);
                b.Select();
            }
        }
        /// <summary>
        /// Beams get a plane built by AdjustCS, with the part's axes and an origin at the solid's
        /// start and centre. Every other part type gets its own system through
        /// SetToLocalCoordinateSystem. If AdjustCS returns null, the current plane stays as it was.
        /// </summary>
        private void SetToPartCoordinatesSystem(IPart part)
        {
            if (ExportCAM3D.Api.CreateInstanceFrom(part.Obj) is IBeam)
            {
                ICoordinateSystem cs = AdjustCS(part);
                if (cs != null)
                {
                    ITransformationPlane tp = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), cs);
                    ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);
                    part.Select();
                }
            }
            else
            {
                SetToLocalCoordinateSystem(part);
            }
        }

        /// <summary>
        /// Returns the bolt and assembly lists for the group's standard, or null. The cached file
        /// temp/&lt;standard&gt;.dat is used when ExistingBolts maps the standard to exactly this
        /// size. Otherwise the catalog is searched, and the first matching item's standard is
        /// exported to that file and parsed. Example: a cache holding standard S at size 20 serves
        /// a size-20 group, while a size-16 group of S goes to the catalog and rewrites the cache
        /// to 16.
        /// </summary>
        private Tuple<List<Bolt>, List<BoltAssembly>> GetBoltsCatalog(IBoltGroup b)
        {
            if (ExportCAM3D.ExistingBolts != null)
            {
                if (ExportCAM3D.ExistingBolts.Count > 0)
                {
                    if (ExportCAM3D.ExistingBolts.ContainsKey(b.BoltStandard))
                    {
                        if (ExportCAM3D.ExistingBolts[b.BoltStandard] == b.BoltSize)
                        {
                            string boltFileDirectory = Path.Combine(ExportCAM3D.Application.WorkingDirectory, "temp");
                            string boltFileName = Path.Combine(boltFileDirectory, $"{b.BoltStandard}.dat");
                            if (Directory.Exists(boltFileDirectory))
                            {
                                if (File.Exists(boltFileName))
                                {
                                    List<Bolt> bolts = new List<Bolt>();
                                    ParseBoltsFromFile(boltFileName, out bolts, out List<BoltAssembly> boltsAssemblies);
                                    if (bolts.Count > 0)
                                    {
                                        if (boltsAssemblies.Count > 0)
                                        {
                                            return new Tuple<List<Bolt>, List<BoltAssembly>>(bolts, boltsAssemblies);
                                        }
                                    }
                                    // An empty parse is logged, and the catalog search below is
                                    // tried instead.
                                    ExportCAM3D.BgwfApplication.AddLogMessage($"Bolt dict {boltFileName} not found!");
                                }
                            }
                        }
                    }
                }
            }
            ICatalogHandler catalog = (ICatalogHandler)ExportCAM3D.Api.CreateNewInstance(typeof(ICatalogHandler));
            // Without a catalog connection the result is null, and the group gets no catalog data.
            if (catalog.GetConnectionStatus())
            {
                IBoltItemEnumerator boltEnum = catalog.GetBoltItems();
                while (boltEnum.MoveNext())
                {
                    IBoltItem bolt = (IBoltItem)ExportCAM3D.Api.CreateInstanceFrom(boltEnum.Current);
                    if (bolt.Standard == b.BoltStandard)
                    {
                        if (bolt.Size == b.BoltSize)
                        {
                            // The cache keeps one size per standard; a later match at another size
                            // replaces it.
                            ExportCAM3D.ExistingBolts[bolt.Standard] = bolt.Size;

                            //create temp dir and file if not exists
                            string boltFileDirectory = Path.Combine(ExportCAM3D.Application.WorkingDirectory, "temp");
                            ExportCAM3D.BoltFileDirectory = boltFileDirectory;
                            if (!Directory.Exists(boltFileDirectory))
                            {
                                Directory.CreateDirectory(boltFileDirectory);
                            }

                            string boltFileName = Path.Combine(boltFileDirectory, $"{bolt.Standard}.dat");
                            // The file name is passed by reference, and the existence check below
                            // uses the name as it stands after this call.
                            bolt.ExportBoltStandard(ref boltFileName);
                            List<Bolt> bolts = new List<Bolt>();
                            if (File.Exists(boltFileName))
                            {
                                ParseBoltsFromFile(boltFileName, out bolts, out List<BoltAssembly> boltsAssemblies);
                                if (bolts.Count > 0)
                                {
                                    if (boltsAssemblies.Count > 0)
                                    {
                                        return new Tuple<List<Bolt>, List<BoltAssembly>>(bolts, boltsAssemblies);
                                    }
                                }
                                // A file that parses to no bolts or no assemblies is logged, and
                                // the loop goes on to later catalog items.
                                ExportCAM3D.BgwfApplication.AddLogMessage($"Bolt dict {boltFileName} not found!");
                            }
                            else
                            {
                                ExportCAM3D.BgwfApplication.AddLogMessage($"Bolt dict {boltFileName} could not be created!");
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the first bolt record of the chosen standard whose diameter is within 0.01 of the
        /// bolt size. Type 301 sets tool and stops. Otherwise bolt is true for type 3, boltDiameter
        /// is P5 (or twice the size when P5 is below 0.01), and oversized is P1 (or half the gap
        /// between that diameter and size plus tolerance). Example: size 20, tolerance 2 and empty
        /// P5 and P1 give 40 and (40 − 22) / 2 = 9.
        /// </summary>
        private void GetBoltData(IBoltGroup b, List<Bolt> boltsList, List<BoltAssembly> boltsAssemblyList, out bool bolt, out bool tool, out double boltDiameter, out double oversized)
        {
            string boltStandard;

            bolt = false;
            tool = false;
            oversized = 0;
            boltStandard = b.BoltStandard;
            boltDiameter = 0;

            // The first assembly with a non-empty screw standard replaces the group's standard as
            // the match key.
            if (boltsAssemblyList.Count > 0)
            {
                if (boltsAssemblyList != null)
                {
                    foreach (var item in boltsAssemblyList)
                    {
                        if (item.Screw_din != null && item.Screw_din.Length >0)
                        {
                            boltStandard = item.Screw_din;
                            break;
                        }
                    }
                }
            }

            if (boltsList.Count > 0)
            {
                if (boltsList != null)
                {
                    foreach (Bolt boltItem in boltsList)
                    {
                        // Values within 0.000001 of zero are treated as 0, so they fall into the
                        // fallbacks below.
                        double diameter = 0;
                        if (Math.Abs(boltItem.Diameter) > 0.000001)
                        {
                            diameter = boltItem.Diameter;
                        }
                        string din = "";
                        if (boltItem.Din != null)
                        {
                            din = boltItem.Din;
                        }
                        double p1 = 0;
                        if (Math.Abs(boltItem.P1) > 0.000001)
                        {
                            p1 = boltItem.P1;
                        }
                        double p5 = 0;
                        if (Math.Abs(boltItem.P5) > 0.000001)
                        {
                            p5 = boltItem.P5;
                        }
                        int type = 0;
                        if (boltItem.Type != 0)
                        {
                            type = boltItem.Type;
                        }

                        if (din == boltStandard)
                        {
                            if (Math.Abs(diameter - b.BoltSize) < 0.01)
                            {
                                // A tool match leaves boltDiameter and oversized at 0.
                                if (type == 301)
                                {
                                    tool = true;
                                    break;
                                }
                                // bolt is true only for type 3; any other non-tool type still
                                // fills the diameter and oversized values.
                                bolt = type == 3;
                                if (p5 < 0.01)
                                {
                                    p5 = b.BoltSize * 2;
                                }
                                boltDiameter = p5;
                                if (p1 < 0.01)
                                {
                                    p1 = (p5 - (b.BoltSize + b.Tolerance)) / 2;
                                }
                                oversized = p1;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the bolt file as JSON into a RootObject and returns its bolt and assembly lists; a
        /// missing list is returned empty. A missing file throws FileNotFoundException. Malformed
        /// JSON and any other failure are written to the console and rethrown as
        /// ExportCAM3DException.
        /// </summary>
        private void ParseBoltsFromFile(string jsonFile, out List<Bolt> bolts, out List<BoltAssembly> boltAssemblies)
        {
            bolts = new List<Bolt>();
            boltAssemblies = new List<BoltAssembly>();

            if (!File.Exists(jsonFile))
            {
                Console.WriteLine($"Bolt dict {jsonFile} not found.");
                throw new FileNotFoundException($"Bolt dict {jsonFile} not found.");
            }

            try
            {
                string jsonContent = File.ReadAllText(jsonFile);
                // A quoted value of three dot-separated numbers after a colon is rewritten with
                // exactly one space after the colon, so :"1.2.3" becomes : "1.2.3". The value
                // itself is kept.
                string fixedJsonContent = Regex.Replace(jsonContent, @":\s*""(\d+\.\d+\.\d+)""", match =>
                {
                    string value = match.Groups[1].Value;
                    return $@": ""{value}""";
                });
                // Newtonsoft.Json fills RootObject, and its Bolts and BoltAssemblies lists are
                // handed out as they are.
                var result = JsonConvert.DeserializeObject<RootObject>(fixedJsonContent);
                if (result != null && result.Bolts != null)
                {
                    bolts = result.Bolts;
                }
                else
                {
                    Console.WriteLine($"No bolts found in bolt dict.");
                }
                if (result != null && result.BoltAssemblies != null)
                {
                    boltAssemblies = result.BoltAssemblies;
                }
                else
                {
                    Console.WriteLine($"Bolt dict contains no BoltAssemblies.");
                }
            }
            catch (JsonException ex)
            {
                Console.WriteLine($"Bolt dict malformed: {ex.Message}");
                throw new ExportCAM3DException($"Bolt dict malformed: {ex.Message}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Eig. Fehl. Bolt dict: {ex.Message}");
                throw new ExportCAM3DException($"Eig. Fehl. Bolt dict: {ex.Message}");
            }
        }

        /// <summary>
        /// Orders the group's parts along the bolt axis through the first bolt position. A segment
        /// of |CutLength| centred on that position, in global coordinates, is intersected with each
        /// part's raw solid. Every second hit point is keyed by its signed distance from the
        /// position, so the sorted keys give the parts in axis order. Fewer than two keys give an
        /// empty list.
        /// </summary>
        private List<IPart> PartsBoltedInOrder(IBoltGroup b, List<IPart> boltParts)
        {
            this.ExportCAM3D.SetToViewWorkPlane();

            ICoordinateSystem cs = b.GetCoordinateSystem();

            List<IPart> partList = new List<IPart>();

            if (b != null)
            {
                SetToLocalCoordinateSystem(b);
                ArrayList Positions = b.BoltPositions;

                // With no positions, the input list is returned unchanged.
                if (Positions.Count == 0)
                    return boltParts;

                this.ExportCAM3D.SetToViewWorkPlane();

                // The first position, read while the local plane was current, is taken to global
                // coordinates by the matrix of a plane built from the group's system as read in
                // the view plane.
                IPoint boltPoint = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(Positions[0]);
                ITransformationPlane tp;
                tp = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), cs);
                boltPoint = ((IMatrix)ExportCAM3D.Api.CreateInstanceFrom(
                                        tp.TransformationMatrixToGlobal.Obj)
                            ).Transform(boltPoint);

                if (boltPoint != null)
                {
                    this.ExportCAM3D.SetToViewWorkPlane();

                    cs = b.GetCoordinateSystem();
                    Vector3D desVX = new Vector3D(cs.AxisX.X, cs.AxisX.Y, cs.AxisX.Z);
                    desVX.Normalize();
                    Vector3D desVY = new Vector3D(cs.AxisY.X, cs.AxisY.Y, cs.AxisY.Z);
                    desVY.Normalize();
                    // CutLength 80 gives a segment reaching 40 to each side of the bolt point,
                    // along the normal of the group's X and Y axes.
                    double halfCut = 0.5 * Math.Abs(b.CutLength);
                    Vector3D refV = halfCut * Vector3D.Cross(desVX, desVY);

                    IPoint point2 = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
                    point2.X = boltPoint.X + refV.X;
                    point2.Y = boltPoint.Y + refV.Y;
                    point2.Z = boltPoint.Z + refV.Z;

                    IPoint point1 = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
                    point1.X = boltPoint.X - refV.X;
                    point1.Y = boltPoint.Y - refV.Y;
                    point1.Z = boltPoint.Z - refV.Z;

                    ILineSegment segment = (ILineSegment)ExportCAM3D.Api.CreateNewInstance(typeof(ILineSegment));
                    segment.Point1 = point1;
                    segment.Point2 = point2;
                    TSolid.SolidCreationTypeEnum solidCreationType = TSolid.SolidCreationTypeEnum.RAW;
                    SortedDictionary<double, IPart> partsSorted = new SortedDictionary<double, IPart>();
                    foreach (IPart part in boltParts)
                    {
                        ArrayList pointsList = part.GetSolid(solidCreationType).Intersect(segment);
                        // Each part adds (count + 1) / 2 keys: four hits give hits 0 and 2, and
                        // three hits also give 0 and 2.
                        int num = (pointsList.Count + 1) / 2;
                        for (int n = 0; n < num; n++)
                        {
                            IPoint point_p = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(pointsList[2 * n]);
                            Point3D pBoltInPart = new Point3D(point_p.X, point_p.Y, point_p.Z);
                            Point3D pBoldGroup = new Point3D(boltPoint.X, boltPoint.Y, boltPoint.Z);
                            double distance = Point3D.Distance(pBoltInPart, pBoldGroup, 8);
                            Vector3D direction = new Vector3D();
                            direction.X = boltPoint.X - point_p.X;
                            direction.Y = boltPoint.Y - point_p.Y;
                            direction.Z = boltPoint.Z - point_p.Z;
                            refV.Normalize();
                            direction.Normalize();
                            // A hit lying in the refV direction from the bolt point gets a
                            // negative distance, so the sort runs from the +refV end to the −refV
                            // end.
                            if (Vector3D.Dot(refV, direction) + 1 < 0.0001)
                            {
                                distance = -distance;
                            }
                            // On equal distances the first part keeps the key, and a later part at
                            // that distance is dropped.
                            if (!partsSorted.ContainsKey(distance))
                            {
                                partsSorted.Add(distance, part);
                            }
                        }
                    }
                    // A single key, from one part or from one hit, gives an empty list, and the
                    // caller then falls back to the input order.
                    if (partsSorted.Count > 1)
                    {
                        partList = partsSorted.Values.ToList();
                    }
                }
            }
            return partList;
        }

        /// <summary>
        /// Chooses the part face the bolt group sits on. Plates built as poly-beams give Top, or
        /// Bottom when the bolt origin's raw unfolded Z is negative. Other parts consider faces
        /// whose normal lies within MaxBoltAngle degrees of the bolt axis in either direction, take
        /// the one nearest the bolt origin, and prefer a same-direction normal on ties. Angle
        /// profiles turn Bottom into Top and Back into Front. PartPlane.None is returned when no
        /// face qualifies.
        /// </summary>
        private PartPlane GetBoltFace(ExportPart part, IBoltGroup boltGroup)
        {
            SetToPartCoordinatesSystem(part.IPart);
            if (part.IPart is IPolyBeam && part.PartCam3d.GetProfile().Type == SectionType.Plate)
            {
                PartPlane platePlane = PartPlane.Top;
                Point3D boltOrigin = boltGroup.GetCoordinateSystem().Origin.AsPoint3D();
                if (part.GetRawUnfoldCoordinates(boltOrigin).Z < 0)
                {
                    platePlane = PartPlane.Bottom;
                }
                return platePlane;
            }

            CoordinateSystem3D boltCS = boltGroup.GetCoordinateSystem().AsCoordinateSystem3D();
            Dictionary<PartPlane, Face3D> faces = part.PartCam3d.GetProfileItem().GetFaces();
            if (faces != null && faces.Count > 0)
            {
                List<(PartPlane, int, double)> candidates = new List<(PartPlane, int, double)>();
                foreach (PartPlane face in faces.Keys)
                {
                    PlanarSurface surface = Cam3DHelper.GetPlane(face);
                    surface.CS.Origin = faces[face].Outline.MidPoint;
                    // MaxBoltAngle 5 gives about 0.0873 rad, so a face tilted 10 degrees from the
                    // bolt axis is skipped.
                    double angleTolerance = ExportCAM3D.Application.Settings.UserOptions.MaxBoltAngle * Math.PI / 180;
                    if (!Vector3D.AreCoincident(surface.CS.AxisZ, boltCS.AxisZ, angleTolerance)
                        && !Vector3D.AreOpposite(surface.CS.AxisZ, boltCS.AxisZ, angleTolerance))
                    {
                        continue;
                    }

                    int coincident = Vector3D.AreCoincident(surface.CS.AxisZ, boltCS.AxisZ, angleTolerance) ? 1 : 0;
                    // The bolt origin's X is set to the face midpoint's X, so the distance ignores
                    // the offset along the part's X axis.
                    boltCS.Origin.X = surface.CS.Origin.X;
                    double distance = 0;
                    // Top and Bottom get distance 0 except on I-profiles, so on other sections
                    // they come first whenever they are candidates.
                    if ((face != PartPlane.Top && face != PartPlane.Bottom)
                        || part.PartCam3d.GetProfile().Type == SectionType.IProfile)
                    {
                        distance = surface.CS.Origin.DistanceTo(boltCS.Origin);
                    }
                    candidates.Add((face, coincident, distance));
                }

                if (candidates.Count > 0)
                {
                    // Sorted by distance, then with coincident faces before opposite ones. When
                    // Top and Bottom are both at 0, the one whose normal points along the bolt
                    // axis is picked.
                    PartPlane plane = candidates.OrderBy(c => c.Item3).ThenByDescending(c => c.Item2).First().Item1;
                    if (part.PartCam3d.GetProfile().Type == SectionType.Angle)
                    {
                        if (plane == PartPlane.Bottom)
                        {
                            plane = PartPlane.Top;
                        }
                        if (plane == PartPlane.Back)
                        {
                            plane = PartPlane.Front;
                        }
                    }
                    return plane;
                }
            }
            return PartPlane.None;
        }

        /// <summary>
        /// Returns the slot length and its angle in degrees, in the range 0 to 180, against the
        /// part's X axis. The bolt system is tilted about its X axis onto the part's Z, and the
        /// part X is turned by each fold angle at the bolt origin. The signed angle from that axis
        /// to the bolt X, about the bolt Z, is then taken. When |LongHoleY| exceeds |LongHoleX|,
        /// the Y length is used and 90 degrees is subtracted. Example: 30 degrees with X 0 and Y 40
        /// gives −60, then 120, with length 40.
        /// </summary>
        private Tuple<double, double> GetSlotOrientation(ExportPart part, IBoltGroup boltGroup, double longHoleX, double longHoleY)
        {
            SetToLocalCoordinateSystem(part.IPart);

            double slotLength = 0;
            double angle = 0;
            CoordinateSystem3D boltCS = boltGroup.GetCoordinateSystem().AsCoordinateSystem3D();
            CoordinateSystem3D partCS = part.IPart.GetCoordinateSystem().AsCoordinateSystem3D();
            double tilt = Vector3D.SignedAngleBetween(partCS.AxisZ, boltCS.AxisZ, boltCS.AxisX);
            boltCS.TransformBy(new Rotation3D(boltCS.AxisX, tilt, boltCS.Origin));
            Vector3D partAxisX = partCS.AxisX.Clone() as Vector3D;

            if (part.NeutralFiberPoints != null && part.NeutralFiberPoints.Count > 0)
            {
                // On folded parts each fold angle turns the part X axis about the part Y axis, so
                // the slot angle is measured against the leg direction at the bolt.
                foreach (double foldAngle in part.GetAnglesAtLocation(boltCS.Origin))
                {
                    partAxisX.TransformBy(new Rotation3D(partCS.AxisY, foldAngle).Matrix);
                }
            }

            angle = Vector3D.SignedAngleBetween(partAxisX, boltCS.AxisX, boltCS.AxisZ);
            slotLength = longHoleX;
            if (Math.Abs(longHoleY) > Math.Abs(longHoleX))
            {
                slotLength = longHoleY;
                angle -= Math.PI / 2;
            }
            // The angle is brought into 0 to π by steps of π, because a slot turned by half a turn
            // has the same shape.
            while (angle >= Math.PI)
            {
                angle -= Math.PI;
            }
            while (angle < 0)
            {
                angle += Math.PI;
            }
            return new Tuple<double, double>(slotLength, angle * 180 / Math.PI);
        }

        /// <summary>
        /// Signed angle in radians, between −π and π, from the part X axis to the bolt X axis after
        /// both are projected onto the plane normal to the bolt axis. The atan2 of the cross
        /// product along the bolt axis and the dot product gives the sign. A bolt X a quarter turn
        /// counter-clockwise from part X gives π/2.
        /// </summary>
        private double GetBoltRotation(IPart part, IBoltGroup boltGroup)
        {
            SetToPartCoordinatesSystem(part);
            CoordinateSystem3D partCS = part.GetCoordinateSystem().AsCoordinateSystem3D();
            CoordinateSystem3D boltCS = boltGroup.GetCoordinateSystem().AsCoordinateSystem3D();
            Vector3D partAxis = Vector3D.ProjectOntoPlane(partCS.AxisX, boltCS.AxisZ);
            Vector3D boltAxis = Vector3D.ProjectOntoPlane(boltCS.AxisX, boltCS.AxisZ);
            partAxis.Normalize();
            boltAxis.Normalize();
            Vector3D cross = Vector3D.Cross(partAxis, boltAxis);
            double dot = Vector3D.Dot(partAxis, boltAxis);
            return Math.Atan2(Vector3D.Dot(cross, boltCS.AxisZ), dot);
        }

        /// <summary>
        /// Compares the part's Z axis with the bolt axis in the planes normal to the bolt's X and Y
        /// axes. Both outputs start false. When the method returns true, reversed is set if either
        /// signed angle lies outside −π/2 to π/2, and aligned is set otherwise.
        /// </summary>
        private bool GetBoltInclination(IPart part, IBoltGroup boltGroup, out bool reversed, out bool aligned)
        {
            reversed = false;
            aligned = false;
            SetToPartCoordinatesSystem(part);

            Vector3D partAxisZ = part.GetCoordinateSystem().AsCoordinateSystem3D().AxisZ;
            CoordinateSystem3D boltCS = boltGroup.GetCoordinateSystem().AsCoordinateSystem3D();
            Vector3D partInPlaneX = Vector3D.ProjectOntoPlane(partAxisZ, boltCS.AxisX);
            Vector3D boltInPlaneX = Vector3D.ProjectOntoPlane(boltCS.AxisZ, boltCS.AxisX);
            Vector3D partInPlaneY = Vector3D.ProjectOntoPlane(partAxisZ, boltCS.AxisY);
            Vector3D boltInPlaneY = Vector3D.ProjectOntoPlane(boltCS.AxisZ, boltCS.AxisY);
            partInPlaneX.Normalize();
            boltInPlaneX.Normalize();
            partInPlaneY.Normalize();
            boltInPlaneY.Normalize();

            Vector3D crossX = Vector3D.Cross(partInPlaneX, boltInPlaneX);
            double dotX = Vector3D.Dot(partInPlaneX, boltInPlaneX);
            double angleAroundX = Math.Atan2(Vector3D.Dot(crossX, boltCS.AxisX), dotX);
            double turnsAroundX = angleAroundX / (2 * Math.PI);

            Vector3D crossY = Vector3D.Cross(partInPlaneY, boltInPlaneY);
            double dotY = Vector3D.Dot(partInPlaneY, boltInPlaneY);
            double angleAroundY = Math.Atan2(Vector3D.Dot(crossY, boltCS.AxisY), dotY);
            double turnsAroundY = angleAroundY / (2 * Math.PI);

            if (!(turnsAroundX > -Math.PI / 2 && turnsAroundX < Math.PI / 2))
            {
                return false;
            }
            if (!(turnsAroundY > -Math.PI / 2 && turnsAroundY < Math.PI / 2))
            {
                return false;
            }
            // An angle outside −π/2 to π/2 means the part axis points against the bolt axis in
            // that plane.
            if (!(angleAroundX > -Math.PI / 2 && angleAroundX < Math.PI / 2)
                || !(angleAroundY > -Math.PI / 2 && angleAroundY < Math.PI / 2))
            {
                reversed = true;
                return true;
            }
            aligned = true;
            return true;
        }

        /// <summary>
        /// Derives the side of the part a hole is measured from, using the part's position settings
        /// read in the view plane. The depth and plane settings are first remapped for the part's
        /// rotation. Front and Back faces then use the plane setting (Left, Middle, Right), and
        /// every other face uses the depth: Behind gives Left, Middle gives Middle, and Front gives
        /// Right. Example: rotation FRONT with depth BEHIND and plane MIDDLE sets the plane to LEFT
        /// and keeps depth BEHIND, so both Top and Front faces get Left.
        /// </summary>
        private PartHoleReference GetHoleReference(IPart part, PartPlane plane)
        {
            this.ExportCAM3D.SetToViewWorkPlane();
            part.Select();
            if (part.Position != null)
            {
                IPosition position = part.Position;
                switch (position.Rotation)
                {
                    // BELOW mirrors both settings: front and behind swap, and left and right swap,
                    // while MIDDLE values stay.
                    case TPosition.RotationEnum.BELOW:
                        if (position.Depth == TPosition.DepthEnum.FRONT)
                            position.Depth = TPosition.DepthEnum.BEHIND;
                        else if (position.Depth == TPosition.DepthEnum.BEHIND)
                            position.Depth = TPosition.DepthEnum.FRONT;
                        if (position.Plane == TPosition.PlaneEnum.LEFT)
                            position.Plane = TPosition.PlaneEnum.RIGHT;
                        else if (position.Plane == TPosition.PlaneEnum.RIGHT)
                            position.Plane = TPosition.PlaneEnum.LEFT;
                        break;

                    case TPosition.RotationEnum.FRONT:
                        // Both old values are copied first because each setting is computed from
                        // the other's original value.
                        TPosition.DepthEnum frontDepth = position.Depth;
                        TPosition.PlaneEnum frontPlane = position.Plane;
                        if (frontDepth == TPosition.DepthEnum.FRONT)
                            position.Plane = TPosition.PlaneEnum.RIGHT;
                        else if (frontDepth == TPosition.DepthEnum.BEHIND)
                            position.Plane = TPosition.PlaneEnum.LEFT;
                        if (frontPlane == TPosition.PlaneEnum.LEFT)
                            position.Depth = TPosition.DepthEnum.FRONT;
                        else if (frontPlane == TPosition.PlaneEnum.RIGHT)
                            position.Depth = TPosition.DepthEnum.BEHIND;
                        break;

                    // BACK maps the opposite way to FRONT: depth FRONT gives plane LEFT, and plane
                    // LEFT gives depth BEHIND.
                    case TPosition.RotationEnum.BACK:
                        TPosition.DepthEnum backDepth = position.Depth;
                        TPosition.PlaneEnum backPlane = position.Plane;
                        if (backDepth == TPosition.DepthEnum.FRONT)
                            position.Plane = TPosition.PlaneEnum.LEFT;
                        else if (backDepth == TPosition.DepthEnum.BEHIND)
                            position.Plane = TPosition.PlaneEnum.RIGHT;
                        if (backPlane == TPosition.PlaneEnum.LEFT)
                            position.Depth = TPosition.DepthEnum.BEHIND;
                        else if (backPlane == TPosition.PlaneEnum.RIGHT)
                            position.Depth = TPosition.DepthEnum.FRONT;
                        break;

                    case TPosition.RotationEnum.TOP:
                        break;
                }

                // On side faces the hole reference follows the remapped plane setting; any
                // unmatched value gives None.
                if (plane == PartPlane.Front || plane == PartPlane.Back)
                {
                    switch (position.Plane)
                    {
                        case TPosition.PlaneEnum.LEFT:
                            return PartHoleReference.Left;
                        case TPosition.PlaneEnum.MIDDLE:
                            return PartHoleReference.Middle;
                        case TPosition.PlaneEnum.RIGHT:
                            return PartHoleReference.Right;
                        default:
                            return PartHoleReference.None;
                    }
                }

                switch (position.Depth)
                {
                    case TPosition.DepthEnum.BEHIND:
                        return PartHoleReference.Left;
                    case TPosition.DepthEnum.MIDDLE:
                        return PartHoleReference.Middle;
                    case TPosition.DepthEnum.FRONT:
                        return PartHoleReference.Right;
                }
            }
            // A part without a position, or with an unmatched depth value, gives None.
            return PartHoleReference.None;
        }

        /// <summary>
        /// Builds a system with the part axes whose origin lies at minimum X and at the middle of Y
        /// and Z of the solid's bounding box, given in global coordinates. For example, a box from
        /// (0, −50, −100) to (3000, 50, 100) gives the part's own origin.
        /// </summary>
        private ICoordinateSystem AdjustCS(IPart part)
        {
            // The axes are read while the view plane is current.
            ExportCAM3D.SetToViewWorkPlane();
            ICoordinateSystem cs = part.GetCoordinateSystem();

            // The solid's extreme points are then read in the part's own plane.
            SetToLocalCoordinateSystem(part);

            IPoint minPoint = part.GetSolid().MinimumPoint;
            IPoint maxPoint = part.GetSolid().MaximumPoint;

            IPoint corner = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            corner.X = minPoint.X;
            corner.Y = maxPoint.Y;
            corner.Z = maxPoint.Z;

            IPoint center = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            center.X = 0.5 * (minPoint.X + corner.X);
            center.Y = 0.5 * (minPoint.Y + corner.Y);
            center.Z = 0.5 * (minPoint.Z + corner.Z);
            // The centre is read in the part's local plane; that plane's matrix gives it in global
            // coordinates, as the axes are.
            ITransformationPlane localPlane = ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            IMatrix toGlobal = (IMatrix)ExportCAM3D.Api.CreateInstanceFrom(localPlane.TransformationMatrixToGlobal.Obj);

            ICoordinateSystem adjusted = (ICoordinateSystem)ExportCAM3D.Api.CreateNewInstance(typeof(ICoordinateSystem));
            adjusted.AxisX = cs.AxisX;
            adjusted.AxisY = cs.AxisY;
            adjusted.Origin = toGlobal.Transform(center);
            return adjusted;
        }

        /// <summary>
        /// Tests whether a segment of CutLength along the bolt axis, centred on the bolt position,
        /// meets the part's fitted solid; any hit counts. CutLength 60 spans 30 to each side of the
        /// position. A null part or a null point gives false.
        /// </summary>
        private bool IsBoltInsidePart(ExportPart part, IPoint boltPoint, IBoltGroup boltGroup)
        {
            if (part == null)
            {
                return false;
            }
            if (boltPoint == null)
            {
                return false;
            }

            // The position and the axes are read in the bolt group's own plane.
            SetToLocalCoordinateSystem(boltGroup);

            IPoint center = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            center.X = boltPoint.X;
            center.Y = boltPoint.Y;
            center.Z = boltPoint.Z;

            ICoordinateSystem cs = boltGroup.GetCoordinateSystem();
            Vector3D axisX = new Vector3D(cs.AxisX.X, cs.AxisX.Y, cs.AxisX.Z);
            axisX.Normalize();
            Vector3D axisY = new Vector3D(cs.AxisY.X, cs.AxisY.Y, cs.AxisY.Z);
            axisY.Normalize();
            // CutLength is used with its sign here, so a negative value only swaps the segment's
            // two ends.
            Vector3D halfCut = 0.5 * boltGroup.CutLength * Vector3D.Cross(axisX, axisY);

            IPoint end = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            end.X = center.X + halfCut.X;
            end.Y = center.Y + halfCut.Y;
            end.Z = center.Z + halfCut.Z;

            IPoint start = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            start.X = center.X - halfCut.X;
            start.Y = center.Y - halfCut.Y;
            start.Z = center.Z - halfCut.Z;

            ILineSegment segment = (ILineSegment)ExportCAM3D.Api.CreateNewInstance(typeof(ILineSegment));
            segment.Point1 = start;
            segment.Point2 = end;

            // The fitted solid is used here, while the axis ordering intersects the raw solid.
            return part.IPart.GetSolid(TSolid.SolidCreationTypeEnum.FITTED).Intersect(segment).Count != 0;
        }

        /// <summary>
        /// Finds or creates the product for the group's bolt from its report properties. The name
        /// is the part of BOLTING_CUSTOM_TEXT before the text size_type_standard when that text
        /// starts after index 0; otherwise it is the bolt standard. An empty standard gives null.
        /// Example: size 20, type T, standard S and custom text "Anchor 20_T_S" give the name
        /// "Anchor ". i is set to 1.
        /// </summary>
        private Product GetProductData(IBoltGroup b, Cam3D cam3D, Part part, out int i)
        {
            Product product = null;
            i = 1;
            double customTextIndex = 0;
            string printName = "", singlePartBolt = "", customText = "", name = "", Spec1 = "", Spec2 = "", boltProductClass = "";

            b.GetReportProperty("BOLT_SIZE", ref customTextIndex);
            b.GetReportProperty("BOLT_STANDARD", ref singlePartBolt);
            b.GetReportProperty("BOLT_TYPE", ref boltProductClass);
            b.GetReportProperty("BOLT_SPECIFICATION", ref Spec2);
            b.GetReportProperty("BOLT_SERIAL", ref Spec1);
            b.GetReportProperty("BOLTING_CUSTOM_TEXT", ref customText);

            // A match at index 0, or no match, leaves the standard as the name.
            int strIndex = -1;
            if (!String.IsNullOrEmpty(customText))
            {
                strIndex = customText.IndexOf($"{customTextIndex}_{boltProductClass}_{singlePartBolt}");
            }

            if (!String.IsNullOrEmpty(singlePartBolt))
            {
                if (strIndex > 0)
                {
                    name = customText.Substring(0, strIndex);
                }
                else
                {
                    name = singlePartBolt;
                }

                if (!(Spec1 == "" && name == "" && customText == ""))
                {
                    // The product is looked up by name and type; a new one is built and added only
                    // when none is found.
                    product = cam3D.BaseData.Products.Find(name, boltProductClass, null);
                    if (product == null)
                    {
                        product = new Product();
                        if (Spec1 != string.Empty) product.Spec1 = Spec1;
                        if (Spec2 != string.Empty)
                        {
                            product.Spec2 = Spec2;
                        }
                        else
                        {
                            // Without a specification, Spec2 holds the bolt size as text, so size
                            // 20 gives "20".
                            product.Spec2 = customTextIndex.ToString();
                        }
                        if ( boltProductClass != string.Empty) product.ProductClass = boltProductClass;
                        product.Name = name;
                        product.TreatmentId = part.TreatmentId;
                        // A missing product family is created with the bolt standard as Name (this
                        // version's ProductFamily numbers its own Id and holds no description; the
                        // bolt group gives no grade).
                        ProductFamily productFamily = cam3D.BaseData.ProductFamilies.FindByName(b.BoltStandard);
                        // The family is looked up by the standard's name first, so products of the
                        // same standard share one family.
                        if (productFamily == null)
                        {
                            productFamily = new ProductFamily();
                            productFamily.Name = b.BoltStandard;

                            cam3D.BaseData.ProductFamilies.Add(productFamily);
                        }
                        product.FamilyId = productFamily.Id;
                        cam3D.BaseData.Products.Add(product);
                    }
                    return product;
                }
            }

            return null;

        }

        /// <summary>
        /// Adds one drawing and one assembly item linked to it, with one empty GUID entry, quantity
        /// 1, and the drawing id of the part's first assembly's first drawing. It writes index 0,
        /// and it is called right after the assembly is created.
        /// </summary>
        private void FillAssemblyItem(Assembly assembly, Part p)
        {
            assembly.Drawings.Add(new AssemblyDrawing());
            assembly.AssemblyItems.Add(new AssemblyItem());
            assembly.AssemblyItems[0].AssemblyDrawingId = assembly.Drawings[0].Id;
            assembly.AssemblyItems[0].Guids = new AssemblyGuids();
            assembly.AssemblyItems[0].Guids.Add(new AssemblyGuid());
            assembly.Drawings[0].Quantity = 1;
            assembly.Drawings[0].DrawingId = p.GetFirstAssembly().GetFirstDrawing().Id;
            assembly.AssemblyItems[0].Order = 0;
        }

        /// <summary>
        /// Links a bolt part to the assembly: one part-assembly entry with the given quantity and
        /// assembly id, and one part item whose GUID points at assembly[0]. Index 0 is written,
        /// which matches the newly built parts that ExportBolts passes in.
        /// </summary>
        private void FillPartItem(Part part, Assembly assembly, int quantity, int assemblyId)
        {
            part.Assemblies.Add(new PartAssembly());
            part.PartItems.Add(new PartItem());
            part.Assemblies[0].AssemblyId = assemblyId;
            part.PartItems[0].Order = 0;
            part.PartItems[0].Guids = new PartGuids();
            part.PartItems[0].Guids.Add(new PartGuid());
            part.Assemblies[0].Quantity = quantity;
            part.PartItems[0].Guids[0].AssemblyItemId = assembly[0].Id;
            part.PartItems[0].PartAssemblyId = part.Assemblies[0].Id;
        }

        /// <summary>
        /// Returns the CAM part for the bolt's product. This is either the existing part whose name
        /// equals the product's formatted part name, or a new one built from the
        /// BOLT_GROUP_PART_POS report value, with that name as Number and the product id. It
        /// returns null when no product is found or made, and it does not add the new part itself.
        /// </summary>
        private Part CreateProductPart(IBoltGroup b, Cam3D cam3D, Part part, ref int i)
        {
            Product prod = GetProductData(b, cam3D, part, out i);

            string boltGuid = string.Empty;
            ((IModelObject)b).GetReportProperty("BOLT_GROUP_PART_POS", ref boltGuid);

            if (prod != null)
            {
                Part pr;
                if ((pr = cam3D.ProjectStructure.Parts.FindByName(prod.GetFormatedPartName())) == null)
                {
                    pr = new Part(boltGuid);
                    pr.Number = prod.GetFormatedPartName();
                    pr.ProductId = prod.Id;
                }

                return pr;

            }

            return null;
        }
        /// <summary>
        /// Adds the group's bolt as a part of the BOLT_ASSEMBLY assembly and creates that assembly
        /// on first use. Nothing happens when the group has no bolt or no product. A part already
        /// in the project structure is not added again, so each product part joins once, with the
        /// quantity from GetProductData, which is 1.
        /// </summary>
        private void ExportBolts(IBoltGroup b, Cam3D cam3D, Part part)
        {
            int n = 1;
            Assembly assembly;
            if (b.Bolt)
            {
                Part pr = CreateProductPart(b, cam3D, part, ref n);

                // An existing part found by name in CreateProductPart is already in Parts and is
                // skipped here.
                if (pr != null && !cam3D.ProjectStructure.Parts.Any(p => p == pr))
                {
                    if ((assembly = cam3D.ProjectStructure.Assemblies.FindByName(BOLT_ASSEMBLY)) == null)
                    {
                        assembly = new Assembly(BOLT_ASSEMBLY);
                        cam3D.ProjectStructure.Assemblies.Add(assembly);
                        FillAssemblyItem(assembly, part);
                    }

                    FillPartItem(pr, assembly, n, assembly.Id);
                    cam3D.ProjectStructure.Parts.Add(pr);
                }
            }
        }
    }
}
