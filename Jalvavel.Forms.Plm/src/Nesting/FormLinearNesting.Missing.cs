// FormLinearNesting: a member of the linear nesting form that its manager (FormLinearNestingManager.ErrorSynthese, the T-from-I worker)
// sets and no piece declares. Written from its caller; type chosen (the worker's sender object is stored in it).
namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNesting
    {
        internal object sendingObject;
    }
}
