// FormWorkstation: the workstation screen's members that came in no piece (its designer part, InitializeComponent, did not
// come); written from its manager (FormWorkstationManager's pieces). Its controls are the fields FormWorkstation.cs declares.
using System;
using System.ComponentModel;
using System.Reflection;
using Jalvavel.Forms.Plm.Palletizing.Model;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstation
    {
        /// <summary>Name prefixes of the feedback-log controls that the manager finds by name (FillLogAlert); chosen values.</summary>
        internal const string CHECKBOX_PREFIX = "chkLog";
        internal const string CHECKBOX_PARAM_PREFIX = "chkLogParam";
        internal const string LABEL_LOG = "lblLog";
        internal const string CTRL_TAG_PREFIX = "ctrlLog";
        internal const string CHECKBOX_STARTDATE = "lblLogStartDate";

        /// <summary>The palletising configuration editor of the palletising tab.</summary>
        internal PalletisingEditorControl PalletisingEditorControl = new PalletisingEditorControl();

        /// <summary>
        /// Creates every control and component field the form declares (the designer code that laid them out did not come),
        /// so that the manager's reads and event wiring find them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            foreach (FieldInfo field in typeof(FormWorkstation).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(this) == null && typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    field.SetValue(this, Activator.CreateInstance(field.FieldType));
            }
        }
    }

    /// <summary>
    /// The palletising configuration editor the workstation screen holds (in no part): the manager hands it a loaded
    /// configuration and switches its mode; no piece shows what it does with them.
    /// </summary>
    public class PalletisingEditorControl : System.Windows.Forms.UserControl
    {
        public string UpdateDimensionerConfiguration(ref ConfigLayout config)
        {
            throw new NotImplementedException("PalletisingEditorControl: the palletising editor is in no part.");
        }

        public void SwitchEditorMode(int mode)
        {
            throw new NotImplementedException("PalletisingEditorControl: the palletising editor is in no part.");
        }
    }
}
