/*
 * Rotates one part row at a time by a rotation type fixed at construction, and stores the
 * resulting transformation matrix on the part through UpdateMatrix when the rotation succeeds.
 * ActionPartRow is the per-part hook of PartActionBase. It runs Rotate through OnInvokeMethod,
 * logs any exception, and returns false for refused or failed parts.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public class TransformationPartAction : PartActionBase
    {
        #region Private Fields

        /// <summary>
        /// Set once in the constructor and reused for every part, so all parts in one run get the
        /// same rotation.
        /// </summary>
        private RotationType rotationType;

        #endregion Private Fields

        #region Public Overriden Propeties

        public override string Name { get { return "Transformation"; } }

        #endregion Public Overriden Propeties

        #region Constructors

        /// <summary>
        /// No parameter object is passed to the base, and ActionPartRow never reads param.
        /// </summary>
        public TransformationPartAction( IPartActionContext partActionForm, RotationType rotationType )
            : base( partActionForm )
        {
            this.rotationType = rotationType;
        }

        #endregion Constructors

        #region Private Overriden Methods

        protected override bool ActionPartRow( Part_Row partRow,
            string checkedElementName,
            object param, bool multiPart )
        {
            // Parts with no view row are always rotated. Otherwise sub-assemblies, complex parts
            // and custom profiles are refused.
            if ( partRow.PartViewRow == null
                || ( !partRow.PartViewRow.RowIsSubAssembly
                && !partRow.IsComplex
                && !partRow.IsCustomProfile ) )
            {
                try
                {
                    bool result = false;
                    // Rotate returns the applied transformation (out).
                    // The matrix is stored only when the rotation succeeded.
                    Transformation3D tr = new Identity3D();
                    // The delegate captures result and tr and assigns both inside the invoked
                    // call.
                    OnInvokeMethod( delegate ()
                        {
                            result = partRow.Rotate( rotationType, out tr );
                        } );
                    if ( result )
                    {
                        UpdateMatrix( partRow, tr.Matrix );
                    }
                    return result;
                }
                catch ( System.Exception ex )
                {
                    // Exceptions from Rotate or UpdateMatrix end here, and the method then falls
                    // through to return false.
                    ValvoNia.Base.Log.WriteLog( ex );
                }
            }
            return false;
        }

        protected override string GetDescription()
        {
            return @"It will actionTransformation the profile part myActionMainSurface so that the y axis has to pass through the ""equal"" side. Works only with L profile parts";
        }

        #endregion Private Overriden Methods
    }
}
