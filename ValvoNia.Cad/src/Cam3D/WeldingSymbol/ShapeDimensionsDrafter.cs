using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Base class for WeldingSymbolManager shape dimensions drafters
    /// </summary>
    internal abstract class ShapeDimensionsDrafter : ElementDrafter
    {
        /// <summary>
        /// Local position of manager
        /// </summary>
        private ElementPosition position;

        /// <summary>
        /// Text shown by this drafter
        /// </summary>
        protected string text;

        /// <summary>
        /// Get dimensions text string (format condition based on shape type)
        /// </summary>
        /// <returns></returns>
        protected internal abstract string GetDimensionsText();

        /// <summary>
        /// Position based on manager orientation
        /// </summary>
        internal ElementPosition Position
        {
            // Set once in the constructor and never changed afterwards.
            get { return position; }
        }

        /// <summary>
        /// Text shown by this drafter
        /// </summary>
        internal string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Assembly weld line belonging of this drafter
        /// </summary>
        internal AssemblyWeldLine WeldLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    // Positions other than AboveSide and BelowSide yield null, as does a missing
                    // weld.
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.AboveLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.BelowLine;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// AssemblyWeld shape type of this drafter
        /// </summary>
        internal AssemblyWeldShape Shape
        {
            get
            {
                if (Manager.Weld != null)
                {
                    return Manager.Weld.Shape;
                }
                // Without a weld the shape defaults to Continuous, so callers never get a null or
                // unset value.
                return AssemblyWeldShape.Continuous;
            }
        }

        /// <summary>
        /// Assembly weldShapeLine belonging of this drafter
        /// </summary>
        internal virtual AssemblyWeldShapeLine ShapeLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.ShapeAboveLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.ShapeBelowLine;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Drafter of corresponding shape/line based on enumerator
        /// </summary>
        internal ShapeDrafter WeldLineDrafter
        {
            get
            {
                if (Manager.Symbol != null)
                {
                    // Uses the field directly, with the same result as the Position property.
                    switch (position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Symbol.AboveShape;

                        case ElementPosition.BelowSide:
                            return Manager.Symbol.BelowShape;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Parent WeldingSymbolManager</param>
        /// <param name="position">Local position</param>
        internal ShapeDimensionsDrafter(WeldingSymbolManager manager, ElementPosition position) : base(manager, ElementType.Text)
        {
            this.position = position;
            // Starts empty so GetWidth can read its Length without a null check; derived classes
            // must not set it to null.
            text = string.Empty;
        }

        /// <summary>
        /// Get X dimension of drafter
        /// </summary>
        /// <returns></returns>
        protected internal override double GetWidth()
        {
            if (Enabled)
            {
                // Width assumes a fixed character width; e.g. 5 characters at font width 2.5 give
                // 12.5.
                return text.Length * Manager.FontSize.Width;
            }
            return 0.0;
        }

        /// <summary>
        /// Get Y dimension of drafter
        /// </summary>
        /// <returns></returns>
        protected internal override double GetHeight()
        {
            if (Enabled)
            {
                // Height is one text row whenever enabled, even if the text is empty.
                return Manager.FontSize.Height;
            }
            return 0.0;
        }
    }
}
