/*
 * Pairs a diagnostic message with a status string, both settable, and the parameterless
 * constructor sets both to empty strings.
 */
using System;
using System.ComponentModel;

namespace GarteVia.Service.Environment.Dto;

public sealed record DiagnosticDto(string Message, string Status) : IEquatable<DiagnosticDto>
{
    [Description("Diagnostic message")]
    public string Message { get; set; } = Message;
    [Description("Diagnostic status")]
    public string Status { get; set; } = Status;

    public DiagnosticDto() : this(string.Empty, string.Empty) { }
}
