#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Properties;
using ValvoNia.UI;
using ValvoNia.Base.Enums;

#endregion

namespace ElnoRa.InputDialogs
{
    public partial class GenericInputDialog : SpOffice2007Form
    {


        #region Properties

        /// <summary>
        /// Permet de fournir toutes les informations qui seront affichées dans la boite de dialogue au client
        /// </summary>
        public InputDialogDescription FormInputDescription { get; protected set; }

        /// <summary>
        /// Contient le control permettant la saisie de la valeur par l'utilisateur
        /// Control admettant une propriété "Value" qui pourra être modifiée programmatiquement. 
        /// Généralement les controls du namespace "ElnoRa.InputBoxes" vérifient cette condition
        /// </summary>
        public Control InputControl { get; protected set; }

        /// <summary>
        /// représente le nom de la propriété du Control InputControl qui va donc servir à stocker la valeur saisie par l'utilisateur dans la boite de dialogue
        /// </summary>
        public String ValuePropertyName { get; protected set; }

        /// <summary>
        /// représente la propriété du control de saisie
        /// </summary>
        public PropertyInfo ValuePropertyInfo { get; protected set; }



        #endregion


        #region Constructors

        public GenericInputDialog()
        {
            // BeginScale is called before InitializeComponent, so it comes ahead of the designer
            // layout.
            BeginScale();

            InitializeComponent();
            
        }



        #endregion




        #region Functions












        /// <summary>
        /// Méthode allant initialiser les controls contenus dans la boite de dialogue en fonction du Control devant
        /// permettre de récupérer la valeur saisie par l'utilisateur (il doit comporter une propriété "Value" accessible en écriture)
        /// </summary>
        /// <typeparam name="C">le control contenu dans l'intérieur de la boite de dialogue permet a l'utilisateur de sélectionner une valeur. 
        /// Généralement son nom contient le type spécifique désiré concaténé sous la forme PlanNameInputBox.
        /// Le control en question devrait comporter une propriété publique "Value"</typeparam>
        /// <typeparam name="V">type de la valeur que l'on veut faire saisir par l'utilisateur</typeparam>
        /// <param name="ValuePropertyName">nom de la propriété du control devant stocker la valeur saisie par l'utilisateur.
        /// Le plus souvent on choisira "Value"</param>
        /// <param name="FormInputDescription">description de messages à afficher dans le formulaire</param>
        /// <param name="additionnalControlProperties">propriétés additionnelles a faire prendre en compte dans le control de saisie devant être affiché dans la boite de dialogue</param>
        protected void UpdateUI<C, V>(string valuePropertyName, 
            V initialValue,
            InputDialogDescription FormInputDescription = null,
            Dictionary<String, Object> additionnalControlProperties = null)
            where C : Control, new()
        {
            // A description passed as an argument replaces the stored one; with null, any
            // description already set on the instance is kept.
            if (FormInputDescription != null)
                this.FormInputDescription = FormInputDescription;

            if (this.FormInputDescription == null)
                throw new InvalidOperationException(nameof(FormInputDescription));

            // The enum value is cast and used straight as an index into ImageListMessage, so its
            // numeric order must match the order of the images in that list.
            imgMessage.Image = ImageListMessage.Images[(int)this.FormInputDescription.Image];

            // Only OK and OKCancel change the buttons; any other value keeps the designer state,
            // where both buttons are visible.
            switch (this.FormInputDescription.Buttons)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    btnOk.Visible = true;
                    btnCancel.Visible = false;
                    break;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    btnOk.Visible = true;
                    btnCancel.Visible = true;
                    break;

            }

            TitleText = this.FormInputDescription.Title;
            Text = this.FormInputDescription.Title;
            lblMessage.Text = this.FormInputDescription.Message;

            var control = new C();
            control.Name = "pnlRight.Control";

            // Docked to the bottom of pnlRight, under the message panel docked at the top.
            control.Dock = DockStyle.Bottom;
            control.Location = new Point(0, 0);
            var controlType = control.GetType();

