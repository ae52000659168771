/*
 * Declares an empty public class with no fields, properties or methods in the
 * Jalvavel.DbUtils.HttpServices namespace.
 */
using AutoMapper;

using FluentValidation;

using MediatR;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;


namespace Jalvavel.DbUtils.HttpServices;

public class AssemblyRef
{
}
