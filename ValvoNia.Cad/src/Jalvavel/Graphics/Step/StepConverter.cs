/*
 * Base for exporting a GraphicsObject to a STEP file. The constructor checks its inputs and starts
 * with a 4×4 identity transformation and an empty log. Callers replace the transformation or
 * compose onto it, and derived classes implement Run. WriteSTEP passes the held viewport, which
 * starts null, to StepWriter and records the writer's log. Dispose releases that viewport.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Geometry.Array;
namespace Jalvavel.Graphics.Step {
    public abstract class StepConverter : IDisposable {
        protected const double tolerance = 0.1;
        protected devDept.Eyeshot.Control.Design viewport;
        protected GraphicsObject graphics;
        protected string fileName;
        protected Matrix transformation;
        protected string log;
        public GraphicsObject Graphics { get { return this.graphics; } }
        public string FileName { get { return this.fileName; } }
        public Matrix Transformation { get
{ return this.transformation; } }
        public string Log { get { return this.log;} }
        /// <summary>
        /// A null graphics object uses the concrete type name as the exception's parameter name; a
        /// null or empty file name uses "fileName".
        /// </summary>
        protected StepConverter(GraphicsObject graphics, string fileName) {
            if (graphics == null) {
                throw new ArgumentNullException(this.GetType().Name);
            }
            if (String.IsNullOrEmpty(fileName)) {
                throw new ArgumentNullException(nameof(fileName));
            }
            this.graphics = graphics;
            this.viewport = null;
            this.transformation = Matrix.Identity(4);
            this.fileName = fileName;
            this.log = String.Empty;
        }
        public abstract void Run();
        /// <summary>
        /// The viewport is disposed only if it is not already disposed. Clearing the field makes a
        /// second Dispose call do nothing.
        /// </summary>
        public void Dispose() {
            if (this.viewport != null) {
                if (!this.viewport.IsDisposed) {
                    this.viewport.Dispose();
                }
            }
            this.viewport = null;
        }
        /// <summary>
        /// The instance returned by Clone is stored instead of the caller's matrix; null resets to
        /// identity.
        /// </summary>
        public void SetGlobalTransformation(Matrix transformation) {
            if (transformation != null) {
                this.transformation = ((Matrix)transformation.Clone());
            }
            else {
                this.transformation = Matrix.Identity(4);
            }
        }

        /// <summary>
        /// The given matrix multiplies on the left: SetGlobalTransformation(A) followed by
        /// UpdateGlobalTransformation(B) leaves B×A. Null multiplies by identity, which leaves the
        /// product unchanged.
        /// </summary>
        public void UpdateGlobalTransformation(Matrix transformation) {
            if (transformation != null) {
                this.transformation = ((Matrix)transformation.Clone()) * this.transformation;
            }
            else {
                this.transformation = Matrix.Identity(4) * this.transformation;
            }
        }

        /// <summary>
        /// Any exception from constructing or running the writer is swallowed. The log comes from
        /// the writer if it was created and is empty otherwise, so Log is the only trace of what
        /// happened.
        /// </summary>
        protected virtual void WriteSTEP() {
            StepWriter writer = null;
            try {
                 writer = new StepWriter(viewport, this.fileName);
                 writer.DoWork();
            }
            catch {

            }
            finally {
                this.log = writer != null ? writer.Log : String.Empty;
            }
        }
    }
}
