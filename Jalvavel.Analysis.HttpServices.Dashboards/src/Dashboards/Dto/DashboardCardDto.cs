/*
 * Describes one dashboard card: the element it stands for, its type, sub type and status, an
 * optional date range, and the projects, drawings, phases and jobs linked to it. The positional
 * values are fixed at construction, while the two tree ids are ordinary settable properties that
 * can be assigned later to link cards as parent and child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Dto;

public record DashboardCardDto(
    [Description("Id of the element represented by this card")]
    int Id,
    
    [Description("Label of the element represented by this card")]
    string Label,

    [Description("Type of the card")]
    DashboardCardTypeDto Type,

    [Description("Sub type of the card")]
    DashboardCardSubTypeDto SubType,

    [Description("Status of the card")]
    DashboardCardSubStatusDto Status,

    [Description("Additional data of the card")]
    string AdditionalData,
    
    [Description("Start date of the card")]
    DateTime? StartDate,

    [Description("End date of the card")]
    DateTime? EndDate,
    
    [Description("List of projects linked with the card")]
    List<EntityDto> Projects,
    
    [Description("List of drawings linked with the card")]
    List<ProjectEntityDto> Drawings,
    
    [Description("List of phases linked with the card")]
    List<ProjectEntityDto> Phases,
    
    [Description("List of jobs linked with the card")]
    List<ProjectEntityDto> Jobs
)
{
    /// <summary>
    /// Kept out of the positional parameters, so it can be set after the card is built.
    /// </summary>
    [Description("Generated Id of the element used to build the tree")]
    public int GeneratedId { get; set; }

    /// <summary>
    /// Nullable, so a card can exist without any parent id.
    /// </summary>
    [Description("Parent Generated Id of the element used to build the tree")]
    public int? ParentGeneratedId { get; set; }

    /// <summary>
    /// Builds a card with id zero, empty strings, Project type and sub type, Unknown status and no
    /// dates; each of the four lists is a new empty list rather than null.
    /// </summary>
    public DashboardCardDto()
        : this(0, string.Empty, DashboardCardTypeDto.Project, DashboardCardSubTypeDto.Project, DashboardCardSubStatusDto.Unknown, string.Empty,
            null, null,
            [], [], [], []
        )
    {
    }
}
