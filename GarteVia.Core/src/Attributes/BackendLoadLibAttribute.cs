using System;

namespace GarteVia.Core.Attributes;

/// <summary>
/// Marks a type of a backend library with the text of its load step, so the loader can find the assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class BackendLoadLibAttribute : Attribute
{
    public string Step { get; }

    public BackendLoadLibAttribute(string step)
    {
        Step = step;
    }
}
