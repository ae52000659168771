/*
 * Deletes a part row's input as a part action that takes no parameter, and reports the row's
 * DeleteInput success flag to the framework.
 */
using System.Windows.Forms;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public class DeleteInputAction : PartActionBase
    {
        #region Public Overriden Propeties

        public override string Name { get { return "DeleteInput"; } }
		#endregion Public Overriden Propeties

		#region Constructors

        public DeleteInputAction(	IPartActionContext partActionForm )
            : base( partActionForm )
        {
        }
		#endregion Constructors

		#region Private Overriden Methods

        protected override bool ActionPartRow( Part_Row partRow,
			string checkedElementName,
			object param, bool multiPart )
		{
			bool result = false;
            OnInvokeMethod( delegate ()
            {
                // The result leaves the delegate through the captured local. The param and
                // multiPart arguments are not used.
                result = partRow.DeleteInput();
            } );
			return result;
		}

        protected override string GetDescription()
		{
            return "Delete input of the part (if the part has been generated).";
		}
        #endregion Private Overriden Methods
    }
}
