/*
 * Carries the backend application to start as a query typed to StartApplicationActionResponseDto;
 * the primary-constructor value seeds a settable, required property.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
// ReSharper disable once CheckNamespace
namespace GarteVia.Service.Actions.Endpoints.StartApplication;

public sealed record StartApplicationActionQueryDto(BackendApplication Application)
	: IQuery<StartApplicationActionResponseDto>
{
	[Description("Backend application to start")]
	
	[Required]
	public BackendApplication Application { get; set; } = Application;
}