            if (additionnalControlProperties != null && additionnalControlProperties.Count > 0)
                foreach (var controlProp in additionnalControlProperties)
                    try
                    {
                        object objNested = control;

                        var controlPropertyNames = controlProp.Key.Split(
                        new[] { "$$" },
                            StringSplitOptions.RemoveEmptyEntries
                            );

                        // Each key walks a property chain split on "$$"; for "A$$B", A is read
                        // from the control and B is set on that value. Empty segments are dropped,
                        // so "A$$$$B" acts as "A$$B".
                        PropertyInfo currentProperty = null;
                        for (int i = 0; i < controlPropertyNames.Length; i++)
                        {
                            // The getter runs for every segment but the last, so the final segment
                            // is the one that receives the value.
                            if (currentProperty != null)
                                objNested = currentProperty.GetValue(objNested);
                            currentProperty = objNested.GetType().GetProperty(controlPropertyNames[i]);
                        }
                        // A missing property, a null link in the chain or a value of the wrong
                        // type throws here and is swallowed below, so one bad entry is skipped
                        // without stopping the others.
                        currentProperty.SetValue(objNested, controlProp.Value);
                    }
                    catch (Exception e)
                    {
                    }

            pnlRight.Controls.Add(control);

            InputControl = control;
            // The value property is looked up on the runtime type of the new control; if it is not
            // found, ValuePropertyInfo stays unset and GetCurrentValue throws later.
            var propertyInfo = controlType.GetProperty(valuePropertyName);
            if (propertyInfo != null)
            {
                // Throws when initialValue cannot be assigned to the property type, or when the
                // property has no setter.
                propertyInfo.SetValue(control, initialValue);
                ValuePropertyInfo = propertyInfo;
                ValuePropertyName = valuePropertyName;
            }
        }

        /// <summary>
        ///  Give back the selected value the user did select
        /// </summary>
        /// <typeparam name="V"></typeparam>
        /// <returns></returns>
        protected V GetCurrentValue<V>()
        {
            // Thrown when no value property was found in UpdateUI; Show turns this into Cancel.
            if (ValuePropertyInfo == null)
                throw new System.Exception();
            // The cast throws when the property value is not a V, and also when it is null and V
            // is a value type.
            return (V)ValuePropertyInfo.GetValue(InputControl);

        }

        #endregion

        #region EVENTS

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region static methods used to instantiate Generic Dialog Form and retrieve value saved in the selected control

        /// <summary>
        /// main method allowing to retrieve selected value in the dialog box. 
        /// </summary>
        /// <typeparam name="C">le control qui sera affiché et devrait permettre de récupérer la valeur saisie par l'utilisateur. 
        /// Le Control devra comporter une propriété publique ayant pour nom celui défini par le paramètre valuePropertyName</typeparam>
        /// <param name="valuePropertyName">la propriété du Control C contenant la valeur saisie par l'utilisateur</param>
        /// <param name="initialValue">une valeur par défaut affectée à la propriété de saisie</param>
        /// <param name="outputValue">la valeur saisie par l'utilisateur. Cette valeur est renvoyée par la méthode et peut aussi servir</param>
        /// <param name="FormInputDescription">La description de Messages à afficher à côté du control de saisie</param>
        /// <param name="additionnalControlProperties">les valeurs additionnelles à affecter à la propriété de saisie</param>
        /// <returns>retourne le bouton cliqué sur la boite de dialogue (Ok / Cancel) et la valeur via le paramètre outputValue. 
        /// Cette dernière ne doit pas servir et ne sera pas renvoyée si le bouton Cancel est cliqué</returns>
        public static DialogResult Show<C, V>(
            String valuePropertyName,
            V initialValue,
            out V outputValue,
            InputDialogDescription FormInputDescription,
            Dictionary<String, Object> additionnalControlProperties = null)
            where C : Control, new()
        {
            if (FormInputDescription == null)
                throw new ArgumentNullException(nameof(FormInputDescription));

            var dlg = new GenericInputDialog();
            dlg.UpdateUI<C, V>(valuePropertyName, initialValue, FormInputDescription, additionnalControlProperties);

            dlg.StartPosition = FormStartPosition.CenterScreen;

            // The window active when the dialog opens becomes its owner; with no match, FromHandle
            // returns null and the dialog opens unowned.
            IntPtr mainHandle = MessageBox.GetActiveWindow();

            var response = dlg.ShowDialog(Control.FromHandle(mainHandle));

            // outputValue holds default(V) on Cancel, on close, or when reading the value fails.
            outputValue = default(V);
            if (response == DialogResult.OK)
                try
                {
                    outputValue = dlg.GetCurrentValue<V>();
                }
                catch
                {
                    // A value that cannot be read is reported as Cancel, so callers only need to
                    // check for OK.
                    response = DialogResult.Cancel;
                }

            dlg.Dispose();
            return response;
        }



        #endregion



    }
}
