namespace Jalvavel.DbUtils.Parameters.Reading.Types;

using System;

// Written for the build: no part held this interface; DatabaseParameter<T> supplies its members.
/// <summary>
/// A database parameter whose value is a string.
/// </summary>
public interface IDatabaseXmlParameter : IDatabaseParameter<string>
{
}
