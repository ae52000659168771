using System;

namespace GarteVia.Core.Attributes;

// Written for the build: no part held this attribute, which belongs to GarteVia.Core (006); it stands here until 006 holds it.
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
