/*
 * Defines a response object with no data, the response type named by TestQueryDto. The operators,
 * Equals and GetHashCode all work through EqualityContract, so every non-null instance equals
 * every other and all of them share one hash code. Copy yields a new instance that is equal to the
 * original.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarteVia.Core;

namespace Jalvavel.Cad.Application.Dev.Endpoints.Test;

public sealed class TestResponseDto : IEquatable<TestResponseDto>
{
    #region Constructors

    public TestResponseDto()
    {
    }

    private TestResponseDto(TestResponseDto original)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Fixed to typeof(TestResponseDto); since the type is sealed, this is the only value that
    /// equality compares.
    /// </summary>
    private Type EqualityContract
    {
        get { return typeof(TestResponseDto); }
    }

    #endregion Properties

    #region Methods

    private bool PrintMembers(StringBuilder builder)
    {
        return false;
    }

    public static bool operator !=(TestResponseDto? left, TestResponseDto? right)
    {
        return !(left == right);
    }

    public static bool operator ==(TestResponseDto? left, TestResponseDto? right)
    {
        // The reference check comes first, so the same instance or both null gives true; then a
        // null left gives false before Equals is called.
        if ((object?)left == (object?)right)
        {
            return true;
        }

        if ((object?)left is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    #endregion Methods

    #region Base: Object

    public override int GetHashCode()
    {
        // Hashing the constant type gives every instance the same hash, which matches the rule
        // that all instances are equal.
        return EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as TestResponseDto);
    }

    #endregion Base: Object

    #region Members: IEquatable<TestResponseDto>

    public bool Equals(TestResponseDto? other)
    {
        if ((object?)this == other)
        {
            return true;
        }

        if (other is null)
        {
            return false;
        }

        return EqualityContract == other.EqualityContract;
    }

    public TestResponseDto Copy()
    {
        return new TestResponseDto(this);
    }

    #endregion Members: IEquatable<TestResponseDto>
}
