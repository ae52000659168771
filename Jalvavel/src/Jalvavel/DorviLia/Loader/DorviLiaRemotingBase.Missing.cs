namespace Jalvavel.DorviLia.Loader
{
    // The SolrozoCam loaders (Jalvavel.SolrozoCam.Loader) read the same remoting item and remote item under
    // the product's former name: these are those names for the members above.
    public partial class DorviLiaRemotingBase
    {
        /// <summary>
        ///   Register the start and stop callbacks of a remote application on its item's events of those delegate
        ///   types (DorviLiaRemotingUI, around login, editor and drafter calls).
        /// </summary>
        protected void RegisterEvent(string assemblyName, Jalvavel.Solrozo.Base.Interfaces.Started started, Jalvavel.Solrozo.Base.Interfaces.StopRemote stopRemote)
        {
            var item = Find(assemblyName);
            foreach (var ei in item.DorviLiaType.GetEvents())
            {
                if (ei.EventHandlerType == typeof(Jalvavel.Solrozo.Base.Interfaces.Started))
                {
                    ei.GetAddMethod().Invoke(item.DorviLiaItem, new object[] { started });
                }
                else if (ei.EventHandlerType == typeof(Jalvavel.Solrozo.Base.Interfaces.StopRemote))
                {
                    ei.GetAddMethod().Invoke(item.DorviLiaItem, new object[] { stopRemote });
                }
            }
        }

        /// <summary>
        ///   Unregister the callbacks that RegisterEvent(assemblyName, started, stopRemote) added.
        /// </summary>
        protected void UnregisterEvent(string assemblyName, Jalvavel.Solrozo.Base.Interfaces.Started started, Jalvavel.Solrozo.Base.Interfaces.StopRemote stopRemote)
        {
            var item = Find(assemblyName);
            foreach (var ei in item.DorviLiaType.GetEvents())
            {
                if (ei.EventHandlerType == typeof(Jalvavel.Solrozo.Base.Interfaces.Started))
                {
                    ei.GetRemoveMethod().Invoke(item.DorviLiaItem, new object[] { started });
                }
                else if (ei.EventHandlerType == typeof(Jalvavel.Solrozo.Base.Interfaces.StopRemote))
                {
                    ei.GetRemoveMethod().Invoke(item.DorviLiaItem, new object[] { stopRemote });
                }
            }
        }

        internal protected partial class DorviLiaRemotingItem
        {
            public System.Type SolrozoCamType => DorviLiaType;

            public object SolrozoCamItem => DorviLiaItem;
        }

        public partial class RemoteItem
        {
            public object SolrozoCamItem => DorviLiaItem;
        }
    }
}
