using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Attributes;
using System.IO;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// Lien d'importation de fichier dxf depuis Cam
    /// </summary>
    [LinkObjectInfo((int)Common.LinkObjectInfoId.Cam)]
    public class Import : BackgroundImport, IProjectImport
    {
        #region Attributs
        
        /// <summary>
        /// Options
        /// </summary>
        private ImportOptions _options;

        #endregion
        /************************************************************************/
        #region Gestion des propriétés

        /// <summary>
        /// Est-ce que cet lien a des options personnalisés
        /// </summary>
        public override bool HasOptions
        {
            get { return false; }
        }

        /// <summary>
        /// Titre du lien
        /// </summary>
        public override string Name
        {
            get { return "Cam"; }
        }

        /// <summary>
        /// Connexion avec un seul fichier.
        /// <para>Par defaut : <c>true</c>.</para>
        /// </summary>
        public override bool SingleFile => false;

        /// <summary>
        /// Recherche dans le répertoire et ses sous-répertoires.
        /// </summary>
        public override bool LookInSubFolders => false;
        #endregion
        /************************************************************************/
        #region Constructeur

        /// <summary>
        /// constructeur
        /// </summary>
        public Import()
        {
            _options = new ImportOptions();
        }
        
        #endregion
        /************************************************************************/
        #region Méthodes 

        /// <summary>
        /// Filtre des fichiers à ouvrir.
        /// <para>Les filtres doivent être séparés par des barres verticales.</para>
        /// </summary>
        /// <returns>Un filtre de scan.</returns>
        public override string GetFileFilter()
        {
            return ValvoNia.Base.Variables.FILTER_IMPORT_CAM;
        }

        /// <summary>
        /// Méthode sur l'événement BackGroundWorker
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.LogEnabled = true;
            if (!CheckLicense())
                throw new ProtectException();
            
      bgwImport.ReportProgress(0);
			
			string tempPath = System.IO.Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempImportCamFileName);
			// The temporary file is emptied first because every entity below is appended to it;
			// File.Delete does nothing when the file is absent.
			System.IO.File.Delete(tempPath);
			for (int i = 0; i < filePath.Length; i++) 
			{	
				// Cancellation is checked per file and again per entity, so a cancel stops
				// mid-file and leaves the temporary file partly written.
				if (bgwImport.CancellationPending)
				{
					e.Cancel=true;
					return;
				}
				CCam cam = null;
				try {
					string fileName = filePath [i];
					if (!System.IO.File.Exists (fileName))
						throw new System.IO.FileNotFoundException ();
                    // The progress text looks like "Cam, 2/5, 'name'", counting files from 1.
                    string prog = String.Format("Cam" + "\t\t"
                                                + "{0}/{1}"
                                                + "\n" + "'{2}'", i + 1, filePath.Length, System.IO.Path.GetFileNameWithoutExtension (fileName));
            bgwImport.ReportProgress(0, prog );
            cam = new CCam (fileName);
					// The entity count is read before the cursor is reset to the start, so
					// per-entity progress can be computed against it.
					int count = cam.Compte_Entites ();
					int j = 0;
					cam.SetPos (0);
					cam.Open ();
					while (cam.LitNextEntite ()) {
						if (bgwImport.CancellationPending)
						{
							e.Cancel=true;
							cam.CloseFile ();
							return;
						}
						
						string keyProfileName = cam.ReadHead (Variables.CAM_Key_ProfileName);
						if (!String.IsNullOrEmpty (keyProfileName)) {
							// Only profiles whose name contains the marker and whose shape is a
							// tube, panel or U channel have their cut analysis redone.
							if (keyProfileName.ToUpper ().Contains (Variables.CAM_Key_Imported_Analysed)) {
								if (cam.Shape.Category == Profile_Category.Tube || cam.Shape.Category == Profile_Category.Panel || cam.Shape.Category == Profile_Category.U_Channel) {
									try {
										// The old analysis is removed before analysing again; if
										// either step throws, the marker key is written with 1005
										// instead of failing the whole file.
										cam.RemoveAnalysis ();
										cam.AnalyzeCuts (false, false, true, false);
									} catch {
										cam.WriteHead (Variables.CAM_Key_Imported_Analysed, 1005.ToString ());
									}
								}
							}
						}

						// Every entity is appended, analysed or not, so the temporary file gathers
						// all files in order.
						cam.Ecrire_Entite_In_File (tempPath, true);
						j++;
			            // Example: entity 3 of 4 gives 75 percent; this resets for each file
			            // rather than counting overall progress.
			            int per = (int)Math.Round((double)j / (double)count * 100);
                        bgwImport.ReportProgress(per, prog);
					}
					cam.CloseFile ();
					cam = null;

                    ImportOptions options = _options;
                    if (options != null)
                    {
                        // The source is deleted only after all its entities were copied; a failure
                        // earlier skips the deletion.
                        if (options.DeleteImportedFiles)
                            System.IO.File.Delete(fileName);
                    }

				}
				catch (Exception ex) {
					// Any error closes the current file and is logged, then the loop moves on, so
					// one bad file does not stop the import.
					if (cam != null) {
						cam.CloseFile ();
						cam = null;
					}
					bgwImport.AddLogMessage(ex);
				}
			}
            // 100 percent is reported even when some files failed; failures show only in the log.
            bgwImport.ReportProgress(100, Traduction.TradWord("Fichier importé."));
        }

        /// <summary>
        /// Montre le dialogue d'options.
        /// </summary>
        /// <returns>Un résultat.</returns>
        public override DialogResult ShowDialogOptions()
        {
            DialogResult dr = DialogResult.None;
            // The returned result stays None since there is nothing to edit.
            ElnoRa.MessageBox.Show(Traduction.TradWord("This link does not contain options."), Traduction.TradWord("No option."), SP_Message_Image.Info);

            return dr;
        }

      /// <summary>
      /// Définit les options.
      /// </summary>
      /// <param name="options">Nouvelles options.</param>
      public override void SetOptions(LinkOptions options)
      {
        // A null argument keeps the current options; any other type is rejected.
        if (options != null)
        {
          var importOptions = options as ImportOptions;
          if (importOptions == null)
            throw new ArgumentOutOfRangeException();

          _options = importOptions;
        }
      }

        /// <summary>
        /// Définit les options.
        /// </summary>
        /// <returns>Options.</returns>
        public override LinkOptions GetOptions()
        {
            return _options;
        }

        /// <summary>
        /// Sérialise les options du lien.
        /// </summary>
        /// <returns>Options sous forme de Xml.</returns>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        /// <summary>
        /// Désérialise les options du lien.
        /// </summary>
        /// <param name="xml">Options sous forme de Xml.</param>
        public override void DeserializeOptions(string xml)
        {
            // Unreadable or wrong-type XML falls back to default options, so _options is not left
            // null here.
            _options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_options == null)
                _options = new ImportOptions();
        }

        /// <summary>
        /// Controle si la licence est bonne
        /// </summary>
        /// <returns>une valeurs booleenne, true si la licence s'execute correctement, false si non</returns>
        public override bool CheckLicense()
        {
            return true;
        }

    /// <summary>
    /// Projet Restitué.
    /// </summary>
        public bool Restitution
        {
            get { return true; }
        }

        /// <summary>
        /// Récupère les résultats d'importation.
        /// </summary>
        /// <returns>Résultats d'importation.</returns>
        public ILinkImportResult GetResult()
        {
            return null;
        }
    }

    #endregion
}
