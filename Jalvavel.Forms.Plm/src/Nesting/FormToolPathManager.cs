using System;
using System.Collections.Generic;
using Jalvavel.Forms.Data;
using ElnoRa.ToolPath.File;
using ValvoNia.Base.Configuration;
using ElnoRa;
using ElnoRa.ToolPath;
using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.Base;
using System.IO;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed class FormToolPathManager : FormStandardManager<FormToolPath>
    {
        #region Fields

        public const string ToolPathOptionsConfigName = "ToolPathOptions";

        ToolPathOptions options = null;
        string path;
       
        string name;
        ToolPathTypeImport type = ToolPathTypeImport.Iso;
        int brand = -1;
      
        ToolPathFile file;
        Dictionary<ToolPathInfoType, string> infos = new Dictionary<ToolPathInfoType, string>();

        #endregion

        #region Constructeur

        public FormToolPathManager(string path,string name,int wsBrand)
        {
            dockingMode = DockMode.Internal;
            this.path = path;
            this.name = name;
            brand = wsBrand;

            type = ToolPathFile.GetTypeForFile(path);
            // The relative-centre button is shown only for file types that support it; the type
            // comes from the path alone.
            Form.btnRelativCenter.Visible = ToolPathFile.RelativCenterEnabled(type);
        }

        #endregion

        #region Méthodes

        #region Private

        /// <summary>
        /// Méthode qui permet de sauvgarder les options
        /// </summary>
        private void SaveOptions()
        {
            //Sérialize les options
            string xml = ToolPathOptions.Serialize(options);
            //Sauvgarde les options
            SpConfiguration.SetAttribute(ToolPathOptionsConfigName, xml, true);

            //On change les options du control de visualisation
            Form.toolPathFilePreviewControl.Options = options;
        }

        /// <summary>
        /// Méthode qui permet d'afficher les options
        /// </summary>
        private void Options()
        {
            //Créé les options si aucune
            if (options == null) options = new ToolPathOptions();

            //On ouvre le manager des options
            using (FormToolPathOptionsManager manager = new FormToolPathOptionsManager(options))
            {
                manager.Load();
                //Si l'utilisateur valide on save les options.
                if (manager.ShowDialog() == DialogResult.OK) SaveOptions();
            }

        }

        /// <summary>
        /// Méthode qui permet de mettre à jour les info avec les infos (Controle d'affichage)
        /// </summary>
        private void UpdateInfos()
        {
            // The status line is built from the latest value of each info kind; a kind not yet
            // reported shows as empty, and time as 0h0m0s.
            string name = "";
            string typeName;
           
            string current = infos.ContainsKey(ToolPathInfoType.Current) ? infos[ToolPathInfoType.Current] : string.Empty;
            string rapid = infos.ContainsKey(ToolPathInfoType.Rapid) ? infos[ToolPathInfoType.Rapid] : string.Empty;
            string time = infos.ContainsKey(ToolPathInfoType.Time) ? infos[ToolPathInfoType.Time] : "0h0m0s";
            // Unit 1.0 is shown as mm and any other value as pouce; with no file the unit is left
            // empty.
            string unite = file != null ? (file.Unit == 1.0 ? "mm" : "pouce") : string.Empty;

            // This line needs a loaded file, so it must not run before AfterOpenAndNew has created
            // one.
            typeName = ToolPathFile.GetNameForType(file.Import);
            name = string.Empty;
            name = name + "" + typeName + "";
            name = name + "" + current + "";
            name = name + "" + rapid + "";
            name = name + "" + Traduction.TradWord("") + "" + time + "";
            name = name + "" + Traduction.TradWord("") + "" + unite + "";
           
            SetStateString(name);
        }

        #endregion

        #region Manager

        protected override void AfterOpenAndNew()
        {
            //Charge les options de configuration
            string xml = SpConfiguration.GetAttribute(ToolPathOptionsConfigName, true);
            // Options start from defaults so the code below never sees null; when stored XML
            // exists, the deserialized object replaces them.
            options = new ToolPathOptions();
            //Essaye de sérialiser l'option
            if (!string.IsNullOrEmpty(xml)) options = ToolPathOptions.Deserialize(xml);

            //On essaye de créé une template si aucune n'existe
            bool save = false;
            // A missing or empty template list is rebuilt and marks the options for saving.
            if(options.IsoTemplate == null || options.IsoTemplate.Count == 0) 
            {
                options.CreateTemplate();
                save = true;
            }

            //On charge les template en fonction de la marque
            if (string.IsNullOrEmpty(xml) && options.SetTemplateName(brand)) save = true;
            // Name and brand always come from this manager's constructor arguments and overwrite
            // whatever the stored options held.
            options.Name = name;
            options.Brand = brand;
           
            // The serialized text is not passed on here; only SaveOptions writes options back to
            // configuration.
            if(save) ToolPathOptions.Serialize(options);

            //On charge les options dans l'affichage
            Form.toolPathFilePreviewControl.Options = options;

            //Définie le centre
            Form.btnRelativCenter.Checked = options.RelativCenter;

            //Créé le fichier
            file = new ToolPathFile(System.IO.Path.GetFileName(path), path, type, options);

            //Ouvre le fichier pour le control
            Form.toolPathFileControl.OpenFile(file);

            //Ouvre le fichier pour le control de preview
            Form.toolPathFilePreviewControl.OpenFile(file);

            //Met à jour les infos
            UpdateInfos();

            //Appelle la méthode case ancêtre
            base.AfterOpenAndNew();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnRelativCenter.Click += new EventHandler(btnRelativCenter_Click);
            
            Form.toolPathFilePreviewControl.InfoChanged += new ToolPathInfoEventHandler(control_InfoChanged);
            Form.btnOptions.Click += new EventHandler(btnOptions_Click);
            Form.btnCenter.Click += new EventHandler(btnCenter_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Handlers are removed in the same set as HandleEvents adds, so a reopened form does
            // not fire twice.
            Form.toolPathFilePreviewControl.InfoChanged -= new ToolPathInfoEventHandler(control_InfoChanged);
            Form.btnOptions.Click -= new EventHandler(btnOptions_Click);
            Form.btnRelativCenter.Click -= new EventHandler(btnRelativCenter_Click);
            Form.btnCenter.Click -= new EventHandler(btnCenter_Click);
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Display tab or not
            if (GetBarManager().FillDockSite != null)
            {
                foreach (Control control in GetBarManager().FillDockSite.Controls)
                {
                    if (control is DevComponents.DotNetBar.Bar)
                        InvokeMethod(new MethodInvoker(() => ((DevComponents.DotNetBar.Bar)control).AlwaysDisplayDockTab = false));
                }
            }

            // update info
            MethodInvoker m = new MethodInvoker(DisplayInfo);
            // Centring is queued with BeginInvoke so that it runs after the form has finished
            // showing.
            Form.BeginInvoke(m);
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
            // Clears the shared status line so this file's info does not stay once the view
            // closes.
            SetStateString(string.Empty);
        }

        #endregion

        #region Evènement des controls

        /// <summary>
        /// Méthode qui permet de gérer le click sur le bouton d'option
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
        
            Log.WriteLogClickButton(Form.btnOptions);

            try
            {
                Options();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Méthode qui permet de gérer le click sur le bouton de position du centre absolu ou destructif
        /// </summary>
        private void btnRelativCenter_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnRelativCenter);

            try
            {
                // The checked state is read after the click and copied into options before they
                // are saved.
                options.RelativCenter = Form.btnRelativCenter.Checked;

                SaveOptions();

                //Charge le preview
                AfterOpenAndNew();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Méthode qui permet de gérer le click sur le bouton de centrage
        /// </summary>
        private void btnCenter_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCenter);

            try
            {
                Form.toolPathFilePreviewControl.Centrer();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Méthode qui permet de gérer les changements des infos
        /// </summary>
        private void control_InfoChanged(object sender, ToolPathInfoEventArgs e)
        {
            // Each info kind keeps only its latest value; a repeated kind replaces the older one.
            infos[e.LabelInfoType] = e.Value;

            UpdateInfos();
        }

        private void DisplayInfo()
        {
            InvokeMethod(new MethodInvoker(UpdateInfosSafe));
        }

        private void UpdateInfosSafe()
        {
            Form.toolPathFilePreviewControl.Centrer();
        }
        #endregion

        #endregion
    }
}
