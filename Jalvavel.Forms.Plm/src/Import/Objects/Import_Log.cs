/*
 * Runs a CAM link import from the constructor. It builds a LinkManagerCam for the given link id
 * and starts its import at once, then exposes the contract and project elements the manager
 * captured. Failures are shown to the user and not rethrown.
 */
using System;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;


namespace Jalvavel.Forms.Plm.Import.Objects
{
    public class Import_Log : Import
    {
        private LinkManagerCam _linkManager;

        /// <summary>
        /// Reads through _linkManager. That field stays null under the parameterless constructor,
        /// or when building the manager throws, so only a successful lnkId construction makes this
        /// readable.
        /// </summary>
        public Element ContractElement
        {
            get { return _linkManager.ContractElement; }
        }

        public Element ProjectElement
        {
            get { return _linkManager.ProjectElement; }
        }

        public Import_Log()
        {
            
        }
        public Import_Log(int lnkId)
        {
            try
            {
				_linkManager = new LinkManagerCam(lnkId);
                // Both file arguments are null, and the initializers come from LinkHelper and
                // DllFile.
                _linkManager.RunImport(null,null,LinkHelper.GetFormImportInitializer(),DllFile.GetDllFileInitializer());
            }
            catch (Exception ex)
            {
                // An exception that carries a message is shown as is. One with an empty message is
                // reported through a translated error text that holds only its type name.
                if (!string.IsNullOrEmpty(ex.Message)) 
                    ElnoRa.Data.MessageBox.Show(ex);
                else
                {
                    ElnoRa.MessageBox.Show(string.Format("L'importation a échouée pour la raison suivante : '{0}'".TradWord(), ex.GetType().Name), "Imprt d'un fichier CAM".TradWord(), SP_Message_Image.Error);
                }
            }
        }




    }
}
