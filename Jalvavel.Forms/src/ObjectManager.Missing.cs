// Members of ObjectManager that its callers use and no part holds (written from them: ~10 managers override OnLoaded
// or call SetTradControlException / SetTradControlRecursifException).
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms
{
    public abstract partial class ObjectManager<T>
    {
        /// <summary>
        /// Runs once Load has finished (the object is translated and its events bound); raises Loaded.
        /// Managers override it for the work that needs a loaded object, calling the base first.
        /// </summary>
        protected virtual void OnLoaded()
        {
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Controls whose own text the translation leaves as it is (values shown at run time).
        /// </summary>
        protected void SetTradControlException(params object[] controls)
        {
            if (controlExceptionList == null)
            {
                controlExceptionList = new List<object>();
            }
            controlExceptionList.AddRange(controls);
        }

        /// <summary>
        /// Controls that the translation leaves as they are, with all their child controls.
        /// </summary>
        protected void SetTradControlRecursifException(params object[] controls)
        {
            if (controlRecursifExceptionList == null)
            {
                controlRecursifExceptionList = new List<object>();
            }
            controlRecursifExceptionList.AddRange(controls);
        }
    }
}
