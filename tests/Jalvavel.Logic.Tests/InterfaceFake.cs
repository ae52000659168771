using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Jalvavel.Logic.Tests
{
    /// <summary>
    /// An object for a wide service interface (IBaseInfoService, IStockManagementService, ...) that answers the
    /// members a test names, by method name, and throws for any other.
    /// </summary>
    internal sealed class InterfaceFake<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> answers;

        private InterfaceFake(Dictionary<string, Func<object[], object>> answers) : base(typeof(T)) => this.answers = answers;

        public static T Create(Dictionary<string, Func<object[], object>> answers) => (T)new InterfaceFake<T>(answers).GetTransparentProxy();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (!answers.TryGetValue(call.MethodName, out var answer))
            {
                return new ReturnMessage(new NotSupportedException(typeof(T).Name + "." + call.MethodName), call);
            }
            return new ReturnMessage(answer(call.Args), null, 0, call.LogicalCallContext, call);
        }
    }
}
