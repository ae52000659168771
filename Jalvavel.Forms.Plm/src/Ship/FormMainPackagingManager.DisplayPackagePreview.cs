/*
 * Drives the package manager's preview pane. Position changes in the composition, assemblies and
 * parts lists, and dock tab switches, pass a list index to DisplayPackagePreview. That method
 * takes the current row of the matching binding source and hands an assembly or part to the 3D
 * preview on a worker thread. Index 0 reads the package detail rows, 1 the assemblies list and 2
 * the parts list. The file also opens the free-product editor for the current package, saving
 * afterwards when its weight changed, and stores and restores the preview camera configuration.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Part;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ElnoRa.Data;
using NormeLin.Plm.Ship.Package;
using ElnoRa;
using NormeLin.Plm.Ship.PackageDet;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ElnoRa.Graphics.Preview;
using NormeLin.Base;
using Jalvavel.Hmi;
using Jalvavel.Forms.Plm.Nesting;
using System.Threading;
using ElnoRa.Graphics;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.ShippingFreeProduct;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Form permettant de gérer les colis et leur contenu
    /// </summary>
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        /// <summary>
        /// Affiche la pièce sur le contrôle de visualisation
        /// </summary>
        /// <param name="index"></param>
        private void DisplayPackagePreview(int index)
        { 
            // Records which control had focus when the preview was requested, even when the
            // preview is then not loaded.
            _activeControl = Form.ActiveControl;
            // Loading is skipped when no preview control exists or the preview panel is hidden, so
            // no row is looked up in that case.
            if ((_previewControl != null)
                && (form.pnlPreview.Visible))
            {
                _loadPreview(index);
            }
        }

        /// <summary>
        /// Each index is tested on its own, so an unknown index such as 3 matches no branch and
        /// does nothing. Index 0 needs the detail source to exist and hold at least one row.
        /// </summary>
        private void _loadPreview(int index)
        {
            PackageDet_Row _packageDetRow = null;
            if (index == 0)
            {

                if (Form.bsPackageDetTable != null)
                {
                    if (Form.bsPackageDetTable.Count > 0)
                    {
                        _packageDetRow = Form.bsPackageDetTable.Current as PackageDet_Row;
                        if (_packageDetRow != null)
                        {
                           
                            // A detail row is checked as an assembly first, then as a part. A row
                            // that is neither leaves the preview untouched.
                            if (_packageDetRow.IsAssembly())
                            {
                                Display3DAssembly(_packageDetRow.ASS_ID.ToInt32());
                            }
                            else if (_packageDetRow.IsPart())
                            {
                                DisplayPackagePart(_packageDetRow.PCE_ID.ToInt32());
                            }
                        }
                    }
                }
            } 
            if (index == 1)
            {
                if (Form.pnlAssemblies.Visible)
                {
                    // A current item that is missing or of another type ends the method here.
                    PackageComponentView_Row _assRow = Form.bsAssemblies.Current as PackageComponentView_Row;

                    if (_assRow == null)
                        return;

                    Display3DAssembly(_assRow.ASS_ID.ToInt32());
                }
            }
            if (index == 2)
            {
                if (Form.pnlParts.Visible)
                {
                    // Each level of the chain is checked, so an empty or unbound parts list simply
                    // shows nothing.
                    if (Form.bsParts != null)
                    {
                        if (Form.bsParts.Current != null)
                        {
                            PackageComponentView_Row _ppictRow = Form.bsParts.Current as PackageComponentView_Row;
                            if (_ppictRow != null)
                            {
                                DisplayPackagePart(_ppictRow.PCE_ID.ToInt32());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Affiche la pièce choisie par l'utilisateur
        /// </summary>
        /// <param name="id"></param>
        private void DisplayPackagePart(int id)
        {
            // Returns while the parts grid reports it is processing, leaving the current preview
            // as it is.
            if (Form.dgvParts.IsProcessing)
                return;

            if (!form.pnlPreview.Visible)
            {
                _previewControl.Deactivate();
                return;
            }

            if (_previewControl == null)
                return;

            // The worker thread is created up front but only started for a part that is found and
            // has no PRD_ID. The other paths leave it unstarted.
            Thread _th = new Thread(new ParameterizedThreadStart(displayGeometryPart));
            
            Part_Row _partRow = Part_Factory.GetById(id, false, false, false, null).FirstOrDefault();
            if (_partRow == null)
            {
                _previewControl.Deactivate();
                return;
            }
           
            // Only parts whose PRD_ID is null or DBNull get a geometry preview. A part holding any
            // PRD_ID value clears the preview instead.
            if (CompareFunctions.NullOrDbNull( _partRow.PRD_ID ))
            {
                try
                {
                    // The part row is passed to displayGeometryPart on the new thread, so that
                    // method runs off the UI thread. Exceptions thrown by Start are ignored.
                    _th.Start(_partRow);
                }
                catch 
                {
                }
            }
            else
            {
                _previewControl.Deactivate();
            }
        }

        /// <summary>
        /// Affiche l'assemblage sur le controle de visualisation   
        /// </summary>
        /// <param name="id">Identifiant de l'assemblage</param>
        private void Display3DAssembly(int id)
        {
            // Unlike the part path, a busy assemblies grid deactivates the preview before
            // returning.
            if (Form.dgvAssemblies.IsProcessing)
            {
                _previewControl.Deactivate();
                return;
            }

            if (!form.pnlPreview.Visible)
                return;

            if (_previewControl == null)
                return;

            Thread _th = new Thread(new ParameterizedThreadStart(displayGeometryAssembly));

            Assembly_Row _assRow = Assembly_Factory.GetById(id, false).FirstOrDefault();
            if (_assRow == null)
            {
                // When no assembly matches the id, the thread is still started with a null
                // argument, so displayGeometryAssembly receives null rather than the preview being
                // deactivated here.
                _th.Start(null);
                return;
            }

            try
            {
                _th.Start(_assRow);
            }
            catch
            {
            }
 
        }

        /// <summary>
        /// Méthode permettant de modifier le contenu d'un colis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Action_NbPkt_0(object sender, EventArgs e)
        {
            // Edits the current package's free products in a modal manager. Binding is suspended
            // for the whole edit and set back to false in the outer finally, even if the dialog
            // throws. The editor is disposed in the inner finally.
            FormShippingFreeProductManager _formShippingFreeProductManager = null;
            bool _isModified = false;
            try
            {
                SuspendBindingNormeLinBase = true;
                // The package id must be read here, before _currentPackageRow is cleared just
                // below. Swapping the order would dereference null.
                _formShippingFreeProductManager = new FormShippingFreeProductManager(_currentPackageRow.PKG_ID.ToInt32(), true);

                try
                {
                    _currentPackageRow = null;

                    // The editor is granted creation, modification and deletion rights as fixed
                    // values, whatever rights this form has.
                    _formShippingFreeProductManager.SetDroits(new Function()
                    {
                        bCreation = true,
                        bModification = true,
                        bDelete = true
                    }
                    );

                    _currentPackageDetRow = null;

                    // If the editor has no ShippingFreeProductRow, the dialog is never shown and
                    // nothing is saved.
                    if (_formShippingFreeProductManager.ShippingFreeProductRow != null)
                    {
                        OpenModalManagedForm(_formShippingFreeProductManager, false);

                        // Toutes les données sont re-chargées
                        _formShippingFreeProductManager.Load();

                        // On empeche la sauvegarde à chaque fois
                        _formShippingFreeProductManager.DisableBtnNextDbInput = true;

                        // Si on a acte
                        if (_formShippingFreeProductManager.WeightDiff > 0)
                        {
                            // Only a positive WeightDiff counts. For example, 0.5 triggers the
                            // save below, while 0 or a negative value does not.
                            _isModified = true;
                        }

                        SuspendBindingNormeLinBase = true;
                    }
                }
                finally
                {
                    if (_formShippingFreeProductManager != null)
                    {
                        _formShippingFreeProductManager.Dispose();
                    }
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }

            // Saving happens only after binding has been resumed and the editor disposed.
            if (_isModified)
            {
                Action_Save();
            }
        }

        /// <summary>
        /// Méthode permettant de rafraichir le preview pour les composants
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PositionChanged_PackageDetTable(object sender, EventArgs e)
        {
            // Row deletion in the composition grid is disabled when no package is current, and it
            // is not re-enabled here.
            if (_currentPackageRow == null)
            {
                form.dgvComposition.AllowUserToDeleteRows = false;
            }

            DisplayPackagePreview(0);
        }



        /// <summary>
        /// Méthode permettant de rafraichir le preview pour les pièces
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PositionChanged_PartPackageDetTable(object sender, EventArgs e)
        {
            DisplayPackagePreview(2);
        }



        /// <summary>
        /// Méthode permettant de rafraichir le preview pour les assemblages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PositionChanged_AssemblyPackageDetTable(object sender, EventArgs e)
        {        
             DisplayPackagePreview(1);
        }

        /// <summary>
        /// Méthode permettant de rafraichir le preview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveTabChanged_DockSite(object sender, ActiveDockContainerChangedEventArgs e)
        {
            // Only activation events that carry an item are handled. The item is matched by name
            // against the composition tab and the assemblies and parts panels.
            if (e.IsActive)
            {
                if (e.Item != null)
                {                    
                    // The composition tab refreshes only when it is also the selected tab of
                    // spTabStrip1. It returns either way, so no other branch runs.
                    if (e.Item.Name == this.form.btnLevelComposition.Name )
                    {
                        if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition)
                        {
                                DisplayPackagePreview(0);
                        }
                        return;
                    }
                    if (e.Item.Name == this.form.pnlAssemblies.Name)
                    {
                        DisplayPackagePreview(1);
                    }
                    if (e.Item.Name == this.form.pnlParts.Name)
                    {
                        DisplayPackagePreview(2);
                    }
                   
                }
            }
        }

        /// <summary>
        /// Méthode permettant de sauvegarder la position de la caméra
        /// </summary>
        private void SaveCameraPosition()
        {
            string _configuration = null;
            if (_previewControl != null)
            {
                // The configuration string is captured before Deactivate and then written under
                // PARAM_CAMERA. Without a preview control nothing is saved.
                _configuration = _previewControl.GetConfiguration();
                {
                    _previewControl.Deactivate();
                }
                SpConfiguration.SetAttribute(this.PARAM_CAMERA, _configuration, true);
            }
        }


        /// <summary>
        /// Méthode permettant de recharger la position de la caméra
        /// </summary>
        private void ReloadCameraPosition()
        {
            if (_previewControl != null)
            {
                // The stored attribute is converted to a string. A missing or empty value leaves
                // the camera as it is.
                object _cameraAttribute = SpConfiguration.GetAttribute(this.PARAM_CAMERA, true);
                String _camera = _ConvertToString(_cameraAttribute);
                if (!String.IsNullOrEmpty(_camera))
                {
                    try
                    {
                        // A configuration that fails to load is ignored, and the information log
                        // entry is written only after a successful load.
                        _previewControl.LoadConfiguration(_camera);
                        Log.WriteLog(LogEventType.Information, "Warning", "Camera", "");
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
