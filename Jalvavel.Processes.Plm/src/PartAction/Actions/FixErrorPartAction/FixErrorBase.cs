/*
 * Provides the shared base for actions that fix one kind of part error. The constructor stores a
 * fix-type enum value and a display name. Subclasses supply the error type and the Fix logic.
 * OnInvokeMethod lets a subscriber to InvokeMethod decide how the work runs, and otherwise runs it
 * at once.
 */
using System;
using ValvoNia.Base.TradCombos;
using PartErrorTypeValue = ValvoNia.Cad.Cam3D.ProjectStructure.PartErrorTypeValue;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction
{
    public abstract class FixErrorBase<TEnum> : IFixErrorPartActionType where TEnum : struct, IConvertible
    {
        public abstract PartErrorTypeValue ErrorType { get; }
        public abstract bool Fix(Part_Row partRow);

        public event InvokeMethodEventHandler InvokeMethod;

        public TEnum FixType { get { return fixType; } }

        public int Id
        {
            get
            {
                // The loop returns on its first pass, so Id is the integer of the first value
                // Enum.GetValues yields rather than of FixType, and it is -1 when TEnum is not an
                // enum or has no values.
                Type enumType = typeof(TEnum);
                if (enumType.IsEnum)
                {
                    foreach (var value in Enum.GetValues(enumType))
                        return Convert.ToInt32(Enum.Parse(typeof(TEnum), value.ToString()) as Enum);
                }
                return -1;
            }
        }

        string name;
        public string Name { get { return name; } }

        TEnum fixType;
        public FixErrorBase(TEnum fixType, string name)
        {
            this.fixType = fixType;
            this.name = name;
        }

        protected void OnInvokeMethod(MethodInvoker methodInvoker)
        {
            // When a handler is attached, only the handler gets the invoker and must call it
            // itself; otherwise the work runs synchronously on the caller's thread.
            if (InvokeMethod != null)
                InvokeMethod(this, new InvokeMethodEventArgs(methodInvoker));
            else
            {
                methodInvoker.Invoke();
            }
        }

    }
}
