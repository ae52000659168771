/*
 * Exports bar and offcut feedback rows into a stock database reached through MySQL. Run reads the
 * feedback rows for the stored feedback id and turns each usable row into one Imb_Stock_Bar row.
 * Each row gets a product key from the correspondence table through WhatCleProduit and a project
 * code from WhatProjectCode, with several fallbacks. Multi-offcut bars can also get Barre_Chute
 * rows. When the bar table writes a row to the database, its insert event runs
 * OnBeforeInsertRowPcs, which builds the piece rows for that bar. The lazily loaded part tables
 * all use the feedback id and project-code type, so both option sets must be ready before Run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.MySQL;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Stock.BranoLia.Export
{
  public class Export : IFeedbackDataExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
  {
    // variables
    private OptionsExport _options;
    /// <summary>
    /// Feedback rows read at the start of Run; the FfC_Id_ of its last row becomes the new feedback
    /// id after a successful save.
    /// </summary>
    private DataTable _exportRestDataTable;
    /// <summary>
    /// Loaded on first use by WhatPartDataTable and kept for the life of the instance; filtered by
    /// FFC_ID or NIT_ID in Run and in the piece handler.
    /// </summary>
    private DataTable _partDataTable;
    /// <summary>
    /// Loaded on first use by WhatPartMofaDataTable; rows are matched on NIT_ID to find a project
    /// code when a part row has no usable one of its own.
    /// </summary>
    private DataTable _partMofaDataTable;
    /// <summary>
    /// Loaded on first use by WhatPartNestitemDataTable; rows are matched on PRT_SEQ_ID against a
    /// bar's ID, and it is the first source the piece handler tries.
    /// </summary>
    private DataTable _partNestitemDataTable;
    /// <summary>
    /// Filled by OnBeforeInsertRowPcs while bar rows are written, and saved in the same SP_Database
    /// as the bar table.
    /// </summary>
    private Imb_Stock_Pcs_Table _imb_Stock_Pcs_Table;
    /// <summary>
    /// Stays null until WhatBarreChuteTable loads it, and Run only adds it to the save when it is
    /// not null.
    /// </summary>
    private Barre_Chute_Table _barreChuteTable;
    /// <summary>
    /// Stock-link options read from the link record: connection, code page, project-code type and
    /// separator, execution classes and the fallback ProjectStock.
    /// </summary>
    private Options _optionsMultiFields;
    /// <summary>
    /// Searched on its EXTERN column by WhatCleProduit to turn a machine key into a MODEL value.
    /// </summary>
    private Correspo_Table _correspo_Table;
    /// <summary>
    /// Only passed to the options form so it opens read-only or editable.
    /// </summary>
    private bool _readOnly;
    /// <summary>
    /// Set from a company parameter at the start of each non-empty Run; when true, a bar row with a
    /// positive ID may also get CLEPRODUITS_CHUTE.
    /// </summary>
    private bool _exportCleProduitChute;

    /// <summary>
    /// Set by WhatBarreChuteTable from LiaisonStock_Factory.GetGuid and passed when the Barre_Chute
    /// table is loaded.
    /// </summary>
    private string _guid = string.Empty;

    // interface ILinkObject
    public bool HasOptions { get { return true; } }
    /// <summary>
    /// Also used as the source name when Run logs an exception.
    /// </summary>
    public string Name { get { return Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_export; } }

    // constructor
    public Export()
    {
      // Default options let GetOptions, SerializeOptions and ShowDialogOptions work before
      // SetOptions or DeserializeOptions is called.
      _options = new OptionsExport();
    }

    #region export data

    // export data
    // 1/ Search exported eca number in Fbk_Csl
    // 2/ for each sheet_part in this eca number
    //  => set / replace this one in Imb_Stock_Bar ONLY IF USEFULL
    // 3/ Done ! App is seeking for new feedback on appli
    public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
    {
      // Only assigned inside the non-empty branch; it decides how offcuts of profile-cut type 2
      // are written.
      bool barreChuteTableAvailable;

      Imb_Stock_Bar_Table imb_Stock_Bar_Table = null;

      // First project code found on a part row whose Clc_Typ_Dst is not 0, reset for each feedback
      // row; it is used only when no other code was found.
      string dprgCode = string.Empty;
      string affaire = string.Empty;
      // Both lookup tables are loaded at most once per Run, on the first feedback row that has a
      // lot or a contour.
      DataTable dtLots = null;
      DataTable dtContours = null;
      bool codeContourEqCodeLot = true;

      // Any exception ends the whole Run in the catch below. Nothing is saved and the feedback id
      // in _options is not changed, so the same rows are read again next time.
      try
      {
        // read options
        Link_Row link_Row = Link_Factory.GetById(_options.IdImport).GetFirst();
        // If no link row is found, _optionsMultiFields keeps whatever value it had before this
        // call.
        if (link_Row!=null)
          _optionsMultiFields = LinkDllLoader.Deserialize(link_Row.LNK_OPT.ToString(), typeof(Options)) as Options;
        // The stock encoder is only replaced when a code page is set, otherwise the encoder
        // already in place keeps working.
        if (_optionsMultiFields.CodePage!=CodePage.Undefined)
          LiaisonStock_Factory.Encoder = new ImportEncoder(_optionsMultiFields.CodePage);

        // read feedback data
        _exportRestDataTable = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetBarCutExportForCurrentCompany(_options.FeedBackFbkCslId, _optionsMultiFields.TypProjectCode);
        // With no feedback rows, nothing is written, the exit-workstation status is not touched
        // and the feedback id stays as it is.
        if (_exportRestDataTable.Rows.Count>0)
        {
          // we clear status ETAT for 99 = exit workstation
          LiaisonStock_Factory.DeleteStatusExitWorkstation();

          // stock database connection and working tables
          MySQLConnexionManager.MySQLConfig = new MySQLConfig(_optionsMultiFields.Server, _optionsMultiFields.Database, _optionsMultiFields.User, _optionsMultiFields.PasswordNonCrypte, _optionsMultiFields.Port);
          _correspo_Table = Correspo_Factory.GetAll();
          barreChuteTableAvailable = LiaisonStock_Factory.BarreChuteTableAvailable();
          MySQLConnexionManager.MySQLConfig = new MySQLConfig(_optionsMultiFields.Server, _optionsMultiFields.Database, _optionsMultiFields.User, _optionsMultiFields.PasswordNonCrypte, _optionsMultiFields.Port);
          imb_Stock_Bar_Table = Imb_Stock_Bar_Factory.GetEmpty();
          _imb_Stock_Pcs_Table = Imb_Stock_Pcs_Factory.GetEmpty();
          // Each Run subscribes the handler on its own new bar table, so piece rows are only built
          // for bars written by this Run.
          imb_Stock_Bar_Table.OnAfterInsertRowInDatabase += OnBeforeInsertRowPcs;
          // Only a parameter value of exactly 1 turns the feature on; the default 0 or any other
          // value leaves it off.
          _exportCleProduitChute = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_param_export_cle_produit_chute, 0, null, null)) == 1;

          foreach (DataRow item in _exportRestDataTable.Rows)
          {
            object clePr = DBNull.Value;

            // normaly bar but here ok for rest both !
            if ((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.FfC_Ral_Typ_], 0)!=8) && (item[Fbk_Csl_.FfC_Oth_] != System.DBNull.Value))
            {

              // Stays -1 unless the execution-class filter below matches; at -1, WhatCleProduit
              // adds no bar-id suffix to its key.
              int idBar = -1;
              // we record barchute table if we have one for this company so we need the id part ....
              if (item[Fbk_Csl_.FfC_Prt_] == DBNull.Value)
              {
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.ID], 0) > 0)
                {
                  // Sorting by PRT_RUN_NAM makes dv[0] the part with the lowest run name among the
                  // nested parts of this bar.
                  DataView dv = new DataView(WhatPartNestitemDataTable())
                  {
                    RowFilter = "PRT_SEQ_ID = " + item[Fbk_Csl_.ID].ToString(),
                    Sort = "PRT_RUN_NAM ASC"
                  };
                  try
                  {
                    if (dv.Count > 0)
                    {
                      // idBar takes Prt_Ses_ of that first part only when ExecutionClass is 1 and
                      // the value is in the class list. For example, with the list {3, 5}, a
                      // Prt_Ses_ of 5 gives idBar 5 and a Prt_Ses_ of 4 leaves it at -1.
                      if (_optionsMultiFields!=null)
                        if ((_optionsMultiFields.ExecutionClass==1)
                            && (_optionsMultiFields.GetClassExecutionList().IndexOf(
                              ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dv[0][Prt_.Prt_Ses_], -1))
                                >= 0))
                          idBar = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dv[0][Prt_.Prt_Ses_], 0);
                    }
                  }
                  finally
                  {
                    if (dv != null)
                    {
                      dv.Dispose();
                    }
                  }
                }
                clePr = WhatCleProduit(item, idBar, item[Fbk_Csl_.Sht_Scr_]);
              }
              else
              {
                clePr = item[Fbk_Csl_.FfC_Prt_];
              }

              // A null or blank product key skips the row, so no bar row, offcut row or piece row
              // is made for it.
              if (clePr != DBNull.Value)
              {
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToTrim(clePr) != string.Empty)
                {
                  // we record it
                  Imb_Stock_Bar_Row row = new Imb_Stock_Bar_Row(imb_Stock_Bar_Table.GetTable())
                  {
                    ID = item[Fbk_Csl_.ID],
                    FFC_ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.FfC_Id_], 0),
                    BarName = item[Fbk_Csl_.Oth_].ToString(),
                  };
                  // BAR_IDT_PLM is left unset when Prt_Mes_ is null.
                  if (item[Fbk_Csl_.Prt_Mes_]!=System.DBNull.Value)
                  {
                    // note id part plm (with tabs)
                    row.BAR_IDT_PLM = item[Fbk_Csl_.Prt_Mes_];
                  }

                  row.NUMBON = item[Fbk_Csl_.FfC_Ord_];
                  row.CLEPRODUITS = clePr;
                  row.DATE_IMB = item[Fbk_Csl_.FfC_Det_];
                  row.TYPE_BAR = "M";
                  // cas bizarre avec matiere ....
                  if ((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.FfC_Ral_Typ_], 0) == 0) || ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.FfC_Ral_Typ_], 0) == 2)
                  {
                    // not matiere = normal
                    row.LONGUEUR = item[Fbk_Csl_.FfC_Lth_];
                    row.LARGEUR = item[Fbk_Csl_.FfC_Wth_];
                  }
                  else
                  {
                    // inverse length and width
                    row.LONGUEUR = item[Fbk_Csl_.FfC_Wth_];
                    row.LARGEUR = item[Fbk_Csl_.FfC_Lth_];

                  }
                  // A zero length, after any swap, falls back to the bar length Lth, but only for
                  // rows with a positive ID.
                  if (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(row.LONGUEUR,0) == 0 && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.ID], 0) > 0)
                    row.LONGUEUR = item[Fbk_Csl_.Lth];
                  // The width fallback to Wth is used only for profile-cut type 2, the same type
                  // that reads plate offcuts below.
                  if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.FfC_PrfCr_Typ_], -1) == 2 && ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(row.LARGEUR,0) == 0)
                    row.LARGEUR = item[Fbk_Csl_.Wth];
                  // si lot
                  codeContourEqCodeLot = true;
                  if (item[Fbk_Csl_.Prt_Lot] != DBNull.Value)
                  {
                    if ((dtLots == null))
                    {
                      dtLots = LiaisonStock_Factory.GetLots(-1,false);
                    }

                    // The lot text goes through SpaceLeft with width 10 before Rows.Find, which
                    // searches on the primary key of the table returned by GetLots; that key must
                    // match the same format.
                    DataRow drLot = dtLots.Rows.Find(ValvoNia.Base.Tools.StringFunctions.SpaceLeft(item[Fbk_Csl_.Prt_Lot].ToString(), 10));
                    if ((drLot != null))
                    {
                      row.CLELOTS = drLot[Pts_Typ_Lot_.LOT_CLF];
                    }
                    // codeContourEqCodeLot is reset for each row, so only a row whose lot differs
                    // from its rack code skips STOCKAGE.
                    codeContourEqCodeLot = item[NsT_Grp_Ges_.PRT_CD_RACK].ToString().Equals(item[Fbk_Csl_.Prt_Lot].ToString());
                  }
                  // si contour
                  if (item[Fbk_Csl_.Prt_Cnt] != System.DBNull.Value)
                  {
                    if ((dtContours == null))
                    {
                      dtContours = LiaisonStock_Factory.GetContours(-1,false);
                    }

                    // When the trimmed contour is not found, the trimmed contour text itself is
                    // stored as CLECONTOURS.
                    DataRow drContour = dtContours.Rows.Find(item[Fbk_Csl_.Prt_Cnt].ToString().Trim());
                    if ((drContour != null))
                    {
                      row.CLECONTOURS = drContour[Ptk_RefFab_.PTK_NUM];
                    }
                    else
                    {
                      row.CLECONTOURS = item[Fbk_Csl_.Prt_Cnt].ToString().Trim();
                    }
                  }
                  // chute
                  if ((item[Fbk_Csl_.Oth_].ToString().Trim().Contains(Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_RPA)))
                  {
                    // chute
                    row.LONGUEUR_CHUTE = item[Fbk_Csl_.FfC_Lth_];
                    if (item[Fbk_Csl_.FfC_Wth_] != System.DBNull.Value && ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item[Fbk_Csl_.FfC_Wth_],0) > 0)
                    {
                      row.LARGEUR_CHUTE = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item[Fbk_Csl_.FfC_Wth_],0);
                    }
                    else
                    {
                      row.LARGEUR_CHUTE = 0;
                    }
                  }
                  else
                  {
                    // bar
                    // par bar
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item[Fbk_Csl_.FfC_Lth_], 0) < 0.01)
                      row.LONGUEUR_CHUTE = item[Fbk_Csl_.Lth];
                    else
                      row.LONGUEUR_CHUTE = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item[Fbk_Csl_.FfC_Lth_], 0);
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(row.LONGUEUR_CHUTE, 0) > 0.01 && ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item[Fbk_Csl_.FfC_Wth_], 0) > 0.01)
                    {
                      row.LARGEUR_CHUTE = item[Fbk_Csl_.FfC_Wth_];
                    }
                    else
                    {
                      row.LARGEUR_CHUTE = 0;
                    }
                  }
                  // Each feedback row stands for one bar, so the quantity is always 1.
                  row.QUANTITE = 1;
                  row.CLEDEPOT = LiaisonStock_Factory.ConvertToASCII(item[Fbk_Csl_.W_ConId].ToString());
                  // When the lot and the rack code differ, STOCKAGE is left unset.
                  if (codeContourEqCodeLot)
                    row.STOCKAGE = LiaisonStock_Factory.ConvertToASCII(item[Fbk_Csl_.Sto].ToString());
                  if (clePr.ToString() == string.Empty)
                  {
                    // on envoi info profil
                    row.PROFILE = LiaisonStock_Factory.ConvertToASCII(item[Fbk_Csl_.PfC_Id].ToString());
                    row.MATERIAL = LiaisonStock_Factory.ConvertToASCII(item[Fbk_Csl_.Mat_Id].ToString());
                    row.TREATMENT = LiaisonStock_Factory.ConvertToASCII(item[Fbk_Csl_.TrtSt_Id].ToString());
                  }

                  // For profile-cut type 2, the offcuts come from PlateOffcut. With exactly one
                  // offcut, or with no Barre_Chute table, the first offcut goes on the bar row
                  // itself. Otherwise every distinct offcut goes into the Barre_Chute table.
                  if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.FfC_PrfCr_Typ_], -1) == 2)
                  {
                    // nom chute conceptCutting (save part in cut on concept cutting)
                    PlateOffcut_Table plateOffcut_Table = PlateOffcut_Factory.GetForBarId(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.ID], 0));
                    // With no Barre_Chute table and zero offcuts, GetFirst gives null and the bar
                    // row keeps the offcut values computed above.
                    if (plateOffcut_Table.Count == 1 || !barreChuteTableAvailable)
                    {
                      PlateOffcut_Row plateOffcut_Row = plateOffcut_Table.GetFirst();
                      if ((plateOffcut_Row != null))
                      {
                        // REFCHUTE is the trimmed offcut name with ".11" appended, and the same
                        // format is used for Barre_Chute rows below.
                        row.REFCHUTE = plateOffcut_Row.PLO_NAM.ToString().Trim() + ".11";
                        // dimensions chute currentCutting coté bar
                        row.LONGUEUR_CHUTE = plateOffcut_Row.PLO_LEN;
                        row.LARGEUR_CHUTE = plateOffcut_Row.PLO_WDT;
                        row.POIDS_CHUTE = plateOffcut_Row.PLO_PDS;
                      }
                    }
                    else
                    {
                      // on utilise ravi si existant & availables
                      if (barreChuteTableAvailable)
                        if ((WhatBarreChuteTable(_options.FeedBackFbkCslId)!=null))
                        {
                          // on utilise table chute barre
                          List<string> chutesDone = new List<string>();
                          DataView dv = new DataView(_barreChuteTable.GetTable());
                          try
                          {
                            // NO_CHUTE counts the distinct offcut names, so the numbering is 1-based.
                            // Offcut names that repeat are skipped and take no number.
                            // The cleanup below removes numbers above the count of distinct names.
                            for (int i=0;i<plateOffcut_Table.Count;i++)
                            {
                              PlateOffcut_Row plateOffcut_Row = plateOffcut_Table[i];
                              // After the Add, chutesDone.Count is the number of the current
                              // distinct name. For the names A, B, A, C the rows get NO_CHUTE 1, 2
                              // and 3, and the second A is ignored.
                              if (chutesDone.IndexOf(plateOffcut_Row.PLO_NAM.ToString().Trim()) < 0)
                              {
                                chutesDone.Add(plateOffcut_Row.PLO_NAM.ToString().Trim());
                                Barre_Chute_Row barre_Chute_Row = null;
                                // An existing row for this bar and number is updated in place;
                                // only a missing one is created, so running again does not
                                // duplicate rows.
                                dv.RowFilter = "IDTBARRE = " + item[Fbk_Csl_.ID] + " AND NO_CHUTE = " + chutesDone.Count;
                                if ((dv.Count == 0))
                                {
                                  barre_Chute_Row = new Barre_Chute_Row(_barreChuteTable.GetTable());
                                  barre_Chute_Row.IDTBARRE = item[Fbk_Csl_.ID];
                                  barre_Chute_Row.NO_CHUTE = chutesDone.Count;
                                  _barreChuteTable.NewRow(barre_Chute_Row);
                                }
                                else
                                {
                                  barre_Chute_Row = dv[0].Row.ToSpRow() as Barre_Chute_Row;
                                }

                                barre_Chute_Row.REFCHUTE = plateOffcut_Row.PLO_NAM.ToString().Trim() + ".11";
                                barre_Chute_Row.LONGUEUR_CHUTE = plateOffcut_Row.PLO_LEN;
                                barre_Chute_Row.LARGEUR_CHUTE = plateOffcut_Row.PLO_WDT;
                                barre_Chute_Row.POIDS_CHUTE = plateOffcut_Row.PLO_PDS;
                              }
                            }
                            // on supprime les autres
                            dv.RowFilter = "IDTBARRE = " + item[Fbk_Csl_.ID] + " AND NO_CHUTE > " + chutesDone.Count;
                            // The loop walks backwards so the remaining view indexes stay valid if
                            // removed rows drop out of the filtered view.
                            for (int i = dv.Count - 1; i >= 0; i--)
                            {
                              _barreChuteTable.Remove(dv[i].Row.ToSpRow() as Barre_Chute_Row);
                            }
                          }
                          finally
                          {
                            if (dv != null)
                            {
                              dv.Dispose();
                            }
                          }
                        }
                    }
                  }

                  dprgCode = string.Empty;
                  // The feedback row's own project fields are tried first; the part tables are
                  // only searched when they give an empty code.
                  affaire = WhatProjectCode(item[Fbk_Csl_.Dpr_Cod_], item[Fbk_Csl_.Dpr_Num_], item[Fbk_Csl_.Dpr_Ind_]);
                  if (affaire != string.Empty)
                  {
                    row.CODE_AFFAIRE = affaire;
                  }
                  else
                  {
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.ID], 0) > 0)
                    {
                      DataView dv = new DataView(WhatPartNestitemDataTable());
                      try
                      {
                        dv.RowFilter = "PRT_SEQ_ID = " + item[Fbk_Csl_.ID];
                        dv.Sort = "PRT_RUN_NAM ASC";
                        // With no nested part rows, continue skips the whole feedback row, so no
                        // bar row is added even though offcut rows may already have been changed.
                        if (dv.Count == 0)
                          continue;
                        for(int i=0;i<dv.Count;i++)
                        {
                          // The run name is passed as the part-number argument, and the first
                          // nested part, in run-name order, that gives a non-empty code wins.
                          affaire = WhatProjectCode(dv[i][Fbk_Csl_.Dpr_Cod_], dv[i][Prt_.Prt_Run_Nam_], dv[i][Fbk_Csl_.Dpr_Ind_]);
                          if (affaire != string.Empty)
                          {
                            row.CODE_AFFAIRE = affaire;
                            break;
                          }
                        }
                      }
                      finally
                      {
                        if (dv != null)
                        {
                          dv.Dispose();
                        }
                      }
                    }
                    else
                    {
                      // i can't find valid affaire for part
                      DataView dv1 = new DataView(WhatPartDataTable());
                      try
                      {
                        dv1.RowFilter = "FFC_ID = " + row.FFC_ID;
                        dv1.Sort = "NIT_ID ASC";
                        if (dv1.Count == 0)
                          continue;
                        for (int i = 0; i < dv1.Count; i++)
                        {
                          // A Clc_Typ_Dst of 0 takes the code from the part row. Any other value
                          // remembers the first such part's code in dprgCode and looks for a
                          // sub-bar row whose NIT_ID equals the part's FfC_Id_.
                          if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dv1[i][Clc_Nst_.Clc_Typ_Dst], 0) == 0)
                          {
                            affaire = WhatProjectCode(dv1[i][Fbk_Csl_.Dpr_Cod_], dv1[i][Fbk_Csl_.Dpr_Num_], dv1[i][Fbk_Csl_.Dpr_Ind_]);
                            if (affaire != string.Empty)
                            {
                              row.CODE_AFFAIRE = affaire;
                              break;
                            }
                          }
                          else
                          {
                            if (dprgCode == string.Empty)
                            {
                              dprgCode = WhatProjectCode(dv1[i][Fbk_Csl_.Dpr_Cod_], dv1[i][Fbk_Csl_.Dpr_Num_], dv1[i][Fbk_Csl_.Dpr_Ind_]);
                            }
                            DataView dv2 = new DataView(WhatPartMofaDataTable());
                            try
                            {
                              dv2.RowFilter = "NIT_ID = " + dv1[i][Fbk_Csl_.FfC_Id_];
                              if (dv2.Count>0)
                              {
                                affaire = WhatProjectCode(dv2[0][Fbk_Csl_.Dpr_Cod_], dv2[0][Prt_.Prt_Run_Nam_], dv2[0][Fbk_Csl_.Dpr_Ind_]);
                                if (affaire != string.Empty)
                                {
                                  row.CODE_AFFAIRE = affaire;
                                  break;
                                }
                              }
                            }
                            finally
                            {
                              if (dv2 != null)
                              {
                                dv2.Dispose();
                              }
                            }
                          }
                        }
                      }
                      finally
                      {
                        if (dv1 != null)
                        {
                          dv1.Dispose();
                        }
                      }
                    }
                  }

                  // si export cle prod chute
                  if (_exportCleProduitChute && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.ID], 0) > 0)
                  {
                    clePr = DBNull.Value;
                    DataView dv = new DataView(WhatPartNestitemDataTable());
                    try
                    {
                      dv.RowFilter = "PRT_SEQ_ID = " + item[Fbk_Csl_.ID];
                      if (dv.Count>0)
                      {
                        clePr = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dv[0][Fbk_Csl_.Sht_Scr_], 0);
                      }
                    }
                    finally
                    {
                      if (dv != null)
                      {
                        dv.Dispose();
                      }
                    }
                    // The key is only filled when the part's Sht_Scr_ differs from the feedback
                    // row's. For example, 15 against 12 looks up the key with 15, while 12 against
                    // 12 leaves it unset.
                    if ((clePr != System.DBNull.Value) && (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(clePr, 0) != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item[Fbk_Csl_.Sht_Scr_], 0)))
                    {
                      // ok data
                      row.CLEPRODUITS_CHUTE = WhatCleProduit(item, idBar, clePr);
                    }
                  }

                  // WORKSTATION is built from the same FfC_Ord_ value as NUMBON, run through
                  // ConvertToASCII.
                  row.WORKSTATION = LiaisonStock_Factory.ConvertToASCII(item[Fbk_Csl_.FfC_Ord_].ToString());
                  row.STATUS = 0;

                  // The fallback order for a missing project code is dprgCode first, then
                  // ProjectStock; only after both fail does the row raise an exception.
                  if ((row.CODE_AFFAIRE) == System.DBNull.Value)
                  {
                    if (dprgCode != string.Empty)
                    {
                      row.CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(dprgCode);
                    }
                  }

                  if ((row.CODE_AFFAIRE) != System.DBNull.Value)
                  {
                    imb_Stock_Bar_Table.NewRow(row);
                  }
                  else
                  {
                    if (_optionsMultiFields.ProjectStock != string.Empty)
                    {
                      row.CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(_optionsMultiFields.ProjectStock);
                      imb_Stock_Bar_Table.NewRow(row);
                    }
                    else
                    {
                      // Throwing here ends the whole Run, and since the save below is not reached,
                      // none of the rows built so far are written.
                      throw new Exception(Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_no_ECA_number_in_fbkcsl + row.FFC_ID);
                    }
                  }
                }
              }
            }
          }

          // liaison block
          Log.WriteLog(LogEventType.Information, Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_new_records_written, "", "");

          // All tables are saved through one SP_Database; while the bar rows are written, the
          // insert handler adds their piece rows to _imb_Stock_Pcs_Table.
          using (SP_Database db = new SP_Database())
          {
            db.Add(imb_Stock_Bar_Table);
            db.Add(_imb_Stock_Pcs_Table);
            if (_barreChuteTable!=null)
              db.Add(_barreChuteTable);
            db.Save();
          }
          Log.WriteLog(LogEventType.Information, Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_records_accepted, "", "");

          // save last feedback number record in setting
          _options.FeedBackFbkCslId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(_exportRestDataTable.Rows[_exportRestDataTable.Rows.Count - 1][Fbk_Csl_.FfC_Id_], 0);

          // we set the ETAT to 99 = exit workstation
          LiaisonStock_Factory.UpdateStatusExitWorkstation();
        }
      }
      catch (Exception exception)
      {
        // The exception is logged and not rethrown, so the caller sees Run return normally.
        Log.WriteLog(exception, Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_Run_Export, Name, false);
        // we clear status ETAT for 99 = exit workstation
        LiaisonStock_Factory.DeleteStatusExitWorkstation();
      }
    }

    /// <summary>
    /// Builds a machine key from W_IdJf5, Csl_Tbl, the sheet key and the bar id, joined with the
    /// space resource, and returns the MODEL of the only EXTERN match. With zero or several matches
    /// it retries with W_IdJf5 and Csl_Tbl only. If that also fails to give exactly one match, it
    /// returns DBNull.
    /// </summary>
    private object WhatCleProduit(DataRow dataRow, int idbar, object cleProdShtScr)
    {
      object model = DBNull.Value;
      // The separator is appended even when Csl_Tbl is null, so such a key ends with the
      // separator.
      string machine = dataRow[Fbk_Csl_.W_IdJf5].ToString().Trim() + Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_space;
      if (dataRow[Fbk_Csl_.Csl_Tbl] != System.DBNull.Value)
      {
        machine += dataRow[Fbk_Csl_.Csl_Tbl].ToString().Trim();
      }
      if (cleProdShtScr != System.DBNull.Value)
      {
        machine = machine + Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_space + cleProdShtScr.ToString().Trim();
      }
      // When Prt_ is null, a second separator is added before the bar id, so keys with and without
      // a part differ.
      if (idbar>=0)
      {
        if (dataRow[Fbk_Csl_.Prt_] == System.DBNull.Value)
        {
          machine += Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_space;
        }
        machine = machine + Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_space + idbar.ToString().Trim();
      }
      DataView dv = new DataView(_correspo_Table.GetTable());
      try
      {
        // Single quotes are doubled so that the key stays a valid string literal inside the
        // RowFilter expression.
        dv.RowFilter = "EXTERN = '" + machine.Replace("'", "''") + "'";
        if (dv.Count == 1)
        {
          model = dv[0][Corresp_.MODEL];
        }
        else
        {
          // search Rack Code only
          dv.RowFilter = "EXTERN = '" + dataRow[Fbk_Csl_.W_IdJf5].ToString().Trim().Replace("'", "''") + Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_space + dataRow[Fbk_Csl_.Csl_Tbl].ToString().Trim().Replace("'", "''") + "'";
          if (dv.Count == 1)
          {
            model = dv[0][Corresp_.MODEL];
          }
          else
          {
            model = DBNull.Value;
          }
        }
      }
      finally
      {
        if (dv != null)
        {
          dv.Dispose();
        }
      }

      return model;
    }

    /// <summary>
    /// Handles each bar row the bar table writes and adds its piece rows, which use the bar's
    /// ID_KEY and a 1-based NUMORDRE. Nested parts are tried first. When none are found, the part
    /// rows of the feedback are used, and each of those must end up with a project code or the
    /// handler throws.
    /// </summary>
    private void OnBeforeInsertRowPcs(object sender, SPRowInsertInDatabaseEventArgs e)
    {
      Imb_Stock_Pcs_Row pcsRow = null;
      string code_affaire = string.Empty;
      string affaire = string.Empty;
      string marque = string.Empty;
      bool find = false;
      Imb_Stock_Bar_Row row = e.Row as Imb_Stock_Bar_Row;
      if (ObjectExtensions.ToInt32(row.ID, 0) > 0)
      {
        DataView dv = new DataView(WhatPartNestitemDataTable());
        try
        {
          dv.RowFilter = "PRT_SEQ_ID = " + row.ID;
          // sort with part numero
          dv.Sort = "PRT_RUN_NAM ASC";
          int noOrdre = 0;
          if (dv.Count>0)
          {
            find = true;
          }
          for (int i = 0; i < dv.Count; i++)
          {
            affaire = WhatProjectCode(dv[i][Prt_.Dpr_Cod], dv[i][Prt_.Prt_Run_Nam_], dv[i][Prt_.Dpr_Ind]);
            // Only consecutive rows with the same mark and project code are merged. For example,
            // marks A, A, B with quantities 2, 3, 1 give A with 5 at order 1 and B with 1 at order
            // 2, while A, B, A gives three pieces.
            if ((marque != dv[i]["PRT_PRT_COD_PRT"].ToString()) || ((code_affaire != affaire)))
            {
              code_affaire = affaire;
              marque = dv[i]["PRT_PRT_COD_PRT"].ToString();
              noOrdre++;

              // write part comming from part
              pcsRow = new Imb_Stock_Pcs_Row(_imb_Stock_Pcs_Table.GetTable());
              pcsRow.ID_KEY = row.ID_KEY;
              pcsRow.NUMORDRE = noOrdre;
              pcsRow.MARQUE = LiaisonStock_Factory.ConvertToASCII(marque);
              pcsRow.CODE_AFFAIRE = affaire;
              pcsRow.LARGEUR = dv[i]["PRT_PRT_WTH"];
              pcsRow.LONGUEUR = dv[i]["PRT_PRT_LTH"];
              pcsRow.POIDS = dv[i]["PRT_PRT_WEIGHT"];
              pcsRow.QUANTITE = dv[i]["PRT_PRT_QTY"];

              _imb_Stock_Pcs_Table.NewRow(pcsRow);
            }
            else
            {
              // pcsRow here is the piece most recently created in this loop, so its quantity takes
              // in the merged row.
              pcsRow.QUANTITE = ObjectExtensions.ToInt32(pcsRow.QUANTITE, 0) + ObjectExtensions.ToInt32(dv[i]["PRT_PRT_QTY"], 0);
            }
          }
        }
        finally
        {
          if (dv != null)
          {
            dv.Dispose();
          }
        }
      }

      // if no record add blank part !
      if (!find)
      {
        DataView dv2 = new DataView(WhatPartDataTable());
        try
        {
          dv2.RowFilter = "NIT_ID = " + row.FFC_ID;
          // sort with part numero
          dv2.Sort = "NIT_NUM ASC";
          int noOrdre = 0;
          marque = string.Empty;
          for (int i = 0; i < dv2.Count; i++)
          {
            // Part rows with a blank mark are skipped, and each repeat of the previous mark adds 1
            // to that piece instead of creating a new one.
            if (dv2[i]["NIT_MRK"].ToString().Trim() != string.Empty)
            {
              if (marque != dv2[i]["NIT_MRK"].ToString())
              {
                marque = dv2[i]["NIT_MRK"].ToString();
                noOrdre++;

                pcsRow = new Imb_Stock_Pcs_Row(_imb_Stock_Pcs_Table.GetTable());
                pcsRow.ID_KEY = row.ID_KEY;
                pcsRow.NUMORDRE = noOrdre;
                pcsRow.MARQUE = LiaisonStock_Factory.ConvertToASCII(marque);
                pcsRow.LONGUEUR = dv2[i]["NIT_LTH"];
                pcsRow.LARGEUR = dv2[i]["NIT_WTH"];
                pcsRow.POIDS = dv2[i]["PRT_PRT_WEIGHT"];

                // When NIT_NO_PPO is 0, the code comes from the part row, with ProjectStock as the
                // fallback. Otherwise the matching sub-bar row gives the code, and the bar's own
                // CODE_AFFAIRE is the fallback.
                if (ObjectExtensions.ToInt32(dv2[i]["NIT_NO_PPO"], 0) == 0)
                {
                  code_affaire = WhatProjectCode(dv2[i][Prt_.Dpr_Cod], dv2[i][Prt_.Prt_Run_Nam_], dv2[i][Prt_.Dpr_Ind]);

                  if (code_affaire != string.Empty)
                  {
                    // ok data
                    pcsRow.CODE_AFFAIRE = code_affaire;
                  }
                  else
                  {
                    if (_optionsMultiFields.ProjectStock != string.Empty)
                    {
                      pcsRow.CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(_optionsMultiFields.ProjectStock);
                    }
                  }
                }
                else
                {
                  DataView dv3 = new DataView(WhatPartMofaDataTable());
                  try
                  {
                    dv3.RowFilter = "NIT_ID = " + dv2[i]["NIT_ID"];
                    if (dv3.Count > 0)
                    {
                      code_affaire = WhatProjectCode(dv3[0][Prt_.Dpr_Cod], dv3[0][Prt_.Prt_Run_Nam_], dv3[0][Prt_.Dpr_Ind]);
                      if (code_affaire != string.Empty)
                      {
                        pcsRow.CODE_AFFAIRE = code_affaire;
                      }
                      else
                      {
                        pcsRow.CODE_AFFAIRE = row.CODE_AFFAIRE;
                      }

                      string marqueCalc = dv2[i]["MOK_MRK1"].ToString().Trim() + " " + dv2[i]["NIT_MRK"].ToString().Trim();
                      // A combined mark longer than 50 characters is passed to SP_Substring
                      // starting at Length - 50. For example, a 60-character mark starts at index
                      // 10.
                      if (marqueCalc.Length > 50)
                      {
                        pcsRow.MARQUE = LiaisonStock_Factory.ConvertToASCII(StringFunctions.SP_Substring(marqueCalc, marqueCalc.Length - 50));
                      }
                      else
                      {
                        pcsRow.MARQUE = LiaisonStock_Factory.ConvertToASCII(marqueCalc);
                      }
                    }
                    else
                    {
                      // A part that needs a sub-bar row but has none throws with the part's NIT_ID
                      // in the message.
                      throw new Exception(Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_no_affaire_no_data_export + dv2[i]["NIT_ID"]);
                    }
                  }
                  finally
                  {
                    if (dv3 != null)
                    {
                      dv3.Dispose();
                    }
                  }
                }

                pcsRow.QUANTITE = 1;
                // A piece is only added with a non-empty project code; otherwise the handler
                // throws with the part's NIT_ID.
                if (pcsRow.CODE_AFFAIRE != System.DBNull.Value && pcsRow.CODE_AFFAIRE.ToString() != string.Empty)
                {
                  _imb_Stock_Pcs_Table.NewRow(pcsRow);
                }
                else
                {
                  throw new Exception(Resources.Sp_Interfaces_Stock_BranoLia_Export_Export_no_affaire_no_data_export + dv2[i]["NIT_ID"]);
                }
              }
              else
              {
                pcsRow.QUANTITE = ObjectExtensions.ToInt32(pcsRow.QUANTITE, 0) + 1;
              }
            }
          }
        }
        finally
        {
          if (dv2 != null)
          {
            dv2.Dispose();
          }
        }
      }

    }

    /// <summary>
    /// Builds the project code in the form chosen by TypProjectCode, and any value other than 0 to
    /// 3 returns an empty string. Callers treat the empty string as no code. For example, type 2
    /// with part number A12, index B and separator "-" gives "A12-B", with each part passed through
    /// ConvertToASCII and the separator added unchanged.
    /// </summary>
    private string WhatProjectCode(object dpr_cod, object prt_prt_num, object prt_prt_ind)
    {
      string affaire = string.Empty;
      switch (_optionsMultiFields.TypProjectCode)
      {
        case 0:
          {
            // part no
            if (prt_prt_num != System.DBNull.Value)
            {
              affaire = LiaisonStock_Factory.ConvertToASCII(prt_prt_num.ToString().Trim());
            }
            break;
          }

        case 1:
          {
            // part cod
            if (dpr_cod != System.DBNull.Value)
            {
              affaire = LiaisonStock_Factory.ConvertToASCII(dpr_cod.ToString().Trim());
            }

            break;
          }

        case 2:
          {
            // concat part no and index
            if (prt_prt_num != System.DBNull.Value && prt_prt_ind != System.DBNull.Value)
            {
              affaire = LiaisonStock_Factory.ConvertToASCII(prt_prt_num.ToString().Trim()) + _optionsMultiFields.SepProjectCode + LiaisonStock_Factory.ConvertToASCII(prt_prt_ind.ToString().Trim());
            }
            break;
          }

        case 3:
          {
            // concat part cod and index
            if (dpr_cod != System.DBNull.Value && prt_prt_ind != System.DBNull.Value)
            {
              affaire = LiaisonStock_Factory.ConvertToASCII(dpr_cod.ToString().Trim()) + _optionsMultiFields.SepProjectCode + LiaisonStock_Factory.ConvertToASCII(prt_prt_ind.ToString().Trim());
            }
            break;
          }
      }

      return affaire;
    }

    #endregion

    #region utils

    /// <summary>
    /// Each of these loaders queries once, using the feedback id and project-code type current at
    /// that moment, and then returns the cached table.
    /// </summary>
    private DataTable WhatPartDataTable()
    {
      if ((_partDataTable == null))
      {
        _partDataTable = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetPartForBarCutExport(_options.FeedBackFbkCslId, _optionsMultiFields.TypProjectCode);
      }
      return _partDataTable;
    }
    private DataTable WhatPartMofaDataTable()
    {
      if ((_partMofaDataTable == null))
      {
        _partMofaDataTable = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetPartForBarCutExportSousBarre(_options.FeedBackFbkCslId, _optionsMultiFields.TypProjectCode);
      }
      return _partMofaDataTable;
    }
    private DataTable WhatPartNestitemDataTable()
    {
      if ((_partNestitemDataTable == null))
      {
        _partNestitemDataTable = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetPartForBarCutExportNestitem(_options.FeedBackFbkCslId, _optionsMultiFields.TypProjectCode);
      }
      return _partNestitemDataTable;
    }

    /// <summary>
    /// The guid and the table are created together on the first call only; later calls ignore
    /// feedBackId and return the same table.
    /// </summary>
    private Barre_Chute_Table WhatBarreChuteTable(int feedBackId)
    {
      if (_barreChuteTable == null)
      {
        this._guid = LiaisonStock_Factory.GetGuid();
        _barreChuteTable = Barre_Chute_Factory.GetForFeedBack(feedBackId, this._guid);
      }
      return _barreChuteTable;
    }


    #endregion utils

    #region ILinkObject members

    // options
    public void SetOptions(LinkOptions options)
    {
      // A null argument leaves the current options as they are; options of another type throw
      // ArgumentOutOfRangeException and also leave them unchanged.
      if (options != null)
      {
        OptionsExport optionsExport = options as OptionsExport;
        if (optionsExport == null)
        {
          throw new ArgumentOutOfRangeException();
        }
        _options = optionsExport;
      }
    }

    public LinkOptions GetOptions()
    {
      return _options;
    }

    public DialogResult ShowDialogOptions()
    {
      DialogResult dialogResult = DialogResult.None;

      // The form works directly on _options; Load is called before ShowDialog, and the using block
      // disposes the form after it closes.
      using (FormExportOptionsManager form = new FormExportOptionsManager(_options, _readOnly))
      {
        form.Load();
        dialogResult = form.ShowDialog();
      }
      return dialogResult;
    }

    /// <summary>
    /// Only the export options are serialized; the stock-link options are read again from the link
    /// record on each Run.
    /// </summary>
    public string SerializeOptions()
    {
      return LinkDllLoader.Serialize(_options);
    }

    public void DeserializeOptions(string xml)
    {
      // If deserialization gives no OptionsExport, fresh defaults are used so _options is never
      // null.
      _options = LinkDllLoader.Deserialize(xml, typeof(OptionsExport)) as OptionsExport;
      if (_options == null)
        _options = new OptionsExport();
    }

    public bool CheckLicense()
    {
      return true;
    }

    /// <summary>
    /// The flag only takes effect the next time ShowDialogOptions opens the form.
    /// </summary>
    public void SetReadOnly(bool value)
    {
      _readOnly = value;
    }

    #endregion
  }
}
