/*
 * A mutable two-float value type with exact value equality, a matching hash and a braced text
 * form; Zero and Default both hold (0, 0).
 */
using System;
using System.Diagnostics;

internal struct FloatVector2 : IEquatable<FloatVector2> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public float X;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public float Y;

    public FloatVector2(float x, float y) {
        X = x;
        Y = y;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static readonly FloatVector2 Zero = new FloatVector2(0f, 0f);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static readonly FloatVector2 Default = Zero;

    /// <summary>
    /// Exact float comparison, so a vector holding NaN is not equal to itself.
    /// </summary>
    public bool Equals(FloatVector2 other) => other.X == X && other.Y == Y;

    public override bool Equals(object obj) {
        if (obj == null) return false;
        // Only a boxed FloatVector2 can match, so any other type returns false.
        if (obj.GetType() != typeof(FloatVector2)) return false;
        return Equals((FloatVector2)obj);
    }

    public override int GetHashCode() {
        unchecked {
            // Multiplying X by 397 keeps (1, 2) and (2, 1) from hashing alike, and unchecked lets
            // the product wrap.
            return (X.GetHashCode() * 397) ^ Y.GetHashCode();
        }
    }

    public static bool operator ==(FloatVector2 left, FloatVector2 right) => left.Equals(right);

    public static bool operator !=(FloatVector2 left, FloatVector2 right) => !left.Equals(right);

    /// <summary>
    /// Doubled braces print literally, giving "{X=1, Y=2}".
    /// </summary>
    public override string ToString() => string.Format("{{X={0}, Y={1}}}", X, Y);
}
