/*
 * Holds one shared remoting client in static state and exposes the remote interfaces it serves,
 * each fetched from the client by the same name that GetRemotingObjectList gives it. A Load
 * overload must run before any accessor, because the accessors dereference the client field
 * directly and fail while it is null. UnLoad clears the client so that a later Load can start a
 * new one. Subscribers to AddingRemotingDescription can append their own descriptions before the
 * list is returned.
 */
using static ValvoNia.Base.DllImport.Dessin;
using static ValvoNia.Base.DllImport.Gstozza;
using static ValvoNia.Base.DllImport.VGraphic;
using static ValvoNia.Base.DllImport.VMacro;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Base.Remoting
{
    public static class RemotingManager
    {
        /// <summary>
        /// Null means unloaded, and IsLoaded, Load and UnLoad all test this one field.
        /// </summary>
        private static RemotingClient client;
        /// <summary>
        /// Backing delegate for the custom event accessors; it is null until a handler is added.
        /// </summary>
        private static RemotingDescriptionEventHandler eventHandler;

        public static bool IsLoaded => client != null;

        public static Process RemotingProcess => client.RemotingProcess;
        /// <summary>
        /// The indexer key comes from nameof, so renaming this property changes the key, which must
        /// still match the name used in GetRemotingObjectList.
        /// </summary>
        public static ValvoNia.Base.DllImport.VGraphic.IRemote VGraphic => (ValvoNia.Base.DllImport.VGraphic.IRemote)client[nameof(VGraphic)];
        public static ValvoNia.Base.DllImport.Dessin.IRemote Dessin => (ValvoNia.Base.DllImport.Dessin.IRemote)client[nameof(Dessin)];
        public static ValvoNia.Base.DllImport.Gstozza.IRemote Gstozza => (ValvoNia.Base.DllImport.Gstozza.IRemote)client[nameof(Gstozza)];
        public static ValvoNia.Base.DllImport.VMacro.IRemote VMacro => (ValvoNia.Base.DllImport.VMacro.IRemote)client[nameof(VMacro)];
        public static ValvoNia.Base.DllImport.ExpTelsazo.IRemote ExpTelsazo => (ValvoNia.Base.DllImport.ExpTelsazo.IRemote)client[nameof(ExpTelsazo)];
        public static IRemotingControl RemotingControl => client.Control;

        internal static object GetByName(string name)
        {
            return client[name];
        }

        /// <summary>
        /// Starts the remoting helper once. With throwException false (another version's parameter, which
        /// ElnoRa.Data's AnalysisParamsOptions passes), a failed start leaves the manager unloaded instead of throwing.
        /// </summary>
        public static void Load(bool serviceMode = false, bool throwException = true)
        {
            // A second call while loaded does nothing, even with a different serviceMode.
            if (!IsLoaded)
            {
                client = new RemotingClient(serviceMode);
                try
                {
                    client.Load();
                }
                catch when (!throwException)
                {
                    client = null;
                }
            }
        }

        public static event RemotingDescriptionEventHandler AddingRemotingDescription
        {
            // Delegate.Combine returns value when the field is null, so the first subscriber is
            // stored as is.
            add => eventHandler = Delegate.Combine(eventHandler, value) as RemotingDescriptionEventHandler;
            remove => eventHandler = Delegate.Remove(eventHandler, value) as RemotingDescriptionEventHandler;
        }

        public static void Load(Win32ApplicationContextMode contextMode)
        {
            if (!IsLoaded)
            {
                client = new RemotingClient(contextMode);
                client.Load();
            }
        }

        public static void UnLoad()
        {
            if (IsLoaded)
            {
                // Clearing the field after Unload lets a later Load create a fresh client.
                client.Unload(true);
                client = null;
            }
        }

        public static void SetRemoteMainFormVisible(bool visible)
        {
            client.SetRemoteMainFormVisible(visible);
        }

        public static RemotingDescriptionList GetRemotingObjectList(bool withRemotingControl = true)
        {
            var descriptionList = new RemotingDescriptionList();
            if (withRemotingControl)
            {
                // RemotingControl comes first when requested, and with withRemotingControl false
                // only the five library entries remain.
                descriptionList.Add(new RemotingDescription(nameof(RemotingControl), typeof(IRemotingControl), typeof(RemotingControl)));
            }
            descriptionList.Add(new RemotingDescription(nameof(VGraphic), typeof(ValvoNia.Base.DllImport.VGraphic.IRemote), typeof(ValvoNia.Base.DllImport.VGraphic.Remote)));
            descriptionList.Add(new RemotingDescription(nameof(Dessin), typeof(ValvoNia.Base.DllImport.Dessin.IRemote), typeof(ValvoNia.Base.DllImport.Dessin.Remote)));
            descriptionList.Add(new RemotingDescription(nameof(Gstozza), typeof(ValvoNia.Base.DllImport.Gstozza.IRemote), typeof(ValvoNia.Base.DllImport.Gstozza.Remote)));
            descriptionList.Add(new RemotingDescription(nameof(VMacro), typeof(ValvoNia.Base.DllImport.VMacro.IRemote), typeof(ValvoNia.Base.DllImport.VMacro.Remote)));
            descriptionList.Add(new RemotingDescription(nameof(ExpTelsazo), typeof(ValvoNia.Base.DllImport.ExpTelsazo.IRemote), typeof(ValvoNia.Base.DllImport.ExpTelsazo.Remote)));
            // Handlers run after the built-in entries and receive this same list, so anything they
            // add is in the returned result.
            onAddingRemotingDescription(new RemotingDescriptionEventArgs(descriptionList));
            return descriptionList;
        }

        private static void onAddingRemotingDescription(RemotingDescriptionEventArgs e)
        {
            // With no subscribers, the list holds only the built-in entries.
            if (eventHandler != null)
            {
                eventHandler(e);
            }
        }
    }
}
