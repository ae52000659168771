// Stand-in for Owin.AppBuilderUseExtensions (Microsoft.Owin, not served).
namespace Owin
{
    public static class AppBuilderUseExtensions
    {
        public static IAppBuilder Use<T>(this IAppBuilder app, params object[] args)
        {
            return app.Use(typeof(T), args);
        }
    }
}
