/*
 * Defines a data-free query that names TestResponseDto as its response type. The equality
 * operators, both Equals overloads and GetHashCode all rest on EqualityContract, so any two
 * non-null instances are equal and hash alike.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarteVia.Core;
using GarteVia.Core.Messaging;

namespace Jalvavel.Cad.Application.Dev.Endpoints.Test;

public sealed class TestQueryDto : IEquatable<TestQueryDto>, IQuery<TestResponseDto>
{
    #region Constructors

    public TestQueryDto()
    {
    }

    private TestQueryDto(TestQueryDto original)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Always typeof(TestQueryDto), and the class is sealed, so no instance can differ here.
    /// </summary>
    private Type EqualityContract
    {
        get { return typeof(TestQueryDto); }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Writes nothing to builder and returns false because nothing was appended.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        return false;
    }

    public static bool operator !=(TestQueryDto? left, TestQueryDto? right)
    {
        return !(left == right);
    }

    public static bool operator ==(TestQueryDto? left, TestQueryDto? right)
    {
        // The same reference, including both sides null, is equal; a null left with a non-null
        // right is not equal.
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
        return EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as TestQueryDto);
    }

    #endregion Base: Object

    #region Members: IEquatable<TestQueryDto>

    public bool Equals(TestQueryDto? other)
    {
        if ((object?)this == other)
        {
            return true;
        }

        if (other is null)
        {
            return false;
        }

        // Compares only the type, so two distinct instances are equal.
        return EqualityContract == other.EqualityContract;
    }

    public TestQueryDto Copy()
    {
        return new TestQueryDto(this);
    }

    #endregion Members: IEquatable<TestQueryDto>
}
