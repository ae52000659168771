/*
 * Converts one FNC marking block into HMI MARK operations. The marking text is searched for
 * optional heat-number and supplier placeholders, which are ordered by position and used to cut
 * the text into literal and placeholder segments. Each segment becomes its own operation sharing
 * the block's side, font, depth, tool and head settings. Each segment's start point is advanced
 * along the marking angle by the width of the characters before it.
 */
using Jalvavel.Fnc;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Mark
    {
        /// <summary>
        /// Tags what a segment holds: None is literal text, while the other two set
        /// IsHeatNumberMarking or IsSupplierMarking on the resulting operation.
        /// </summary>
        internal enum SubstKind
        {
            None,
            HeatNumber,
            Supplier
        }
        /// <summary>
        /// One placeholder found in the marking text: Position is the index of its first occurrence
        /// in the full text, and the length of Value decides how much is cut out.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{Kind}, {Position}")]
        internal class Substitution
        {
            internal SubstKind Kind;
            internal int Position = -1;
            internal string Value = string.Empty;
        }
        /// <summary>
        /// A piece of the split marking text; Value is either literal text or the placeholder text
        /// itself, not any substituted value.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{Kind}, {Value}")]
        internal class Segment
        {
            internal SubstKind Kind;
            internal string Value = string.Empty;
        }
        /// <summary>
        /// Both searches run on the full text mark.N and find only the first occurrence of each
        /// placeholder; a blank placeholder argument disables that kind.
        /// </summary>
        public static List<Operation> Fnc2HmiMark(PieceObject piece, MarkBlock mark, double uni, bool fraction, string autoMarkingHeatnumberPlaceholder, string autoMarkingSupplierPlaceholder)
        {
            var list = new List<Operation>();
            var subsList = new List<Substitution>();
            int heatNumberPos = -1;
            if(!string.IsNullOrWhiteSpace(autoMarkingHeatnumberPlaceholder))
            {
                heatNumberPos = mark.N.IndexOf(autoMarkingHeatnumberPlaceholder);
                if(heatNumberPos >= 0)
                {
                    subsList.Add(new Substitution { Kind = SubstKind.HeatNumber, Position = heatNumberPos, Value = autoMarkingHeatnumberPlaceholder});
                }
            }
            int supplierPos = -1;
            if(!string.IsNullOrWhiteSpace(autoMarkingSupplierPlaceholder))
            {
                supplierPos = mark.N.IndexOf(autoMarkingSupplierPlaceholder);
                if (supplierPos >= 0)
                {
                    var subst = new Substitution { Kind = SubstKind.Supplier, Position = supplierPos, Value = autoMarkingSupplierPlaceholder };
                    // Keeps subsList sorted by position so segmentation can cut left to right;
                    // when no heat number was found heatNumberPos is -1, so the supplier is
                    // appended.
                    if (supplierPos < heatNumberPos)
                        subsList.Insert(0, subst);
                    else
                        subsList.Add(subst);
                }
            }
            // iterate through Subst.List and create segments list, start with full string
            var segmList = new List<Segment>();
            segmList.Add(new Segment { Kind = SubstKind.None, Value = mark.N });
            // corr shifts full-text positions into positions within the last segment, which after
            // the first cut starts just past the previous placeholder.
            int corr = 0;
            var str1 = string.Empty;
            var str2 = string.Empty;
            Segment segm;
            foreach (var subst in subsList)
            {
                // Example: for "AB{H}CD{S}E" with {H} at 2 and {S} at 7, the first pass gives
                // "AB", "{H}", "CD{S}E" and sets corr to -5; the second cuts "CD{S}E" at 7-5=2
                // into "CD", "{S}" and, from index 5, "E".
                str1 = segmList.Last().Value.Substring(0, subst.Position + corr);
                str2 = segmList.Last().Value.Substring(subst.Position + subst.Value.Length + corr);
                // The leading literal keeps its place even when empty, so text starting with a
                // placeholder still yields a first operation with an empty string.
                segmList.Last().Value = str1;
                segm = new Segment { Kind = subst.Kind, Value = subst.Value};
                segmList.Add(segm);
                // Trailing text that is empty or only whitespace gets no segment, so no operation
                // is emitted for it.
                if (!string.IsNullOrWhiteSpace(str2))
                {
                    segmList.Add(new Segment { Kind = SubstKind.None, Value = str2 });
                }
                corr -= subst.Position + subst.Value.Length;
            }
            if (segmList.Count > 0)
            {
                var side = mark.Face.FncToHmiSide();
                bool isDiamondMarkingMode = mark.Mod == FncMark.Dot;
                var markFontType = ExtractFont(mark);
                var fontWidth = markFontType.WidthMm();
                var toolType = mark.Mod.FncMarkModeToHmiToolType();
                var x = mark.X;
                var y = mark.Y;
                // Radians are used only for the position advance below; the operation itself keeps
                // the angle in degrees.
                var angle = System.Math.PI * mark.Ang / 180;
                var headCycle = mark.Side.FncSideToHmiHeadCycle();
                var probeCode = ((PartBlockBase)mark).MFunctions.FncToHmiProbe(true);
                // for each segment in string create separate operation
                foreach (var segment in segmList)
                {
                    var newOp = new Operation
                    {
                        OperationType = OperationTypes.MARK,
                        Attributes = new OperationAttributes()
                        {
                            Side = side,
                            X = x * uni,
                            Y = y * uni,
                            Angle = mark.Ang,
                            MarkingCodeString = segment.Value,
                            FontType = markFontType,
                            Depth = mark.Ec * uni,
                            IsMatrixMarking = isDiamondMarkingMode,
                            TS = toolType,
                            DN = mark.Dn * uni, // to milimiters
                            COD = ((PartBlockBase)mark).COD,
                            HeadCycle = headCycle,
                            ProbeCode = probeCode,
                            DeltaY = mark.Dw * uni,
                            IsHeatNumberMarking = segment.Kind == SubstKind.HeatNumber,
                            IsSupplierMarking = segment.Kind == SubstKind.Supplier
                        }
                    };
                    // PLMPieceIdentifier is set only for a positive NP and otherwise left at its
                    // default.
                    if (mark.NP > 0)
                        newOp.Attributes.PLMPieceIdentifier = mark.NP;

                    // Quality 1, 2 and 3 map to Hard, Film and Soft; any other value leaves
                    // NotDefined.
                    newOp.Attributes.MarkProcessingType = MarkProcessingTypeEnum.NotDefined;
                    switch (mark.Quality)
                    {
                        case 1:
                            newOp.Attributes.MarkProcessingType = MarkProcessingTypeEnum.Hard;
                            break;
                        case 2:
                            newOp.Attributes.MarkProcessingType = MarkProcessingTypeEnum.Film;
                            break;
                        case 3:
                            newOp.Attributes.MarkProcessingType = MarkProcessingTypeEnum.Soft;
                            break;
                    }

                    list.Add(newOp);
                    // increment coordinates for the next operation (segment) in the string
                    double incr = fontWidth * segment.Value.Length / uni;
                    // WidthMm is in millimetres while x and y stay in block units, so the advance
                    // is divided by uni; e.g. width 10, three characters, uni 1 and angle 90
                    // degrees move y by 30. A placeholder segment advances by its placeholder's
                    // length.
                    x += incr * System.Math.Cos(angle);
                    y += incr * System.Math.Sin(angle);

                }
            }
            return list;
        }
        /// <summary>
        /// Chisel adds 20 to the font number, Dot uses it directly, Arc, Hammered and Mila add 40,
        /// and Stamped looks up numbers 1 to 6; any other mode or stamped number gives Undefined.
        /// </summary>
        static FontType ExtractFont(MarkBlock m)
        {
            FontType ft = FontType.Undefined;
            switch (m.Mod)
            {
                case FncMark.Chisel:
                    ft = (FontType)(20 + m.Fnt);
                    break;
                case FncMark.Dot:
                    ft = (FontType)m.Fnt;
                    break;
                case FncMark.Arc:
                case FncMark.Hammered:
                case FncMark.Mila:
                    ft = (FontType)(40 + m.Fnt);
                    break;
                case FncMark.Stamped:
                    switch (m.Fnt)
                    {
                        case 1: ft = FontType.FNTP10X10; break;
                        case 2: ft = FontType.FNTP20X20; break;
                        case 3: ft = FontType.FNTP30X30; break;
                        case 4: ft = FontType.FNTP50X50; break;
                        case 5: ft = FontType.FNTP05X05; break;
                        case 6: ft = FontType.FNTP16X16; break;
                    }
                    break;
            }
            return ft;
        }
    }
}
