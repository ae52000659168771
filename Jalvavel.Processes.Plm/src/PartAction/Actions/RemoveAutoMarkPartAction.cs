/*
 * Defines a selector parameter that shows translated text, an attribute holding an entity and
 * property name pair, and a part action that deletes a part row's auto mark. For each row,
 * ActionPartRow runs the delete through the base invoke hook, logs a translated error when the
 * delete reports false, and returns that result.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Part;
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
	public partial class MarkNameInfo : EnumItemSelectorParam
	{
		private string name;
		private string description;

		public string ParameterValue { get; private set; }

		protected override string OnGetText()
		{
			// With a description the text is the translated description, then " - ", then the
			// translated name, e.g. "D - N"; without one, only the translated name is shown.
			if (this.description != null)
				return ((string)Traduction.TradWord( this.description)) + (" - " + ((string)Traduction.TradWord( this.name)));
			else
				return (string)Traduction.TradWord( this.name);
		}
	}
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class EntityPropertyNameAttribute : Attribute
	{
		private string entityName;
		private string propertyName;

		public EntityPropertyNameAttribute(string entityName, string propertyName)
		{
			this.entityName = entityName;
			this.propertyName = propertyName;
		}
	}

    public class RemoveAutoMarkPartAction : PartActionBase
    {
        public override string Name
        {
			get { return "ActiverLimages"; }
        }

        public RemoveAutoMarkPartAction(IPartActionContext partActionForm)
            : base(partActionForm, null, null)
        {
        }

        /// <summary>
        /// The delete runs through OnInvokeMethod; result is read after it, so the delegate must
        /// have run by then for the log to reflect the delete.
        /// </summary>
        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            // Starts false, so unless the delegate sets it true the row counts as failed and an
            // error is logged.
            bool result = false;
            base.OnInvokeMethod(delegate
            {
                result = partRow.DeleteAutoMark();
            });

            // The message joins the element name and the translated action text with a colon, e.g.
            // "P1:" followed by the translation.
            if (!result)
                base.OnLog(LogEventType.Error, string.Format("{0}:{1}", checkedElementName, Traduction.TradWord("ActiverLimages")), "");
            return result;
        }

        protected override string GetDescription()
        {
            return "ActiverLimages";
        }
    }
}
