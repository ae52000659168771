/*
 * Lays out one part of a welding symbol as a tree of drafters, where a parent's state is derived
 * from its children. Compute works bottom-up: it computes every child first, then Analyze decides
 * whether this node is enabled, then width, height and the cached box are filled in. The Bbox,
 * Width and Height properties fall back to the cached box or a freshly built union when no value
 * was stored. GetPaths gathers the drawable outlines, dispatching on the element type and
 * flattening children for complex elements. Mode, precision and weld all come from the shared
 * manager.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class ElementDrafter
    {
        #region Declarations

        /// <summary>
        /// Source of mode, precision, weld and the other parts of the symbol; set once in the
        /// constructor and never null afterwards.
        /// </summary>
        private WeldingSymbolManager manager = null;

        private bool enabled = false;

        private BoundingBox2D bbox = null;

        /// <summary>
        /// Child drafters, created empty by the constructor and filled by derived classes.
        /// </summary>
        private List<ElementDrafter> elements = null;

        private ElementType type = ElementType.Unknown;

        protected double width = 0.0;

        protected double height = 0.0;

        #endregion

        #region Properties

        internal ElementType Type => type;

        internal bool Enabled => enabled;

        /// <summary>
        /// Returns the stored box when disabled, already computed, or childless; otherwise builds
        /// the union of the children's boxes on each call without storing it.
        /// </summary>
        internal BoundingBox2D Bbox => !Enabled || bbox != null || elements == null || elements.Count <= 0 ? bbox : GetBoundingBox();

        internal double Width
        {
            get
            {
                // A zero width is treated as unset: the box width is used and stored, so a later
                // change to the box is not picked up.
                return width == 0.0 && bbox != null ? width = bbox.Width : width;
            }
            set
            {
                width = value;
            }
        }

        internal double Height
        {
            get
            {
                return height == 0.0 && bbox != null ? height = bbox.Height : height;
            }
            set
            {
                height = value;
            }
        }

        internal WeldingSymbolManager Manager => manager;

        internal WeldingSymbolRepresentationMode Mode => manager.Mode;

        internal WeldingSymbolPrecisionLevel Precision => manager.Precision;

        internal ValvoNia.Cad.Cam3D.Toolings.AssemblyWeld Weld => manager.Weld;

        internal List<ElementDrafter> Elements => elements;

        #endregion

        /// <summary>
        /// Message of the exception a drafter throws when it is built for the other
        /// representation mode.
        /// </summary>
        internal string GetErrorMessage() => Mode == WeldingSymbolRepresentationMode.ISO2553
            ? "The specified representation mode is not AWS"
            : "The specified representation mode is not ISO";

        #region Constructors

        internal ElementDrafter(WeldingSymbolManager manager, ElementType type = ElementType.Unknown)
        {
            // A null manager is rejected because Mode, Precision and Weld read through it without
            // checks.
            this.manager = manager == null ? throw new ArgumentNullException("'layer' parameter can not be null") : manager;
            this.elements = new List<ElementDrafter>();
            this.type = type;
            this.width = 0.0;
            this.height = 0.0;
            this.bbox = null;
            this.enabled = false;
        }

        #endregion

        internal void Compute()
        {
            // Children are computed first because the default Analyze, GetWidth and GetHeight read
            // their Enabled, Width and Height.
            if (elements != null && elements.Count > 0)
            {
                foreach (ElementDrafter element in elements)
                    element.Compute();
            }

            // Assignment, not comparison: enabled takes the result of Analyze, and a disabled node
            // keeps its previous width, height and box.
            if (enabled = Analyze())
            {
                width = GetWidth();
                height = GetHeight();
                // The box is built only when there is some extent, so an enabled node with zero
                // width and height keeps a null box.
                if (width > 0.0 || height > 0.0)
                    bbox = GetBoundingBox();
            }
        }

        /// <summary>
        /// By default a node is enabled as soon as any child is enabled; a childless node is
        /// disabled.
        /// </summary>
        protected internal virtual bool Analyze()
        {
            if (elements != null && elements.Count > 0)
            {
                foreach (ElementDrafter element in elements)
                {
                    if (element.Enabled)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Width of a group is the largest child width, not a sum; children of widths 3 and 7 give
        /// 7.
        /// </summary>
        protected internal virtual double GetWidth()
        {
            if (elements != null && elements.Count > 0)
            {
                double elementMaxWidth = 0.0;
                foreach (ElementDrafter element in elements)
                {
                    if (element.Width > elementMaxWidth)
                        elementMaxWidth = element.Width;
                }
                return elementMaxWidth;
            }
            return 0.0;
        }

        /// <summary>
        /// Same rule as GetWidth applied to heights.
        /// </summary>
        protected internal virtual double GetHeight()
        {
            if (elements != null && elements.Count > 0)
            {
                double elementMaxHeight = 0.0;
                foreach (ElementDrafter element in elements)
                {
                    if (element.Height > elementMaxHeight)
                        elementMaxHeight = element.Height;
                }
                return elementMaxHeight;
            }
            return 0.0;
        }

        protected internal virtual BoundingBox2D GetBoundingBox()
        {
            // Only enabled nodes get a box, so the enabled flag must be set before this runs, as
            // Compute does.
            if (elements != null && elements.Count > 0 && enabled)
            {
                // Starts inverted (min at the largest double, max at the smallest) so the first
                // child box replaces every coordinate.
                BoundingBox2D box = new BoundingBox2D(new Point2D(double.MaxValue, double.MaxValue), new Point2D(double.MinValue, double.MinValue));

                foreach (ElementDrafter element in elements)
                {
                    BoundingBox2D elementBox = element.Bbox;
                    // Children without a box are skipped; if none has one, the inverted start box
                    // is returned unchanged.
                    if (elementBox != null)
                    {
                        if (elementBox.Min.X < box.Min.X)
                            box = new BoundingBox2D(new Point2D(elementBox.Min.X, box.Min.Y), box.Max);

                        if (elementBox.Min.Y < box.Min.Y)
                            box = new BoundingBox2D(new Point2D(box.Min.X, elementBox.Min.Y), box.Max);

                        if (elementBox.Max.X > box.Max.X)
                            box = new BoundingBox2D(box.Min, new Point2D(elementBox.Max.X, box.Max.Y));

                        if (elementBox.Max.Y > box.Max.Y)
                            box = new BoundingBox2D(box.Min, new Point2D(box.Max.X, elementBox.Max.Y));
                    }
                }
                return box;
            }
            return null;
        }

        protected internal virtual List<Path2D> GetPaths()
        {
            switch (type)
            {
                default: return null;

                case ElementType.Path: return GetPathsCurves();

                case ElementType.Text: return GetPathsText();

                // Complex elements concatenate their children's paths in child order, and give
                // null rather than an empty list when nothing is collected.
                case ElementType.Complex:
                    if (elements != null && elements.Count > 0)
                    {
                        List<Path2D> paths = new List<Path2D>();
                        foreach (ElementDrafter element in elements)
                        {
                            List<Path2D> elementPaths = element.GetPaths();
                            if (elementPaths != null && elementPaths.Count > 0)
                            {
                                foreach (Path2D elementPath in elementPaths)
                                    paths.Add(elementPath);
                            }
                        }

                        return paths.Count <= 0 ? null : paths;
                    }
                    return null;
            }
        }

        /// <summary>
        /// Hook for path elements; returns null unless overridden.
        /// </summary>
        protected internal virtual List<Path2D> GetPathsCurves()
        {
            return null;
        }

        /// <summary>
        /// Hook for text elements; returns null unless overridden.
        /// </summary>
        protected internal virtual List<Path2D> GetPathsText()
        {
            return null;
        }
    }
}
