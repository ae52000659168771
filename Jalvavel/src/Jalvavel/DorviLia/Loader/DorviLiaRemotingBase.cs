/*
 * Loads an assembly from a file path on first use and drives types inside it only through
 * reflection. Callers pass a short type name, and Find returns a cached DorviLiaRemotingItem keyed
 * by the full type name, creating one on first request. The property, method and event helpers
 * then work on that item's instance, which is built on first access. For that reason
 * SetDorviLiaConstructor must run before any other helper touches the instance.
 * ConvertRemoteItemList and ConvertRemoteItem turn returned objects into RemoteItem records by
 * reading id, name and optional foreign-key properties by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Jalvavel.DorviLia.Loader
{
    public partial class DorviLiaRemotingBase
    {
        /// <summary>
        /// Prefix joined to every name given to Find and RemoveItem to form the full type name
        /// looked up in the assembly, so "Foo" becomes
        /// "Jalvavel.DorviLia.Wrapper.Implementation.Foo".
        /// </summary>
        private const string cDorviLiaProxyModelType = "Jalvavel.DorviLia.Wrapper.Implementation.";

        /// <summary>
        /// Stays null until DorviLiaWrapperAssembly is first read.
        /// </summary>
        private Assembly m_DorviLiaWrapperAssembly;

        /// <summary>
        /// One item per full type name, so each type gets a single shared instance for the lifetime
        /// of this object unless RemoveItem drops it.
        /// </summary>
        private readonly Dictionary<string, DorviLiaRemotingItem> m_Dictionary;

        /// <summary>
        /// Holds an empty string when the file did not exist at construction, so the deferred load
        /// receives an empty path rather than the missing one.
        /// </summary>
        private readonly string m_DorviLiaWrapperPath = string.Empty;

        private readonly string m_ModelName;

        protected Assembly DorviLiaWrapperAssembly
        {
            get
            {
                // Loading is deferred, so a bad path is reported by the first Find that creates an
                // item, not by the constructor.
                if (m_DorviLiaWrapperAssembly == null)
                {
                    m_DorviLiaWrapperAssembly = Assembly.LoadFile(m_DorviLiaWrapperPath);
                }

                return m_DorviLiaWrapperAssembly;
            }
        }

        protected string ModelName
        {
            get
            {
                return m_ModelName;
            }
        }

        /// <summary>
        ///   Constructor
        /// </summary>
        protected DorviLiaRemotingBase(string dorviLiaWrapperPath, string modelName)
        {
            m_DorviLiaWrapperPath = dorviLiaWrapperPath;
            if (!File.Exists(m_DorviLiaWrapperPath))
            {
                m_DorviLiaWrapperPath = string.Empty;
            }

            m_ModelName = modelName;
            m_Dictionary = new Dictionary<string, DorviLiaRemotingItem>();
        }

        /// <summary>
        ///   Get DorviLia Property
        /// </summary>
        protected object DorviLiaProperty(string assemblyName, string propertyName)
        {
            var item = Find(assemblyName);
            // GetProperty returns null when no public property has this name, which surfaces here
            // as a NullReferenceException; reading DorviLiaItem creates the instance if it does
            // not exist yet.
            return item.DorviLiaType.GetProperty(propertyName).GetValue(item.DorviLiaItem);
        }

        /// <summary>
        ///   Set DorviLia Property
        /// </summary>
        protected void DorviLiaProperty(string assemblyName, string propertyName, object propertyValue)
        {
            var item = Find(assemblyName);
            item.DorviLiaType.GetProperty(propertyName).SetValue(item.DorviLiaItem, propertyValue);
        }

        /// <summary>
        ///   Set DorviLia Constructor
        /// </summary>
        protected void SetDorviLiaConstructor(string assemblyName, Type[] types = null, params object[] parameters)
        {
            var item = Find(assemblyName);
            // A null types array selects the parameterless constructor, while {typeof(string)}
            // selects one taking a single string. If nothing matches, GetConstructor returns null
            // and the item falls back to Activator with the given parameters.
            var constructor = item.DorviLiaType.GetConstructor(types ?? Type.EmptyTypes);
            // This only takes effect if the proxy has not been created yet, because DorviLiaItem
            // keeps the first instance it builds.
            item.SetConstructor(constructor, parameters);
        }

        /// <summary>
        ///   Invoke DorviLia Method
        /// </summary>
        protected object DorviLiaMethod(string assemblyName, string methodName, params object[] parameters)
        {
            var item = Find(assemblyName);
            // GetMethod by name alone sees only public methods and throws AmbiguousMatchException
            // when the name is overloaded.
            return item.DorviLiaType.GetMethod(methodName).Invoke(item.DorviLiaItem, parameters);
        }

        /// <summary>
        ///   Register event
        /// </summary>
        protected void RegisterEvent(string assemblyName, string eventName, string methodName)
        {
            var item = Find(assemblyName);
            var ei = item.DorviLiaType.GetEvent(eventName);
            var eventType = ei.EventHandlerType;

            // The handler is looked up on the runtime type, so it may be declared in a derived
            // class. It must be a non-public instance method whose signature fits the event's
            // delegate type, or CreateDelegate throws.
            var eventMethodInfo = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
            var eventDelegate = Delegate.CreateDelegate(eventType, this, eventMethodInfo);
            var addMethod = ei.GetAddMethod();
            var argAdd = new object[] { eventDelegate };
            addMethod.Invoke(item.DorviLiaItem, argAdd);
        }

        /// <summary>
        ///   Unregister event
        /// </summary>
        protected void UnregisterEvent(string assemblyName, string eventName, string methodName)
        {
            var item = Find(assemblyName);
            var ei = item.DorviLiaType.GetEvent(eventName);
            var eventType = ei.EventHandlerType;

            var eventMethodInfo = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
            // A freshly built delegate with the same target and method compares equal to the one
            // added in RegisterEvent, which lets the remove accessor find and detach it.
            var eventDelegate = Delegate.CreateDelegate(eventType, this, eventMethodInfo);
            var removeMethod = ei.GetRemoveMethod();
            var argAdd = new object[] { eventDelegate };
            removeMethod.Invoke(item.DorviLiaItem, argAdd);
        }

        /// <summary>
        ///   Find item
        /// </summary>
        protected DorviLiaRemotingItem Find(string name)
        {
            // Names are always prefixed before lookup, so callers never pass the namespace
            // themselves.
            if (!m_Dictionary.TryGetValue(cDorviLiaProxyModelType + name, out var item))
            {
                // The model name passed to the constructor is the default argument for every
                // proxy, used unless SetDorviLiaConstructor replaces it first.
                item = new DorviLiaRemotingItem(DorviLiaWrapperAssembly, cDorviLiaProxyModelType + name, new object[] { ModelName });
                m_Dictionary.Add(cDorviLiaProxyModelType + name, item);
            }

            return item;
        }

        /// <summary>
        ///   Remove item by name
        /// </summary>
        protected void RemoveItem(string name)
        {
            // Dropping the entry discards the cached instance, so the next Find builds a new item
            // with the default model-name argument. Handlers registered on the old instance stay
            // attached to it.
            if (m_Dictionary.ContainsKey(cDorviLiaProxyModelType + name))
            {
                m_Dictionary.Remove(cDorviLiaProxyModelType + name);
            }
        }

        /// <summary>
        ///   Convert remote item list
        /// </summary>
        protected void ConvertRemoteItemList(List<RemoteItem> list, object result, string propertyId = "Id", string propertyName = "DefaultValue", string propertyFK = null)
        {
            if (result != null)
            {
                // Through covariance only sequences of reference types match, so a List<string> is
                // converted, while a List<int> or any non-generic collection is silently skipped.
                if (result is IEnumerable<object>)
                {
                    using (IEnumerator<object> enumerator = (result as IEnumerable<object>).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            object item = enumerator.Current;
                            RemoteItem remoteItem = ConvertRemoteItem(item, propertyId, propertyName, propertyFK);
                            // Null elements give a null RemoteItem and are left out of the list.
                            if (remoteItem != null)
                            {
                                list.Add(remoteItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///   Convert remote item
        /// </summary>
        protected RemoteItem ConvertRemoteItem(object item, string propertyId = "Id", string propertyName = "DefaultValue", string propertyFK = null)
        {
            RemoteItem remoteItem = null;

            if (item != null)
            {
                // When the object exposes a RemoteItem property, the id and name are read from
                // that inner value; the outer object is still the one stored in the result.
                object remoteObject = item.GetType().GetProperty("RemoteItem") != null ? item.GetType().GetProperty("RemoteItem").GetValue(item) : item;
                if (remoteObject != null)
                {
                    // Properties declared on the runtime type itself, including non-public ones,
                    // are tried first. Only if none matches does the lookup fall back to public
                    // properties anywhere in the hierarchy.
                    PropertyInfo idProperty = remoteObject.GetType().GetProperty(propertyId, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    if (idProperty == null)
                    {
                        idProperty = remoteObject.GetType().GetProperty(propertyId);
                    }

                    if (idProperty == null)
                    {
                        throw new MissingMemberException(remoteObject.GetType().FullName, propertyId);
                    }

                    var idValue = idProperty.GetValue(remoteObject);
                    // A value that does not parse as an int, or a null value, leaves id at 0, so
                    // "42" gives 42 while "abc" or a Guid gives 0.
                    int.TryParse(idValue == null ? null : idValue.ToString(), out var id);
                    // The name property must exist and hold a non-null value, otherwise this
                    // throws a NullReferenceException.
                    var name = (remoteObject.GetType().GetProperty(propertyName).GetValue(remoteObject)).ToString();
                    remoteItem = new RemoteItem(id, name, item);
                    if (propertyFK != null)
                    {
                        // An unparsable or non-integer foreign key is stored as 0, not null, and a
                        // null value throws; FkId stays null only when no foreign-key property is
                        // requested.
                        int.TryParse((remoteObject.GetType().GetProperty(propertyFK).GetValue(remoteObject)).ToString(), out var fkId);
                        remoteItem.FkId = fkId;
                    }
                }
            }

            return remoteItem;
        }

        /// <summary>
        ///   DorviLiaRemotingItem internal class
        /// </summary>
        internal protected partial class DorviLiaRemotingItem
        {
            private readonly Assembly m_Assembly;

            private readonly string m_AssemblyItemName;

            /// <summary>
            /// Cached instance, created once on first read of DorviLiaItem and reused afterwards.
            /// </summary>
            private object m_DorviLiaItem;

            private Type m_DorviLiaType;

            private ConstructorInfo m_DorviLiaConstructor;

            /// <summary>
            /// Used by whichever creation path runs, so SetConstructor's parameters replace the
            /// default model-name argument entirely.
            /// </summary>
            private object[] m_DorviLiaArguments;

            /// <summary>
            ///   Constructor
            /// </summary>
            public DorviLiaRemotingItem(Assembly dorviLiaWrapperAssembly, string name, object[] args)
            {
                m_Assembly = dorviLiaWrapperAssembly;
                m_DorviLiaArguments = args;
                m_AssemblyItemName = name;
            }

            public void SetConstructor(ConstructorInfo constructor, object[] parameters = null)
            {
                m_DorviLiaConstructor = constructor;
                m_DorviLiaArguments = parameters;
            }

            public object DorviLiaItem
            {
                get
                {
                    if (m_DorviLiaItem == null)
                    {
                        if (m_DorviLiaConstructor == null)
                        {
                            // Activator picks the constructor matching the arguments' runtime
                            // types, so the default {ModelName} selects a constructor taking one
                            // string.
                            m_DorviLiaItem = Activator.CreateInstance(DorviLiaType, m_DorviLiaArguments);
                        }
                        else
                        {
                            m_DorviLiaItem = m_DorviLiaConstructor.Invoke(m_DorviLiaArguments);
                        }
                    }

                    return m_DorviLiaItem;
                }
            }

            public Type DorviLiaType
            {
                get
                {
                    if (m_DorviLiaType == null)
                    {
                        // Assembly.GetType returns null for an unknown name. The null is not
                        // cached, so each access retries the lookup, and callers then fail with a
                        // NullReferenceException.
                        m_DorviLiaType = m_Assembly.GetType(m_AssemblyItemName);
                    }

                    return m_DorviLiaType;
                }
            }
        }

        /// <summary>
        ///   RemoteItem nested class
        /// </summary>
        public partial class RemoteItem
        {
            /// <summary>
            /// Set only by ConvertRemoteItem when a foreign-key property name is supplied.
            /// </summary>
            public long? FkId { get; set; }

            public long Id { get; }

            public string Name { get; }

            /// <summary>
            /// The object originally passed to ConvertRemoteItem, not the unwrapped RemoteItem
            /// property value.
            /// </summary>
            public object DorviLiaItem { get; }

            public RemoteItem(long Id, string Name, object DorviLiaItem)
            {
                this.Id = Id;
                this.FkId = null;
                this.DorviLiaItem = DorviLiaItem;
                this.Name = Name;
            }
        }
    }
}
