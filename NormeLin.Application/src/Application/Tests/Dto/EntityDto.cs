/*
 * Entity result record: ID, name and nullable description, each carrying a Description.
 */
using System.ComponentModel;

namespace NormeLin.Application.Tests.Dto;

public record EntityDto(
  [property: Description("ID")] int Id,
  [property: Description("Name")] string Name,
  [property: Description("Description")] string? Description)
  ;
