/*
 * Runs the options dialog of the workshop assistant. Initialize binds every combo box to its list
 * and then calls LoadSettings, which copies the shared local settings and the local INI preview
 * mode into the controls. The OK button runs SaveSettings, which writes the control values back
 * and persists them, and then closes the form. Cancel and Escape close the form without saving.
 * Check-box handlers keep dependent controls enabled or locked, and LoadSettings applies the same
 * rules itself when it fills the form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Ws;
using Jalvavel.Edition;
using Jalvavel.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;
using LocalSettings = ValvoNia.Cad.LocalSettings;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;
using Constants = ValvoNia.Base.Configuration.Constants;

namespace Jalvavel.WorkshopAssistant.Forms
{
  /// <summary>
  /// Wraps the FormOptions form through the FormManager base and exposes it to SimpleManagedForm
  /// callers through Name and GetForm.
  /// </summary>
  internal sealed class FormOptionsManager : FormManager<FormOptions>, SimpleManagedForm
  {
    private ProductionFeedbackApplication                     productionFeedbackApplication;
    /// <summary>
    /// The three collections are kept as fields because they remain the live data sources of their
    /// combo boxes after Initialize returns.
    /// </summary>
    private LanguageCollection                                languages;
    private TouchKeyBoardLayoutCollection                     keyboardLayouts;
    private RepresentationModeCollection                      representationModes;
    /// <summary>
    /// Initialize calls GetModuleList on this, so the manager must be built with the ModuleManager
    /// constructor before the form is initialized.
    /// </summary>
    private Jalvavel.WorkshopAssistant.Modules.ModuleManager        moduleManager;

    /// <summary>
    /// Forwards the name of the wrapped form, so it changes if the form is renamed.
    /// </summary>
    public string Name
    {
      get { return Form.Name; }

    }

    #region Constructeurs

    /// <summary>
    /// Chains to the parameterless constructor first, so the workstation box is configured before
    /// the application is stored.
    /// </summary>
    internal FormOptionsManager(ProductionFeedbackApplication application) : this()
    {
      productionFeedbackApplication = application;
    }

    internal FormOptionsManager(ModuleManager moduleManager) : this()
    {
      this.moduleManager = moduleManager;
    }

    /// <summary>
    /// Points the workstation lookup box at the CNC workstation list command and clears its Requete
    /// text; both constructors with an argument pass through here.
    /// </summary>
    internal FormOptionsManager()
    {
      Form.dbstbWorkstation.Command = Ws_Factory.GetCommandForCncWsList (null, null);
      Form.dbstbWorkstation.Requete = string.Empty;
    }

    #endregion

    #region Method

    /// <summary>
    /// Calls the base first, then overrides the window title and the two button captions with
    /// translated words looked up by numeric id.
    /// </summary>
    protected override void Trad()
    {
      base.Trad ();

      Form.Text                                 = Traduction.TradWord(59846);
      Form.btnCancel.Text                       = Traduction.TradWord(60638);
      Form.btnOk.Text                           = Traduction.TradWord(60623);
    }

    /// <summary>
    /// Builds every data source before LoadSettings runs, because assigning SelectedValue only
    /// finds a match once DataSource, DisplayMember and ValueMember are set.
    /// </summary>
    protected override void Initialize()
    {
      BindingList<ComboBoxItem>                     items;
      ComboBoxItem                                  item;
      ParamEnum                                     logLevels;
      ParamEnum                                     graphicStyles;
      BindingSource                                 style2dSource;
      BindingSource                                 style3dSource;

      base.Initialize ();

      items = new BindingList<ComboBoxItem>();

      // The first entry carries the Null module as its tag, so a stored default module of Null
      // selects this entry rather than nothing.
      item = new ComboBoxItem
      {
        Text        = Traduction.TradWord(60796),
        Tag         = WorkshopAssistantModule.Null
      };
      
      items.Add (item);

      {
        // Skips Null, which already has its entry above, and RunCancel, which is never offered as
        // a default. For example, modules Null, A, RunCancel and B give the entries none, A and B.
        ModuleItem[]                modules = moduleManager.GetModuleList ();
        
        for (int i = 0; i < modules.Length; i++)
        {
          ModuleItem        moduleItem = modules[i];

          if (moduleItem.Type == WorkshopAssistantModule.Null) continue;

          if (moduleItem.Type == WorkshopAssistantModule.RunCancel) continue;

          item = new ComboBoxItem
          {
            Text        = moduleItem.AutoTradText ? Traduction.TradWord(moduleItem.Text) : moduleItem.Text,
            Tag         = moduleItem.Type
          };

          items.Add (item);
        }
      }


      Form.cbDefaultModule.DisplayMember        = "Text";
      Form.cbDefaultModule.ValueMember          = "Tag";
      Form.cbDefaultModule.DataSource           = items;

      // Debug mode offers every language, while normal mode offers only the visible ones; a stored
      // language missing from the list then finds no match in LoadSettings.
      if (Variables.IsModeDebug == true) languages = LanguageCollection.GetAll ();
      else                               languages = LanguageCollection.GetAllVisible ();
      
      languages.DoTrad ();
      Form.cbLanguage.DisplayMember = "Text";
      Form.cbLanguage.ValueMember   = "ValueMember";
      Form.cbLanguage.DataSource    = languages;

      keyboardLayouts = TouchKeyBoardLayoutCollection.GetAll ();
      keyboardLayouts.DoTrad ();
      Form.cbKeyboard.DisplayMember = "Text";
      Form.cbKeyboard.ValueMember   = "ValueMember";
      Form.cbKeyboard.DataSource    = keyboardLayouts;

      representationModes = RepresentationModeCollection.GetAll ();
      representationModes.DoTrad ();
      Form.cbPreviewMode.DisplayMember  = "Text";
      Form.cbPreviewMode.ValueMember    = "ValueMember";
      Form.cbPreviewMode.DataSource     = representationModes;

      // Each item pairs the enum's integer value, which becomes SelectedValue, with the enum name
      // as the display text, so these labels are not translated.
      logLevels = new ParamEnum
      {
        new ParamEnumItem(Convert.ToInt32(LogLevel.Information), Enum.GetName(typeof(LogLevel), LogLevel.Information)),
        new ParamEnumItem(Convert.ToInt32(LogLevel.Warning), Enum.GetName(typeof(LogLevel), LogLevel.Warning)),
        new ParamEnumItem(Convert.ToInt32(LogLevel.Error), Enum.GetName(typeof(LogLevel), LogLevel.Error)),
      };

      // Debug is offered only in debug mode and is added last, after Error.
      if (Variables.IsModeDebug == true) logLevels.Add (new ParamEnumItem(Convert.ToInt32(LogLevel.Debug), Enum.GetName(typeof(LogLevel), LogLevel.Debug)));

      Form.cbLogDetails.DisplayMember   = "Text";
      Form.cbLogDetails.ValueMember     = "ValueMember";
      Form.cbLogDetails.DataSource      = new BindingSource {DataSource = logLevels};

      // Unlike the log levels, the graphic style labels come from the translated enum keywords.
      graphicStyles = new ParamEnum
      {
        new ParamEnumItem(Convert.ToInt32(GraphicStyle.FlatLowLevel), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.FlatLowLevel)),
        new ParamEnumItem(Convert.ToInt32(GraphicStyle.Flat), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.Flat)),
        new ParamEnumItem(Convert.ToInt32(GraphicStyle.Shaded), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.Shaded)),
        new ParamEnumItem(Convert.ToInt32(GraphicStyle.ShadedWithEdges), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.ShadedWithEdges)),
      };

      // Each style combo gets its own BindingSource over the shared list, because two controls
      // bound to the same list in one BindingContext share one currency manager and would move
      // their selections together.
      style2dSource = new BindingSource ();
      style2dSource.DataSource = graphicStyles;
      Form.cb2dStyle.DisplayMember = "Text";
      Form.cb2dStyle.ValueMember   = "ValueMember";
      Form.cb2dStyle.DataSource    = style2dSource;

      style3dSource = new BindingSource ();
      style3dSource.DataSource = graphicStyles;
      Form.cb3dStyle.DisplayMember = "Text";
      Form.cb3dStyle.ValueMember   = "ValueMember";
      Form.cb3dStyle.DataSource    = style3dSource;

      LoadSettings ();

      // Both buttons are enabled and the General tab is shown every time the dialog is
      // initialized, whichever tab was open before.
      Form.btnOk.Enabled            = true;
      Form.btnCancel.Enabled        = true;
      Form.tsGeneral.SelectedTab    = Form.tiGeneral;
    }

    protected override void HandleEvents()
    {
      base.HandleEvents ();

      // Each handler attached here is detached again in UnhandleEvents.
      Form.chkLog.CheckedChanged                  += OnChkLogCheckedChanged;
      Form.chbTimeAttendanceMode.CheckedChanged   += OnChbTimeAttendanceModeCheckedChanged;
      Form.cbUnitaryQuantity.CheckedChanged       += OnCbUnitaryQuantityCheckedChanged;
      Form.chbCnc.CheckedChanged                  += OnChbCncCheckedChanged;
      Form.btnCancel.Click                        += OnBtnCancelClick;
      Form.btnOk.Click                            += OnBtnOkClick;
      Form.btnInstallCR.Click                     += OnBtnInstallCRClick;
      Form.dbstbWorkstation.PropertyChanged       += OnDbstbWorkstationPropertyChanged;

      {
        Form.KeyDown                                += OnFormOptionsKeyDown;
      }
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents ();

      Form.chkLog.CheckedChanged                -= OnChkLogCheckedChanged;
      Form.chbTimeAttendanceMode.CheckedChanged -= OnChbTimeAttendanceModeCheckedChanged;
      Form.cbUnitaryQuantity.CheckedChanged     -= OnCbUnitaryQuantityCheckedChanged;
      Form.chbCnc.CheckedChanged                -= OnChbCncCheckedChanged;
      Form.btnCancel.Click                      -= OnBtnCancelClick;
      Form.btnOk.Click                          -= OnBtnOkClick;
      Form.btnInstallCR.Click                   -= OnBtnInstallCRClick;

      Form.KeyDown                              -= OnFormOptionsKeyDown;
      Form.dbstbWorkstation.PropertyChanged     -= OnDbstbWorkstationPropertyChanged;
    }

    #endregion

    #region Event

    /// <summary>
    /// Escape acts as Cancel and Enter as OK, whichever control has focus. SuppressKeyPress stops
    /// the key from reaching that control, so Enter does not also act inside a text box.
    /// </summary>
    private void OnFormOptionsKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        e.SuppressKeyPress  = true;
        e.Handled           = true;

        Form.btnCancel.RaiseClick ();
      }
      else if (e.KeyCode == Keys.Enter)
      {
        e.SuppressKeyPress  = true;
        e.Handled           = true;

        Form.btnOk.RaiseClick ();
      }
     
    }

    /// <summary>
    /// The maximum log size and log detail level can be edited only while logging is on; their
    /// values are still saved when it is off.
    /// </summary>
    private void OnChkLogCheckedChanged(object sender, EventArgs e)
    {
      Form.iiMaxLogSize.Enabled = Form.chkLog.Checked;
      Form.cbLogDetails.Enabled = Form.chkLog.Checked;
    }

    /// <summary>
    /// Time attendance mode works without a workstation: the box is cleared to DBNull and locked,
    /// so SaveSettings stores 0 through the ToInt32 fallback.
    /// </summary>
    private void OnChbTimeAttendanceModeCheckedChanged(object sender, EventArgs e)
    {
      if (Form.chbTimeAttendanceMode.Checked == true)
      {
        Form.dbstbWorkstation.ValeurCleInt = DBNull.Value;
        Form.dbstbWorkstation.Enabled     = false;

        return;
      }

      Form.dbstbWorkstation.Enabled = true;
    }

    private void OnCbUnitaryQuantityCheckedChanged(object sender, EventArgs e)
    {
      Form.cbScanIncreaseQty.Enabled = Form.cbUnitaryQuantity.Checked;
    }

    /// <summary>
    /// CNC mode forces the menu option on and locks it. Unchecking CNC unlocks the menu box but
    /// leaves it checked.
    /// </summary>
    private void OnChbCncCheckedChanged(object sender, EventArgs e)
    {
      if (Form.chbCnc.Checked == true)
      {
        Form.chbMenu.Enabled          = false;
        Form.chbMenu.Checked          = true;

        return;
      }

      Form.chbMenu.Enabled = true;
    }

    /// <summary>
    /// Closes without calling SaveSettings, so edits made in the dialog are discarded.
    /// </summary>
    private void OnBtnCancelClick(object sender, EventArgs e)
    {
      Form.DialogResult = DialogResult.Cancel;
      Close                                       ();
    }
    
    /// <summary>
    /// SaveSettings runs before Close. If it throws, the form stays open, with DialogResult already
    /// set to OK.
    /// </summary>
    private void OnBtnOkClick(object sender, EventArgs e)
    {
      Form.DialogResult = DialogResult.OK;

      SaveSettings                                ();
      Close                                       ();
    }

    /// <summary>
    /// Only a change of the key value re-evaluates the CNC box; other property changes of the
    /// lookup box are ignored.
    /// </summary>
    private void OnDbstbWorkstationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if ("ValeurCleInt" == e.PropertyName) OnDbstbWorkstationValeurCleidChanged ();
    }
    
    private void LoadSettings()
    {
      // The workstation is assigned first so that the call to OnDbstbWorkstationValeurCleidChanged
      // further down sees the loaded value.
      Form.dbstbWorkstation.ValeurCleInt            = Variables.LocalSettings.ProductionFeedbackOptions.WorkstationId;

      {
        Form.cbDefaultModule.SelectedValue            = Variables.LocalSettings.ProductionFeedbackOptions.DefaultModule;
        Form.cbLogoutFeedback.Checked                 = Variables.LocalSettings.ProductionFeedbackOptions.LogoutAfterFeedback;
        Form.cbTouchScreen.Checked                    = Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen;
        Form.cbLanguage.SelectedValue                 = Variables.LocalSettings.ProductionFeedbackOptions.Language;
        Form.cbKeyboard.SelectedValue                 = (int)Variables.LocalSettings.ProductionFeedbackOptions.KeybordLayout;
        Form.cbUnitaryQuantity.Checked                = Variables.LocalSettings.ProductionFeedbackOptions.UnitaryQuantity;
        Form.cbScanIncreaseQty.Checked                = Variables.LocalSettings.ProductionFeedbackOptions.ScanIncreaseQty;
        Form.chbMenu.Checked                          = Variables.LocalSettings.ProductionFeedbackOptions.Menu;
        Form.chbCnc.Checked                           = Variables.LocalSettings.ProductionFeedbackOptions.CncMode;
      }

      // Repeats the rule of OnChbCncCheckedChanged so the menu box is locked when CNC mode is
      // loaded as on.
      if (Form.chbCnc.Checked == true) Form.chbMenu.Enabled = false;

      Form.chbTimeAttendanceMode.Checked            = Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceMode;

      // Enabled is derived from the stored setting, not from the check box, and matches
      // OnChbTimeAttendanceModeCheckedChanged: the workstation box can be edited only outside time
      // attendance mode.
      Form.dbstbWorkstation.Enabled                 = Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceMode == false;

      Form.cbScanIncreaseQty.Enabled                = Form.cbUnitaryQuantity.Checked;

      {
        Form.chkLog.Checked                           = Variables.LocalSettings.GlobalOptions.WriteInLogFile;
        
        Form.iiMaxLogSize.Value                       = Variables.LocalSettings.GlobalOptions.MaxLogFileSize;
        
        Form.cbLogDetails.SelectedValue               = (int)Variables.LocalSettings.GlobalOptions.LogLevel;

        Form.iiMaxLogSize.Enabled                     = Form.chkLog.Checked;

        Form.cbLogDetails.Enabled                     = Form.chkLog.Checked;

        // Any stored unit other than Mm shows as inch.
        if (Variables.LocalSettings.ProductionFeedbackOptions.Unit == (int)Unite.Mm) Form.rdbMillimetre.Checked = true;
        else                                                                          Form.rdbInch.Checked        = true;
        
        // A stored value outside the five cases leaves the previous radio state, and if no button
        // is checked, SaveSettings falls back to None.
        switch ((ImperialRound)Variables.LocalSettings.ProductionFeedbackOptions.Round)
        {
          case ImperialRound.None      : Form.rdbAucun.Checked     = true; break;
          case ImperialRound.Eighth:  Form.rdb1_8.Checked      = true; break;
          case ImperialRound.Sixteenth:    Form.rdb1_16.Checked     = true; break;
          case ImperialRound.ThirtySecond:    Form.rdb1_32.Checked     = true; break;
          case ImperialRound.Sixtyfourth:    Form.rdb1_64.Checked     = true; break;
        }

        IniFile                                     ini = new IniFile();

        if (File.Exists(Variables.LocalIniFile) == true)
        {
          ini.Open                                  (Variables.LocalIniFile, TrimValueStyle.Trim);

          {
            // The PreviewMode key of the global section is read with Constants.Dpc as its default
            // and trimmed. A value whose second character is 'A' selects mode 2; any other value,
            // including one of fewer than two characters, selects mode 0.
            String                                  previewMode = ini.GetString(Constants.GlobalFieldSection, Constants.PreviewMode, Constants.Dpc).Trim();

            if (previewMode.Length > 1 && previewMode[1] == 'A') Form.cbPreviewMode.SelectedValue = 2;
            else                                                Form.cbPreviewMode.SelectedValue = 0;
          }
        }
        else Form.cbPreviewMode.SelectedValue = 0;
      }
      
      // Sets whether the CNC box is enabled from the workstation id just loaded.
      OnDbstbWorkstationValeurCleidChanged        ();
      
      {
        // Graphic options come from the static LocalSettings class, not from
        // Variables.LocalSettings like the options above.
        Form.chkUseHardwareAcceleration.Checked       = LocalSettings.GraphicOptions.UseHardwareAcceleration;

        Form.cb3dStyle.SelectedValue                  = (int)LocalSettings.GraphicOptions.Style3D;
        Form.cb2dStyle.SelectedValue                  = (int)LocalSettings.GraphicOptions.Style2D;

        Form.chkForceHardwareAcceleration.Checked     = LocalSettings.GraphicOptions.ForceHardwareAcceleration;
        Form.chkAssemblyPreviewModelOriented.Checked  = LocalSettings.GraphicOptions.AssemblyPreviewModelOriented;
        Form.chkPartPreviewUsePartialView.Checked     = LocalSettings.GraphicOptions.PartPreviewUsePartialView;
        Form.chkAssemblyPreviewUsePartialView.Checked = LocalSettings.GraphicOptions.AssemblyPreviewUsePartialView;
        Form.chkPartPreviewUseMeshes.Checked          = LocalSettings.GraphicOptions.PartPreviewUseMeshes;
        Form.chkAssemblyPreviewShowWelds.Checked      = LocalSettings.GraphicOptions.AssemblyPreviewShowWelds;
        Form.chkAntialiasing.Checked                  = LocalSettings.GraphicOptions.Antialiasing;
      }
    }
    
    /// <summary>
    /// Sauvegarde un fichier de réglages globaux.
    /// </summary>
    private void SaveSettings()
    {
      // The starting value is overwritten at once: millimetres when that radio is checked,
      // imperial otherwise.
      Unite                                       unit = Unite.Mm;

      unit = Form.rdbMillimetre.Checked ? Unite.Mm : Unite.Imperial;

      ImperialRound                               round = ImperialRound.None;

      // Checked in order from None to 1/64. If no button is checked, round keeps its None default.
      if      (Form.rdbAucun.Checked   == true) round = ImperialRound.None;
      else if (Form.rdb1_8.Checked     == true) round = ImperialRound.Eighth;
      else if (Form.rdb1_16.Checked    == true) round = ImperialRound.Sixteenth;
      else if (Form.rdb1_32.Checked    == true) round = ImperialRound.ThirtySecond;
      else if (Form.rdb1_64.Checked    == true) round = ImperialRound.Sixtyfourth;

      // An empty workstation box is saved as 0, which OnDbstbWorkstationValeurCleidChanged treats
      // as no workstation on the next load.
      Variables.LocalSettings.ProductionFeedbackOptions.WorkstationId = Form.dbstbWorkstation.ValeurCleInt.ToInt32(0);

      {
        Variables.LocalSettings.ProductionFeedbackOptions.CncMode               = Form.chbCnc.Checked;
        Variables.LocalSettings.ProductionFeedbackOptions.LogoutAfterFeedback   = Form.cbLogoutFeedback.Checked;
        Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen           = Form.cbTouchScreen.Checked;
        // If no language is selected, 0 is stored.
        Variables.LocalSettings.ProductionFeedbackOptions.Language              = Form.cbLanguage.SelectedValue.ToInt32(0);
        // SelectedValue is the int from ParamEnumItem; with no selection the stored level is kept.
        Variables.LocalSettings.GlobalOptions.LogLevel                          = (LogLevel) Form.cbLogDetails.SelectedValue.ToInt32((int)Variables.LocalSettings.GlobalOptions.LogLevel);
        

        // The preview mode is written only when the local INI file already exists; otherwise the
        // combo's selection is not persisted. Mode 2 writes Constants.AConfig, and any other mode
        // writes Constants.Dpc.
        if (File.Exists(Variables.LocalIniFile) == true)
        {
          IniFile                                 ini = new IniFile();

          ini.Open                                (Variables.LocalIniFile, TrimValueStyle.Trim);

          String                                  temp;

          if (Form.cbPreviewMode.SelectedValue.ToInt32(0) == 2)
          {
            temp = Constants.AConfig;
          }
          else
          {
            temp = Constants.Dpc;
          }

          ini.SetString(Constants.GlobalFieldSection, Constants.PreviewMode, temp);
          ini.Save();
        }

        Variables.LocalSettings.ProductionFeedbackOptions.Round                = (int)round;
        // Unlike the ToInt32 conversions above, this cast and the two style casts below use
        // SelectedValue directly, so each of those combos needs a selected item.
        Variables.LocalSettings.ProductionFeedbackOptions.DefaultModule         = (WorkshopAssistantModule) Form.cbDefaultModule.SelectedValue;
        Variables.LocalSettings.ProductionFeedbackOptions.Unit                  = (int)unit;
        Variables.LocalSettings.ProductionFeedbackOptions.Menu                  = Form.chbMenu.Checked;
        Variables.LocalSettings.ProductionFeedbackOptions.UnitaryQuantity       = Form.cbUnitaryQuantity.Checked;
        // The integer input's value is narrowed to int before it is stored as the maximum log file
        // size.
        Variables.LocalSettings.GlobalOptions.MaxLogFileSize                    = (int)Form.iiMaxLogSize.Value;
        Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceMode    = Form.chbTimeAttendanceMode.Checked;
        Variables.LocalSettings.ProductionFeedbackOptions.KeybordLayout         = (TouchKeybordLayout) Form.cbKeyboard.SelectedValue.ToInt32(0);
        Variables.LocalSettings.ProductionFeedbackOptions.ScanIncreaseQty       = Form.cbScanIncreaseQty.Checked;
        Variables.LocalSettings.GlobalOptions.WriteInLogFile                    = Form.chkLog.Checked;
      }

      {
        LocalSettings.GraphicOptions.UseHardwareAcceleration      = Form.chkUseHardwareAcceleration.Checked;
        LocalSettings.GraphicOptions.Style3D                      = (GraphicStyle) Form.cb3dStyle.SelectedValue;
        LocalSettings.GraphicOptions.Style2D                      = (GraphicStyle) Form.cb2dStyle.SelectedValue;
        LocalSettings.GraphicOptions.ForceHardwareAcceleration    = Form.chkForceHardwareAcceleration.Checked;
        LocalSettings.GraphicOptions.AssemblyPreviewModelOriented = Form.chkAssemblyPreviewModelOriented.Checked;
        LocalSettings.GraphicOptions.PartPreviewUseMeshes         = Form.chkPartPreviewUseMeshes.Checked;
        LocalSettings.GraphicOptions.PartPreviewUsePartialView    = Form.chkPartPreviewUsePartialView.Checked;
        LocalSettings.GraphicOptions.AssemblyPreviewUsePartialView= Form.chkAssemblyPreviewUsePartialView.Checked;
        LocalSettings.GraphicOptions.AssemblyPreviewShowWelds     = Form.chkAssemblyPreviewShowWelds.Checked;
        LocalSettings.GraphicOptions.Antialiasing                 = Form.chkAntialiasing.Checked;
      }

      // Runs last so the file holds every field assigned above.
      LocalSettingsHelper.SaveFile                (null);
    }

    /// <summary>
    /// The whole installation is delegated to FormEditionManager; nothing in the dialog's state
    /// changes.
    /// </summary>
    private void OnBtnInstallCRClick(object sender, EventArgs e)
    {
      FormEditionManager.InstallCrystalReport();
    }

    /// <summary>
    /// CNC mode is available only for a positive workstation id. An empty box converts to the -1
    /// fallback and disables the check box, while an id of 5 enables it; disabling leaves its
    /// checked state unchanged.
    /// </summary>
    private void OnDbstbWorkstationValeurCleidChanged()
    {
      Form.chbCnc.Enabled = Form.dbstbWorkstation.ValeurCleInt.ToInt32(-1) > 0;
    }

    #endregion

    #region IOFormManager

    /// <summary>
    /// Returns the managed form instance for SimpleManagedForm callers.
    /// </summary>
    public Form GetForm()
    {
      return Form;
    }

    #endregion
  }
}
