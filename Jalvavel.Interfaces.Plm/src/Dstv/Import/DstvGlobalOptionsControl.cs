/*
 * Edits an ImportOptions object through the designer's bindings: check boxes, text boxes and
 * integer inputs are bound to bsOptions, and the four comment combos to bsDstv. The DstvOptions
 * property swaps those binding sources' data. The constructor fills the format list and the header
 * comment lists, and when DesignMode is false it hooks Load, the nomenclature check box and the
 * format combo. When nomenclature is checked, the report controls are enabled and Verify requires
 * three text fields. Accept then writes the chosen format and its extensions to FileType.ini.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.Base;
using Jalvavel.Forms.Data;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
   public partial class DstvGlobalOptionsControl : SpUserControl, INotifyPropertyChanged
   {
      #region Membres
      ImportOptions importOptions = null;
      bool isTransparent = false;
      /// <summary>
      /// Copies of the panel's designer background colours, which IsTransparent restores when it is
      /// set back to false.
      /// </summary>
      private readonly ColorEx backColor1;
      private readonly ColorEx backColor2;
      /// <summary>
      /// Required-field checker over tbExtensions, tbDstvExtensions and tbxReportSeparator; it
      /// reports through errorProvider.
      /// </summary>
      ChampObligatoire champObligatoire;
      #endregion
      #region Evenements
      public event PropertyChangedEventHandler PropertyChanged;
      #endregion
     
      #region Propriétés
      /// <summary>
      /// Indique si le fond du contrôle est transparent.
      /// </summary>
      [Description("Indique si le fond du contrôle est transparent."),
      DefaultValue(false)]
      public bool IsTransparent {
         get {
            return isTransparent;
         }
         set {
            // Acts only on a real change, so assigning the current value leaves the panel colours
            // untouched.
            if (isTransparent != value) {
               isTransparent = value;
               if (isTransparent) {
                  dxMainPanel.Style.BackColor1.Alpha = 0;
                  dxMainPanel.Style.BackColor2.Alpha = 0;
                  dxMainPanel.Style.BackColor1.Color = Color.Transparent;
                  dxMainPanel.Style.BackColor2.Color = Color.Transparent;
               } else {
                  dxMainPanel.Style.BackColor1.Alpha = backColor1.Alpha;
                  dxMainPanel.Style.BackColor2.Alpha = backColor2.Alpha;
                  dxMainPanel.Style.BackColor1.Color = backColor1.Color;
                  dxMainPanel.Style.BackColor2.Color = backColor2.Color;
               }
            }
         }
      }
      /// <summary>
      /// Gets or sets the border sides that are displayed.
      /// </summary>
      [Description("Gets or sets the border sides that are displayed."),
         DefaultValue(eBorderSide.Left | eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom)]
      public eBorderSide BorderSide {
         get {
            return dxMainPanel.Style.BorderSide;
         }
         set {
            dxMainPanel.Style.BorderSide = value;
         }

      }       
      /// <summary>
      /// A non-null value rebinds bsOptions to the object and bsDstv to its DstvOptions, so the
      /// designer bindings read and write them directly. Null resets both sources to bare types,
      /// which keeps the binding schema but shows no data. PropertyChanged is raised only when the
      /// reference changes.
      /// </summary>
      [Browsable(false)]
      public ImportOptions DstvOptions {
         get { return importOptions; }
         set {
            if (importOptions != value) {
               importOptions = value;
               if (value != null) {
                  this.bsOptions.DataSource = value;
                  bsDstv.DataSource = value.DstvOptions;
               } else {
                  this.bsOptions.DataSource = typeof(ImportOptions);
                  this.bsDstv.DataSource = typeof(ValvoNia.Cad.Dstv.DstvOptions);
               }
               NotifyPropertyChanged("DstvOptions");
            }
         }
      }
      #endregion

      #region Constructeurs
      /// <summary>
      /// Constructeur. Appelle la méthode InitializeComponent
      /// </summary>
      public DstvGlobalOptionsControl() {
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.SupportsTransparentBackColor, true);
         InitializeComponent();
         // Taken after InitializeComponent, so the copies hold the colours the designer applied.
         backColor1 = new ColorEx { Alpha = dxMainPanel.Style.BackColor1.Alpha, Color = dxMainPanel.Style.BackColor1.Color };
         backColor2 = new ColorEx { Alpha = dxMainPanel.Style.BackColor2.Alpha, Color = dxMainPanel.Style.BackColor2.Color };

         if (DesignMode == false) {
            _Create();
         }
         // Feeds cbNomenclature, whose ValueMember "ID" supplies the value bound to
         // NomenclatureFileTypeId.
         FormatsTypesList listTypes = FormatsTypesList.GetList();
         bsFormatsTypesList.DataSource = listTypes;
            
        
         // One collection is shared by all four comment binding sources.
         ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection coll = ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection.GetAll();

         bsComment1.DataSource = coll;
         bsComment2.DataSource = coll;
         bsComment3.DataSource = coll;
         bsComment4.DataSource = coll;

         // Each combo starts on the first entry, so coll[0] needs the collection to hold at least
         // one item.
         cbCom1.SelectedItem = coll[0];
         cbCom2.SelectedItem = coll[0];
         cbCom3.SelectedItem = coll[0];
         cbCom4.SelectedItem = coll[0];

         champObligatoire = new ChampObligatoire();
         champObligatoire.Add(tbExtensions);
         champObligatoire.Add(tbDstvExtensions);
         champObligatoire.Add(tbxReportSeparator);
         champObligatoire.ErrorProvider = errorProvider;
      }
      #endregion
      #region Methodes
     
      /// <summary>
      /// Writes nothing unless Verify passes. In section FileType, the key is the selected format
      /// id and the value is "label (extensions)"; for example, combo text "CSV" with extensions
      /// "csv" gives "CSV (csv)".
      /// </summary>
      public void Accept() {

         if (Verify() == true) {
            ValvoNia.Base.Ini.IniFile file = new ValvoNia.Base.Ini.IniFile();

            file.Open(System.IO.Path.Combine(ValvoNia.Base.Param.sBaseFolder, "FileType.ini"), ValvoNia.Base.Ini.TrimValueStyle.NONE);
            file.SetString("FileType", cbNomenclature.SelectedValue.ToString(), string.Format("{0} ({1})", cbNomenclature.Text, tbExtensions.Text));
            file.Save();

         }
      }


      /// <summary>
      /// With nomenclature unchecked, this returns true without checking any field. Otherwise it
      /// runs the required-field checks and succeeds only if an error provider exists and reports
      /// no error.
      /// </summary>
      public bool Verify() {
         if (chkNomenclature.Checked == true) {
            champObligatoire.Verify(true);
            return champObligatoire.ErrorProvider != null && !champObligatoire.ErrorProvider.HasError;
         }
         return true;
      }



      #endregion
      #region Gestionnaire d'evenements

      private void _Create() {
         // The same three handlers are detached by _Destroy.
         this.Load += new EventHandler(GlobalOptionsControl_Load);
         chkNomenclature.CheckedChanged += new EventHandler(chkNomenclature_CheckedChanged);
         cbNomenclature.SelectedIndexChanged += new EventHandler(cbFileType_SelectedIndexChanged);

      }
      private void GlobalOptionsControl_Load(object sender, EventArgs e) {
         // Syncs the enabled state with the check box and fills tbExtensions for the initially
         // selected format.
         _BindingEvent();
         _FillExtention();
      }
      private void cbFileType_SelectedIndexChanged(object sender, EventArgs e) {
         _FillExtention();

      }


      private void chkNomenclature_CheckedChanged(object sender, EventArgs e) {
         _BindingEvent();
      }
      #endregion
      #region Methodes privées
      /// <summary>
      /// Enables or disables the six report controls together, following chkNomenclature.
      /// </summary>
      private void _BindingEvent() {
         if (chkNomenclature.Checked == true) {
            cbNomenclature.Enabled = true;
            tbxReportSeparator.Enabled = true;
            tbDstvExtensions.Enabled = true;
            chkReportErrorDrawing.Enabled = true;
            tbExtensions.Enabled = true;
            chkNomenclatureProjectReference.Enabled = true;
         } else {
            cbNomenclature.Enabled = false;
            tbxReportSeparator.Enabled = false;
            tbExtensions.Enabled = false;
            chkNomenclatureProjectReference.Enabled = false;           
            tbDstvExtensions.Enabled = false;
            chkReportErrorDrawing.Enabled = false;
         }
        
      }

      private void _Destroy() {
         this.Load -= new EventHandler(GlobalOptionsControl_Load);
         chkNomenclature.CheckedChanged -= new EventHandler(chkNomenclature_CheckedChanged);
         cbNomenclature.SelectedIndexChanged -= new EventHandler(cbFileType_SelectedIndexChanged);
      }

      private void _FillExtention() {
         // With no selection, tbExtensions is left as it is.
         if (cbNomenclature.SelectedValue != null) {
			// Reloads the list and copies the Extensions of the entry whose IdFormatsTypes equals
			// the selected value. The cast means the "ID" value member must be an int.
			tbExtensions.Text = FormatsTypesList.GetList().Find(delegate (FormatsTypes t) {
               return t.IdFormatsTypes == (int)cbNomenclature.SelectedValue;
            }).Extensions;
         }
      }

      #region INotifyPropertyChanged Members
      private void NotifyPropertyChanged( String info) {
         // Raises the event only when there are subscribers.
         if (PropertyChanged != null) {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
         }
      }
      #endregion


      #endregion
  
   }
}
