/*
 * Holds one set of gap settings for a material code and a thickness. Identity is narrow: ==, both
 * Equals overloads and GetHashCode look only at MaterialCode and Thickness, so objects with
 * different gaps still count as equal. CompareTo goes further and orders by material, thickness
 * and then every gap value in a fixed sequence. CompareGapValues builds on that identity. It
 * compares gaps only for equal pairs and writes the names of the differing ones into
 * UnequalGapProperties on both objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    [DebuggerDisplay("MaterialCode={this.MaterialCode}, Thickness={this.Thickness}, DefaultGap={this.DefaultGap}, EdgeGapLeft={this.EdgeGapLeft}, EdgeGapRight={this.EdgeGapRight}, EdgeGapTop={this.EdgeGapTop}, EdgeGapBottom={this.EdgeGapBottom}, CommonCut={this.CommonCut}")]
    public class GenericTechnoParams : IEquatable<GenericTechnoParams>, IComparable<GenericTechnoParams>
    {
        #region Properties

        public string Description { get; set; }

        public string MaterialCode { get; set; }

        /// <summary>
        /// Part of the identity together with MaterialCode and compared exactly, so 2.0 and
        /// 2.0000001 are different keys.
        /// </summary>
        public double Thickness { get; set; }

        public double CommonCut { get; set; }

        public double DefaultGap { get; set; }

        public double EdgeGapLeft { get; set; }

        public double EdgeGapRight { get; set; }

        public double EdgeGapTop { get; set; }

        public double EdgeGapBottom { get; set; }

        public double SkeletonGap { get; set; }

        public ItemState State { get; set; }

        /// <summary>
        /// Written only by CompareGapValues. It holds the names of the gaps that differed from the
        /// last compared equal object, or null when all of them matched. It is left untouched when
        /// material or thickness differ.
        /// </summary>
        public string[] UnequalGapProperties { get; set; }

        #endregion

        #region Конструкторы

        public GenericTechnoParams()
        {
            // Starts as an empty string rather than null, so CompareTo, which calls
            // MaterialCode.ToString(), works on a freshly built instance.
            this.MaterialCode = string.Empty;
            this.State = ItemState.Normal;
        }

        #endregion

        #region Методы без переопределений и реализаций

        /// <summary>
        /// Сравнивает параметры gap-ов слоёв
        /// Возвращает true, если материал и толщина слоёв совпадают и все параметры 
        /// равны, иначе false.
        /// Если материал и толщина совпадают, но параметры различаются, в свойство
        /// UnequalGapProperties будут записаны названия параметров, которые различаются
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool CompareGapValues(GenericTechnoParams other)
        {
            // If material or thickness differ, or other is null, return false at once and leave
            // both UnequalGapProperties as they were.
            if (!this.Equals(other))
                return false;

            var list = new List<string>();

            // These are exact double comparisons, and their order sets the order of the names. For
            // example, if DefaultGap and CommonCut differ, the result is ParamNames.DefaultGap
            // followed by ParamNames.CommonCut.
            if (this.DefaultGap != other.DefaultGap)
                list.Add(ParamNames.DefaultGap);
            if (this.EdgeGapLeft != other.EdgeGapLeft)
                list.Add(ParamNames.EdgeGapLeft);
            if (this.EdgeGapRight != other.EdgeGapRight)
                list.Add(ParamNames.EdgeGapRight);
            if (this.EdgeGapTop != other.EdgeGapTop)
                list.Add(ParamNames.EdgeGapTop);
            if (this.EdgeGapBottom != other.EdgeGapBottom)
                list.Add(ParamNames.EdgeGapBottom);
            if (this.CommonCut != other.CommonCut)
                list.Add(ParamNames.CommonCut);
            if (this.SkeletonGap != other.SkeletonGap)
                list.Add(ParamNames.SkeletonGap);

            // Both objects get their own copy of the names of the differing gaps. When all gaps
            // match, both arrays are cleared.
            if (list.Count > 0)
            {
                other.UnequalGapProperties = list.ToArray();
                this.UnequalGapProperties = list.ToArray();
                return false;
            }

            other.UnequalGapProperties = null;
            this.UnequalGapProperties = null;
            return true;
        }

        #endregion

        #region Методы переопределенные и реализованные в классе

        public bool Equals(GenericTechnoParams other)
        {
            // Delegates to the == operator, so only MaterialCode and Thickness matter here.
            return this == other;
        }

        /// <summary>
        /// Два объекта GenericTechnoParams равны друг другу, если у них одинаковые
        /// материал и толщина.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // A null or any other type gives false; otherwise the same material-and-thickness test
            // as == applies.
            return (other is GenericTechnoParams) && (this == (GenericTechnoParams)other);
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as equality, so equal objects hash alike. For
            // example, material A with thickness 2 hashes the string A_2.
            return (this.MaterialCode + "_" + this.Thickness.ToString()).GetHashCode();
        }

        /// <summary>
        /// Проверяет объекты gtp на равенство по типу материала и толщинам
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(GenericTechnoParams left, GenericTechnoParams right)
        {
            // The casts to object make these plain reference null checks instead of calls to this
            // operator again, which would recurse without end. Two nulls count as equal.
            if (((object)left == null) && ((object)right == null))
                return true;

            if ((object)left == null)
                return false;
            else if ((object)right == null)
                return false;

            // Gap values play no part here. MaterialCode uses ordinal, case-sensitive string
            // equality and Thickness uses exact double equality.
            return left.MaterialCode == right.MaterialCode && left.Thickness == right.Thickness;
        }

        public static bool operator !=(GenericTechnoParams left, GenericTechnoParams right) { return !(left == right); }

        /// <summary>
        /// Сравнение объектов по типу материала (строковое сравнение, учитывает регистр)
        /// и толщине слоя.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(GenericTechnoParams other)
        {
            // A culture-sensitive, case-sensitive string order comes first. Each later field is
            // consulted only on a tie, in the order Thickness, DefaultGap, CommonCut,
            // EdgeGapBottom, EdgeGapLeft, EdgeGapRight, EdgeGapTop, SkeletonGap; Description and
            // State never take part.
            int result = this.MaterialCode.ToString().CompareTo(other.MaterialCode.ToString());

            if (result == 0)
            {
                double value = this.Thickness;
                // For example, with the same material, thickness 2 against 3 gives a negative
                // result and no gap is read. With equal thicknesses, DefaultGap 1 against 0.5
                // gives a positive result.
                result = value.CompareTo(other.Thickness);

                if (result == 0)
                {
                    value = this.DefaultGap;

                    result = value.CompareTo(other.DefaultGap);

                    if (result == 0)
                    {
                        value = this.CommonCut;

                        result = value.CompareTo(other.CommonCut);

                        if (result == 0)
                        {
                            value = this.EdgeGapBottom;

                            result = value.CompareTo(other.EdgeGapBottom);

                            if (result == 0)
                            {
                                value = this.EdgeGapLeft;

                                result = value.CompareTo(other.EdgeGapLeft);

                                if (result == 0)
                                {
                                    value = this.EdgeGapRight;

                                    result = value.CompareTo(other.EdgeGapRight);

                                    if (result == 0)
                                    {
                                        value = this.EdgeGapTop;

                                        result = value.CompareTo(other.EdgeGapTop);

                                        if (result == 0)
                                        {
                                            value = this.SkeletonGap;

                                            result = value.CompareTo(other.SkeletonGap);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
