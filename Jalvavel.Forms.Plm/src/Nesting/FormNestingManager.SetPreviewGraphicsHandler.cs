/*
 * Declares two delegate types nested in the generic nesting manager for callbacks.
 */
namespace Jalvavel.Forms.Plm.Nesting {
    using Jalvavel.Forms.Data;
    using Jalvavel.Graphics;

    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
        where T : FormNesting {
        /// <summary>
        /// Protected, so derived managers can declare methods matching this GraphicsObject
        /// signature.
        /// </summary>
        protected delegate void SetPreviewGraphicsHandler(GraphicsObject graphics);

        private delegate void ActionHandler();
    }
}
