/*
 * Constructing the loader loads a new update manager form, shows it modally, then disposes it once
 * closed.
 */
using ValvoNia.UI;
using ValvoNia.Single;

namespace Jalvavel.Forms.Update
{
    public class FormUpdateLoader
    {
        public FormUpdateLoader()
        {
            using (FormUpdateManager form = new FormUpdateManager())
            {
                form.Load();
                form.ShowDialog();
            }
            
        }
    }
}
