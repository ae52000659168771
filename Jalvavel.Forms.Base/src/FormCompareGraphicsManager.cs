using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using System;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Manager standard pour les formulaires de comparaison de graphiques
    /// </summary>
    public class FormCompareGraphicsManager<T> : FormStandardManager<T> where T : FormCompareGraphics
    {
        #region Constructeurs
        public FormCompareGraphicsManager() : base() { }
        #endregion

        #region methodes surchargées
        /// <summary>
        /// The base step runs before the comparison is loaded, so the screen is already shown when
        /// the trees fill.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            ((FormCompareGraphics)Form).compareControl1.LoadControl();
        }
        #endregion

        #region Methodes génériques
        /// <summary>
        /// Définit les évènements du formulaire
        /// </summary>
        protected override void HandleEvents()
        {
            // The handler must be the same method that UnhandleEvents removes, or the control
            // keeps a reference to this manager.
            base.HandleEvents();

            ((FormCompareGraphics)Form).compareControl1.UpdateGraphics += _formCompareGraphics_UpdateGraphics;
        }

        /// <summary>
        /// Supprime les évènements du formulaire
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            ((FormCompareGraphics)Form).compareControl1.UpdateGraphics -= _formCompareGraphics_UpdateGraphics;
        }
        #endregion

        /// <summary>
        /// Modifie le dessin
        /// </summary>
        /// <param name="nodeselected"></param>
        protected virtual void UpdateGraphics(SpCompareNode nodeselected)
        {
            // Derived managers must override this, because any node selection reaching the base
            // version throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only passes the picked node on, so overrides decide how the drawing changes.
        /// </summary>
        private void _formCompareGraphics_UpdateGraphics(object d, UpdateGraphicsEventArgs e)
        {
            UpdateGraphics(e.Node);
        }
    }
}
