/*
 * Defines a link object for a web API. It gives its controller type and link row, maps routes and
 * configures a host through untyped objects, and may return a documentation stream.
 */
using NormeLin.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.IO;

namespace Jalvavel.Processes.Base.Link;

public interface ILinkWebApi : ILinkObject
{
    Type ControlerType { get; }

    Link_Row? LinkRow { get; set; }

    void MapRoutes(object routeCollection);

    void Configure(object httpSelfHostConfiguration);

    Stream? GetDocStream();
}
