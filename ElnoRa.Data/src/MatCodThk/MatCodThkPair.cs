/*
 * Holds an id and a thickness with value equality: two pairs are equal when both fields match
 * exactly, and the operators, both Equals overloads and GetHashCode agree, so pairs work as hash
 * keys.
 */
using System;
using System.Diagnostics;

namespace ElnoRa.Data.MatCodThk
{
    [DebuggerDisplay("MatCodId={this.MatCodId}, Thickness={this.Thickness}")]
    public class MatCodThkPair
    {
        public int MatCodId { get; set;}
        public double Thickness { get; set;}

        public MatCodThkPair()
        {
            this.MatCodId = -1;
            this.Thickness = 0.0;
        }

        public MatCodThkPair(int matCodId, double thickness)
        {
            this.MatCodId = matCodId;
            this.Thickness = thickness;
        }

        public static bool operator ==(MatCodThkPair left, MatCodThkPair right)
        {
            // Casting to object compares references and avoids recursive calls into this operator;
            // two nulls are equal, one null is not.
            if ((object)left == null && (object)right == null) return true; 
            if ((object)left == null) return false;
            if ((object)right == null) return false; 
            // Thickness uses exact double equality, so 0.1+0.2 and 0.3 differ.
            return (left.MatCodId == right.MatCodId && left.Thickness == right.Thickness);
        }

        public static bool operator !=(MatCodThkPair left, MatCodThkPair right)
        {
            return !(left == right);
        }

        public bool Equals(MatCodThkPair other)
        {
            return this == other;
        }

        public override bool Equals(Object other)
        {
            return other is MatCodThkPair && this == (MatCodThkPair)other;
        }

        public override int GetHashCode()
        {
            // XOR of the two field hashes; equal pairs always hash alike.
            return this.MatCodId.GetHashCode() ^ this.Thickness.GetHashCode();
        }
    }


}
