using Core = ValvoNia;
namespace QuavoRio.Forms
{
    using System;
    using System.IO;
    using System.Reflection;

    using DevComponents.DotNetBar;

    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Cad.Tekla;
    using ValvoNia.UI;
    using Jalvavel.Forms;
    using QuavoRio.Application;
    using TeklaApplication = QuavoRio.Application.TeklaApplication;
    using Log = ValvoNia.UI.Log;
    using Variables = ValvoNia.Base.Variables;
    using Directory = System.IO.Directory;
#pragma warning disable CS0612
    using static ValvoNia.Base.Traduction;

    /// <summary>
    /// Fills the About dialog from the executing assembly's attributes and the TeklaVersion enum,
    /// and wires the buttons and the Escape key.
    /// </summary>
    internal class FormAboutManager : FormManager<FormAbout>, SimpleManagedForm
    {
        #region sFields

        protected TeklaApplication application;

        #endregion

        #region Properties

        public string Name
        {
            get { return form.Name; }
        }

        #endregion

        #region Constructors

        internal FormAboutManager(TeklaApplication application) {
            this.application = application;
        }

        #endregion

        #region Events

        #endregion

        #region Methods

        #region Initialization

        protected override void Initialize()
        {
            base.Initialize();

            form.btnOk.Enabled = true;
            form.lblApplicationNameValue.Text = application.Name;

            //Assembly.GetExecutingAssembly:
            //Devuelve el ensamblado en el que se ejecuta el código actualmente.
            //Este método funciona estáticamente. Lo que significa que devolverá el ensamblado del método que se ejecuta actualmente,
            //que contiene el bloque del código ejecutado actualmente y no del método que se ejecute actualmente.
            Assembly executingAssembly = Assembly.GetExecutingAssembly();

            //Assembly.GetEntryAssembly:
            //Devuelve el ensamblado ejecutable predeterminado actual del proceso del shell.
            //Este método recupera el primer ensamblado que se ejecutó después de la tool. Puede usar el método GetEntryAssembly
            //a fin de ejecutar una_toll desde el shell y determinar el ensamblado que la inició.
            Assembly entryAssembly = Variables.GetEntryAssembly();

            object[] attributes = null;
            string productVersion = string.Empty;

            // Each attribute falls back to an empty label when the executing assembly does not
            // carry it; only the first instance is read.
            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            if (attributes.Length > 0)
            {
                productVersion = ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
            }

            form.lblApplicationVersionValue.Text = productVersion;

            string company = string.Empty;
            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (attributes.Length > 0)
            {
                company = ((AssemblyCompanyAttribute)attributes[0]).Company;
            }

            form.lblCompanyValue.Text = company;

            string copyright = string.Empty;
            attributes = executingAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length > 0)
            {
                copyright = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }

            form.lblCopyrightValue.Text = copyright;

            string lastVersions = string.Empty;
            // Names come in declaration order and still include TeklaUnknown, which the loop skips.
            string[] versions    = Enum.GetNames(typeof(TeklaVersion));
            int j = -1;
            bool lastIsVisible = false;

            for (int i = 0; i < versions.Length; i++)
            {
                string version = versions[i];
                if (version != Enum.GetName(typeof(TeklaVersion), TeklaVersion.TeklaUnknown))
                {
                    // j counts only real versions, so the first one is 0.
                    j++;

                    // Shows the first four versions (j 0 to 3) and the last eight, because the
                    // bound uses the name count that still includes TeklaUnknown. With 20 names there are
                    // 19 versions: j 0 to 3 and 11 to 18 are listed, and 4 to 10 become one "...".
                    // With 12 or fewer versions everything is listed and no ellipsis appears.
                    if (j <= 3 || j >= (Enum.GetNames(typeof(TeklaVersion)).Length - 9))
                    {
                        string teklaVersion = version.Replace("TeklaStructures", string.Empty);
                        lastVersions += ResourceLookup.LookupValue(2992);
                        // A three-character remainder is split as "abc" -> "ab (x64)c"; other
                        // lengths are shown unchanged.
                        if (teklaVersion.Length == 3)
                        {
                            lastVersions += teklaVersion.Substring(0, 2);
                            lastVersions += " (x64)";
                            lastVersions += teklaVersion.Substring(2, 1);
                        }
                        else
                        {
                            lastVersions += teklaVersion;
                        }

                        lastVersions += Environment.NewLine;
                    }
                    else if (lastIsVisible == false)
                    {
                        // Written only once, at the first hidden version.
                        lastVersions += "..." + Environment.NewLine;
                        lastIsVisible = true;
                    }
                }
            }

            form.lblTeklaVersionsValue.Text = lastVersions;

            // Not use limit date
            form.lblProductId.Visible = false;
            form.lblProductIdValue.Visible = false;
            form.lblLimitDate.Visible = false;
            form.lblLimitDateValue.Visible = false;
        }

        #endregion

        #region Virtual

        public System.Windows.Forms.Form GetForm()
        {
            return form;
        }

        protected override void Trad()
        {
            this.SetTitle(Core.Base.Traduction.TradWord(this.application.Name, this.application.Name));

            // These value labels are registered as exceptions before base.Trad() runs.
            SetTradControlException(form.lblProductIdValue
                , form.lblTeklaVersionsValue
                , form.lblCompanyValue
                , form.lblApplicationNameValue
                , form.lblApplicationVersionValue
                , form.lblCopyrightValue
                , form.lblLimitDateValue
                );

            base.Trad();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            form.btnThirdParty.Click += this.BtnThirdPartyClick;
            form.btnOk.Click += this.BtnOKClick;

            // Escape closes through FormKeyDown. Any handler added here needs a matching removal
            // in UnhandleEvents.
            form.KeyDown += this.FormKeyDown;
        }

        private void BtnThirdPartyClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(form.btnThirdParty);
            try
            {
                // The Doc folder is created on demand so opening it does not fail when it is
                // missing. Process.Start on a folder path opens it in the shell.
                string folder = Path.Combine(Variables.ExecutableFolder, "Doc");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                System.Diagnostics.Process.Start(folder);
            }
            catch (Exception ex)
            {
                // Errors from creating or opening the folder are shown to the user instead of
                // escaping the click handler.
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Must detach exactly the handlers that HandleEvents attached.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.btnThirdParty.Click -= this.BtnThirdPartyClick;
            this.form.btnOk.Click         -= this.BtnOKClick;
            this.form.KeyDown             -= this.FormKeyDown;
        }

        protected virtual void BtnOKClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller sees OK; Escape closes without
            // setting it.
            this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        protected virtual void FormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        #endregion

        #region Static


        #endregion Static

        #endregion Methods
    }
}
