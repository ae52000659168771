/*
 * Shows one imported CAD file as a tree node with three cells: the file name with its icon, an
 * empty cell, and a status cell whose icon marks errors or warnings. The constructor builds the
 * cells, then attaches the error tooltip to the status cell, then subscribes to the file's error
 * collection. Any later change in that collection redraws the status icon and rebuilds the
 * tooltip.
 */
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

    public class FileNode : SpNode
    {
        #region vars, nestedclasses, templated types

        private CadImportFile _cadFile;
        /// <summary>
        /// Image list indices used here: 0 for the file name, 3 for errors, 5 for warnings.
        /// </summary>
        private ImageList _icons;
        /// <summary>
        /// Tooltip component that holds the error tooltip attached to the status cell.
        /// </summary>
        private SuperTooltip _superTooltip;

        #endregion

        #region cstor

        public FileNode( CadImportFile cadFile, ImageList icons, SuperTooltip superTooltip )
        {
            _cadFile = cadFile;

            Expanded = true;

            _icons = icons;
            _superTooltip = superTooltip;

            // FillNode must run first, because UpdateNode reads Cells[2], which exists only after
            // FillNode has added the three cells.
            this.FillNode();
            this.UpdateNode();

            // The subscription comes after the cells exist, since the handler writes to Cells[2].
            this.CadFile.Errors.PropertyChanged += Errors_PropertyChanged;
        }

        #endregion

        #region properties

        public CadImportFile CadFile
        {
            get { return _cadFile; }
            set
            {
                _cadFile = value;
            }
        }

        #endregion

        #region methods

        private void FillNode()
        {
            // Clearing first keeps the cell order fixed at name (0), empty (1), status (2), which
            // the other methods index into.
            this.Cells.Clear();

            SpCell cell_name = new SpCell();
            SpCell cell_empty = new SpCell();
            SpCell cellCheckErrors = new SpCell();

            //Name
            cell_name.Text = _cadFile.FileName;
            cell_name.Images.Image = _icons.Images[0];
            this.Cells.Add( cell_name );

            //Empty
            cell_empty.Text = string.Empty;
            this.Cells.Add( cell_empty );

            //Check
            if( this.CadFile.HasError( CadImportErrorLevel.Error ) )
            {
                //Red cross
                cellCheckErrors.Images.Image = _icons.Images[3];
            }
            else if( this.CadFile.HasError( CadImportErrorLevel.Warning ) )
            {
                // Errors take precedence over warnings, so a file with both gets icon 3.
                cellCheckErrors.Images.Image = _icons.Images[5];
            }
            // A file with neither errors nor warnings still gets the status cell, just without an
            // image.
            this.Cells.Add( cellCheckErrors );
        }

        private void UpdateNode()
        {
            //Tooltip Errors
            SuperTooltipInfo stiErrors = null;
            // Only Error-level messages are listed; a file with warnings alone passes a null
            // tooltip info to SetSuperTooltip below.
            if( this.CadFile.HasError( CadImportErrorLevel.Error ) )
            {
                stiErrors = new SuperTooltipInfo();
                stiErrors.Color = eTooltipColor.Red;
                stiErrors.HeaderText = Traduction.TradWord( "ErrorsHeaderToolTip" );
                stiErrors.FooterText = Traduction.TradWord( "ErrorCadImportFile" );
                stiErrors.FooterImage = _icons.Images[3];
                foreach( CadImportErrorMessage errorMessage in from er in this.CadFile.Errors where er.ErrorLevel == CadImportErrorLevel.Error select er.Message )
                {
                    // Each message enum is mapped to its translation key, translated and appended
                    // as its own line, so two errors give a body of the form " - first\n -
                    // second\n".
                    stiErrors.BodyText += " - " + Traduction.TradWord( Traduction.GetTradEnumKeyWord<CadImportErrorMessage>( errorMessage ) ) + "\n";
                }
            }
            _superTooltip.SetSuperTooltip( ( this.Cells[2] as SpCell ).CellSuperTooltipProvider, stiErrors );
        }

        #endregion

        #region events

        /// <summary>
        /// Runs on any change in the error collection and recomputes the status icon from scratch,
        /// clearing the image when no error or warning remains, then rebuilds the tooltip.
        /// </summary>
        private void Errors_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if( this.CadFile.HasError( CadImportErrorLevel.Error ) )
            {
                this.Cells[2].Images.Image = _icons.Images[3];
            }
            else if( this.CadFile.HasError( CadImportErrorLevel.Warning ) )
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
