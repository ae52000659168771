/*
 * Wraps a remotely loaded application object, addressed by the item name "DorviLia", to expose
 * user data and a user lookup. The getters read values through the base class's DorviLiaProperty.
 * FindUser sets the object's constructor to take the model name, then calls its FindUser method
 * with the context's item and a user name. During that call, application errors reach
 * DorviLiaError subscribers through RaiseDorviLiaError.
 */
using System;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.DorviLia.Loader;
using Jalvavel.SolrozoCam.Loader;

namespace Sp.DorviLia.Loader
{
    public class DorviLiaRemotingUser : DorviLiaRemotingBase
    {
        public event Error DorviLiaError;

        public DorviLiaRemotingUser(string dllPath, string modelName = "")
            : base(dllPath, modelName)
        {
        }

        public int UserId
        {
            get
            {
                // TryParse leaves value at 0 when the property is null or not an integer, so 0 is
                // returned in those cases.
                int.TryParse(DorviLiaProperty("User", "UserId")?.ToString(), out var value);
                return value;
            }
        }

        public string UserName
        {
            get
            {
                return DorviLiaProperty("User", "UserID")?.ToString();
            }
        }

        protected internal DorviLiaRemotingItem RemotingUser
        {
            get
            {
                return Find("DorviLia");
            }
        }

        protected internal bool FindUser(SolrozoCamRemotingContext context, string userName, bool forceLogin)
        {
            var remotingContext = context.RemotingContext;

            Type[] constructorTypes = new Type[1];
            constructorTypes[0] = typeof(string);
            // The single string argument, the model name, matches the one-element type array.
            SetDorviLiaConstructor("DorviLia", constructorTypes, new object[] { ModelName });

            // Errors raised by the application reach DorviLiaError subscribers only while this
            // handler is registered, so it is attached just before the lookup and detached right
            // after.
            RegisterEvent("DorviLia", "DorviLiaError", "RaiseDorviLiaError");
            try
            {
                object obj2 = DorviLiaMethod("DorviLia", "FindUser", new object[] { remotingContext.DorviLiaItem, userName });
                // A null reply counts as not found, giving false instead of failing the unboxing
                // cast.
                if (obj2 == null)
                {
                    obj2 = false;
                }
                return (bool)obj2;
            }
            finally
            {
                UnregisterEvent("DorviLia", "DorviLiaError", "RaiseDorviLiaError");
            }
        }

        protected void RaiseDorviLiaError(string message)
        {
            // With no subscribers the message is dropped.
            this.DorviLiaError?.Invoke(message);
        }
    }
}
