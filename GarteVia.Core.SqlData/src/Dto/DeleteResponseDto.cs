using System.ComponentModel;

namespace GarteVia.Core.SqlData.Dto;

/// <summary>
/// Query response DTO for deleting items by ID
/// </summary>
/// <param name="Count">The count of objects removed</param>
public sealed record class DeleteResponseDto([property: Description("Deleted count")] int Count) { public DeleteResponseDto() : this(0) { } }
