/*
 * Provides the shared base for drafting the weld symbol on one side, above or below, of a welding
 * symbol's reference line. Each instance is bound to a side when it is built and uses that side to
 * pick a weld line from the manager's weld and a line drafter from the manager's symbol. Analyze
 * decides whether the side has anything to draft, and GetWidth and GetHeight size it as a square
 * of half the symbol height. GeneratePaths chooses a shape generator from the weld type and the
 * representation mode and asks it for paths sized to the current bounding box. Derived drafters
 * position that box and transform the resulting paths.
 */
namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    using System.Collections.Generic;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using Toolings;

    internal abstract class WeldSymbolDrafter : ElementDrafter
    {
        #region Fields

        /// <summary>
        /// Side of the reference line this drafter serves; set once by the constructor and read by
        /// both side-selecting properties.
        /// </summary>
        private ElementPosition position;
        /// <summary>
        /// Generator chosen by GeneratePaths; null until that method assigns one.
        /// </summary>
        private WeldSymbolGenerator generator;

        #endregion

        #region Properties

        internal ElementPosition Position
        {
            get
            {
                return this.position;
            }
        }
        internal WeldSymbolGenerator Generator
        {
            get
            {
                return this.generator;
            }
        }
        /// <summary>
        /// Returns the weld data for this drafter's side: the above line for AboveSide and the
        /// below line for BelowSide. It returns null for any other position or when the manager
        /// holds no weld. Being virtual, a derived drafter may override it.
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
                            return this.Manager.Weld.AboveLine;
                        case ElementPosition.BelowSide:
                            return this.Manager.Weld.BelowLine;
                        default:
                            return null;
                    }
                }

                return null;
            }
        }
        /// <summary>
        /// Returns the manager's line drafter for the same side, which the ISO drafter reads for
        /// dimension and symbol boxes; null when the manager has no symbol or the position is
        /// neither side.
        /// </summary>
        internal WeldLineDrafter WeldLineDrafter
        {
            get
            {
                if (this.Manager.Symbol != null)
                {
                    switch (this.position)
                    {
                        case ElementPosition.AboveSide:
                            return this.Manager.Symbol.AboveLine;
                        case ElementPosition.BelowSide:
                            return this.Manager.Symbol.BelowLine;
                        default:
                            return null;
                    }
                }

                return null;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Registers with the base drafter as a path element; the generator starts empty and is
        /// only created later by GeneratePaths.
        /// </summary>
        internal WeldSymbolDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, ElementType.Path)
        {
            this.position = position;
            this.generator = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// True only when a weld exists, passes its own validity check, and has a weld line on this
        /// side whose type is not None. Any failure along that chain yields false, so a side with
        /// no weld type reports nothing to draft.
        /// </summary>
        protected internal override bool Analyze()
        {
            if (this.Weld != null)
            {
                if (this.Weld.IsValid())
                {
                    if (this.WeldLine != null)
                    {
                        if (this.WeldLine.Type != AssemblyWeldType.None)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Width and height both come from half of SymbolHeight, so the symbol occupies a square.
        /// For example, a SymbolHeight of 10 gives a 5 by 5 area, and a disabled drafter reports 0
        /// by 0.
        /// </summary>
        protected internal override double GetWidth()
        {
            if (this.Enabled)
            {
                return this.Manager.Symbol.SymbolHeight / 2;
            }

            return 0;
        }
        /// <summary>
        /// Matches GetWidth so the area stays square; 0 when disabled.
        /// </summary>
        protected internal override double GetHeight()
        {
            if (this.Enabled)
            {
                return this.Manager.Symbol.SymbolHeight / 2;
            }

            return 0;
        }

        #region Path Management

        /// <summary>
        /// Requires WeldLine and Bbox to be non-null, since both are dereferenced without checks;
        /// the ISO drafter checks the box before calling. The chosen generator is stored in the
        /// field, so the Generator property exposes it after the call.
        /// </summary>
        protected internal List<Path2D> GeneratePaths()
        {
            switch (this.WeldLine.Type)
            {
                case AssemblyWeldType.Edge_Flange:
                    // Edge flange shapes differ between ISO 2553 and AWS; for any other mode no
                    // new generator is assigned here.
                    switch (this.Mode)
                    {
                        case WeldingSymbolRepresentationMode.ISO2553:
                            this.generator = new EdgeFlangeISOWeldSymbolGenerator();
                            break;
                        case WeldingSymbolRepresentationMode.AWS24:
                            this.generator = new EdgeFlangeAWSWeldSymbolGenerator();
                            break;
                    }

                    break;
                case AssemblyWeldType.Square_Groove_Square_Butt:
                    this.generator = new SquareButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Bevel_Groove_Single_V_Butt:
                    this.generator = new SingleVButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Bevel_Groove_Single_Bevel_Butt:
                    this.generator = new SingleBevelButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Single_V_Butt_With_Broad_Root_Face:
                    this.generator = new SingleVButtWithBroadFaceWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Single_Bevel_Butt_With_Broad_Root_Face:
                    this.generator = new SingleBevelButtWithBroadFaceWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.U_Groove_Single_U_Butt:
                    this.generator = new SingleUButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.J_Groove_J_Butt:
                    this.generator = new SingleJButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Bevel_Backing:
                    this.generator = new BevelBackingWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Fillet:
                    this.generator = new FilletWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Plug:
                    this.generator = new PlugWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Spot:
                    // A spot weld whose above and below lines carry the same type uses the
                    // half-symbol generator. With no below line, or with differing types, the full
                    // spot symbol is used.
                    if (this.Weld.BelowLine != null)
                    {
                        if (this.Weld.AboveLine.Type == this.Weld.BelowLine.Type)
                        {
                            this.generator = new HalfSpotWeldSymbolGenerator();
                            break;
                        }
                    }

                    this.generator = new SpotWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Seam:
                    // Same both-sides rule as spot welds: matching above and below types select
                    // the half seam symbol.
                    if (this.Weld.BelowLine != null)
                    {
                        if (this.Weld.AboveLine.Type == this.Weld.BelowLine.Type)
                        {
                            this.generator = new HalfSeamWeldSymbolGenerator();
                            break;
                        }
                    }

                    this.generator = new SeamWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Slot:
                    this.generator = new SlotWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Flare_Bevel_Groove:
                    this.generator = new FlareBevelGrooveWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Flare_V_Groove:
                    this.generator = new FlareVGrooveWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Corner_Flange:
                    this.generator = new CornerFlangeWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Partial_Penetration_Single_Bevel_Butt_Plus_Fillet:
                    this.generator = new SingleBevelButtPlusFilletWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Partial_Penetration_Square_Groove_Plus_Fillet:
                    this.generator = new SquareGroovePlusFilletWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Melt_Through:
                    this.generator = new MeltThroughWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Flanked_Bevel_Groove_Single_V_Butt:
                    this.generator = new FlankedVButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Flanked_Bevel_Groove_Single_Bevel_Butt:
                    this.generator = new FlankedBevelButtWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Edge:
                    // As with edge flange, edge welds pick an ISO or AWS generator by mode.
                    switch (this.Mode)
                    {
                        case WeldingSymbolRepresentationMode.ISO2553:
                            this.generator = new EdgeISOWeldSymbolGenerator();
                            break;
                        case WeldingSymbolRepresentationMode.AWS24:
                            this.generator = new EdgeAWSWeldSymbolGenerator();
                            break;
                    }

                    break;

                case AssemblyWeldType.Iso_Surfacing:
                    this.generator = new SurfacingWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Fold:
                    this.generator = new FoldWeldSymbolGenerator();
                    break;

                case AssemblyWeldType.Inclined:
                    this.generator = new InclinedWeldSymbolGenerator();
                    break;

                // None assigns nothing; Analyze already returns false for that type.
                case AssemblyWeldType.None:
                    break;
            }

            // The generator draws to the current box size, and the caller translates the paths
            // into position. Null is returned when no generator has been assigned.
            if (this.generator != null)
            {
                return this.generator.Generate(this.Bbox.Width, this.Bbox.Height);
            }

            return null;
        }

        #endregion

        #endregion
    }
}
