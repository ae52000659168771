using System;

namespace ZalneBex.Core.Self.Exceptions;

/// <summary>
/// Thrown by a repository when the element it was asked for does not exist (035's CountryRepository: an unknown id);
/// the message names the element.
/// </summary>
public class UnknownException : Exception
{
    public UnknownException(string message) : base(message)
    {
    }
}
