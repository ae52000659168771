/*
 * Holds one weld as eight parts (identity, attribute, two lines, shape, tail and two point sets)
 * and reads or writes it as comma-separated lines. Scanf takes one line at a time, reads its
 * leading integer and hands the whole line to the part whose CamWeldType it names, so a full weld
 * is rebuilt by feeding it each part's line in turn. Printf and ToString join the parts' own
 * ToString output in a fixed order. Equals compares all eight parts, while GetHashCode uses only
 * the identity, which welds that compare equal always share.
 */
using System;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    public class CamWeld : CamBase
    {
        #region Constructeur
        /// <summary>
        /// Every part is created here so that Scanf, Printf and Equals can call into it straight
        /// away. The setters can swap a part later, but Scanf and Printf call members on the parts,
        /// so a part must not be null when they run.
        /// </summary>
        public CamWeld()
        {
            identity = new CamWeldIdentity();
            attribute = new CamWeldAttribute();
            tail = new CamWeldTail();

            // Both lines start from the same CamWeldType.UNKNOW argument. Which of the two a
            // parsed line fills is decided by the prefix Scanf reads, not by this value.
            aboveLine = new CamWeldLine(CamWeldType.UNKNOW);
            belowLine = new CamWeldLine(CamWeldType.UNKNOW);

            shape = new CamWeldShape();

            // The two point sets likewise start alike and are told apart only by the field Scanf
            // routes to.
            abovePoints = new CamWeldPoint(CamWeldType.UNKNOW);
            belowPoints = new CamWeldPoint(CamWeldType.UNKNOW);
        }

        #endregion


        #region Variable
        private CamWeldIdentity identity;
        private CamWeldAttribute attribute;
        private CamWeldLine aboveLine;
        private CamWeldLine belowLine;
        private CamWeldShape shape;
        private CamWeldTail tail;
        private CamWeldPoint abovePoints;
        private CamWeldPoint belowPoints;
        #endregion


        #region Accesseur
        public CamWeldIdentity Identity
        {
            get { return identity; }

            set { identity = value; }
        }

        public CamWeldAttribute Attribute
        {
            get { return attribute; }

            set { attribute = value; }
        }

        public CamWeldLine AboveLine
        {
            get { return aboveLine; }

            set { aboveLine = value; }
        }

        public CamWeldLine BelowLine
        {
            get { return belowLine; }

            set { belowLine = value; }
        }

        public CamWeldShape Shape
        {
            get { return shape; }

            set { shape = value; }
        }

        public CamWeldTail Tail
        {
            get { return tail; }

            set { tail = value; }
        }

        public CamWeldPoint AbovePoints
        {
            get { return abovePoints; }

            set { abovePoints = value; }
        }

        public CamWeldPoint BelowPoints
        {
            get { return belowPoints; }

            set { belowPoints = value; }
        }
        #endregion

        /// <summary>
        /// Splitting into at most two pieces isolates the prefix, and the rest of the line stays
        /// whole in result[1]. The chosen part then re-splits the full buffer itself, so it sees
        /// the prefix at index 0. A prefix that names none of the eight cases leaves the weld
        /// unchanged.
        /// </summary>
        public override void Scanf(string buffer)
        {
            string[] result = null;
            char[] split = { ',' };

            result = buffer.Split(split, 2);

            if (result[0] != null)
            {
                switch (ConversionFunctions.StringToInt(result[0]))
                {
                    case (int)CamWeldType.IDENTITY:
                        {
                            identity.Scanf(buffer);
                            break;
                        }

                    case (int)CamWeldType.ATTRIBUTE:
                        {
                            attribute.Scanf(buffer);
                            break;
                        }

                    case (int)CamWeldType.ABOVELINE:
                        {
                            aboveLine.Scanf(buffer);
                            break;
                        }
                    case (int)CamWeldType.BELOWLINE:
                        {
                            belowLine.Scanf(buffer);
                            break;
                        }
                    case (int)CamWeldType.SHAPE:
                        {
                            shape.Scanf(buffer);
                            break;
                        }
                    case (int)CamWeldType.TAIL:
                        {
                            tail.Scanf(buffer);
                            break;
                        }
                    case (int)CamWeldType.ABOVEPOINT:
                        {
                            abovePoints.Scanf(buffer);
                            break;
                        }
                    case (int)CamWeldType.BELOWPOINT:
                        {
                            belowPoints.Scanf(buffer);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Parts are written in the order identity, attribute, above line, below line, shape, tail,
        /// above points, below points. The previous buffer content is replaced, not appended to.
        /// </summary>
        public override void Printf(ref string buffer)
        {
            buffer = string.Concat(new string[] 
            {
                identity.ToString(),
                attribute.ToString(),
                aboveLine.ToString(),
                belowLine.ToString(),
                shape.ToString(),
                Tail.ToString(),
                abovePoints.ToString(),
                belowPoints.ToString()
            });
        }

        public override string ToString()
        {
            string sResult = null;
            Printf(ref sResult);
            return sResult;
        }

        /// <summary>
        /// Equal only when every part compares equal with Equals. Any mismatch, a null argument or a
        /// non-weld argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CamWeld bWeld = obj as CamWeld;
            if (bWeld == null)
            {
                return false;
            }

            // object.Equals counts two null parts as equal and one null part as unequal before
            // calling the part's own Equals, so a weld whose part was set to null can still be
            // compared.
            if (object.Equals(identity, bWeld.Identity))
            {
                if (object.Equals(tail, bWeld.Tail))
                {
                    if (object.Equals(attribute, bWeld.Attribute))
                    {
                        if (object.Equals(shape, bWeld.Shape))
                        {
                            if (object.Equals(aboveLine, bWeld.AboveLine))
                            {
                                if (object.Equals(belowLine, bWeld.belowLine))
                                {
                                    if (object.Equals(abovePoints, bWeld.AbovePoints))
                                    {
                                        if (object.Equals(belowPoints, bWeld.BelowPoints))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Hashing only the identity stays consistent with Equals, because welds that compare equal
        /// have equal identities. A null identity hashes to 0. Welds that differ only in other
        /// parts share a hash, which is allowed.
        /// </summary>
        public override int GetHashCode()
        {
            return identity == null ? 0 : identity.GetHashCode();
        }
    }
}
