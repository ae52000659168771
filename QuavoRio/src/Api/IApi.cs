/*
 * Top-level entry to the host application: it reports version and connection state, opens the
 * current model and catalog handler, creates instances by type or from another object, casts
 * objects, and handles app-domain assembly resolution and unhandled exceptions.
 */
using System;
using System.Reflection;

namespace QuavoRio.Api
{
    public partial interface IApi
    {
        TeklaVersion Version { get; }
        bool Connected { get; }
        Model.IModel CurrentModel { get; }
        Catalogs.ICatalogHandler CatalogHandler { get; }
        void Dispose();
        void ConnectToCurrentModel();
        void ConnectToCatalogHandler();
        object CreateNewInstance(Type type, params object[] args);
        object CreateInstanceFrom(object objectFrom);
        object Cast(object objectFrom);
        void TestCode();
        Assembly DomainAssemblyResolve(object sender, ResolveEventArgs args);
        void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e);
    }
}
