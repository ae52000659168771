/*
 * Binds an ExportOptions object to its options dialog and edits its list of MaterialCodeInfo rows,
 * each mapping a material code name to a profile id and a material id. The constructor registers
 * the grid as a mandatory control, fills the format combo from the enum and binds the options,
 * then builds the three grid columns. When the profile or material cell is entered, its lookup
 * query is narrowed to ids already paired with the current row's other id. Accept runs the
 * mandatory check first, and MaterialCodeInfo supplies the per-cell messages through
 * IDataErrorInfo.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Job.Selrarex.Exp1.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// Shared with the Enter handlers, which read its MaterialCodeInfoList, and with the
        /// separator handlers, which read its CSVSeparator.
        /// </summary>
        private ExportOptions options;
        private Profile_Table profileTable;
        private DbSearchTextBoxColumn dgcPrfId;
        private DbSearchTextBoxColumn dgcMatId;
        private ChampObligatoire champObligatoire;
        private SP_TextBoxDataGridViewColumn dgcMaterialCodeName;

        public FormExportOptionsManager( ExportOptions options, bool isReadOnly ) : base( isReadOnly )
        {
            this.options = options;

            champObligatoire= new ChampObligatoire();
            // Errors found by the check are shown through the form's error provider, which Accept
            // later tests.
            champObligatoire.ErrorProvider= form.errorProviderForm;
            champObligatoire.Clear(); 
            champObligatoire.Add(new Control[] { form.dgvOptions }); 

            // The combo shows every InterfaceFileFormat value but stays disabled, so the format
            // only changes through code such as Load.
            form.cbFormat.DataSource= Enum.GetValues(typeof(InterfaceFileFormat));
            form.cbFormat.Enabled= false;
            // The import unit can be edited only when Param.UniteDefaut is false.
            form.upImportUnit.Enabled= !Param.UniteDefaut;

            // The table is kept as the lookup source of the profile column built below.
            profileTable= NormeLin.Base.Profile.Profile_Factory.GetAngleProfiles();

            form.bsOptions.DataSource= this.options;

            BuildDgvOptionsColumns();
        }

        private void BuildDgvOptionsColumns()
        {
            dgcMaterialCodeName= ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn( "MaterialCodeName", "MaterialCodeName" );
            // Only the first character of the separator is blocked while typing. An empty
            // CSVSeparator forbids no character.
            dgcMaterialCodeName.ForbiddenChar= String.IsNullOrEmpty( options.CSVSeparator ) ? new char[0] : new char[]  { options.CSVSeparator[0] };
            dgcMaterialCodeName.Width= 130;
            // Code names are limited to 14 characters and forced to upper case as they are typed.
            dgcMaterialCodeName.MaxLength= 14;
            dgcMaterialCodeName.CharacterCasing= CharacterCasing.Upper;
            dgcMaterialCodeName.DataPropertyName= "MaterialCodeName";

            form.dgvOptions.Columns.Add( dgcMaterialCodeName );

            // Profile cells are bound to ProfileId and looked up by code and name among the angle
            // profiles only.
            dgcPrfId= ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn( "Profile", "PrfCodeName", "PrfName", Profile_Factory.GetQueryForAngleProfiles(), (SOLVEVAN_Table) profileTable, 0 );
            dgcPrfId.DataPropertyName= "ProfileId";
            dgcPrfId.Width= 130;

            form.dgvOptions.Columns.Add(dgcPrfId);

            dgcMatId= ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn( "Material", "MId", "MName", Material_Factory.GetQueryForOnlyNameAndDescription(), (SOLVEVAN_Table) Material_Factory.GetAll(), 0 );
            dgcMatId.DataPropertyName= "MaterialId";
            dgcMatId.Width= 130;

            form.dgvOptions.Columns.Add(dgcMatId);

            // These names match the ones MaterialCodeInfo.IsMandatoryField reports as mandatory.
            form.dgvOptions.SetNewRowChampObligatoire( "MaterialCodeName", "ProfileId", "MaterialId" );

            form.dgvOptions.AllowUserToResizeColumns = false;

            // The code name column is set as the grid's search column.
            form.dgvOptions.SetColumnRecherche( dgcMaterialCodeName );
        }

        private void DgcMatIdEnter( object sender, EventArgs e )
        {
            // The type test also skips rows with no bound item.
            if( form.dgvOptions.CurrentRow != null && form.dgvOptions.CurrentRow.DataBoundItem is MaterialCodeInfo )
            {
                var info= form.dgvOptions.CurrentRow.DataBoundItem as MaterialCodeInfo;
                {   var materialIdList= this.options.MaterialCodeInfoList.Where( mc => mc.ProfileId == info.ProfileId ).Select( mc => mc.MaterialId ).ToList();
                    if( materialIdList.Count > 0 )
                    {
                        dgcMatId.Requete= Material_Factory.GetQueryForOnlyNameAndDescription()+" WHERE Id IN("+String.Join( ",", materialIdList.ToArray() )+") ORDER BY Name";
                    }
                    else
                    {
                        // With no matching row, the full material query is restored, so a filter
                        // from an earlier row does not stay in place.
                        dgcMatId.Requete= Material_Factory.GetQueryForOnlyNameAndDescription();
                    }
                }
            }
        }

        private void DgcPrfIdEnter( object sender, EventArgs e )
        {
            if( form.dgvOptions.CurrentRow != null && form.dgvOptions.CurrentRow.DataBoundItem is MaterialCodeInfo )
            {
                var info= form.dgvOptions.CurrentRow.DataBoundItem as MaterialCodeInfo;
                {   var prfIdList= this.options.MaterialCodeInfoList.Where( mc => mc.MaterialId == info.MaterialId ).Select( mc => mc.ProfileId ).ToList();
                    if( prfIdList.Count > 0 )
                    {
                        dgcPrfId.Requete= Profile_Factory.GetQueryForAngleProfiles()+" WHERE Id IN("+String.Join( ",", prfIdList.ToArray() )+") ORDER BY Name";
                    }
                    else
                    {
                        dgcPrfId.Requete= Profile_Factory.GetQueryForAngleProfiles();
                    }
                }
            }
        }

        private void CbFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            var cbFormat= (ComboBoxEx) sender;
            // The options format is set from the combo only when the selected item is an
            // InterfaceFileFormat.
            if( cbFormat.SelectedItem != null && cbFormat.SelectedItem is InterfaceFileFormat )
            {
                options.Format= (InterfaceFileFormat) cbFormat.SelectedItem;
                // The separator box can be edited only while CSV is the selected format.
                form.tbCSVSeparator.Enabled= ( InterfaceFileFormat)(cbFormat.SelectedItem) == InterfaceFileFormat.CSV;
            }
        }

        private void TbCSVSeparatorTextChanged( object sender, EventArgs e )
        {
            // Reads options.CSVSeparator rather than the textbox, so it depends on the binding
            // having pushed the new text first. Clearing the box forbids no character.
            dgcMaterialCodeName.ForbiddenChar= String.IsNullOrEmpty( options.CSVSeparator ) ? new char[0] : new char[]  { options.CSVSeparator[0] };
        }

        /// <summary>
        /// Each handler attached here is removed in UnhandleEvents; the order of removal there does
        /// not matter.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            dgcMatId.Enter+= DgcMatIdEnter;
            dgcPrfId.Enter+= DgcPrfIdEnter;
            form.cbFormat.SelectedIndexChanged+= CbFormatSelectedIndexChanged;
            form.tbCSVSeparator.TextChanged+= TbCSVSeparatorTextChanged;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.cbFormat.SelectedIndexChanged-= CbFormatSelectedIndexChanged;
            dgcPrfId.Enter-= DgcPrfIdEnter;
            form.tbCSVSeparator.TextChanged-= TbCSVSeparatorTextChanged;
            dgcMatId.Enter-= DgcMatIdEnter;
        }

        protected override void Accept()
        {
            // Verify runs before the error provider is read, so HasError reflects the current grid
            // contents; while any error is shown, the dialog is not accepted.
            champObligatoire.Verify(true);
            if( !form.errorProviderForm.HasError ) base.Accept();
        }

        public override void Load()
        {
            base.Load();
            // Runs after base.Load so the combo shows the stored format; when the selection
            // handler is attached, this also updates the separator box's enabled state.
            form.cbFormat.SelectedItem= options.Format;
        }

    }


    [Serializable]
    [DebuggerDisplay("MaterialCodeName={this.MaterialCodeName}, ProfileId={this.ProfileId}, MaterialId={this.MaterialId}")]
    public class MaterialCodeInfo : IMandatoryPropertyObject, IDataErrorInfo
    {
        #region Properties
        /// <summary>
        /// Short attribute names are used when the row is serialized to XML.
        /// </summary>
        [XmlAttribute( "MatCodeName" )]
        public string MaterialCodeName { get; set; }
        [XmlAttribute( "PrfId" )]
        public int ProfileId { get; set; }
        [XmlAttribute( "MatId" )]
        public int MaterialId { get; set; }
        #endregion

        /// <summary>
        /// Only the three data properties are mandatory; any other name returns false.
        /// </summary>
        public bool IsMandatoryField( string columnName )
        {
            if( columnName == "MaterialCodeName" || columnName == "ProfileId" || columnName == "MaterialId" ) return true;
            return false;
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Returns the message of the first failing field, checked in the order code name, profile,
        /// material, or null when all three pass.
        /// </summary>
        public string Error
        {
            get
            {
                string msg;
                msg= this[ "MaterialCodeName" ];
                if( msg != null ) return msg;
                msg= this[ "ProfileId" ];
                if( msg != null ) return msg;
                msg= this[ "MaterialId" ];
                return msg;
            }
        }

        public string this[ string columnName ]
        {
            get
            {
                // The message starts as the translated mandatory text and is cleared only when the
                // named field passes its check.
                string msg= Traduction.TradWord( "Obligatoire" );

                switch(columnName)
                {
                    case "MaterialCodeName":
                    // A null, empty or whitespace-only code name keeps the mandatory message.
                    if( !String.IsNullOrWhiteSpace( MaterialCodeName ) )
                    {
                        // The whole separator string is searched for, and the check is skipped
                        // when no current separator is set. A valid name becomes a separator error
                        // instead of passing.
                        if( ExportOptions.CurrentCSVSeparator != null && MaterialCodeName.Contains( ExportOptions.CurrentCSVSeparator ) )
                        {
                            msg= Traduction.TradWord( "SeparatorNotAllowed" ); 
                        }
                        else
                        {
                            msg= null;
                        }
                    }
                    break;
                    case "ProfileId":
                    // An id of zero or less is treated as not chosen and keeps the mandatory
                    // message.
                    if( ProfileId > 0) 
                    {
                        msg= null; 
                    }
                    break;
                    case "MaterialId":
                    if( MaterialId > 0) 
                    {
                        msg= null; 
                    }
                    break;
                }

                return msg;
            }
        }
        #endregion

    }

}
