/*
 * Holds a material id, a thickness and a cutting technology as a value-equality key. Thickness is
 * kept as whole thousandths, so equality and hashing compare integers rather than doubles.
 */
using System;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.LinearAuto
{
    public class WsAutoKerfArgs : IEquatable<WsAutoKerfArgs>
    {
        int m_Thickness;
        int m_MatId;
        WksCuttingTechno m_TechnoBar;

        public int MatId
        {
            get => m_MatId;
            set => m_MatId = value;
        }

        public double Thickness
        {
            // Example: setting 2.0004 stores 2000, so the getter returns 2.0 and the instance
            // equals one set to 2.0.
            get => m_Thickness / 1000d;
            // The value is rounded to the nearest thousandth before the cast;
            // values differing below the third decimal become equal keys.
            set => m_Thickness = (int) Math.Round(value * 1000);
        }

        public WksCuttingTechno TechnoBar
        {
            get => m_TechnoBar;
            set => m_TechnoBar = value;
        }

        public bool Equals(WsAutoKerfArgs other)
        {
            if (other == null) return false;
            return MatId == other.MatId && m_Thickness.Equals(other.m_Thickness) && TechnoBar == other.TechnoBar;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as WsAutoKerfArgs);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor mixing wrap on overflow. It hashes exactly the
            // fields Equals compares, so equal instances share a hash.
            unchecked
            {
                int hashCode = MatId;
                hashCode = (hashCode * 397) ^ m_Thickness.GetHashCode();
                hashCode = (hashCode * 397) ^ (int) TechnoBar;
                return hashCode;
            }
        }
    }
}
