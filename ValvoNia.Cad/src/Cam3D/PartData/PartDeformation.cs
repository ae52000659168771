/*
 * Describes how a part is folded, as a flat-or-folded state plus one child list of nodes: an
 * extrusion start, one node per fold and an extrusion end. UpdateItems rebuilds the nodes from the
 * part's profile length and its folds, ordered by abscissa. IsValid and GetOrientation then check
 * that the nodes share one orientation. GetExtrusionGeometry turns the nodes into a chain of
 * segments, stretched and bent at each nonzero fold in the folded state. GetFaces, GetNormal,
 * GetFaceIndex and GetTransformation address the faces by the index of those segments, and
 * GetTransformation maps a flat segment onto the folded one with the same index. The profile
 * helpers turn the contour by minus the orientation, move it to the origin, measure or build
 * there, then map back; all of them reach the part through the parent list and give null, zero or
 * empty results without it.
 */
namespace ValvoNia.Cad.Cam3D.PartData
{
    using BaseData;
    using Geometry.Geometry2D;
    using Geometry.Geometry3D;
    using Geometry.Modeling;
    using ProfileItems;
    using ProjectStructure;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Array;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using Toolings;

    /// <summary>
    /// The debugger line shows the id, item type, state and node count; NbItems is evaluated for
    /// it, so inspecting an item looks up its node list child.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [State={this.state}, NbItems={this.NbItems}]")]

    public sealed class PartDeformation : Cam3DList<ICam3DItem>
    {
        #region public:

        /// <summary>
        /// Flat (Undeformed) or folded (Deformed); nearly every method below branches on it. The
        /// setter only stores the value and leaves the nodes as they are, so UpdateItems must run
        /// after a change for the nodes to match the new state.
        /// </summary>
        public PartDeformationState

                                State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// The node list is kept as a single child of this list, found by its item type rather than
        /// by position. Reading gives null when no such child exists; writing replaces that child
        /// in place or appends one, so at most one node list is added by this property.
        /// </summary>
        public PartDeformationItems DeformationItems
        {
            get
            {
                ICam3DItem item = GetItemByType(ItemType.PartDeformationItem);
                // The child is cast to the node list class; a child of the node list item type
                // that is another class would make this cast throw.
                return item != null ? (PartDeformationItems)item : null;
            }
            set
            {
                int index = GetItemIndexByType(ItemType.PartDeformationItem);
                if (index > -1)
                    this[index] = value;
                else
                    Add(value);
            }
        }

        /// <summary>
        /// Counts every node, including the start and end nodes, so a folded part with two folds
        /// gives 4 after UpdateItems. Gives 0 when there is no node list.
        /// </summary>
        public int NbItems
        {
            get
            {
                if (DeformationItems == null)
                    return 0;
                return DeformationItems.Count;
            }
        }

        /// <summary>
        /// The first node marked as extrusion start, searched by type rather than taken from index
        /// 0; null when the list is absent, empty or has no such node.
        /// </summary>
        public PartDeformationItem StartExtrusion
        {
            get
            {
                if (DeformationItems != null && DeformationItems.Count > 0)
                    foreach (PartDeformationItem deformationItem in DeformationItems)
                        if (deformationItem.NodeType == PartDeformationNodeType.StartExtrusion)
                            return deformationItem;
                return null;
            }
        }

        /// <summary>
        /// The first node marked as extrusion end, searched by type; UpdateItems places it last,
        /// but this lookup does not rely on that.
        /// </summary>
        public PartDeformationItem EndExtrusion
        {
            get
            {
                if (DeformationItems != null && DeformationItems.Count > 0)
                    foreach (PartDeformationItem deformationItem in DeformationItems)
                        if (deformationItem.NodeType == PartDeformationNodeType.EndExtrusion)
                            return deformationItem;
                return null;
            }
        }

        /// <summary>
        /// Gives null when the node list is absent or holds no node at all, but an empty list when
        /// nodes exist and none is a fold. Each access walks the nodes and builds a new list, in
        /// node order, which after UpdateItems is by increasing abscissa.
        /// </summary>
        public List<PartDeformationItem> FoldingNodes
        {
            get
            {
                if (DeformationItems != null)
                {
                    List<PartDeformationItem> foldingNodes = new List<PartDeformationItem>();
                    if (DeformationItems.Count > 0)
                    {
                        foreach (PartDeformationItem deformationItem in DeformationItems)
                            if (deformationItem.NodeType == PartDeformationNodeType.FoldingNode)
                                foldingNodes.Add(deformationItem);
                        return foldingNodes;
                    }
                }
                return null;
            }
        }

        #endregion public:
        #region ctors:

        /// <summary>
        /// A new item is flat and owns one empty node list, so DeformationItems is not null right
        /// after construction; the nodes stay empty until UpdateItems runs.
        /// </summary>
        public PartDeformation() : base(ItemType.PartDeformation)
        {
            this.state = PartDeformationState.Undeformed;
            this.Add(new PartDeformationItems());
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the node list child exists, then overrides
        /// the flat state with the given one.
        /// </summary>
        public PartDeformation(PartDeformationState state) : this()
        {
            this.state = state;
        }

        /// <summary>
        /// Copies the state, then appends the Clone result of every child of the source in order;
        /// the node list is among those children.
        /// </summary>
        public PartDeformation(PartDeformation clone) : base(clone)
        {
            this.state = clone.State;
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add(clone[i].Clone() as ICam3DItem);
            }
        }

        #endregion ctors:
        #region overrides:

        /// <summary>
        /// Delegates to the copy constructor, so the copy carries the same state and a clone of
        /// each child.
        /// </summary>
        public override Object Clone()
        {
            return new PartDeformation(this);
        }

        #endregion overrides:
        #region AbstractItem.virtual:

