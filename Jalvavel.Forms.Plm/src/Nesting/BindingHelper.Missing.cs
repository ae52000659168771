// BindingHelper (in no part): the text of a job's check error looked up in its error dictionary, which the bar nesting manager's
// group-check handler (FormImbricationManager.RunMefUpdate) shows. Written from that caller; the argument types are chosen (object: the event
// args' members it takes are of another version). No piece shows the lookup, so it throws.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class BindingHelper
    {
        public static string GetTraduction(object erreur, object erreurDico)
        {
            throw new System.NotImplementedException("BindingHelper.GetTraduction: its body is in no part");
        }
    }
}
