using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Manages weld process
    /// </summary>
    public sealed class WeldingSymbolManager : IDisposable
    {
        private AssemblyWeld m_Weld;
        private WeldingSymbolPrecisionLevel m_Precision;
        private WeldingSymbolRepresentationMode m_Mode;
        private Unite m_PartUnit;
        private Size m_FontSize;
        private ArrowLocation m_Location;
        private WeldingSymbolDrafter m_Symbol;

        /// <summary>
        /// Gets assembly weld
        /// </summary>
        public AssemblyWeld Weld
        {
            get { return m_Weld; }
        }

        /// <summary>
        /// Gets drafting precision
        /// </summary>
        public WeldingSymbolPrecisionLevel Precision
        {
            get { return m_Precision; }
        }

        /// <summary>
        /// Gets paths representation
        /// </summary>
        public WeldingSymbolRepresentationMode Mode
        {
            get { return m_Mode; }
        }

        /// <summary>
        /// Gets unit of measure of part to weld
        /// </summary>
        public Unite PartUnit
        {
            get { return m_PartUnit; }
        }

        /// <summary>
        /// Gets font size in [ layout unit ]
        /// </summary>
        public Size FontSize
        {
            get { return m_FontSize; }
        }

        /// <summary>
        /// Gets arrow location
        /// </summary>
        internal ArrowLocation Location
        {
            get { return m_Location; }
        }

        /// <summary>
        /// Gets welding symbol
        /// </summary>
        internal WeldingSymbolDrafter Symbol
        {
            get { return m_Symbol; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="weld">Assembly weld</param>
        public WeldingSymbolManager(AssemblyWeld weld)
        {
            m_Weld = weld;
            // These defaults differ from the null drafter state, so the first Compute call always
            // builds a drafter.
            m_Location = ArrowLocation.Left;
            m_Precision = WeldingSymbolPrecisionLevel.Default;
            m_Mode = WeldingSymbolRepresentationMode.AWS24;
            m_Symbol = null;
        }

        /// <summary>
        /// Dispose object from memory
        /// </summary>
        public void Dispose()
        {
            // Dropping the drafter forces the next Compute call to build a new one.
            m_Symbol = null;
        }


        /// <summary>
        /// Compute weld graphic structure
        /// </summary>
        /// <param name="fontSize">Font size in [ layout unit ]</param>
        /// <param name="mode">Paths representaion (default is AWS 2.4)</param>
        /// <param name="partUnit">Part unit of measure (default is Unite.Millimeters)</param>
        /// <param name="precision">Computation accuracy (default is WeldingSymbolPrecisionLevel.Default)</param>
        /// <param name="location">Arrow location (default is ArrowLocation.Left)</param>
        public void Compute(Size fontSize, WeldingSymbolRepresentationMode mode = WeldingSymbolRepresentationMode.AWS24, Unite partUnit = Unite.Metrique, WeldingSymbolPrecisionLevel precision = WeldingSymbolPrecisionLevel.Default, ArrowLocation location = ArrowLocation.Left)
        {
            // CHECK NEEDING TO COMPUTE
            if (m_Symbol == null || m_Precision != precision || m_Mode != mode || m_PartUnit != partUnit || m_FontSize != fontSize || m_Location != location)
            {
                // SET PROPERTIES
                m_Precision = precision;
                m_Mode = mode;
                m_PartUnit = partUnit;
                m_FontSize = fontSize;
                m_Location = location;

                // CREATE DRAFTER
                if (this.m_Symbol == null)
                {
                    // Any mode other than ISO2553 yields the AWS drafter, so a new mode value
                    // defaults to AWS drafting.
                    if (m_Mode != WeldingSymbolRepresentationMode.ISO2553)
                    {
                        m_Symbol = new WeldingSymbolAWSDrafter(this);
                    }
                    else
                    {
                        m_Symbol = new WeldingSymbolISODrafter(this);
                    }
                }

                // COMPUTE DRAFT
                m_Symbol.Compute();
            }
        }


        /// <summary>
        /// Gets welding symbol paths bounding box
        /// </summary>
        /// <returns>Built bounding box</returns>
        public BoundingBox2D GetBoundingBox()
        {
            // An empty box is returned when nothing was computed, the drafter is disabled, or both
            // width and height are zero; a drafter with only one non-zero extent still returns its
            // box.
            if (this.m_Symbol != null && this.m_Symbol.Enabled == true && (this.m_Symbol.Width > 0.0 || this.m_Symbol.Height > 0.0))
            {
                return this.m_Symbol.Bbox;
            }
            return new BoundingBox2D();
        }

        /// <summary>
        /// Gets paths
        /// </summary>
        /// <param name="arrow">Arrow line point in [ 1:10 ] unit</param>
        /// <param name="location">Define arrow position on weld, must be ArrowLocation.Left or ArrowLocation.Right </param>
        /// <returns>2D paths</returns>
        public List<Path2D> GetPaths(Point2D arrow, ArrowLocation location)
        {
            // The arrow point is required because it is applied to the arrow line of the drawing.
            if (arrow == null)
            {
                throw new ArgumentNullException("arrow");
            }

            // Recomputes only when the location differs from the last call, because the other
            // arguments are the stored values; the arrow point is set afterwards so a recompute
            // cannot overwrite it.
            this.Compute(m_FontSize, m_Mode, m_PartUnit, m_Precision, location);
            // The arrow line may be absent from the drafter, in which case the point is not
            // applied and the paths are returned without it.
            if (m_Symbol.ArrowLine != null)
            {
                this.m_Symbol.ArrowLine.SetPoint(arrow);
            }

            return this.Symbol.GetPaths();
        }
    }

    /// <summary>
    /// Represents scheme to weld line
    /// </summary>
    internal abstract class WeldLineDrafter : ElementDrafter
    {
        private ElementPosition m_Position;

        /// <summary>
        /// Gets line position
        /// </summary>
        internal ElementPosition Position
        {
            get { return this.m_Position; }
        }


        /// <summary>
        /// Gets weld line associated to scheme
        /// </summary>
        internal virtual AssemblyWeldLine WeldLine
        {
            get
            {
                // Returns null when no weld is attached or the position is neither top nor below
                // side.
                if (this.Manager.Weld != null)
                {
                    switch (this.Position)
                    {
                        case ElementPosition.AboveSide:
                            {
                                return this.Manager.Weld.AboveLine;
                            }
                        case ElementPosition.BelowSide:
                            {
                                return this.Manager.Weld.BelowLine;
                            }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets dimensions scheme
        /// </summary>
        internal WeldDimensionsDrafter WeldLineDimensions
        {
            get
            {
                if (this.Elements != null && this.Elements.Count > 0)
                {
                    // Returns the first dimensions child; null when the element list is missing,
                    // empty or holds none.
                    foreach (ElementDrafter element in this.Elements)
                    {
                        if (element is WeldDimensionsDrafter)
                        {
                            return ((WeldDimensionsDrafter)element);
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets symbol scheme
        /// </summary>
        internal WeldSymbolDrafter WeldLineSymbol
        {
            get
            {
                if (this.Elements != null && this.Elements.Count > 0)
                {
                    // Returns the first symbol child; null when the element list is missing, empty
                    // or holds none.
                    foreach (ElementDrafter element in this.Elements)
                    {
                        if (element is WeldSymbolDrafter)
                        {
                            return ((WeldSymbolDrafter)element);
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets options scheme
        /// </summary>
        internal WeldOptionsDrafter WeldLineOptions
        {
            get
            {
                if (this.Elements != null && this.Elements.Count > 0)
                {
                    // Returns the first options child; null when the element list is missing,
                    // empty or holds none.
                    foreach (ElementDrafter element in this.Elements)
                    {
                        if (element is WeldOptionsDrafter)
                        {
                            return ((WeldOptionsDrafter)element);
                        }
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Weld manager, containing this scheme</param>
        /// <param name="position">Scheme line position</param>
        internal WeldLineDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, ElementType.Complex)
        {
            // The position selects which weld line and which sibling drafters this line drafter
            // works with.
            m_Position = position;
        }
    }

    /// <summary>
    /// Represents scheme to weld line - ISO 2553 version
    /// </summary>
    internal class WeldLineISODrafter : WeldLineDrafter
    {
        internal WeldLineISODrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // The mode is read from the manager, so the manager must already hold ISO2553 when
            // this drafter is built; any other mode throws.
            if (this.Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException("Mode value is not valid, must be equal to WeldingSymbolRepresentationMode.ISO2553");
            }

            // Children are added in the order dimensions, symbol, options; the lookup properties
            // return the first child of each type.
            this.Elements.Add(new WeldDimensionsISODrafter(this.Manager, this.Position));
            this.Elements.Add(new WeldSymbolISODrafter(this.Manager, this.Position));
            this.Elements.Add(new WeldOptionsISODrafter(this.Manager, this.Position));
        }
    }

    /// <summary>
    /// Represents scheme to weld line - AWS 2.4 version
    /// </summary>
    internal class WeldLineAWSDrafter : WeldLineDrafter
    {
        /// <summary>
        /// Gets weld line associated to scheme
        /// </summary>
        internal override AssemblyWeldLine WeldLine
        {
            get
            {
                if (this.Manager.Weld != null)
                {
                    switch (this.Position)
                    {
                        case ElementPosition.AboveSide:
                            {
                                // In the AWS layout the top drafter line reads the weld's below
                                // line and the bottom drafter line reads the above line, the
                                // reverse of the base mapping.
                                return this.Manager.Weld.BelowLine;
                            }
                        case ElementPosition.BelowSide:
                            {
                                return this.Manager.Weld.AboveLine;
                            }
                    }
                }
                return null;
            }
        }

        internal WeldLineAWSDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // The mode is read from the manager, so the manager must already hold AWS24 when this
            // drafter is built; any other mode throws.
            if (this.Mode != WeldingSymbolRepresentationMode.AWS24)
            {
                throw new ArgumentException("Mode value is not valid, must be equal to WeldingSymbolRepresentationMode.AWS24");
            }

            // Children are added in the order dimensions, symbol, options; the lookup properties
            // return the first child of each type.
            this.Elements.Add(new WeldDimensionsAWSDrafter(this.Manager, this.Position));
            this.Elements.Add(new WeldSymbolAWSDrafter(this.Manager, this.Position));
            this.Elements.Add(new WeldOptionsAWSDrafter(this.Manager, this.Position));
        }
    }

    /// <summary>
    /// Represents options to weld line
    /// </summary>
    internal abstract class WeldOptionsDrafter : ElementDrafter
    {
        private ElementPosition m_Position;

        /// <summary>
        /// Gets line position
        /// </summary>
        internal ElementPosition Position
        {
            get { return this.m_Position; }
        }


        /// <summary>
        /// Gets weld line associated to scheme
        /// </summary>
        internal virtual AssemblyWeldLine WeldLine
        {
            get
            {
                if (this.Manager.Weld != null)
                {
                    switch (this.Position)
                    {
                        case ElementPosition.AboveSide:
                            {
                                return this.Manager.Weld.AboveLine;
                            }
                        case ElementPosition.BelowSide:
                            {
                                return this.Manager.Weld.BelowLine;
                            }
                    }
                }
                return null;
            }
        }

        internal WeldLineDrafter WeldLineDrafter
        {
            get
            {
                if (this.Manager.Symbol != null)
                {
                    switch (this.m_Position)
                    {
                        case ElementPosition.AboveSide:
                            {
                                // Resolves the sibling line drafter of the same position through
                                // the manager's drafter, so it is null until the manager has
                                // created one.
                                return this.Manager.Symbol.AboveLine;
                            }
                        case ElementPosition.BelowSide:
                            {
                                return this.Manager.Symbol.BelowLine;
                            }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Weld manager, containing this scheme</param>
        /// <param name="position">Scheme line position</param>
        internal WeldOptionsDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, ElementType.Path)
        {
            m_Position = position;
        }


        /// <summary>
        /// Gets whether conditions of performing are verified
        /// </summary>
        /// <returns>True: conditions for performing running are verified; otherwise false means condition aren't not verified</returns>
        protected internal override bool Analyze()
        {
            // Options are drawn only at the detailed precision level, for a valid weld whose line
            // exists for this position.
            if (this.Precision == WeldingSymbolPrecisionLevel.Detailed && this.Weld != null && this.Weld.IsValid() == true && this.WeldLine != null)
            {
                // A line of type None never shows options; otherwise at least one of finish,
                // contour, a positive opening or a positive angle must be set.
                if (this.WeldLine.Type != AssemblyWeldType.None && (this.WeldLine.Finish != AssemblyWeldFinish.None || this.WeldLine.Contour != AssemblyWeldContour.None || this.WeldLine.Opening > 0.0 || this.WeldLine.Angle > 0.0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets width
        /// </summary>
        protected internal override double GetWidth()
        {
            // Options contribute no extent of their own, so width, height and box stay zero or
            // null here.
            return 0.0;
        }

        /// <summary>
        /// Gets height
        /// </summary>
        protected internal override double GetHeight()
        {
            return 0.0;
        }

        /// <summary>
        /// Gets bounding box
        /// </summary>
        protected internal override BoundingBox2D GetBoundingBox()
        {
            // A null box means the options add nothing to the enclosing layout.
            return null;
        }
    }

    /// <summary>
    /// Represents options to weld line - ISO 2553 version
    /// </summary>
    internal class WeldOptionsISODrafter : WeldOptionsDrafter
    {
        internal WeldOptionsISODrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // Built only under ISO2553, read from the manager's current mode.
            if (this.Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException("Mode value is not valid, must be equal to WeldingSymbolRepresentationMode.ISO2553");
            }
        }
    }

    /// <summary>
    /// Represents options to weld line - AWS 2.4 version
    /// </summary>
    internal class WeldOptionsAWSDrafter : WeldOptionsDrafter
    {
        /// <summary>
        /// Gets weld line associated to scheme
        /// </summary>
        internal override AssemblyWeldLine WeldLine
        {
            get
            {
                if (this.Manager.Weld != null)
                {
                    switch (this.Position)
                    {
                        case ElementPosition.AboveSide:
                            {
                                return this.Manager.Weld.AboveLine;
                            }
                        case ElementPosition.BelowSide:
                            {
                                return this.Manager.Weld.BelowLine;
                            }
                    }
                }
                return null;
            }
        }

        internal WeldOptionsAWSDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // Built only under AWS24, read from the manager's current mode.
            if (this.Mode != WeldingSymbolRepresentationMode.AWS24)
            {
                throw new ArgumentException("Mode value is not valid, must be equal to WeldingSymbolRepresentationMode.AWS24");
            }
        }
    }
}
