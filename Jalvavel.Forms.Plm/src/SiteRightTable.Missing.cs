// The site-right table of another version (in no part): written from the workflow base manager, which reads a
// department's planning visibility from the user's site rights by the name of the VisibleEnum member (its column, chosen).
namespace Jalvavel.Forms.Plm
{
    public static class SiteRightTable
    {
        public enum VisibleEnum
        {
            PLAN
        }
    }
}
