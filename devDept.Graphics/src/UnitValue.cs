/*
 * Represents a unit value handed out as one shared instance; every UnitValue compares equal and
 * hashes alike, and the never-assigned value field stays null.
 */
using System;
using System.Diagnostics;

internal sealed class UnitValue : ValueBase<object>, IUnitValue, IEquatable<IUnitValue> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly object value;

    private UnitValue() {
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static readonly UnitValue instance = new UnitValue();

    /// <summary>
    /// Because the constructor is private, callers get this cached object instead of creating new
    /// ones.
    /// </summary>
    public static UnitValue GetInstance() {
        return instance;
    }

    public object GetValue() {
        return value;
    }

    public override bool Equals(object other) {
        return other is UnitValue;
    }

    protected bool ValueEquals(UnitValue other) {
        return object.Equals(GetValue(), other.GetValue());
    }

    public bool Equals(IUnitValue other) {
        return other is UnitValue;
    }

    /// <summary>
    /// A constant hash matches Equals, which treats all instances as equal.
    /// </summary>
    public override int GetHashCode() {
        return 0;
    }

    public override string ToString() {
        return ResourceLookup.GetString(713353624);
    }
}
