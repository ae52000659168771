/*
 * SolrozoCamBase forwards UnitConverter, Encoder and CreateCustomFields to a shared
 * ISolrozoCamBase instance taken from SolrozoCamManager. Its constructor hooks
 * AppDomain.AssemblyResolve, so assemblies the runtime cannot find are loaded either from embedded
 * resources, for names starting with "Interop", or from the CAM bin folder with the application
 * base directory as fallback. Dispose removes that hook. Two events with lock-free add and remove
 * accessors, plus protected raise methods, let derived wrappers pass messages and errors on to
 * subscribers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    /// <inheritdoc />
    public class SolrozoCamBase : ISolrozoCamBase
    {
        /// <summary>
        /// Set in the constructor and kept so Dispose detaches the handler from the same domain it
        /// was attached to.
        /// </summary>
        private readonly AppDomain _currentDomain;
        /// <summary>
        /// Static, so each new SolrozoCamBase or derived object replaces the shared instance that
        /// UnitConverter, Encoder and CreateCustomFields forward to.
        /// </summary>
        private static ISolrozoCamBase _solrozoCamBase;
        /// <summary>
        /// Empty means not yet resolved; the getter retries the lookup on every read while it stays
        /// null or empty.
        /// </summary>
        private string _solrozoCamBinPath = "";

        /// <inheritdoc />
        public virtual string Name => nameof(SolrozoCamBase);

        private Error _solrozoCamError;
        public event Error SolrozoCamError
        {
            add
            {
                // Compare-and-swap loop: the handler is combined with a snapshot and the loop
                // retries if another thread changed the field meanwhile, so concurrent
                // subscriptions are not lost.
                Error snapshot, comparand;
                snapshot = _solrozoCamError;
                do
                {
                    comparand = snapshot;
                    Error value2 = snapshot + value;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref _solrozoCamError, value2, comparand);
                }
                while (snapshot != comparand);
            }
            remove
            {
                // Same retry loop as add, removing the handler instead of combining it.
                Error snapshot, comparand;
                snapshot = _solrozoCamError;
                do
                {
                    comparand = snapshot;
                    Error value2 = snapshot - value;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref _solrozoCamError, value2, comparand);
                }
                while (snapshot != comparand);
            }
        }

        private SolrozoMessageEventHandler _almacammessage;
        public event SolrozoMessageEventHandler SolrozoCamMessage
        {
            add
            {
                // Same compare-and-swap subscription pattern as the error event.
                SolrozoMessageEventHandler snapshot, comparand;
                snapshot = _almacammessage;
                do
                {
                    comparand = snapshot;
                    SolrozoMessageEventHandler value2 = snapshot + value;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref _almacammessage, value2, comparand);
                }
                while (snapshot != comparand);
            }
            remove
            {
                SolrozoMessageEventHandler snapshot, comparand;
                snapshot = _almacammessage;
                do
                {
                    comparand = snapshot;
                    SolrozoMessageEventHandler value2 = snapshot - value;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref _almacammessage, value2, comparand);
                }
                while (snapshot != comparand);
            }
        }

        public SolrozoCamBase()
        {
            if (_currentDomain == null)
            {
                _currentDomain = AppDomain.CurrentDomain;
                // Each instance attaches its own handler, so the domain keeps referencing the
                // object until Dispose removes it.
                _currentDomain.AssemblyResolve += LoadFromCurrentFolder;
            }
            // Overwrites the static field, which also changes what every earlier instance forwards
            // to.
            _solrozoCamBase = SolrozoCamManager.GetSolrozoCamBaseInstance();
        }

        /// <inheritdoc />
        public UnitConverter UnitConverter => _solrozoCamBase.UnitConverter;

        /// <inheritdoc />
        public Encoder Encoder => _solrozoCamBase.Encoder;

        /// <inheritdoc />
        public string SolrozoCamBinPath
        {
            get
            {
                if (string.IsNullOrEmpty(_solrozoCamBinPath))
                    _solrozoCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.Gen4, true);
                return _solrozoCamBinPath;
            }
        }

        /// <inheritdoc />
        public virtual void Dispose()
        {
            // Removing a delegate that is not attached leaves the list unchanged, so a second
            // Dispose call has no effect.
            _currentDomain.AssemblyResolve -= LoadFromCurrentFolder;
        }

        /// <inheritdoc />
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
        {
            return _solrozoCamBase.CreateCustomFields(context, entityTableName, customFields, fixError);
        }

        /// <summary>
        /// A null return tells the runtime this handler could not supply the assembly.
        /// </summary>
        private Assembly LoadFromCurrentFolder(object sender, ResolveEventArgs args)
        {
            AssemblyName assemblyName = new AssemblyName(args.Name);

            // Interop-prefixed names are looked up only among embedded resources and never on
            // disk.
            if (assemblyName.Name.StartsWith("Interop"))
                return LoadResourceAssembly(assemblyName.Name);

            // Reads SolrozoCamBinPath, so the CAM bin folder is resolved even if it was never read
            // before; without an install the path is the file name alone.
            string assemblyPath = GetAssemblyPathCmd(Path.Combine(SolrozoCamBinPath ?? "", assemblyName.Name));
            // An empty result means nothing matched in the bin folder, so the application base
            // directory is tried next.
            if (string.IsNullOrEmpty(assemblyPath))
            {
                assemblyPath = AppDomain.CurrentDomain.BaseDirectory;
                assemblyPath = GetAssemblyPathCmd(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name));
            }

            if (!string.IsNullOrEmpty(assemblyPath))
                return Assembly.LoadFrom(assemblyPath);
            return null;
        }

        /// <summary>
        /// Probes name.dll, then name.exe, then the exact name, and returns an empty string if none
        /// exists. For example, "C:\bin\Foo" yields "C:\bin\Foo.dll" when that file exists, even if
        /// "C:\bin\Foo.exe" also exists.
        /// </summary>
        private string GetAssemblyPathCmd(string assemblyPath)
        {
            string name = assemblyPath;
            if (File.Exists(name + ".dll"))
            {
                name += ".dll";
            }
            else
            {
                if (File.Exists(name + ".exe"))
                {
                    name += ".exe";
                }
                else if (!File.Exists(name))
                {
                    name = "";
                }
            }

            return name;
        }

        private Assembly LoadResourceAssembly(string assemblyName)
        {
            Assembly resultAssembly = null;
            // For an executing assembly named X and a requested name Interop.Y, the resource
            // looked up is "X.Assemblies.Interop.Y.dll".
            string resourcePath = $"{Assembly.GetExecutingAssembly().GetName().Name}.Assemblies.{assemblyName}.dll";
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath))
            {
                // A missing resource gives a null stream, and the method then returns null.
                if (stream != null)
                {
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                    resultAssembly = Assembly.Load(buffer);
                }
            }
            return resultAssembly;
        }

        protected void RaiseSolrozoMessageEvent(string message)
        {
            // The delegate is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave a null handler to invoke.
            SolrozoMessageEventHandler handler = _almacammessage;
            if (handler == null) return;
            handler(message);
        }
        protected void RaiseSolrozoCAMError(string errorMesssage)
        {
            Error handler = _solrozoCamError;
            if (handler == null) return;
            handler(errorMesssage);
        }
    }
}
