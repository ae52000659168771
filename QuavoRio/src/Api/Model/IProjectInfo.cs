/*
 * Exposes project metadata as settable strings, with start and end dates also kept as strings. It
 * adds model-sharing locations as a local DirectoryInfo and a server Uri. User properties are read
 * in typed batches into a ref Hashtable or one at a time into a ref value. They are written one at
 * a time through double, int and string overloads. There is no Insert or Delete, only Modify.
 */
using System;
using System.Collections;
using System.IO;

namespace QuavoRio.Api.Model;

/// <summary>
/// Wrapper over Tekla.Structures.Model.ProjectInfo
/// </summary>
public interface IProjectInfo : ITekla
{
    string Address { get; set; }

    string Builder { get; set; }

    string Description { get; set; }

    string Designer { get; set; }

    string EndDate { get; set; }

    string Info1 { get; set; }

    string Info2 { get; set; }

    DirectoryInfo ModelSharingLocalPath { get; set; }

    Uri ModelSharingServerPath { get; set; }

    string Name { get; set; }

    string Object { get; set; }

    string ProjectNumber { get; set; }

    string StartDate { get; set; }

    bool GetDoubleUserProperties(ref Hashtable Values);

    bool GetIntegerUserProperties(ref Hashtable Values);

    bool GetStringUserProperties(ref Hashtable Values);

    bool GetUserProperty(string Name, ref double Value);

    bool GetUserProperty(string Name, ref int Value);

    bool GetUserProperty(string Name, ref string Value);

    bool Modify();

    bool SetUserProperty(string Name, double Value);

    bool SetUserProperty(string Name, int Value);

    bool SetUserProperty(string Name, string Value);
}
