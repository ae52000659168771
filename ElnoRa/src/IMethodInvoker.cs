/*
 * A single method that receives a parameterless WinForms MethodInvoker delegate;
 * IBackGroundWorkerForm extends this contract.
 */
using System.Windows.Forms;

namespace ElnoRa {
    public interface IMethodInvoker {

        void InvokMethod(MethodInvoker methodInvoker);
    }
}