        /// <summary>
        /// Rebuilds the node list from scratch and needs a part with a profile item, otherwise it
        /// leaves the nodes untouched. A start node comes first. In the folded state one fold node
        /// per fold follows, by increasing abscissa. An end node at the profile length closes the
        /// list. Last, in the folded state, the start and end nodes are moved to the profile's
        /// computed start and end points and take the folds' common orientation.
        /// </summary>
        public void UpdateItems()
        {
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    // Clearing discards every existing node, including any values set on them by
                    // hand.
                    DeformationItems.Clear();
                    PartDeformationItem startItem = new PartDeformationItem(PartDeformationNodeType.StartExtrusion);
                    DeformationItems.Add(startItem);
                    if (state == PartDeformationState.Deformed)
                    {
                        if (part.GetToolings().Folds != null && part.GetToolings().Folds.Count > 0)
                        {
                            // SortedDictionary enumerates its keys in ascending order, which gives
                            // the node order. Folds at the same abscissa stay grouped in the order
                            // of the Folds list. For example, fold 7 at 500, fold 3 at 200 and
                            // fold 9 at 500 give nodes for 3, 7, 9 with X 200, 500, 500. Two
                            // neighbours with equal X then make IsValid return false.
                            SortedDictionary<double, List<int>> foldsByAbscissa = new SortedDictionary<double, List<int>>();
                            foreach (PartFold fold in part.GetToolings().Folds)
                            {
                                double abscissa = fold.GetAbscissa();
                                if (foldsByAbscissa.ContainsKey(abscissa))
                                    foldsByAbscissa[abscissa].Add(fold.Id);
                                else
                                    foldsByAbscissa.Add(abscissa, new List<int>() { fold.Id });
                            }
                            foreach (double abscissa in foldsByAbscissa.Keys)
                            {
                                foreach (int foldId in foldsByAbscissa[abscissa])
                                {
                                    // The fold is looked up again by id; an id that yields no item
                                    // adds no node, so the node count can be lower than the fold
                                    // count plus two.
                                    PartFold fold = (PartFold)part.GetToolings().GetItemById(foldId);
                                    if (fold != null)
                                    {
                                        // Each fold node records its abscissa, its fold id, and
                                        // the fold's neutral axis ratio, orientation and angle.
                                        // GetExtrusionGeometry reads the ratio back to size the
                                        // stretch at each fold.
                                        PartDeformationItem foldItem = new PartDeformationItem(PartDeformationNodeType.FoldingNode)
                                        {
                                            X = abscissa,
                                            ToolingId = foldId,
                                            Ratio = fold.GetNeutralAxisRatio(),
                                            Orientation = fold.GetOrientation(),
                                            Angle = fold.Angle
                                        };
                                        DeformationItems.Add(foldItem);
                                    }
                                }
                            }
                        }
                    }
                    // The end node starts at the profile length; in the folded state the steps
                    // below may move it to the computed end point.
                    PartDeformationItem endItem = new PartDeformationItem(PartDeformationNodeType.EndExtrusion)
                    {
                        X = profileItem.Length
                    };
                    DeformationItems.Add(endItem);
                    // This runs only after every node is in place, because GetOrientation reads
                    // the fold nodes between the first and the last node. With no fold nodes it
                    // reports true with angle 0.
                    if (state == PartDeformationState.Deformed)
                    {
                        double orientation = 0.0;
                        if (GetOrientation(out orientation))
                        {
                            // GetProfileItemStartPoint returns a point whenever a part and a
                            // profile item exist, which this method already required, so its X is
                            // always available here.
                            double startPoint = GetProfileItemStartPoint().X;
                            startItem.X = startPoint;
                        }
                    }
                    if (state == PartDeformationState.Deformed)
                    {
                        double angle = 0;
                        if (GetOrientation(out angle))
                        {
                            double endPoint = GetProfileItemEndPoint().X;
                            // The first and last nodes are the start and end nodes. Giving them
                            // the folds' orientation lets IsValid's neighbour-by-neighbour
                            // orientation check pass across the whole list.
                            DeformationItems[DeformationItems.Count - 1].X = endPoint;
                            DeformationItems[0].Orientation = angle;
                            DeformationItems[DeformationItems.Count - 1].Orientation = angle;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the owning part; null when this item has no parent.
        /// </summary>
        public PartDeformation GetUndeformedState()
        {
            Part part = GetPart();
            if (part != null)
            {
                return part.GetUndeformedState();
            }
            return null;
        }

        /// <summary>
        /// Delegates to the owning part; null when this item has no parent. The flat state uses it
        /// to split its path at the folded state's node positions.
        /// </summary>
        public PartDeformation GetDeformedState()
        {
            Part part = GetPart();
            if (part != null)
            {
                return part.GetDeformedState();
            }
            return null;
        }

        /// <summary>
        /// The flat state is always valid. The folded state needs at least one node, and each node
        /// must hold an orientation within 0.1 of 0, 90 or -90 and within 0.1 of the node before
        /// it. No two neighbouring nodes may have exactly the same X. For example, orientations 90,
        /// 90.05, 89.98 pass and 45 fails; X values 500 and 500.0001 pass because X is compared
        /// exactly. Any other state gives false.
        /// </summary>
        public bool IsValid()
        {
            switch (state)
            {
                case PartDeformationState.Undeformed: return true;
                case PartDeformationState.Deformed:
                    bool isValid = false;

                    if (DeformationItems != null && DeformationItems.Count > 0)
                    {
                        isValid = true;
                        PartDeformationItem prevItem = null;
                        for (int i = 0; i < DeformationItems.Count; i++)
                        {
                            PartDeformationItem item = DeformationItems[i];
                            // The inner absolute value lets both +90 and -90 pass the 90 test, so
                            // a node passes when it is near 0 or near either quarter turn.
                            if (Math.Abs(item.Orientation) > 0.1 && Math.Abs(Math.Abs(item.Orientation) - 90) > 0.1)
                            {
                                isValid = false;
                                break;
                            }
                            if (i > 0)
                            {
                                prevItem = DeformationItems[i - 1];
                                // Comparing with the previous node only means small differences
                                // could add up along the list, but each node on its own must still
                                // be near 0 or ±90.
                                if (Math.Abs(prevItem.Orientation - item.Orientation) > 0.1)
                                {
                                    isValid = false;
                                    break;
                                }
                                if (prevItem.X == item.X)
                                {
                                    isValid = false;
                                    break;
                                }
                            }
                        }
                    }
                    return isValid;
            }
            return false;
        }

        /// <summary>
        /// The flat state counts as oriented along X. In the folded state, a missing or empty node
        /// list gives false.
        /// </summary>
        public bool IsXOriented()
        {
            switch (state)
            {
                case PartDeformationState.Undeformed: return true;
                case PartDeformationState.Deformed:
                    bool isXOriented = false;
                    if (DeformationItems != null && DeformationItems.Count > 0)
                    {
                        isXOriented = true;
                        for (int i = 0; i < DeformationItems.Count; i++)
                        {
                            if (DeformationItems[0].Orientation != 0)
                            {
                                isXOriented = false;
                                break;
                            }
                        }
                    }
                    return isXOriented;
            }
            return false;
        }

        /// <summary>
        /// Reports the folds' common orientation. The flat state gives true with angle 0. The
        /// folded state reads only the nodes from index 1 to Count - 2, skipping the start and end
        /// nodes, and takes the first fold's orientation as the angle. The result is false when any
        /// later fold differs by more than 0.1. For example, orientations [0, 90, 90.05, 90] give
        /// true and 90, while [0, 90, 0, 0] give false. With one or two nodes the loop does not run
        /// and the result is true with 0; with no nodes it is false.
        /// </summary>
        public bool GetOrientation(out double angle)
        {
            angle = 0;
            switch (state)
            {
                case PartDeformationState.Undeformed: return true;
                case PartDeformationState.Deformed:
                    bool isXOriented = false;
                    if (DeformationItems != null && DeformationItems.Count > 0)
                    {
                        isXOriented = true;
                        // The end nodes are skipped, so UpdateItems can call this before it copies
                        // the orientation onto them.
                        for (int i = 1; i < DeformationItems.Count - 1; i++)
                        {
                            PartDeformationItem item = DeformationItems[i];
                            if (i == 1)
                            {
                                angle = item.Orientation;
                            }
                            else if (Math.Abs(angle - item.Orientation) > 0.1)
                            {
                                isXOriented = false;
                            }
                        }
                    }
                    return isXOriented;
            }
            return false;
        }

        /// <summary>
        /// Builds the extrusion path of the part as segments along X, one per span between nodes.
        /// The result is null without a part and profile, with fewer than two nodes, without start
        /// and end nodes, or when the nodes used are not valid. In the folded state the path is
        /// stretched at each fold, bent in the XZ plane and turned about Z by the common
        /// orientation. A flat state gives one straight segment unless getCurves asks for a split
        /// path.
        /// </summary>
        public PartSolid3D GetExtrusionGeometry(bool getCurves = false)
        {
            PartSolid3D extrusion = null;
            Part part = GetPart();
            Profile profile = part?.GetProfile();
            if (part != null && profile != null)
            {
                // The start and end nodes give at least two nodes, so a list with fewer cannot
                // describe a path.
                if (DeformationItems.Count >= 2)
                {
                    if (StartExtrusion != null)
                    {
                        if (EndExtrusion != null)
                        {
                            // The web thickness is what the neutral axis offsets below scale with.
                            double thickness = profile.GetWebThickness();
                            PartDeformation deformation = null;
                            switch (state)
                            {
                                case PartDeformationState.Undeformed:
                                    // A flat state looks up the part's folded state so that, when
                                    // curves are requested, its path can be split at the same node
                                    // positions as the folded path.
                                    deformation = GetDeformedState();
                                    break;
                                case PartDeformationState.Deformed:
                                    deformation = this;
                                    // The folded state always builds the bent path from its own
                                    // nodes, whatever getCurves the caller passed.
                                    getCurves = true;
                                    break;
                            }
                            // Without a folded state, or without curves requested, the flat
                            // extrusion is a single segment from start X to end X on the X axis;
                            // the block after this one is then skipped.
                            if (state == PartDeformationState.Undeformed && (deformation == null || !getCurves))
                            {
                                extrusion = new PartSolid3D(GeometryType.Extrusion);
                                Segment3D segment = new Segment3D
                                {
                                    P0 = new Point3D(StartExtrusion.X, 0, 0),
                                    P1 = new Point3D(EndExtrusion.X, 0, 0)
                                };
                                extrusion.Solid.Extrusion.Curves.Add(segment);
                            }
                            if (extrusion == null)
                            {
                                // A flat state given curves reuses the folded state's nodes. The
                                // path is then built in the flat frame, because the fold rotations
                                // below only run in the folded state.
                                if (deformation.IsValid())
                                {
                                    // The path begins as start and end points; the fold points are
                                    // inserted between them below.
                                    List<Point3D> points = new List<Point3D>
                                    {
                                        new Point3D(deformation.StartExtrusion.X, 0, 0),
                                        new Point3D(deformation.EndExtrusion.X, 0, 0)
                                    };
                                    if (points.Count > 0)
                                    {
                                        if (deformation.FoldingNodes != null)
                                        {
                                            for (int i = 0; i < deformation.FoldingNodes.Count; i++)
                                            {
                                                Point3D pt = new Point3D(deformation.FoldingNodes[i].X, 0, 0);
                                                // Fold points equal to the start or end point are
                                                // not added. Insertion at 1 + i puts folds in node
                                                // order, so start 0, end 1000 and folds at 200 and
                                                // 500 give the points 0, 200, 500, 1000.
                                                if (points[0] != pt)
                                                {
                                                    if (points[points.Count - 1] != pt)
                                                    {
                                                        points.Insert(1 + i, pt);
                                                    }
                                                }
                                            }
                                        }
                                        // Stretching runs only in the folded state with at least
                                        // one fold point. Each pair of neighbouring nodes in which
                                        // at least one node is a nonzero fold moves its later node
                                        // and every node after it toward +X. The move is the
                                        // setback of that fold about its neutral axis.
                                        if (points.Count > 2 && state == PartDeformationState.Deformed)
                                        {
                                            for (int i = 1; i < deformation.NbItems; i++)
                                            {
                                                PartDeformationItem prevItem = deformation.DeformationItems[i - 1];
                                                PartDeformationItem item = deformation.DeformationItems[i];
                                                PartFold fold = null;
                                                // A ratio of 0.5 puts the neutral axis at
                                                // mid-thickness, where the offset thickness/2 -
                                                // ratio * thickness is zero.
                                                double currentRatio = 0.5;
                                                if (item.ToolingId > -1)
                                                {
                                                    PartTooling tooling = part.GetToolings().GetItemById(item.ToolingId);
                                                    if (tooling != null)
                                                    {
                                                        if (tooling.ToolingType == ToolingType.Fold)
                                                        {
                                                            fold = (PartFold)tooling;
                                                            currentRatio = item.Ratio;
                                                        }
                                                    }
                                                }
                                                PartFold prevFold = null;
                                                double prevRatio = 0.5;
                                                if (prevItem.ToolingId > -1)
                                                {
                                                    PartTooling prevTooling = part.GetToolings().GetItemById(prevItem.ToolingId);
                                                    if (prevTooling != null)
                                                    {
                                                        if (prevTooling.ToolingType == ToolingType.Fold)
                                                        {
                                                            prevFold = (PartFold)prevTooling;
                                                            prevRatio = prevItem.Ratio;
                                                        }
                                                    }
                                                }
                                                // A pair with no nonzero fold on either side leaves
                                                // the points as they are.
                                                if ((prevFold == null || prevFold.Angle == 0) && (fold == null || fold.Angle == 0))
                                                {
                                                    continue;
                                                }
                                                int index = i;
                                                double prevLength = 0;
                                                double length = 0;
                                                if (prevFold != null)
                                                {
                                                    // For a fold of angle A with ratio r, the setback is
                                                    // tan(A/2) * |thickness/2 - r * thickness|. For
                                                    // thickness 2, r 0.25 and A 90 this gives tan(45°) *
                                                    // 0.5 = 0.5.
                                                    prevLength = (prevFold.Angle > 0 ? 1 : -1) * ((thickness / 2) - (prevRatio * thickness));
                                                    length = Math.Tan(Utility.DegreesToRadians(prevFold.Angle) / 2) * Math.Abs(prevLength);
                                                }
                                                else
                                                {
                                                    prevLength = (fold.Angle > 0 ? 1 : -1) * ((thickness / 2) - (currentRatio * thickness));
                                                }
                                                double currentLength = 0;
                                                double currentLength2 = 0;
                                                if (fold != null)
                                                {
                                                    currentLength = (fold.Angle > 0 ? 1 : -1) * ((thickness / 2) - (currentRatio * thickness));
                                                    // The same formula for the later node's fold. A fold
                                                    // therefore adds its setback twice: once as the
                                                    // later node of its incoming pair, and once as the
                                                    // earlier node of its outgoing pair.
                                                    currentLength2 = Math.Tan(Utility.DegreesToRadians(fold.Angle) / 2) * Math.Abs(currentLength);
                                                }
                                                else
                                                {
                                                    currentLength = (prevFold.Angle > 0 ? 1 : -1) * ((thickness / 2) - (prevRatio * thickness));
                                                }
                                                // The shift adds absolute values, so points only
                                                // move toward +X, whatever the fold direction, and
                                                // the moves of successive pairs add up along the
                                                // path.
                                                for (int j = index; j < deformation.NbItems; j++)
                                                {
                                                    // A new point replaces the stored entry rather than
                                                    // changing the stored point in place.
                                                    Point3D p = (Point3D)points[j].Clone();
                                                    p.X += (Math.Abs(length) + Math.Abs(currentLength2));
                                                    points[j] = p;
                                                }
                                            }
                                        }
                                        // Walks the nodes from last to first and, for each nonzero
                                        // fold, turns every later point about the fold point in
                                        // the XZ plane by the fold angle. A later fold is thus
                                        // bent first, and an earlier fold then carries that bent
                                        // tail with it as a whole.
                                        for (int i = deformation.NbItems - 1; i >= 0; i--)
                                        {
                                            PartDeformationItem node = deformation.DeformationItems[i];
                                            if (state == PartDeformationState.Deformed && node.ToolingId > -1)
                                            {
                                                PartTooling tooling = part.GetToolings().GetItemById(node.ToolingId);
                                                if (tooling != null)
                                                {
                                                    if (tooling.ToolingType == ToolingType.Fold)
                                                    {
                                                        PartFold fold = (PartFold)tooling;
                                                        if (fold.Angle != 0)
                                                        {
                                                            int foldIndex = i;
                                                            Point3D foldPoint = points[foldIndex];
                                                            for (int j = deformation.NbItems - 1; j > foldIndex; j--)
                                                            {
                                                                Point3D point = points[j];
                                                                Segment3D segment = new Segment3D(foldPoint, point);
                                                                // beta is the current direction from the fold point
                                                                // to the point. The point is put back at the same
                                                                // distance at angle beta plus the fold angle. For
                                                                // example, fold point (500, 0, 0), angle 90 and
                                                                // point (1000, 0, 0) give distance 500 and beta 0,
                                                                // so the point moves to (500, 0, 500).
                                                                double beta = Math.Atan2(point.Z - foldPoint.Z, point.X - foldPoint.X);
                                                                Point3D pt = new Point3D(segment.Length * Math.Cos(Utility.DegreesToRadians(fold.Angle) + beta), 0, segment.Length * Math.Sin(Utility.DegreesToRadians(fold.Angle) + beta));
                                                                Point3D pt2 = (Point3D)foldPoint.Clone();
                                                                pt2 += pt;
                                                                points[j] = pt2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The geometry type marks the result as a flat extrusion or a
                                    // folded one; consumers that branch on the type tell the two
                                    // apart by it.
                                    switch (state)
                                    {
                                        case PartDeformationState.Undeformed:
                                            extrusion = new PartSolid3D(GeometryType.Extrusion);
                                            break;
                                        case PartDeformationState.Deformed:
                                            if (deformation != null)
                                            {
                                                extrusion = new PartSolid3D(GeometryType.DeformedExtrusion);
                                            }
                                            break;
                                    }
                                    // Each segment joins two neighbouring points, so segment k
                                    // spans node k to node k + 1. GetNormal, GetFaceIndex and
                                    // GetTransformation rely on this indexing.
                                    Path3D extrusionPath = new Path3D(true);
                                    for (int i = 0; i < points.Count - 1; i++)
                                    {
                                        extrusionPath.Curves.Add(new Segment3D((Point3D)points[i].Clone(), (Point3D)points[i + 1].Clone()));
                                    }
                                    double angle;
                                    // The path is built with X along the part, so it is turned
                                    // about Z by the folds' common orientation. For negative
                                    // angles it is also moved in Y by the top of the default
                                    // contour's bounding box.
                                    if (GetOrientation(out angle))
                                    {
                                        if (angle != 0)
                                        {
                                            extrusionPath.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle)));
                                            if (angle < 0)
                                            {
                                                Path3D defaultContour = part.GetPartProfileItem().GetDefaultContour();
                                                if (defaultContour != null)
                                                {
                                                    BoundingBox3D boundingBox = defaultContour.BoundingBox;
                                                    if (boundingBox != null)
                                                    {
                                                        Point3D translation = new Point3D(0, boundingBox.Ymax);
                                                        extrusionPath.Translate(new Vector3D(translation));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    PlanarSurface plane = null;
                                    extrusionPath.IsPlanar(out plane);
                                    if (extrusion != null)
                                    {
                                        // The plane comes from the path's own planarity test and
                                        // is stored next to the path on the solid.
                                        extrusion.Solid.Extrusion = extrusionPath;
                                        extrusion.Solid.Plane = plane;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return extrusion;
        }

        /// <summary>
        /// Gives the part's faces as 2D outlines and needs a part with a profile item and a
        /// profile; otherwise the list is empty. The flat state gives one face from the front web
        /// outline. The folded state gives one face per span from GetProfileItemFaces when the
        /// folds share an orientation, and an empty list otherwise. GetProfileItemFaces calls back
        /// here only in the flat state, so the two methods do not loop.
        /// </summary>
        public List<Face2D> GetFaces()
        {
            List<Face2D> faces = new List<Face2D>();
            Part part = GetPart();
            if (part != null)
            {
                ProfileItem profileItem = part.GetProfileItem();
                // The profile is read only when profileItem exists. The check below then guards
                // both.
                Profile profile = profileItem?.GetProfile();
                if (profileItem != null && profile != null)
                {
                    Face3D defaultFace = profileItem.GetFace(PartPlane.FrontWeb);
                    PartSolid3D part2D = null;
                    // For plates the outline of the first contour tooling is used, and for other
                    // profiles the front web face; without it no face is produced in either state.
                    if (profileItem.ProfileType == ProfileType.Plate)
                    {
                        List<PartContour> contours = part.GetToolings().Contours;
                        if (contours != null && contours.Count > 0)
                        {
                            PartGeometries3D part3D = new PartGeometries3D(contours[0].Get3DGeometries(1e-6));
                            if (part3D[GeometryType.ContourOutline] != null && part3D[GeometryType.ContourOutline].Count > 0)
                            {
                                part2D = (PartSolid3D)part3D[GeometryType.ContourOutline][0];
                            }
                        }
                    }
                    else
                    {
                        part2D = new PartSolid3D(GeometryType.ContourOutline);
                        part2D.Solid.Face = defaultFace;
                    }
                    Face2D face = null;
                    if (part2D != null)
                    {
                        switch (state)
                        {
                            case PartDeformationState.Undeformed:
                                // The flat face is taken from the front web outline, whatever
                                // part2D holds.
                                face = new Face2D(defaultFace.Outline.ToPath2D());
                                faces.Add(face);
                                break;
                            case PartDeformationState.Deformed:
                                List<Face2D> deformedFaces = GetProfileItemFaces();
                                if (deformedFaces != null && deformedFaces.Count > 0)
                                {
                                    double angle;
                                    if (GetOrientation(out angle))
                                    {
                                        if (angle == 0 || Math.Abs(angle) == 90)
                                        {
                                            faces = deformedFaces;
                                        }
                                        else
                                        {
                                            faces = deformedFaces;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            return faces;
        }

        /// <summary>
        /// The flat state gives the single face for any index. The folded state gives the face at
        /// index, or null when index is past the end. The index must not be negative.
        /// </summary>
        public Face2D GetFace(int index)
        {
            List<Face2D> faces = GetFaces();
            if (faces != null)
            {
                if (faces.Count > 0)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            return faces[0];
                        case PartDeformationState.Deformed:
                            if (index < faces.Count)
                            {
                                return faces[index];
                            }
                            break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the unit normal of the face on extrusion segment index, which must lie inside the
        /// segment list. The flat state uses a one-segment path, so index 0 applies there. The
        /// across-width direction starts as +Y, is turned by the common orientation and is crossed
        /// with the segment's tangent. An unrotated segment along +X gives +Z, and one bent to run
        /// along +Z gives -X. frontWeb false flips the result for the back web. Null when no path
        /// exists.
        /// </summary>
        public Vector3D GetNormal(int index, bool frontWeb = true)
        {
            PartSolid3D extrusion = GetExtrusionGeometry();
            if (extrusion != null)
            {
                if (extrusion.Solid.Extrusion != null)
                {
                    if (extrusion.Solid.Extrusion.Curves != null)
                    {
                        if (extrusion.Solid.Extrusion.Curves.Count > 0)
                        {
                            ICurve3D curve = extrusion.Solid.Extrusion.Curves[index];
                            Vector3D normal = Vector3D.AxisY;
                            double angle = 0;
                            if (GetOrientation(out angle))
                            {
                                if (angle != 0)
                                {
                                    normal.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle)).Matrix);
                                }
                            }
                            // The tangent runs from segment start to end, so the sign of the
                            // normal follows the path direction from start node to end node.
                            Vector3D tangent = new Vector3D(curve.EndPoint - curve.StartPoint);
                            tangent.Normalize();
                            Vector3D binormal = Vector3D.Cross(tangent, normal);
                            binormal.Normalize();
                            if (frontWeb == false)
                            {
                                binormal.Reverse();
                            }
                            return binormal;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the index of the face nearest to pt. The flat state always gives 0. The folded
        /// state picks the extrusion segment whose midpoint is closest to pt, with pt's Y set to
        /// zero. Any missing part, profile, faces or path, or invalid nodes, also give 0, so 0 does
        /// not tell apart the first face from no match.
        /// </summary>
        public int GetFaceIndex(Point3D pt)
        {
            int currentIndex = -1;
            Part part = GetPart();
            if (part != null)
            {
                ProfileItem profileItem = part.GetProfileItem();
                Profile profile = profileItem?.GetProfile();
                if (profileItem != null && profile != null)
                {
                    if (IsValid())
                    {
                        List<Face2D> faces = GetFaces();
                        if (faces != null)
                        {
                            if (faces.Count > 0)
                            {
                                switch (state)
                                {
                                    case PartDeformationState.Undeformed:
                                        return 0;
                                    case PartDeformationState.Deformed:
                                        PartSolid3D extrusion = GetExtrusionGeometry();
                                        if (extrusion != null)
                                        {
                                            if (extrusion.Solid.Extrusion != null)
                                            {
                                                if (extrusion.Solid.Extrusion.Curves != null)
                                                {
                                                    if (extrusion.Solid.Extrusion.Curves.Count > 0)
                                                    {
                                                        double minDistance = Double.MaxValue;
                                                        Point3D testPt = (Point3D)pt.Clone();
                                                        testPt.Y = 0;
                                                        for (int i = 0; i < extrusion.Solid.Extrusion.Curves.Count; i++)
                                                        {
                                                            ICurve3D curve = extrusion.Solid.Extrusion.Curves[i];
                                                            double distance = testPt.DistanceTo(curve.MidPoint);
                                                            // Only a strictly smaller distance replaces the
                                                            // best, so on a tie the lower segment index wins.
                                                            if (distance < minDistance)
                                                            {
                                                                currentIndex = i;
                                                                minDistance = distance;
                                                            }
                                                        }
                                                        if (currentIndex > -1)
                                                        {
                                                            return currentIndex;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Gives the move that carries segment index of the flat path onto the same segment of the
        /// folded path. The flat state gives the identity. Otherwise the vectors of the two
        /// segments are compared, and a rotation about the flat segment's start is combined with
        /// the translation between the two starts. Any missing piece gives the identity; both
        /// segments at index must exist and be Segment3D instances.
        /// </summary>
        public Transformation3D GetTransformation(int index)
        {
            if (state == PartDeformationState.Undeformed)
            {
                return new Transformation3D(Matrix.Identity(4));
            }
            PartDeformation undeformedItem = GetUndeformedState();
            if (undeformedItem != null)
            {
                PartSolid3D deformedExtrusion = GetExtrusionGeometry();
                // Curves are requested so that the flat path is split at this state's fold nodes;
                // its segment count then lines up with the folded path's.
                PartSolid3D undeformedExtrusion = undeformedItem.GetExtrusionGeometry(true);
                if (deformedExtrusion != null)
                {
                    if (deformedExtrusion.Solid.Extrusion != null)
                    {
                        if (deformedExtrusion.Solid.Extrusion.Curves != null)
                        {
                            if (undeformedExtrusion != null)
                            {
                                if (undeformedExtrusion.Solid.Extrusion != null)
                                {
                                    if (undeformedExtrusion.Solid.Extrusion.Curves != null)
                                    {
                                        ICurve3D deformedBase = deformedExtrusion.Solid.Extrusion.Curves[index];
                                        ICurve3D undeformedBase = undeformedExtrusion.Solid.Extrusion.Curves[index];
                                        if (deformedBase != null)
                                        {
                                            if (undeformedBase != null)
                                            {
                                                double angle = 0;
                                                if (GetOrientation(out angle))
                                                {
                                                    if (angle != 0)
                                                    {
                                                        // The flat path is built unturned, because
                                                        // GetOrientation on the flat state gives 0. Its
                                                        // segment is therefore turned here by this state's
                                                        // orientation, into the frame the folded path uses.
                                                        undeformedBase.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle)));
                                                    }
                                                }
                                                Vector3D undeformedNormal = new Vector3D((Segment3D)undeformedBase);
                                                Vector3D deformedNormal = new Vector3D((Segment3D)deformedBase);
                                                undeformedNormal.Normalize();
                                                deformedNormal.Normalize();
                                                // memino is the flat segment's start and serves as
                                                // the rotation pivot; memiX is the offset from it to
                                                // the folded segment's start.
                                                Point3D memino = ((Segment3D)undeformedBase).StartPoint;
                                                Vector3D memiX = new Vector3D(((Segment3D)deformedBase).StartPoint - memino);
                                                Vector3D axis = null;
                                                // The cross product of nearly parallel vectors is
                                                // close to zero and gives no usable axis, so a fixed
                                                // axis is used instead. That axis is -Y, turned by
                                                // the orientation, which is the fold axis in the
                                                // part's frame.
                                                if (Vector3D.AreColinear(undeformedNormal, deformedNormal, 1e-3))
                                                {
                                                    axis = Vector3D.NegativeAxisY;
                                                    if (angle != 0)
                                                    {
                                                        axis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle)).Matrix);
                                                    }
                                                }
                                                else
                                                {
                                                    axis = Vector3D.Cross(undeformedNormal, deformedNormal);
                                                    axis.Normalize();
                                                }
                                                // The angle is measured about the chosen axis, so
                                                // its sign follows that axis.
                                                double rotationAngle = Vector3D.AngleBetween(undeformedNormal, deformedNormal, axis);
                                                if (Vector3D.AreCoincident(undeformedNormal, deformedNormal, 1e-3) && rotationAngle != 0)
                                                {
                                                    axis = Vector3D.Cross(undeformedNormal, deformedNormal);
                                                    axis.Normalize();
                                                }
                                                Translation3D t = new Translation3D(memiX.ToArray());
                                                Rotation3D r2 = new Rotation3D(axis, rotationAngle, memino);
                                                return t * r2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return new Transformation3D(Matrix.Identity(4));
        }

        /// <summary>
        /// Gives the part's cross section as a face. The flat state uses the default section. When
        /// the folds share an orientation, the folded state builds the section anew as a rectangle
        /// in the plane X = 0. Its height is the aligned contour's Ymax and its depth is the
        /// thickness w, centred on Z = 0. The rectangle is then moved back by the aligned contour's
        /// minimum corner and turned by the orientation. Mixed orientations fall back to the
        /// default section.
        /// </summary>
        public Face3D GetProfileItemSection()
        {
            Face3D face = null;
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            face = new Face3D(profileItem.GetDefaultSection(true));
                            break;
                        case PartDeformationState.Deformed:
                            Path3D section = profileItem.GetDefaultSection(true);
                            Path3D contour = (Path3D)profileItem.GetDefaultContour().Clone();
                            double angle;
                            if (GetOrientation(out angle))
                            {
                                if (angle != 0)
                                {
                                    // Turning by minus the orientation aligns the contour with the
                                    // X axis before it is measured. The clone keeps the profile
                                    // item's own contour unchanged.
                                    contour.TransformBy(new Rotation3D(Vector3D.AxisZ, -1 * Utility.DegreesToRadians(angle)));
                                }
                                BoundingBox3D boundingBox1 = contour.BoundingBox;
                                if (boundingBox1 != null)
                                {
                                    // Moving the box minimum to the origin makes the box's Xmax
                                    // and Ymax the contour's full extents. For example, a contour
                                    // spanning Y 10 to 50 gives Ymax 40.
                                    contour.TransformBy(new Translation3D(-1 * new Vector3D(boundingBox1.Min)));
                                }
                                BoundingBox3D boundingBox = contour.BoundingBox;
                                double w = profileItem.GetProfile().GetThickness();
                                // With Ymax 40 and w 2, the rectangle runs from (0, 0, 1) to (0,
                                // 40, 1), then to (0, 40, -1), (0, 0, -1) and back to the start.
                                Path3D newSection = new Path3D(new List<ICurve3D>()
                                {
                                    new Segment3D(0, 0, w/2, 0, boundingBox.Ymax, w/2),
                                    new Segment3D(0, boundingBox.Ymax, w/2, 0, boundingBox.Ymax, -w/2),
                                    new Segment3D(0, boundingBox.Ymax, -w/2, 0, 0, -w/2),
                                    new Segment3D(0, 0, -w/2, 0, 0, w/2)
                                }, false);
                                if (boundingBox1 != null)
                                {
                                    newSection.TransformBy(new Translation3D(new Vector3D(boundingBox1.Xmin, boundingBox1.Ymin, 0)));
                                    if (angle != 0)
                                    {
                                        newSection.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle)));
                                    }
                                }
                                face = new Face3D(newSection);
                            }
                            else
                            {
                                face = new Face3D(section);
                            }
                            break;
                    }
                }
            }
            return face;
        }

        /// <summary>
        /// Gives the part's outline as a face. The flat state uses the default contour. When the
        /// folds share an orientation, the folded state builds a rectangle at Z = w/2 spanning the
        /// aligned contour's full X and Y extents, then maps it back like GetProfileItemSection.
        /// Mixed orientations fall back to the default contour.
        /// </summary>
        public Face3D GetProfileItemContour()
        {
            Face3D face = null;
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            face = new Face3D(profileItem.GetDefaultContour());
                            break;
                        case PartDeformationState.Deformed:
                            Path3D section = profileItem.GetDefaultContour();
                            Path3D contour = (Path3D)section.Clone();
                            double angle;
                            if (GetOrientation(out angle))
                            {
                                if (angle != 0)
                                {
                                    contour.TransformBy(new Rotation3D(Vector3D.AxisZ, -1 * Utility.DegreesToRadians(angle)));
                                }
                                BoundingBox3D boundingBox1 = contour.BoundingBox;
                                if (boundingBox1 != null)
                                {
                                    contour.TransformBy(new Translation3D(-1 * new Vector3D(boundingBox1.Min)));
                                }
                                BoundingBox3D boundingBox = contour.BoundingBox;
                                double w = profileItem.GetProfile().GetThickness();
                                // For aligned extents 1000 by 40 and w 2, the corners are (0, 0,
                                // 1), (1000, 0, 1), (1000, 40, 1) and (0, 40, 1), so the face is
                                // the top of the section at half thickness.
                                Path3D newSection = new Path3D(new List<ICurve3D>()
                                {
                                    new Segment3D(0, 0, w/2, boundingBox.Xmax, 0, w/2),
                                    new Segment3D(boundingBox.Xmax, 0, w/2, boundingBox.Xmax, boundingBox.Ymax, w/2),
                                    new Segment3D(boundingBox.Xmax, boundingBox.Ymax, w/2, 0, boundingBox.Ymax, w/2),
                                    new Segment3D(0, boundingBox.Ymax, w/2, 0, 0, w/2)
                                }, false);
                                if (boundingBox1 != null)
                                {
                                    newSection.TransformBy(new Translation3D(new Vector3D(boundingBox1.Xmin, boundingBox1.Ymin, 0)));
                                    if (angle != 0)
                                    {
                                        newSection.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle)));
                                    }
                                }
                                face = new Face3D(newSection);
                            }
                            else
                            {
                                face = new Face3D(section);
                            }
                            break;
                    }
                }
            }
            return face;
        }

        /// <summary>
        /// Gives the start point of the extrusion on the X axis. The flat state and most folded
        /// cases give the origin. Only a beam whose folds share a nonzero orientation takes the
        /// Ymin of its unturned contour's bounding box as X. Null without a part or profile item.
        /// </summary>
        public Point3D GetProfileItemStartPoint()
        {
            Point3D pt = null;
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            pt = new Point3D();
                            break;
                        case PartDeformationState.Deformed:
                            Path3D defaultContour = profileItem.GetDefaultContour();
                            if (defaultContour != null)
                            {
                                Path3D contour = (Path3D)defaultContour.Clone();
                                {
                                    double angle = 0;
                                    if (profileItem.ProfileType == ProfileType.Beam)
                                    {
                                        if (GetOrientation(out angle))
                                        {
                                            if (angle != 0)
                                            {
                                                BoundingBox3D boundingBox = contour.BoundingBox;
                                                if (boundingBox != null)
                                                {
                                                    pt = new Point3D(boundingBox.Ymin, 0, 0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Any folded case that found no value falls back to the origin, so the
                            // folded state never returns null here.
                            if (pt == null)
                                pt = new Point3D();
                            break;
                    }
                }
            }
            return pt;
        }
        /// <summary>
        /// Gives the end point of the extrusion on the X axis. The flat state gives (Length, 0, 0).
        /// When the folds share an orientation, the folded state intersects two lines: the far edge
        /// of the aligned contour, mapped back to the contour's frame, and a line along X turned by
        /// the orientation. It then undoes the offset and turning and keeps X. Parallel lines,
        /// other results or mixed orientations give (Length, 0, 0).
        /// </summary>
        public Point3D GetProfileItemEndPoint()
        {
            Point3D pt = null;
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            pt = new Point3D(profileItem.Length, 0, 0);
                            break;
                        case PartDeformationState.Deformed:
                            Path3D defaultContour = profileItem.GetDefaultContour();
                            if (defaultContour != null)
                            {
                                Path3D contour = (Path3D)defaultContour.Clone();
                                {
                                    Point2D pt00 = null;
                                    double angle = 0;
                                    if (GetOrientation(out angle))
                                    {
                                        if (angle != 0)
                                        {
                                            if (angle < 0)
                                            {
                                                // For negative angles the top of the unturned
                                                // contour is kept, so the line along X can be moved
                                                // there and moved back after the intersection.
                                                BoundingBox3D originalBox = contour.BoundingBox;
                                                if (originalBox != null)
                                                {
                                                    pt00 = new Point2D(0, originalBox.Ymax);
                                                }
                                            }
                                            contour.TransformBy(new Rotation3D(Vector3D.AxisZ, -1 * Utility.DegreesToRadians(angle)));
                                        }
                                        BoundingBox3D boundingBox1 = contour.BoundingBox;
                                        if (boundingBox1 != null)
                                        {
                                            contour.TransformBy(new Translation3D(-1 * new Vector3D(boundingBox1.Min)));
                                        }
                                        BoundingBox3D boundingBox = contour.BoundingBox;
                                        // In the aligned frame the far edge is the vertical line
                                        // at Xmax. For example, a contour spanning X 10 to 1010
                                        // and Y 0 to 50 at angle 0 gives Xmax 1000, moved back by
                                        // Xmin 10 to X 1010.
                                        Line2D topLine = new Line2D(new Segment2D(boundingBox.Xmax, 0, boundingBox.Xmax, boundingBox.Ymax));
                                        if (boundingBox1 != null)
                                        {
                                            topLine.TransformBy(new Translation2D(new Vector2D(boundingBox1.Xmin, boundingBox1.Ymin)));
                                            if (angle != 0)
                                            {
                                                topLine.TransformBy(new Rotation2D(Utility.DegreesToRadians(angle)));
                                            }
                                        }

                                        Line2D horizontalLine = new Line2D((Segment2D)Vector2D.AxisX);
                                        if (angle != 0)
                                        {
                                            horizontalLine.TransformBy(new Rotation2D(Utility.DegreesToRadians(angle)));
                                            if (angle < 0)
                                            {
                                                horizontalLine.Translate(new Vector2D(pt00));
                                            }
                                        }
                                        Point2D center = null;
                                        // In that example, the line along X meets the edge at
                                        // (1010, 0), so the end point is (1010, 0, 0).
                                        LineIntersectionType intersect = Line2D.Intersection(topLine, horizontalLine, out center);
                                        switch (intersect)
                                        {
                                            case LineIntersectionType.Coincide:
                                            case LineIntersectionType.Parallel:
                                                pt = new Point3D(profileItem.Length, 0, 0);
                                                break;
                                            case LineIntersectionType.UniquePoint:
                                                if (pt00 != null)
                                                {
                                                    // The offset and turning are undone in reverse order
                                                    // of how the line along X was placed, so center's X
                                                    // is measured along the part.
                                                    center.TransformBy(new Translation2D(new Vector2D(-1 * pt00)).Matrix);
                                                }
                                                if (angle != 0)
                                                {
                                                    center.TransformBy(new Rotation2D(-1 * Utility.DegreesToRadians(angle)).Matrix);
                                                }
                                                pt = new Point3D(center.X, 0, 0);
                                                break;
                                            default:
                                                pt = new Point3D(profileItem.Length, 0, 0);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        pt = new Point3D(profileItem.Length, 0, 0);
                                    }
                                }
                            }
                            else
                            {
                                pt = new Point3D(profileItem.Length, 0, 0);
                            }
                            break;
                    }
                }
            }
            return pt;
        }

        /// <summary>
        /// Gives the part's length. The flat state gives the profile item's Length. The folded
        /// state gives the X extent of the contour after turning it by minus the common
        /// orientation; plates use the first contour tooling's contour instead of the default one.
        /// No contour, or mixed orientations, fall back to Length.
        /// </summary>
        public double GetProfileItemLength()
        {
            double d3 = 0;
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            d3 = profileItem.Length;
                            break;
                        case PartDeformationState.Deformed:
                            // The null-conditional clone leaves contour null when the profile item
                            // has no default contour, which leads to the Length fallback.
                            Path3D contour = (Path3D)(profileItem.GetDefaultContour()?.Clone());
                            BoundingBox3D box1 = null;
                            if (profileItem.ProfileType == ProfileType.Plate)
                            {
                                List<PartContour> contours = part.GetToolings().Contours;
                                if (contours != null && contours.Count > 0)
                                {
                                    contour = (Path3D)(contours[0].Contour.Clone());
                                }
                            }
                            double beta;
                            if (contour != null && GetOrientation(out beta))
                            {
                                if (beta != 0)
                                {
                                    contour.TransformBy(new Rotation3D(Vector3D.AxisZ, -1 * Utility.DegreesToRadians(beta)));
                                }
                                box1 = contour.BoundingBox;
                                if (box1 != null)
                                {
                                    // The move to the origin does not change the box's extent, so
                                    // d3 is the aligned contour's width along X either way.
                                    contour.TransformBy(new Translation3D(-1 * new Vector3D(box1.Min)));
                                }
                                BoundingBox3D box3 = contour.BoundingBox;
                                d3 = box3.Max.X - box3.Min.X;
                            }
                            else
                            {
                                d3 = profileItem.Length;
                            }
                            break;
                    }
                }
            }
            return d3;

        }

        /// <summary>
        /// Gives the part's width in the same way as GetProfileItemLength, but from the Y extent of
        /// the aligned contour. The flat state, a missing contour or mixed orientations give the
        /// profile item's Width.
        /// </summary>
        public double GetProfileItemWidth()
        {
            double d3 = 0;
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            d3 = profileItem.Width;
                            break;
                        case PartDeformationState.Deformed:
                            Path3D contour = (Path3D)(profileItem.GetDefaultContour()?.Clone());
                            BoundingBox3D box1 = null;
                            if (profileItem.ProfileType == ProfileType.Plate)
                            {
                                List<PartContour> contours = part.GetToolings().Contours;
                                if (contours != null && contours.Count > 0)
                                {
                                    contour = (Path3D)(contours[0].Contour.Clone());
                                }
                            }
                            double beta;
                            if (contour != null && GetOrientation(out beta))
                            {
                                if (beta != 0)
                                {
                                    contour.TransformBy(new Rotation3D(Vector3D.AxisZ, -1 * Utility.DegreesToRadians(beta)));
                                }
                                box1 = contour.BoundingBox;
                                if (box1 != null)
                                {
                                    contour.TransformBy(new Translation3D(-1 * new Vector3D(box1.Min)));
                                }
                                BoundingBox3D box3 = contour.BoundingBox;
                                d3 = box3.Max.Y - box3.Min.Y;
                            }
                            else
                            {
                                d3 = profileItem.Width;
                            }
                            break;
                    }
                }
            }
            return d3;
        }

        /// <summary>
        /// Splits the folded part into rectangles, one per span between neighbouring nodes, with
        /// the full aligned width, then maps them back into the contour's orientation. Spans of
        /// zero or negative length are skipped, so the face count can be lower than NbItems - 1.
        /// The flat state defers to GetFaces, and mixed orientations give an empty list.
        /// </summary>
        public List<Face2D> GetProfileItemFaces()
        {
            List<Face2D> faces = new List<Face2D>();
            Part part = GetPart();
            if (part != null)
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                if (profileItem != null)
                {
                    switch (state)
                    {
                        case PartDeformationState.Undeformed:
                            return GetFaces();
                        case PartDeformationState.Deformed:
                            Path3D contour = (Path3D)(profileItem.GetDefaultContour()?.Clone());
                            BoundingBox3D box1 = null;
                            // Length and width are computed up front from their own contour copy.
                            // For plates, that copy is the first contour tooling's contour, while
                            // box1 below comes from the default contour.
                            double length = GetProfileItemLength();
                            double width1 = GetProfileItemWidth();
                            double beta;
                            if (contour != null && GetOrientation(out beta))
                            {
                                if (beta != 0)
                                {
                                    contour.TransformBy(new Rotation3D(Vector3D.AxisZ, -1 * Utility.DegreesToRadians(beta)));
                                }
                                box1 = contour.BoundingBox;
                                if (box1 != null)
                                {
                                    contour.TransformBy(new Translation3D(-1 * new Vector3D(box1.Min)));
                                }
                                double minX, maxX;
                                // Span i runs from the X of node i - 1 to the X of node i, except
                                // that the last span ends at the aligned length instead of the end
                                // node's X. Nodes at 0, 300, 700, 1000 with length 1010 give the
                                // spans 0 to 300, 300 to 700 and 700 to 1010.
                                for (int i = 1; i < NbItems; i++)
                                {
                                    minX = DeformationItems[i - 1].X;
                                    if (i != (NbItems - 1))
                                    {
                                        maxX = DeformationItems[i].X;
                                    }
                                    else
                                    {
                                        maxX = length;
                                    }
                                    if (maxX > minX)
                                    {
                                        // Each rectangle is built in the aligned frame with the
                                        // full width, then moved by the aligned contour's minimum
                                        // corner and turned by the orientation. This matches the
                                        // frame GetProfileItemSection and GetProfileItemContour
                                        // map back to.
                                        Path2D path = new Path2D(new List<ICurve2D>()
                                        {
                                            new Segment2D(minX, 0, minX, width1),
                                            new Segment2D(minX, width1, maxX, width1),
                                            new Segment2D(maxX, width1, maxX, 0),
                                            new Segment2D(maxX, 0, minX, 0)
                                        }, false);
                                        if (box1 != null)
                                        {
                                            path.TransformBy(new Translation2D(new Vector2D(box1.Xmin, box1.Ymin)));
                                            if (beta != 0)
                                            {
                                                path.TransformBy(new Rotation2D(Utility.DegreesToRadians(beta)));
                                            }
                                        }
                                        faces.Add(new Face2D(path));
                                    }
                                }
                            }
                            else
                            {
                                return faces;
                            }
                            break;
                    }
                }
            }
            return faces;
        }

        /// <summary>
        /// Reaches the part through the parent, which must be a PartDeformations list, or the cast
        /// throws. Null when this item has no parent, which is what makes most methods here return
        /// null, zero or an empty result.
        /// </summary>
        public Part GetPart()
        {
            if (ItemParent != null)
            {
                return ((PartDeformations)ItemParent).GetPart();
            }
            return null;
        }

        #endregion AbstractItem.virtual:

        #region private:

        /// <summary>
        /// Set by the constructors and the State property; read by nearly every method to choose
        /// between the flat and the folded behaviour.
        /// </summary>
        private PartDeformationState state;

        #endregion private:
    }
}
