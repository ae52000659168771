/*
 * Builds the tail part of a welding symbol as a complex drafter with two child drafters, a tail
 * symbol and a tail text, whose kind is chosen by the representation mode. The ISO subclass
 * accepts only ISO2553 mode, and the AWS subclass accepts every other mode; each throws
 * ArgumentException on the wrong one. The arrow location sets the child order: Left puts the
 * symbol first, and Right puts the text first. TailSymbol and TailText find those children by type
 * so that sibling drafters can read their boxes.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class TailDrafter : ElementDrafter
    {
        /// <summary>
        /// Null when the manager has no weld, so callers must check it before reading tail data.
        /// </summary>
        internal AssemblyWeldTail Tail
        {
            get { return (Manager.Weld != null ? Manager.Weld.Tail : null); }
        }

        internal TailSymbolDrafter TailSymbol
        {
            get
            {
                // Returns the first child of this type in Elements, or null when Elements is null,
                // empty or holds none.
                if (Elements != null && Elements.Count > 0)
                {
                    foreach (ElementDrafter drafter in Elements)
                    {
                        if (drafter is TailSymbolDrafter)
                            return (TailSymbolDrafter)drafter;
                    }
                }
                return null;
            }
        }

        internal TailTextDrafter TailText
        {
            get
            {
                if (Elements != null && Elements.Count > 0)
                {
                    foreach (ElementDrafter drafter in Elements)
                    {
                        if (drafter is TailTextDrafter)
                            return (TailTextDrafter)drafter;
                    }
                }
                return null;
            }
        }
        #region Constructors

        /// <summary>
        /// The Complex element type means this drafter holds children, which the derived
        /// constructors add to Elements.
        /// </summary>
        internal TailDrafter(WeldingSymbolManager manager)
            : base(manager, ElementType.Complex)
        {
        }

        #endregion
    }

    internal class TailISODrafter : TailDrafter
    {
        #region Constructors

        internal TailISODrafter(WeldingSymbolManager manager)
            : base(manager)
        {
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(GetErrorMessage());
            // Any location other than Left or Right adds no children, so TailSymbol and TailText
            // then return null.
            switch (Manager.Location)
            {
                case ArrowLocation.Left:
                    Elements.Add(new TailSymbolISODrafter(Manager));
                    Elements.Add(new TailTextISODrafter(Manager));
                    break;
                case ArrowLocation.Right:
                    // On the right the text comes before the symbol, which is why the symbol's
                    // bounding box on Right is shifted by the text width.
                    Elements.Add(new TailTextISODrafter(Manager));
                    Elements.Add(new TailSymbolISODrafter(Manager));
                    break;
            }
        }
        #endregion
    }

    internal class TailAWSDrafter : TailDrafter
    {
        #region Constructors
        internal TailAWSDrafter(WeldingSymbolManager manager)
            : base(manager)
        {
            // This is the opposite of the TailISODrafter check, so every mode other than ISO2553
            // is accepted here.
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(GetErrorMessage());

            switch (Manager.Location)
            {
                case ArrowLocation.Left:
                    Elements.Add(new TailSymbolAWSDrafter(Manager));
                    Elements.Add(new TailTextAWSDrafter(Manager));
                    break;
                case ArrowLocation.Right:
                    Elements.Add(new TailTextAWSDrafter(Manager));
                    Elements.Add(new TailSymbolAWSDrafter(Manager));
                    break;
            }
        }
        #endregion
    }
}
