/*
 * Shows one imported CAD part as a tree node with three cells: an icon plus the part name, an
 * optional profile name, and a status cell marking errors or warnings. The constructor builds the
 * cells and the status tooltip, then listens to the part's nomenclature and error collection.
 * Nomenclature changes refresh the name or profile cell and are then forwarded through
 * PropertyChanged. Error changes redraw the status icon and tooltip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Cad.Import;
using ValvoNia.UI.Cad.Properties;

namespace ValvoNia.UI.Cad.Controls
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one these nodes call.
    using Traduction = ValvoNia.Base.Traduction;

    public class PartNode : SpNode
    {
        #region vars, nestedclasses, templated types

        private CadImportPart _cadPart;
        /// <summary>
        /// Image list indices used here: 1 for a simple part, 6 for a complex part, 3 for errors, 5
        /// for warnings.
        /// </summary>
        private ImageList _icons;
        /// <summary>
        /// Needs at least two entries: 0 styles a part that has a name, 1 styles a part without
        /// one.
        /// </summary>
        private ElementStyleCollection _style;
        private SuperTooltip _superTooltip;
        /// <summary>
        /// When false, the profile cell is still added but never gets text, neither here nor on
        /// nomenclature changes.
        /// </summary>
        private bool _showProfileName;

        /// <summary>
        /// Receives every nomenclature change after the node has updated its own cells, with this
        /// node as sender and the original event args.
        /// </summary>
        public PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region cstor

        public PartNode( CadImportPart cadPart, ImageList icons, ElementStyleCollection styles, SuperTooltip superTooltip, bool showProfileName )
        {
            _cadPart = cadPart;

            _style = styles;
            _icons = icons;
            _superTooltip = superTooltip;

            _showProfileName = showProfileName;

            // FillNode must come before UpdateNode and the subscriptions, because those paths
            // index Cells[0], Cells[1] and Cells[2].
            this.FillNode();
            this.UpdateNode();

            this.CadPart.Nomenclature.PropertyChanged += Nomenclature_PropertyChanged;
            this.CadPart.Errors.PropertyChanged += Errors_PropertyChanged;
        }

        #endregion

        #region properties

        public CadImportPart CadPart
        {
            get { return _cadPart; }
            set
            {
                if( _cadPart != value )
                {

                    _cadPart = value;
                }
            }
        }

        #endregion

        #region methods

        private void FillNode()
        {
            this.Cells.Clear();

            SpCell cell_icon = new SpCell();

            // Cell 0 carries both this icon and the name text set by UpdateCellName.
            if( this.CadPart.IsComplex )
            {
                cell_icon.Images.Image = _icons.Images[6];
            }
            else
            {
                cell_icon.Images.Image = _icons.Images[1];
            }

            this.Cells.Add( cell_icon );

            // Name
            this.UpdateCellName( cell_icon );


            // Profile
            SpCell cell_profile = new SpCell();
            // The profile cell stays blank if the option is off, the profile is null, or its name
            // is null or empty. It is added in every case so that the status cell stays at index
            // 2.
            if( _showProfileName )
            {
                if( this.CadPart.Nomenclature.Profile != null )
                {
                    if( !string.IsNullOrEmpty( this.CadPart.Nomenclature.Profile.Name ) )
                    {
                        cell_profile.Text = this.CadPart.Nomenclature.Profile.Name;
                    }
                }
            }



            this.Cells.Add( cell_profile );

            // Check
            SpCell cell_checkErrors = new SpCell();
            if( this.CadPart.HasError( CadImportErrorLevel.Error ) )
            {
                cell_checkErrors.Images.Image = _icons.Images[3];
            }
            else if( this.CadPart.HasError( CadImportErrorLevel.Warning ) )
            {
                cell_checkErrors.Images.Image = _icons.Images[5];
            }
            // Errors take precedence over warnings; with neither, the status cell has no image.
            this.Cells.Add( cell_checkErrors );
        }

        private void UpdateCellName( SpCell cell )
        {
            // Starts from the default name and style 1, then switches to the part's own name and
            // style 0 only when that name is non-null and non-empty. For example, an empty Part
            // string keeps the default text and style 1.
            cell.Text = Resources.PartDefaultName;

            // Set style indicates if the part is valid or not.
            this.Style = this._style[1];
            if( this.CadPart.Nomenclature.Part != null )
            {
                if( this.CadPart.Nomenclature.Part.Length > 0 )
                {
                    cell.Text = this.CadPart.Nomenclature.Part;
                    
                    this.Style = _style[0];
                }
            }
        }

        private void UpdateNode()
        {
            //Tooltip Errors Critical.
            SuperTooltipInfo stiErrors = null;
            // Errors take precedence, so a part with both errors and warnings shows only the red
            // error list, and a part with neither gets a null tooltip info.
            if( this.CadPart.HasError( CadImportErrorLevel.Error ) )
            {
                stiErrors = new SuperTooltipInfo();
                stiErrors.FooterText = Traduction.TradWord( Resources.ErrorCadImportPart );
                stiErrors.FooterImage = _icons.Images[3];
                stiErrors.Color = eTooltipColor.Red;
                stiErrors.HeaderText = Traduction.TradWord( Resources.ErrorsHeaderToolTip );
                foreach( CadImportErrorMessage errorMessage in from er in this.CadPart.Errors where er.ErrorLevel == CadImportErrorLevel.Error select er.Message )
                {
                    // Each message enum becomes a translation key and is translated, giving one "
                    // - text" line per message.
                    stiErrors.BodyText += " - " + Traduction.TradWord( Traduction.GetTradEnumKeyWord<CadImportErrorMessage>( errorMessage ) ) + "\n";
                }
            }
            //Tooltip warning
            else if( this.CadPart.HasError( CadImportErrorLevel.Warning ) )
            {
                // Warning tooltips get a header, a lemon color and a footer image but no footer
                // text, and they list only Warning-level messages.
                stiErrors = new SuperTooltipInfo();

                stiErrors.HeaderText = Traduction.TradWord( Resources.WarningsHeaderToolTip );
                stiErrors.FooterImage = _icons.Images[5];
                stiErrors.Color = eTooltipColor.Lemon;
                foreach( CadImportErrorMessage errorMessage in from er in this.CadPart.Errors where er.ErrorLevel == CadImportErrorLevel.Warning select er.Message )
                {
                    stiErrors.BodyText += " - " + Traduction.TradWord( Traduction.GetTradEnumKeyWord<CadImportErrorMessage>( errorMessage ) ) + "\n";
                }
            }

            _superTooltip.SetSuperTooltip( ( this.Cells[2] as SpCell ).CellSuperTooltipProvider, stiErrors );
        }

        #endregion

        #region events

        /// <summary>
        /// Only "Part" refreshes the name, and "Profile" or "Type" refresh the profile text. Other
        /// property names change no cell but are still forwarded.
        /// </summary>
        private void Nomenclature_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if( e.PropertyName == "Part" )
            {
                UpdateCellName( this.Cells[0] as SpCell );
            }
            else if( e.PropertyName == "Profile" || e.PropertyName == "Type" )
            {
                if( _showProfileName )
                {
                    // Reads Profile.Name with the same null check that FillNode makes.
                    base.Cells[1].Text = this.CadPart.Nomenclature.Profile != null ? this.CadPart.Nomenclature.Profile.Name : string.Empty;
                }
            }
             PropertyChanged( this, e );
        }

        /// <summary>
        /// Recomputes the status icon from scratch, clearing it when neither errors nor warnings
        /// remain, then rebuilds the tooltip.
        /// </summary>
        private void Errors_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if( this.CadPart.HasError( CadImportErrorLevel.Error ) )
            {
                this.Cells[2].Images.Image = _icons.Images[3];
            }
            else if( this.CadPart.HasError( CadImportErrorLevel.Warning ) )
            {
                this.Cells[2].Images.Image = _icons.Images[5];
            }
            else
            {
                this.Cells[2].Images.ResetImage();
            }

            UpdateNode();
        }

        #endregion
    }
}
