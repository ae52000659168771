/*
 * Profile delete-by-id command; every member comes from the shared base record.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Profiles.Endpoints.Delete;

public sealed record DeleteProfileCommandDto : BaseIdDeleteCommandDto;
