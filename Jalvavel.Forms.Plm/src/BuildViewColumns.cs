/*
 * Builds the column sets for the grids of a project management view: contracts, projects, parts,
 * products, assemblies, drawings, phases, jobs and job details. Each public method appends typed
 * columns to the grid it is given, in a fixed left-to-right order: text, image, measure, integer,
 * date, search, progress and combo columns. Optional columns are chosen from global Param
 * switches, module and authorisation checks, the ProjectManagerMode and the method's boolean
 * arguments. Two private helpers add the read-only measure and count columns that the "additional
 * information" flags bring in. Nothing here clears a grid first, so every column added is appended
 * after whatever the grid already holds. Part can also fill a second grid by calling Product.
 */
using ElnoRa;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Filters.DateTimeFilter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin.Base.Assembly_Category;
using NormeLin.Base.EnumTable;
using NormeLin.Base.ExecutionClass;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Tools;
using NormeLin.Base.Treatment;
using NormeLin.Base.Users;
using NormeLin.Plm.Enums;
using NormeLin.Plm.GrpFab;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe de construction : Colonnes
    /// </summary>
    public static partial class BuildViewColumns
    {
        /// <summary>
        /// Adds one display-only measure column whose header is the translated form of sHeader and
        /// whose unit is the global Param.Unite. Every column that AddMeasureColumns creates goes
        /// through here, so a change to the unit, the editability or the insertion made in this
        /// helper applies to all of them at once.
        /// </summary>
        private static void AddReadOnlyMeasureColumn(SP_DataGridView DataGridView, string sName, string sHeader, MeasurementType type)
        {
            // The factory receives the binding name, the already translated header, the unit and
            // the measurement type, and returns the column ready to be added; the trailing true is
            // handed through unchanged.
            SPTextBoxMesureColumn dataGridViewColumnMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn(sName, Traduction.TradWord(sHeader), Param.Unite, type, true);
            // ReadOnly is forced after creation, so these columns stay display-only whatever the
            // factory's own default is.
            dataGridViewColumnMesure.ReadOnly = true;
            DataGridView.Columns.Add(dataGridViewColumnMesure);
        }

        /// <summary>
        /// Appends between two and four read-only measure columns. The first and the last are added
        /// on every call; the second needs product management (Param.GestionProduit) and the third
        /// needs bRenomme. Example: with GestionProduit true and bRenomme false the grid gains
        /// three columns, in the order first, product, last; with both true it gains four. Among
        /// the builders below only Project passes bRenomme as true.
        /// </summary>
        private static void AddMeasureColumns(SP_DataGridView DataGridView, bool bRenomme = false)
        {
            AddReadOnlyMeasureColumn(DataGridView, global::aps.aicm(9404), global::aps.aicm(9450), MeasurementType.Keyboard);

            // Depends on a global setting rather than an argument, so two calls with identical
            // arguments can give different column sets on installations configured differently.
            if (Param.GestionProduit == true)
            {
                AddReadOnlyMeasureColumn(DataGridView, global::aps.aicm(9456), global::aps.aicm(9423), MeasurementType.Keyboard);
            }

            // bRenomme defaults to false, so a caller that leaves it out never gets this column.
            if (bRenomme == true)
            {
                AddReadOnlyMeasureColumn(DataGridView, global::aps.aicm(9001), global::aps.aicm(9019), MeasurementType.Keyboard);
            }

            // The closing column uses MeasurementType.Natural while the others use Keyboard, so it
            // is formatted through a different measurement type than the columns before it.
            AddReadOnlyMeasureColumn(DataGridView, global::aps.aicm(8973), global::aps.aicm(8978), MeasurementType.Natural);
        }

        /// <summary>
        /// Adds one display-only integer column bound to and named by sName, with a translated
        /// header and a lower bound of zero. Because Name and DataPropertyName are the same string,
        /// the column can be found later by the same key it is bound to.
        /// </summary>
        private static void AddReadOnlyIntegerColumn(SP_DataGridView DataGridView, string sName, string sHeader)
        {
            // A new IntegerInputColumn is built directly instead of through the
            // SP_DataGridViewColumn factory, so each property the column needs is set explicitly
            // on the following lines.
            IntegerInputColumn dataGridViewColumnNumTextBox = new IntegerInputColumn();
            dataGridViewColumnNumTextBox.MinValue = 0;
            dataGridViewColumnNumTextBox.DataPropertyName = sName;
            dataGridViewColumnNumTextBox.Name = sName;
            dataGridViewColumnNumTextBox.HeaderText = Traduction.TradWord(sHeader);
            dataGridViewColumnNumTextBox.ReadOnly = true;
            // The Tag holds the value of the global Param.ModeModif at the moment the grid is
            // built; it is read once here and not refreshed if that setting changes afterwards.
            dataGridViewColumnNumTextBox.Tag = Param.ModeModif;
            DataGridView.Columns.Add(dataGridViewColumnNumTextBox);
        }

        /// <summary>
        /// Appends seven read-only count columns, or eight when bRenomme is true. The extra one
        /// comes first and takes its name and header from Param.GrilleColElement and
        /// Param.GrilleColElementHeader, while the other seven use fixed lookup strings.
        /// </summary>
        private static void AddCountColumns(SP_DataGridView DataGridView, bool bRenomme = false)
        {
            // Only Project passes true here; Contract, Part and Assembly use the default and so
            // receive exactly seven count columns.
            if (bRenomme == true)
            {
                AddReadOnlyIntegerColumn(DataGridView, Param.GrilleColElement, Param.GrilleColElementHeader);
            }

            // These seven columns are added on every call, in this order; reordering them changes
            // the visible column order of every grid that uses the helper.
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(11848), global::aps.aicm(11404));
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(11385), global::aps.aicm(11351));
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(8949), global::aps.aicm(11279));
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(11327), global::aps.aicm(8937));
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(11780), global::aps.aicm(11807));
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(11866), global::aps.aicm(11915));
            AddReadOnlyIntegerColumn(DataGridView, global::aps.aicm(11432), global::aps.aicm(11286));
        }

        #region Colonnes par type de grille

        /// <summary>
        /// Contract
        /// </summary>
        /// <param name="DataGridView"></param>
        /// <param name="bPhase"></param>
        public static void Contract(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bPhase, bool bCreateAdditionnalsInformations = false)
        {
            // Contract grid. The project code and name columns are added first and frozen so they
            // stay in view during horizontal scrolling. The DataGridView freezes every column
            // displayed to the left of a frozen one, so any column inserted before these two would
            // also become frozen; new scrolling columns belong after them.
            DataGridViewColumn dataGridViewColumnTextBoxProjCode = SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjCode, Param.GridContract, true, false, false);
            DataGridView.Columns.Add(dataGridViewColumnTextBoxProjCode);
            dataGridViewColumnTextBoxProjCode.Frozen = true;

            // The local is just Param.GridContract under another name; each later column of this
            // grid that receives it is tied to the same grid identifier as the code column.
            string sGridProjName = Param.GridContract;
            DataGridViewColumn dataGridViewColumnTextBoxProjName = SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjName, sGridProjName);
            DataGridView.Columns.Add(dataGridViewColumnTextBoxProjName);
            dataGridViewColumnTextBoxProjName.Frozen = true;

            // The progress monitor appears only in production manager mode. Its values come from
            // Param.ProjPerFabriqued, while its Name is a separate lookup string, so code that
            // finds the column by name must use that string and not the data field.
            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn dataGridViewColumnprgOf = new ProgressMonitorColumn();
                dataGridViewColumnprgOf.DataPropertyName = Param.ProjPerFabriqued;                                          // Définit le chemin pour obtenir les valeurs
                dataGridViewColumnprgOf.HeaderText = Traduction.TradWord(Param.ProjPerFabriquedHeader);
                dataGridViewColumnprgOf.Name = global::aps.aicm(11215);                                                     // Défini le nom utilisé lors de l'accès à la colonne

                DataGridView.Columns.Add(dataGridViewColumnprgOf);
            }

            // From here on the plain text columns are created by the factory with only a name and
            // a grid identifier, so their headers come from whatever the factory derives from
            // those two values.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjAdvancement, sGridProjName));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(10993), global::aps.aicm(10949)));
            // The header is resolved in two steps: SP_Traduction.GetDescriptionForTableColonne
            // gives a description for this grid and column, and that description is then passed
            // through Traduction.TradWord.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(10752), sGridProjName, Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(sGridProjName, global::aps.aicm(10752), 0)), Param.Unite, MeasurementType.Keyboard, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(10930), sGridProjName));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(10885), sGridProjName));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(10909), sGridProjName));

            // Search column whose choice list is taken from Users_Factory.GetAll() at the moment
            // the grid is built; the three lookup strings before it are passed to the factory as
            // its configuration.
            ElnoRa.Data.DbSearchTextBoxColumn dataGridViewColumnResponsible = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(10876), global::aps.aicm(10831), global::aps.aicm(10843), Users_Factory.GetAll());
            // The header chosen by the factory is replaced by a translated one.
            dataGridViewColumnResponsible.HeaderText = Traduction.TradWord(global::aps.aicm(10852));
            DataGridView.Columns.Add(dataGridViewColumnResponsible);

            // Contract does not pass bRenomme, so with this flag it receives two or three measure
            // columns and seven count columns, placed between the responsible user column and the
            // two information columns added next.
            if (bCreateAdditionnalsInformations == true)
            {
                AddMeasureColumns(DataGridView);
                AddCountColumns(DataGridView);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjInfo, sGridProjName, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(10548), sGridProjName, true));

            // The two frozen leading columns are passed as column objects, not names, so this call
            // must stay after both have been created and added.
            DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnTextBoxProjCode, dataGridViewColumnTextBoxProjName);

            // The same flag that added the extra measure and count columns also decides whether
            // these further column names are handed to the context menu, so the two blocks switch
            // on and off together.
            if (bCreateAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(14046), global::aps.aicm(13605), global::aps.aicm(13616));
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(13621), global::aps.aicm(13575), global::aps.aicm(13667), global::aps.aicm(13684), global::aps.aicm(13636), global::aps.aicm(13654), global::aps.aicm(13735));
            }

            // Enabled once every column of the contract grid exists.
            DataGridView.ShowColumnContextMenu = true;
        }

        /// <summary>
        /// Project grid, the widest builder. Image flag columns and the name column lead and are
        /// frozen; then come progress, identification, dates, hours and weights, optional feature
        /// columns, the responsible user, optional measure and count columns and the drawing file
        /// columns. The caller's bPhase decides whether the revision and in-production images
        /// appear, while Param.bPhase is the global phase switch, and createSchedulingPeriod adds
        /// an information column near the end.
        /// </summary>
        public static void Project(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bPhase, bool bCreateAdditionnalsInformations = false, bool createSchedulingPeriod = false)
        {
            DataGridViewColumn dataGridViewColumnTextBoxProjCode = SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjCode, Param.GridProject, true, false, false);
            DataGridView.Columns.Add(dataGridViewColumnTextBoxProjCode);
            dataGridViewColumnTextBoxProjCode.Frozen = true;
            // The archive state image appears only when archive management is enabled. Like the
            // other flag images, its tooltip key is the column name followed by "Tooltip"; for a
            // flag column named "A" the key looked up would be "ATooltip".
            if (Param.ArcManagement == ArchiveManagement.Enabled)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImageScn = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagScn, SP_ImageColumnType.ArcState, true);
                DataGridView.Columns.Add(dataGridViewColumnImageScn);
                dataGridViewColumnImageScn.Frozen = true;
                dataGridViewColumnImageScn.ToolTipText = Traduction.TradWord(Param.ProjFlagScn + "Tooltip");
                dataGridViewColumnImageScn.SortMode = DataGridViewColumnSortMode.Automatic;
            }
            // The sale flag image does not depend on any setting; it is added and frozen on every
            // call.
            DataGridViewColumn dataGridViewColumnImageSale = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagSale, SP_ImageColumnType.Sale, true);
            DataGridView.Columns.Add(dataGridViewColumnImageSale);
            dataGridViewColumnImageSale.Frozen = true;
            dataGridViewColumnImageSale.ToolTipText = Traduction.TradWord(Param.ProjFlagSale + "Tooltip");
            dataGridViewColumnImageSale.SortMode = DataGridViewColumnSortMode.Automatic;

            // The part check image depends on the same Param.PartChecking switch as the matching
            // columns of the part, assembly and drawing grids.
            if (Param.PartChecking == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImageRef = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagRef, SP_ImageColumnType.PartCheckState, true);
                DataGridView.Columns.Add(dataGridViewColumnImageRef);
                dataGridViewColumnImageRef.Frozen = true;
                dataGridViewColumnImageRef.ToolTipText = Traduction.TradWord(Param.ProjFlagRef + "Tooltip");
                dataGridViewColumnImageRef.SortMode = DataGridViewColumnSortMode.Automatic;
            }

            // The revision image is added only when the caller's bPhase is false. Unlike the
            // neighbouring images no SortMode is set on it, so it keeps whatever sort mode the
            // factory gave it.
            if (bPhase == false)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImageRev = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagRevision, SP_ImageColumnType.Ordo, true);
                DataGridView.Columns.Add(dataGridViewColumnImageRev);
                dataGridViewColumnImageRev.ToolTipText = Traduction.TradWord(Param.ProjFlagRevision + "Tooltip");
                dataGridViewColumnImageRev.Frozen = true;
            }

            // Stays null unless global phase management is on and the grid is not in phase mode;
            // the later context menu call checks for null so it never passes a column that was not
            // created.
            DataGridViewColumn dataGridViewColumnImageFabriq = null;
            if (Param.bPhase == true)
            {
                if (bPhase == false)
                {
                    // Pour l'affichage des images
                    dataGridViewColumnImageFabriq = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagFabriq, SP_ImageColumnType.InProduction, false);
                    DataGridView.Columns.Add(dataGridViewColumnImageFabriq);
                    dataGridViewColumnImageFabriq.ToolTipText = Traduction.TradWord(Param.ProjFlagFabriq + "Tooltip");
                    dataGridViewColumnImageFabriq.Frozen = true;
                }
            }

            // The product image is frozen even though it comes after non-frozen-looking code;
            // every column before the frozen name column ends up frozen anyway.
            if (Param.GestionProduit == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImageNomencl = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagNomencl, SP_ImageColumnType.Product, true);
                DataGridView.Columns.Add(dataGridViewColumnImageNomencl);
                dataGridViewColumnImageNomencl.ToolTipText = Traduction.TradWord(Param.ProjFlagNomencl + "Tooltip");
                dataGridViewColumnImageNomencl.Frozen = true;
            }

            // Gestion de la GED documentaire électronique (si il n'y a pas d'autorisation cela ne s'affichera pas)
            if (Param.ElectronicDocumentManagement == true)
            {
                // The tooltip key is built from this local copy of Param.ProjFlagGed. Frozen is
                // set here before the column joins the grid, unlike most columns in this method;
                // the flag is a property of the column and is kept once it is added.
                string strProjFlagGed = Param.ProjFlagGed;
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewcolumnImgGed = SP_DataGridViewColumn.AddImageColumn(Param.ProjFlagGed, SP_ImageColumnType.Attachment, true);
                dataGridViewcolumnImgGed.Frozen = true;
                dataGridViewcolumnImgGed.ToolTipText = Traduction.TradWord(strProjFlagGed + "Tooltip");
                DataGridView.Columns.Add(dataGridViewcolumnImgGed);
            }

            // The last frozen column of the project grid. Because freezing extends to every column
            // displayed before it, all the image flags above are frozen with it; a column meant to
            // scroll must be added after this one.
            DataGridViewColumn dataGridViewColumnTextBoxProjName = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(13244), Param.GridProject);
            DataGridView.Columns.Add(dataGridViewColumnTextBoxProjName);
            dataGridViewColumnTextBoxProjName.Frozen = true;

            // Stacked progress bar column: TotalColumn names the field holding the reference
            // total, and each AddColumnValue registers a colour, a data field and a translated
            // label, here green for shipped, orange for status, red for fabricated and blue for
            // controlled. Only Name is set, not DataPropertyName, so the column reads its values
            // through these registered fields.
            SP_100ProgressBarColumn dataGridViewColumnPrg = new SP_100ProgressBarColumn();
            dataGridViewColumnPrg.Name = Param.ProjPerAdvancement;                                  // Défini le nom utilisé lors de l'accès à la colonne
            dataGridViewColumnPrg.HeaderText = Traduction.TradWord(global::aps.aicm(13276));
            dataGridViewColumnPrg.ActiveTooltip = true;
            dataGridViewColumnPrg.TooltipType = SPTooltipMessageColumn.Value;
            dataGridViewColumnPrg.TotalColumn = Param.ProjAdvancement;
            dataGridViewColumnPrg.AddColumnValue(Color.Green, Param.ProjPerShipped, Traduction.TradWord(Param.PerShippedHeader));
            dataGridViewColumnPrg.AddColumnValue(Color.Orange, Param.ProjPerStatusFormattedString, Traduction.TradWord(Param.PerAdvStatusHeader));
            dataGridViewColumnPrg.AddColumnValue(Color.Red, Param.ProjPerFabriqued, Traduction.TradWord(Param.GrilleColPerFabriquedLayout));
            dataGridViewColumnPrg.AddColumnValue(Color.Blue, Param.ProjPerControled, Traduction.TradWord(Param.grilleColPerContOfHeader));
            DataGridView.Columns.Add(dataGridViewColumnPrg);

            // The production monitor columns exist only in production manager mode.
            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn dataGridViewColumnPrgOf = new ProgressMonitorColumn();
                dataGridViewColumnPrgOf.DataPropertyName = Param.ProjPerFabriqued;                                            // Définit le chemin pour obtenir les valeurs
                // ProgressDataPropertyName and the header use the same lookup string, the first as
                // a field name and the second as a translation key.
                dataGridViewColumnPrgOf.ProgressDataPropertyName = global::aps.aicm(13188);
                dataGridViewColumnPrgOf.HeaderText = Traduction.TradWord(global::aps.aicm(13188));
                dataGridViewColumnPrgOf.Name = global::aps.aicm(13300);                                                       // Défini le nom utilisé lors de l'accès à la colonne
                DataGridView.Columns.Add(dataGridViewColumnPrgOf);

                // The total progress column is built whenever the mode is ProductionManager but
                // attached only when subcontracting is enabled; otherwise the object is simply
                // discarded at the end of the method.
                ProgressMonitorColumn dataGridViewColumnPrgTotal = new ProgressMonitorColumn();
                // The header joins a translated word, an untranslated separator string and a
                // second translated word, so the separator appears unchanged in every language.
                dataGridViewColumnPrgTotal.HeaderText = Traduction.TradWord(global::aps.aicm(13188)) + global::aps.aicm(13199) + Traduction.TradWord(global::aps.aicm(13201));
                dataGridViewColumnPrgTotal.DataPropertyName = Param.ProjPerFabriqued;                                          // Définit le chemin pour obtenir les valeurs
                dataGridViewColumnPrgTotal.ProgressDataPropertyName = Param.ProductPercentTotalAdvancement;
                dataGridViewColumnPrgTotal.Name = Param.ProductPercentTotalAdvancement;                                        // Défini le nom utilisé lors de l'accès à la colonne

                if (Param.SubContracting == true)
                {
                    DataGridView.Columns.Add(dataGridViewColumnPrgTotal);
                }
            }

            // The customer's own project code column appears only when client project management
            // is enabled.
            if (Param.GestionAffaireClient == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjClientProjectCode, Param.GridProject));
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjProjectCode, Param.GridProject));

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12449), Param.GridProject));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12468), Param.GridProject));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12758), global::aps.aicm(12336)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12309), global::aps.aicm(12399)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12723), global::aps.aicm(12731)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12677), global::aps.aicm(12685)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(12530), global::aps.aicm(12491)));

            // Each date column's CustomFormat is built with string.Format, inserting the current
            // culture's short date pattern into the Param.DateFormatString template. As a
            // hypothetical example, a template of "{0} HH:mm" with a pattern of "dd/MM/yyyy" would
            // give "dd/MM/yyyy HH:mm". The same formatting is repeated for all four date columns
            // so they display alike.
            DateTimeColumn dataGridViewColumnCreationDate = SP_DataGridViewColumn.AddDateTimeColumn(Param.ProjCreation, Param.GridProject);
            dataGridViewColumnCreationDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridViewColumnCreationDate.HeaderText = Traduction.TradWord(Param.ProjCreationHeader);
            DataGridView.Columns.Add(dataGridViewColumnCreationDate);

            DateTimeColumn dataGridViewColumnModifiedDate = SP_DataGridViewColumn.AddDateTimeColumn(Param.ProjModificationDatePlannedAndSchedule, Param.GridProject);
            dataGridViewColumnModifiedDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridViewColumnModifiedDate.HeaderText = Traduction.TradWord(Param.ProjModificationDatePlannedAndScheduleHeader);
            DataGridView.Columns.Add(dataGridViewColumnModifiedDate);

            DateTimeColumn dataGridViewProdPlannedStartDate = SP_DataGridViewColumn.AddDateTimeColumn(global::aps.aicm(12745), Param.GridProject);
            dataGridViewProdPlannedStartDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridViewProdPlannedStartDate.HeaderText = Traduction.TradWord(global::aps.aicm(12788));
            DataGridView.Columns.Add(dataGridViewProdPlannedStartDate);

            DateTimeColumn dataGridViewProdPlannedEndDate = SP_DataGridViewColumn.AddDateTimeColumn(global::aps.aicm(12420), Param.GridProject);
            dataGridViewProdPlannedEndDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridViewProdPlannedEndDate.HeaderText = Traduction.TradWord(global::aps.aicm(12638));
            DataGridView.Columns.Add(dataGridViewProdPlannedEndDate);

            // As with the contract grid, the header is a table and column description passed
            // through the translator rather than a fixed key.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(Param.ProjStdProdHourDone, Param.GridProject, Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(Param.GridProject, Param.ProjStdProdHourDone, 0)), Param.Unite, MeasurementType.Keyboard, true));

            // The unit and the header are set on the column after the factory returns it, because
            // this factory overload receives only the name and the grid identifier.
            SPTextBoxMesureColumn dataGridViewColumnProjRealWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(Param.ProjRealWeight, Param.GridProject);
            dataGridViewColumnProjRealWeight.Unite = Param.Unite;
            dataGridViewColumnProjRealWeight.HeaderText = Traduction.TradWord(Param.ProjRealWeightHeader);
            DataGridView.Columns.Add(dataGridViewColumnProjRealWeight);

            // The two revision text columns need both global revision management and a grid that
            // is not in phase mode.
            if (Param.GestionRevision == true)
            {
                if (bPhase == false)
                {
                    DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(16175), Param.GridProject));
                    DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(16186), Param.GridProject));
                }
            }

            // Enabled here, before the remaining optional columns are added; the columns added
            // later still belong to the same grid.
            DataGridView.ShowColumnContextMenu = true;

            // The branch keeps a null column out of the call: three column objects are passed when
            // the in-production image exists, otherwise only the code and name columns.
            if (dataGridViewColumnImageFabriq != null)
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnTextBoxProjCode, dataGridViewColumnImageFabriq, dataGridViewColumnTextBoxProjName);
            }
            else
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnTextBoxProjCode, dataGridViewColumnTextBoxProjName);
            }

            // The customer column depends on the drawing status setting.
            if (Param.DrawingStatus)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.PrjCustomer1, Param.GridProject, true, Traduction.TradWord(Param.PrjCustomer1Header)));
            }

            // The priority column appears for any priority mode other than None, whereas the
            // drawing grid shows its priority column only for the Drawing mode.
            if (Param.ProdPriorityMode != ProdPriorityMode.None)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjPriority, Param.GridProject, true, Traduction.TradWord(Param.ProjPriorityHeader)));
            }

            /*EN 1090*/
            if (Param.GestionNormeEN1090 == true)
            {
                // Execution class search column for the EN 1090 setting; its choices come from
                // ExecutionClass_Factory.GetByCpyId for the current company, and null is passed
                // where a query string could go.
                DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Param.ProjNormeExecution, Param.GridProject, Param.ProjNormeExecutionHeader, null, ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID), 0));
            }

            // Actual fabricated weight column: Keyboard measurement type, unit displayed beside
            // the value and VideSiZero enabled.
            if (Param.PackageManagement == true)
            {
                SPTextBoxMesureColumn dataGridViewColumnProjActualFab = SP_DataGridViewColumn.AddTextBoxMesureColumn(Param.ProductActualFabricatedWeight, Param.GridProject);
                dataGridViewColumnProjActualFab.Unite = Param.Unite;
                dataGridViewColumnProjActualFab.Type = MeasurementType.Keyboard;
                dataGridViewColumnProjActualFab.AffichageUnite = true;
                dataGridViewColumnProjActualFab.VideSiZero = true;
                DataGridView.Columns.Add(dataGridViewColumnProjActualFab);
            }

            /* PREPARATION PHASE */
            if (Param.PreparationDegreeManagement)
            {
                // Preparation degree search column; its choices are the entries returned by
                // Enum_Factory.GetPrepDegreeEnum, and null is passed for the query.
                ElnoRa.Data.DbSearchTextBoxColumn dataGridViewPrepDegreeSearchText = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(15383), global::aps.aicm(15471), Param.GridProject, null, Enum_Factory.GetPrepDegreeEnum(), 0);
                dataGridViewPrepDegreeSearchText.HeaderText = Traduction.TradWord(global::aps.aicm(15439));
                DataGridView.Columns.Add(dataGridViewPrepDegreeSearchText);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(15532), Param.GridProject));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(15167), global::aps.aicm(15122), true, Traduction.TradWord(global::aps.aicm(14495))));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(50971), Param.GridProject, true, Traduction.TradWord(global::aps.aicm(51065))));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(15606), Param.GridProject));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(14536), Param.GridProject));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(51013), Param.GridProject));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(14549), global::aps.aicm(50989)));

            // Responsible user search column built from Users_Factory.GetAll(); besides the three
            // strings given to the factory it also receives a separate ChampCleSPTable value.
            ElnoRa.Data.DbSearchTextBoxColumn dataGridViewProductResponsibleUserName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(15551), global::aps.aicm(15506), global::aps.aicm(15589), Users_Factory.GetAll());
            dataGridViewProductResponsibleUserName.HeaderText = Traduction.TradWord(global::aps.aicm(15615));
            dataGridViewProductResponsibleUserName.ChampCleSPTable = global::aps.aicm(15148);
            DataGridView.Columns.Add(dataGridViewProductResponsibleUserName);

            // Project is the only builder that passes true to both helpers, so it can receive up
            // to four measure columns and eight count columns.
            if (bCreateAdditionnalsInformations == true)
            {
                AddMeasureColumns(DataGridView, true);
                AddCountColumns(DataGridView, true);
            }

            // The information column depends on createSchedulingPeriod here, while Contract adds
            // its ProjInfo column on every call.
            if (createSchedulingPeriod)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjInfo, Param.GridProject, true, Traduction.TradWord(Param.ProjInfoHeader)));
            }

            // Drawing file name and drawing file date columns, both built by the factory for the
            // project grid.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.DgwFileName, Param.GridProject, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(Param.DgwFileDate, Param.GridProject, true));

            // Filter-only column bound to Param.DwgFileNameDate; its FilterList holds a single
            // DateTimeNbDays filter, which receives the column itself when it is created.
            VirtualColumnFilter dataGridViewColumnVirtualFilter = new VirtualColumnFilter();
            dataGridViewColumnVirtualFilter.DataPropertyName = Param.DwgFileNameDate;
            dataGridViewColumnVirtualFilter.Name = Param.DgwFileName;
            dataGridViewColumnVirtualFilter.HeaderText = Traduction.TradWord(Param.DgwFileNameHeader);
            dataGridViewColumnVirtualFilter.FilterList = new IFilter[] { new DateTimeNbDays(dataGridViewColumnVirtualFilter) };
            DataGridView.Columns.Add(dataGridViewColumnVirtualFilter);

            // No further ShowColumnContextMenu assignment is needed here, since it was already
            // switched on earlier in this method.
            if (bCreateAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(51182), global::aps.aicm(51198), global::aps.aicm(51145), global::aps.aicm(51156));
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(51161), global::aps.aicm(50727), global::aps.aicm(50745), global::aps.aicm(50698), global::aps.aicm(50791), global::aps.aicm(50807), global::aps.aicm(50761), global::aps.aicm(50863));
            }
        }


        /// <summary>
        /// Part
        /// </summary>
        /// <param name="DataGridView"></param>
        public static void Part(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bDisplayAdditionnalsInformations = false, SP_DataGridView DataGridViewProduct = null)
        {
            // Part grid. The selection column, the optional and fixed image flags, the node
            // column, the part number, the generic image and the quantity are frozen. The status
            // and model images carry no Frozen setting of their own, but they sit before the
            // frozen quantity column, so the grid freezes them as well. The optional phase column
            // is frozen last; the columns after it scroll.
            DataGridViewColumn dataGridViewColumnImageSelect = SP_DataGridViewColumn.AddTextBoxColumn(Param.PartFlagSelect, Param.GridPart, true, false, false);
            DataGridView.Columns.Add(dataGridViewColumnImageSelect);
            dataGridViewColumnImageSelect.Frozen = true;

            // The product image depends on product management, as in the other grids.
            if (Param.GestionProduit == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImgNomencl = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagNomencl, SP_ImageColumnType.Product, true);
                dataGridViewColumnImgNomencl.ToolTipText = Traduction.TradWord(Param.PartFlagNomencl + "Tooltip");
                DataGridView.Columns.Add(dataGridViewColumnImgNomencl);
                dataGridViewColumnImgNomencl.Frozen = true;
            }

            // The Guid image appears only when Guid management is enabled.
            if (Param.GestionGuid == true)
            {
                DataGridViewColumn dataGridViewColumnPartFlagGuid = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagGuid, SP_ImageColumnType.Guid, true);
                dataGridViewColumnPartFlagGuid.ToolTipText = Traduction.TradWord(Param.PartFlagGuid + "Tooltip");
                DataGridView.Columns.Add(dataGridViewColumnPartFlagGuid);
                dataGridViewColumnPartFlagGuid.Frozen = true;
            }

            // The revision image is added on every call here, unlike in the project grid where it
            // depends on phase mode.
            DataGridViewColumn dataGridViewColumnImageFlagRev = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagRevision, SP_ImageColumnType.Revision, true);
            DataGridView.Columns.Add(dataGridViewColumnImageFlagRev);
            dataGridViewColumnImageFlagRev.ToolTipText = Traduction.TradWord(Param.PartFlagRevision + "Tooltip");
            dataGridViewColumnImageFlagRev.Frozen = true;
            dataGridViewColumnImageFlagRev.SortMode = DataGridViewColumnSortMode.Automatic;

            if (Param.PartChecking == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImageRef = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagRef, SP_ImageColumnType.PartCheckState, true);
                DataGridView.Columns.Add(dataGridViewColumnImageRef);
                dataGridViewColumnImageRef.ToolTipText = Traduction.TradWord(Param.PartFlagRef + "Tooltip");
                dataGridViewColumnImageRef.Frozen = true;
                dataGridViewColumnImageRef.SortMode = DataGridViewColumnSortMode.Automatic;
            }

            // The quality and fabrication images take their tooltips from header keys instead of
            // the column name plus "Tooltip".
            DataGridViewColumn dataGridViewColumnImageQualite = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagQualite, SP_ImageColumnType.ControlRequest, true);
            dataGridViewColumnImageQualite.ToolTipText = Traduction.TradWord(Param.PartFlagQualiteHeader);
            DataGridView.Columns.Add(dataGridViewColumnImageQualite);
            dataGridViewColumnImageQualite.Frozen = true;

            DataGridViewColumn dataGridViewColumnImageFab = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagFab, SP_ImageColumnType.OfCategorie, true);
            dataGridViewColumnImageFab.ToolTipText = Traduction.TradWord(Param.PartFlagFabHeader);
            DataGridView.Columns.Add(dataGridViewColumnImageFab);
            dataGridViewColumnImageFab.Frozen = true;

            // The subcontracting image appears only when subcontracting is enabled.
            if (Param.SubContracting == true)
            {
                DataGridViewColumn dataGridViewColumnImageSubContracting = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(49434), SP_ImageColumnType.PartContractorType, true);
                dataGridViewColumnImageSubContracting.ToolTipText = Traduction.TradWord(global::aps.aicm(49506));
                DataGridView.Columns.Add(dataGridViewColumnImageSubContracting);
                dataGridViewColumnImageSubContracting.Frozen = true;
            }

            // Gestion de la GED documentaire électronique (si il n'y a pas d'autorisation cela ne s'affichera pas)
            if (Param.ElectronicDocumentManagement == true)
            {
                DataGridViewColumn dataGridViewColumnImgGed = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(49482), SP_ImageColumnType.Attachment, true);
                dataGridViewColumnImgGed.Frozen = true;
                dataGridViewColumnImgGed.ToolTipText = Traduction.TradWord(global::aps.aicm(49494));
                DataGridView.Columns.Add(dataGridViewColumnImgGed);
            }

            if (Param.BlueprintManagement == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImgLibrary = SP_DataGridViewColumn.AddImageColumn(Param.PartFlagBlueprint, SP_ImageColumnType.Blueprint, true);
                dataGridViewColumnImgLibrary.Frozen = true;
                dataGridViewColumnImgLibrary.ToolTipText = Traduction.TradWord(Param.PartFlagBlueprint + "Tooltip");
                DataGridView.Columns.Add(dataGridViewColumnImgLibrary);
            }

            // The node column is built with no arguments; it is kept in a local because it is
            // passed to the context menu later.
            DataGridViewColumn dataGridViewColumnpartAdditionalInformation = SP_DataGridViewColumn.AddNodeColumn();

            DataGridView.Columns.Add(dataGridViewColumnpartAdditionalInformation);
            dataGridViewColumnpartAdditionalInformation.Frozen = true;

            // Commas are refused in the part number column through ForbiddenChar.
            ElnoRa.Data.DbSearchTextBoxColumn dataGridViewColumnPartNumber = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Param.PartPartNumber, Param.GridPart, true, true, 31);
            dataGridViewColumnPartNumber.ForbiddenChar = new char[] { ',' };
            DataGridView.Columns.Add(dataGridViewColumnPartNumber);
            dataGridViewColumnPartNumber.Frozen = true;

            DataGridViewColumn dataGridViewColumnImageGeneric = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(49643), SP_ImageColumnType.Generic, true);
            DataGridView.Columns.Add(dataGridViewColumnImageGeneric);
            dataGridViewColumnImageGeneric.ToolTipText = Traduction.TradWord(global::aps.aicm(49567));
            dataGridViewColumnImageGeneric.Frozen = true;

            DataGridViewColumn dataGridViewColumnImageStatus = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(49593), SP_ImageColumnType.Status, true);
            dataGridViewColumnImageStatus.ToolTipText = Traduction.TradWord(global::aps.aicm(49540));
            DataGridView.Columns.Add(dataGridViewColumnImageStatus);

            DataGridViewColumn dataGridViewColumnImageModel = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(49635), SP_ImageColumnType.Model, true, true, false);
            dataGridViewColumnImageModel.ToolTipText = Traduction.TradWord(global::aps.aicm(49603));
            DataGridView.Columns.Add(dataGridViewColumnImageModel);

            // Quantity accepts 1 to 9999, so zero is rejected here while the count columns accept
            // zero. The width is fixed at 80, and a second data field, Param.PartMaxQuantity, is
            // handed to the column through DataPropertyMaxQuantityName.
            IntegerInputColumn dataGridViewColumnNum = SP_DataGridViewColumn.AddIntegerInputColumn(Param.PartQuantity, Param.GridPart, false);
            dataGridViewColumnNum.Width = 80;
            dataGridViewColumnNum.MinValue = 1;
            dataGridViewColumnNum.MaxValue = 9999;
            dataGridViewColumnNum.DataPropertyMaxQuantityName = Param.PartMaxQuantity;
            DataGridView.Columns.Add(dataGridViewColumnNum);
            dataGridViewColumnNum.Frozen = true;

            // Stays null unless global phase management is on; the later branch uses that to
            // decide whether the phase column is passed to the context menu.
            DataGridViewColumn dataGridViewColumnPartPhase = null;
            if (Param.bPhase == true)
            {
                dataGridViewColumnPartPhase = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(49621), global::aps.aicm(49629), false, Traduction.TradWord(global::aps.aicm(49188)));
                dataGridViewColumnPartPhase.Frozen = true;
                DataGridView.Columns.Add(dataGridViewColumnPartPhase);
            }

            // The nesting column exists only with the nesting module; the same module check is
            // repeated before its context menu registration further down, so both places must
            // change together.
            if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(49207), global::aps.aicm(49215), true, Traduction.TradWord(global::aps.aicm(49160)), 120));
            }

            // Production manager mode adds a progress monitor whose Name differs from its data
            // field.
            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn dataGridViewColumnPrg = new ProgressMonitorColumn();
                dataGridViewColumnPrg.DataPropertyName = global::aps.aicm(49179);                                  // Définit le chemin pour obtenir les valeurs
                dataGridViewColumnPrg.HeaderText = Traduction.TradWord(global::aps.aicm(49540));
                dataGridViewColumnPrg.Name = global::aps.aicm(49259);                                              // Défini le nom utilisé lors de l'accès à la colonne
                DataGridView.Columns.Add(dataGridViewColumnPrg);
            }

            // Profile search column whose query comes from Profile_Factory.sRequeteProfilVisible,
            // called with an empty string.
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(49232), global::aps.aicm(49240), Profile_Factory.sRequeteProfilVisible(string.Empty), 0));

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(49280), Param.GridPart, global::aps.aicm(49288)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(49386), Param.GridPart, global::aps.aicm(49288)));
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(49312), global::aps.aicm(49320), false, 0));
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(49394), global::aps.aicm(49402), false, 0));
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(49296), global::aps.aicm(49304), false, 0));
            // The production group query is built for the current company's ID, so each company
            // sees only its own groups.
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(49329), global::aps.aicm(49337), GrpFab_Factory.sRequeteGrpFabForCompany(CurrentCompany.ID), 0));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(49378), Param.GridPart, false, true, 31));

            if (Param.GestionRevision == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn(global::aps.aicm(49347), Param.GridPart, false));
            }

            /*EN 1090*/
            if (Param.GestionNormeEN1090 == true)
            {
                // The filter text is formed by appending the current company's ID to a lookup
                // string, and the choices come from that company's execution classes.
                DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(49355), global::aps.aicm(49366), global::aps.aicm(53026), global::aps.aicm(53005) + CurrentCompany.ID.ToString(), ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID), 0));
            }

            // Shown only with the 3D cutting authorisation. This column is explicitly unfrozen,
            // editable and automatically sortable, and it is added after the last frozen column,
            // so it scrolls with the rest.
            if (VelviLor.Manager.HaveAutorisation(Features._3DCutting))
            {
                DataGridViewColumn dataGridViewRawParts = SP_DataGridViewColumn.AddImageColumn(Param.PartRawParts, SP_ImageColumnType.Part3DCutting, true);
                dataGridViewRawParts.Frozen = false;
                dataGridViewRawParts.ToolTipText = Traduction.TradWord(Param.PartRawPartsTooltip);
                dataGridViewRawParts.Name = Param.PartRawParts;
                dataGridViewRawParts.ReadOnly = false;
                dataGridViewRawParts.SortMode = DataGridViewColumnSortMode.Automatic;
                DataGridView.Columns.Add(dataGridViewRawParts);
            }

            // Raw parts creation column, created by the same factory overload with false and false
            // and a numeric argument.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.RawPartsCreation, Param.GridPart, false, false, 64));

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.PartLabel, Param.GridPart, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement1, Param.GridPart, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement2, Param.GridPart, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement3, Param.GridPart, false, true, 512));

            // The bound weight field is chosen at build time by PartWeight.GetFieldName from the
            // company's weight type, so the same column position can show different fields on
            // different setups.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(PartWeight.GetFieldName(Param.CpyWeightType), Param.GridPart, Traduction.TradWord(global::aps.aicm(55225)), Param.Unite, MeasurementType.Keyboard, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(55144), Param.GridPart, Traduction.TradWord(global::aps.aicm(55133)), Param.Unite, MeasurementType.Natural, true));

            if (Param.PreparationDegreeManagement)
            {
                // After the factory call, DataPropertyName, Name and HeaderText are replaced, so
                // the column ends up bound to and named by Param.PartPrepDegreeReal whatever the
                // factory arguments set; GetValRequete and HasEmptyRow are both switched on.
                ElnoRa.Data.DbSearchTextBoxColumn dataGridViewColumnPrepDegreeSearchText = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(54293), global::aps.aicm(54302), global::aps.aicm(54375), Enum_Factory.GetPrepDegreeEnumQuery(true), Enum_Factory.GetPrepDegreeEnum(), 0);
                dataGridViewColumnPrepDegreeSearchText.DataPropertyName = Param.PartPrepDegreeReal;
                dataGridViewColumnPrepDegreeSearchText.Name = Param.PartPrepDegreeReal;
                dataGridViewColumnPrepDegreeSearchText.HeaderText = Traduction.TradWord(Param.PartPrepDegreeRealHeader);
                dataGridViewColumnPrepDegreeSearchText.GetValRequete = true;
                dataGridViewColumnPrepDegreeSearchText.HasEmptyRow = true;
                DataGridView.Columns.Add(dataGridViewColumnPrepDegreeSearchText);
            }

            // The tooling column appears only when the display-tooling setting is on.
            if (Param.DisplayToolingCod)
            {
                DataGridViewColumn dataGridViewToolSet = SP_DataGridViewColumn.AddTextBoxColumn(Param.PartToolSet, Param.GridPart);
                dataGridViewToolSet.HeaderText = Traduction.TradWord(Param.PartToolSetHeader);
                DataGridView.Columns.Add(dataGridViewToolSet);
            }

            // Part adds only the seven count columns, never the measure columns.
            if (bDisplayAdditionnalsInformations == true)
            {
                AddCountColumns(DataGridView);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(Param.PartCreation, Param.GridPart, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(Param.PartModification, Param.GridPart, true));

            // The context menu is enabled before the leading columns are registered with it.
            DataGridView.ShowColumnContextMenu = true;

            // Eight column objects are passed when the phase column exists and seven otherwise,
            // which keeps the null phase column out of the call.
            if (dataGridViewColumnPartPhase != null)
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnImageSelect, dataGridViewColumnImageQualite, dataGridViewColumnpartAdditionalInformation, dataGridViewColumnPartNumber, dataGridViewColumnImageGeneric, dataGridViewColumnNum, dataGridViewColumnImageModel, dataGridViewColumnPartPhase);
            }
            else
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnImageSelect, dataGridViewColumnImageQualite, dataGridViewColumnpartAdditionalInformation, dataGridViewColumnPartNumber, dataGridViewColumnImageGeneric, dataGridViewColumnNum, dataGridViewColumnImageModel);
            }

            if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(49207));
            }

            // These seven names are registered only with the extra count columns.
            if (bDisplayAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(54515), global::aps.aicm(54469), global::aps.aicm(54486), global::aps.aicm(54055), global::aps.aicm(54076), global::aps.aicm(54030), global::aps.aicm(54047));
            }

            // Added after all context menu registrations, so this last search column is in none of
            // the lists passed above.
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(54128), global::aps.aicm(54140), false, 0));

            // Registers the part number column name, the same Param.PartPartNumber used for the
            // frozen search column above.
            DataGridView.SetNewRowChampObligatoire(Param.PartPartNumber);

            // When a second grid is supplied, it is filled by Product with the same mode and true
            // as the third argument; without one, only the part grid is built.
            if (DataGridViewProduct != null)
            {
                Product(DataGridViewProduct, mode, true);
            }
        }

        /// <summary>
        /// Grille produit mère
        /// </summary>
        /// <param name="DataGridView"></param>
        /// <param name="mode"></param>
        /// <param name="bDisplayAdditionnalsInformations"></param>
        public static void Product(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bDisplayAdditionnalsInformations = false)
        {
            // Product grid. The piece number column is added first, frozen and read-only, then
            // hidden, so it still exists for lookups by name but is not displayed. The grid
            // continues with a read-only family search column, quantity, a usage combo, weight and
            // measure columns, texts, a used quantity and a read-only measure column at the end.
            DataGridViewColumn dataGridViewmPieceNumberText = SP_DataGridViewColumn.AddTextBoxColumn(Param.PieceNumber, Param.GridProduct, true, false, false);
            DataGridView.Columns.Add(dataGridViewmPieceNumberText);
            dataGridViewmPieceNumberText.Frozen = true;
            dataGridViewmPieceNumberText.ReadOnly = true;
            dataGridViewmPieceNumberText.Visible = false;
            // The hidden piece number column is still handed to the context menu.
            DataGridView.SetColumnContextMenu_HideColumn(dataGridViewmPieceNumberText);

            // Family search column whose choices come from Funct_Fam_Factory.GetAll() and whose
            // query is an empty string. DataPropertyName and Name are then set explicitly, the
            // first to the same string given to the factory, and the column is made read-only.
            ElnoRa.Data.DbSearchTextBoxColumn dataGridViewColumnFamily = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(57189), global::aps.aicm(57213), global::aps.aicm(57158), string.Empty, Funct_Fam_Factory.GetAll(), 0);
            dataGridViewColumnFamily.DataPropertyName = global::aps.aicm(57189);
            dataGridViewColumnFamily.Name = global::aps.aicm(57213);
            dataGridViewColumnFamily.HeaderText = Traduction.TradWord(global::aps.aicm(55906));
            dataGridViewColumnFamily.ReadOnly = true;
            DataGridView.Columns.Add(dataGridViewColumnFamily);
            // The family column is passed to SetColumnRecherche after it has been added to the
            // grid.
            DataGridView.SetColumnRecherche(dataGridViewColumnFamily);

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(55848), global::aps.aicm(53458), true, Traduction.TradWord(global::aps.aicm(55857))));

            // The quantity column has a lower bound of zero and no upper bound set.
            IntegerInputColumn dataGridViewColumnQuantity = new IntegerInputColumn();
            dataGridViewColumnQuantity.MinValue = 0;
            dataGridViewColumnQuantity.DataPropertyName = global::aps.aicm(57234);
            dataGridViewColumnQuantity.Name = global::aps.aicm(57234);
            dataGridViewColumnQuantity.HeaderText = Traduction.TradWord(global::aps.aicm(56182));
            DataGridView.Columns.Add(dataGridViewColumnQuantity);

            // Usage combo: DisplayMember and ValueMember are set before the data source, and
            // DropDownList means only listed entries can be chosen, with no free typing. The
            // column cannot be sorted.
            DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn dataGridViewColumnProductCategoryCombo = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            dataGridViewColumnProductCategoryCombo.HeaderText = Traduction.TradWord(global::aps.aicm(56239));
            dataGridViewColumnProductCategoryCombo.DataPropertyName = global::aps.aicm(56136);
            dataGridViewColumnProductCategoryCombo.Name = global::aps.aicm(56136);
            dataGridViewColumnProductCategoryCombo.ReadOnly = false;
            dataGridViewColumnProductCategoryCombo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewColumnProductCategoryCombo.MinimumWidth = 90;
            dataGridViewColumnProductCategoryCombo.DisplayMember = global::aps.aicm(53427);
            dataGridViewColumnProductCategoryCombo.ValueMember = global::aps.aicm(55828);
            dataGridViewColumnProductCategoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list is built from the ProductUse values and translated by DoTrad before it
            // becomes the DataSource, so the combo is bound to the already translated entries.
            TradComboList<TradComboListItem> productCapitalizedCategory = TradComboListHelper.GetAll<ProductUse>();
            productCapitalizedCategory.DoTrad();
            dataGridViewColumnProductCategoryCombo.DataSource = productCapitalizedCategory;
            DataGridView.Columns.Add(dataGridViewColumnProductCategoryCombo);

            // One variable is reused for three measure columns; each reassignment points it at a
            // new column, so the configure and add steps for each must stay together before the
            // next assignment. The first two leave the cell empty for zero values through
            // VideSiZero.
            SPTextBoxMesureColumn SPTextBoxProdWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(55815), Param.GridProduct, global::aps.aicm(57226));
            SPTextBoxProdWeight.VideSiZero = true;
            SPTextBoxProdWeight.HeaderText = Traduction.TradWord(global::aps.aicm(55815));
            DataGridView.Columns.Add(SPTextBoxProdWeight);

            SPTextBoxProdWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(57218), Param.GridProduct, global::aps.aicm(57226));
            SPTextBoxProdWeight.VideSiZero = true;
            SPTextBoxProdWeight.HeaderText = Traduction.TradWord(global::aps.aicm(57218));
            DataGridView.Columns.Add(SPTextBoxProdWeight);

            // The third measure column uses the Weight measurement type and shares its header key
            // with the plain text column added just after it.
            SPTextBoxProdWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(56230), Param.GridProduct);
            SPTextBoxProdWeight.Type = MeasurementType.Weight;
            SPTextBoxProdWeight.HeaderText = Traduction.TradWord(global::aps.aicm(55868));
            DataGridView.Columns.Add(SPTextBoxProdWeight);

            // A plain DataGridViewTextBoxColumn built directly, with Name and DataPropertyName set
            // to the same string.
            DataGridViewTextBoxColumn dataGridViewColumnProductText = new DataGridViewTextBoxColumn();
            dataGridViewColumnProductText.Name = global::aps.aicm(57168);
            dataGridViewColumnProductText.DataPropertyName = global::aps.aicm(57168);
            dataGridViewColumnProductText.HeaderText = Traduction.TradWord(global::aps.aicm(55868));
            DataGridView.Columns.Add(dataGridViewColumnProductText);

            // The used quantity column, like the quantity column, accepts zero and has no upper
            // bound set.
            IntegerInputColumn dataGridViewColumnUsedQuantity = new IntegerInputColumn();
            dataGridViewColumnUsedQuantity.MinValue = 0;
            dataGridViewColumnUsedQuantity.DataPropertyName = global::aps.aicm(56270);
            dataGridViewColumnUsedQuantity.Name = global::aps.aicm(56270);
            dataGridViewColumnUsedQuantity.HeaderText = Traduction.TradWord(global::aps.aicm(57182));
            DataGridView.Columns.Add(dataGridViewColumnUsedQuantity);

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(57274), global::aps.aicm(53458), true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(53378), global::aps.aicm(53458), true, Traduction.TradWord(global::aps.aicm(53466))));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(57124), global::aps.aicm(53458), true, Traduction.TradWord(global::aps.aicm(57143))));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(57149), global::aps.aicm(53458), true, Traduction.TradWord(global::aps.aicm(57104))));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(56251), Param.GridProduct, false, Traduction.TradWord(global::aps.aicm(56195))));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(56207), Param.GridProduct, false, Traduction.TradWord(global::aps.aicm(56289))));

            // The last column is a read-only measure column in the current unit, built like those
            // of AddReadOnlyMeasureColumn but added directly.
            SPTextBoxMesureColumn dataGridViewColumnProductMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(56301), Traduction.TradWord(global::aps.aicm(56264)), Param.Unite, MeasurementType.Keyboard, true);
            dataGridViewColumnProductMesure.ReadOnly = true;
            DataGridView.Columns.Add(dataGridViewColumnProductMesure);
        }

        /// <summary>
        /// ASSEMBLY
        /// GRID CONTENT ASSEMBLY
        /// COLONNES CORRESPONDANTES - COLUMN CORRESPONDING
        /// </summary>
        /// <param name="DataGridView"></param>
        public static void Assembly(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bCreateAdditionnalsInformations = false)
        {
            // Assembly grid. The selection column, the image flags, the node column, the mark, the
            // optional blueprint texts, the number and the optional stamping column are frozen and
            // lead the grid. The rest scrolls: progress, advancement, volume, three measure
            // columns, treatment, painting, optional execution class, classification texts,
            // revision, category, preparation degree, optional measure and count columns and the
            // two date columns.
            DataGridViewColumn dataGridViewColumnFlag = SP_DataGridViewColumn.AddTextBoxColumn(Param.AssyFlagSelect, Param.GridAssembly, true, false, false);
            DataGridView.Columns.Add(dataGridViewColumnFlag);

            dataGridViewColumnFlag.Frozen = true;

            // Pour l'affichage des images
            DataGridViewColumn dataGridViewColumnImageRev = SP_DataGridViewColumn.AddImageColumn(Param.AssyFlagFabrication, SP_ImageColumnType.OfCategorie, true);
            DataGridView.Columns.Add(dataGridViewColumnImageRev);
            dataGridViewColumnImageRev.Frozen = true;
            dataGridViewColumnImageRev.ToolTipText = Traduction.TradWord(Param.AssyFlagFabHeader);
            dataGridViewColumnImageRev.SortMode = DataGridViewColumnSortMode.Automatic;

            DataGridViewColumn dataGridViewColumnImageSale = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(59273), SP_ImageColumnType.Sale, true);
            DataGridView.Columns.Add(dataGridViewColumnImageSale);
            dataGridViewColumnImageSale.ToolTipText = Traduction.TradWord(global::aps.aicm(55388));
            dataGridViewColumnImageSale.Frozen = true;
            dataGridViewColumnImageSale.SortMode = DataGridViewColumnSortMode.Automatic;

            if (Param.PartChecking == true)
            {
                DataGridViewColumn dataGridViewColumnImageRef = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(59285), SP_ImageColumnType.PartCheckState, true);
                dataGridViewColumnImageRef.ToolTipText = Traduction.TradWord(global::aps.aicm(58621));
                DataGridView.Columns.Add(dataGridViewColumnImageRef);
                dataGridViewColumnImageRef.Frozen = true;
                dataGridViewColumnImageRef.SortMode = DataGridViewColumnSortMode.Automatic;
            }

            if (Param.GestionProduit == true)
            {
                DataGridViewColumn dataGridViewColumnImgNomencl = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(61325), SP_ImageColumnType.Product, true);
                DataGridView.Columns.Add(dataGridViewColumnImgNomencl);
                dataGridViewColumnImgNomencl.ToolTipText = Traduction.TradWord(global::aps.aicm(61418));
                dataGridViewColumnImgNomencl.Frozen = true;
            }

            // The 3D assembly flag reuses the PartCheckState image type.
            if (Param.GestionAssemblage3D == true)
            {
                DataGridViewColumn dataGridViewColumnImageRev2 = SP_DataGridViewColumn.AddImageColumn(Param.AssyFlag3Dimension, SP_ImageColumnType.PartCheckState, true);
                dataGridViewColumnImageRev2.ToolTipText = Traduction.TradWord(Param.AssyFlag3DimensionHeader);
                DataGridView.Columns.Add(dataGridViewColumnImageRev2);
                dataGridViewColumnImageRev2.Frozen = true;
                dataGridViewColumnImageRev2.SortMode = DataGridViewColumnSortMode.Automatic;
            }

            // Gestion de la GED documentaire électronique (si il n'y a pas d'autorisation cela ne s'affichera pas)
            if (Param.ElectronicDocumentManagement == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImageFabric = SP_DataGridViewColumn.AddImageColumn(Param.AssyFlagGed, SP_ImageColumnType.Attachment, true);
                dataGridViewColumnImageFabric.Frozen = true;
                dataGridViewColumnImageFabric.ToolTipText = Traduction.TradWord(Param.AssyFlagGedHeader);
                DataGridView.Columns.Add(dataGridViewColumnImageFabric);
            }

            if (Param.BlueprintManagement == true)
            {
                // Pour l'affichage des images
                DataGridViewColumn dataGridViewColumnImagePicture = SP_DataGridViewColumn.AddImageColumn(Param.AssyFlagBlueprint, SP_ImageColumnType.Blueprint, true);
                dataGridViewColumnImagePicture.Frozen = true;
                dataGridViewColumnImagePicture.ToolTipText = Traduction.TradWord(Param.AssyFlagBlueprintHeader);
                DataGridView.Columns.Add(dataGridViewColumnImagePicture);
            }

            DataGridViewColumn dataGridViewColumnAssemblyCsltNodeColumn = SP_DataGridViewColumn.AddNodeColumn();
            DataGridView.Columns.Add(dataGridViewColumnAssemblyCsltNodeColumn);
            dataGridViewColumnAssemblyCsltNodeColumn.Frozen = true;

            // Commas are refused in the assembly mark, as in the part number column.
            ElnoRa.Data.DbSearchTextBoxColumn dataGridViewColumnAssemblyMark = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Param.AssyMark, Param.GridAssembly, true, true, 31);
            dataGridViewColumnAssemblyMark.ForbiddenChar = new char[] { ',' };
            DataGridView.Columns.Add(dataGridViewColumnAssemblyMark);
            dataGridViewColumnAssemblyMark.Frozen = true;

            // The two blueprint text columns are 40 wide and frozen, and appear only with
            // blueprint management.
            if (Param.BlueprintManagement == true)
            {
                DataGridViewColumn dataGridViewColumnBlueprintText1 = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(60754), global::aps.aicm(60890), true, Traduction.TradWord(global::aps.aicm(60463)));
                dataGridViewColumnBlueprintText1.Frozen = true;
                dataGridViewColumnBlueprintText1.Width = 40;
                DataGridView.Columns.Add(dataGridViewColumnBlueprintText1);

                DataGridViewColumn dataGridViewColumnBlueprintText2 = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(60420), global::aps.aicm(60890), true, Traduction.TradWord(global::aps.aicm(60441)));
                dataGridViewColumnBlueprintText2.Frozen = true;
                dataGridViewColumnBlueprintText2.Width = 40;
                DataGridView.Columns.Add(dataGridViewColumnBlueprintText2);
            }

            // Assembly number accepts 1 to 9999.
            IntegerInputColumn dataGridViewColumnIntegerInput = SP_DataGridViewColumn.AddIntegerInputColumn(Param.AssyNumber, Param.GridAssembly, false);

            dataGridViewColumnIntegerInput.MinValue = 1;
            dataGridViewColumnIntegerInput.MaxValue = 9999;
            DataGridView.Columns.Add(dataGridViewColumnIntegerInput);
            dataGridViewColumnIntegerInput.Frozen = true;

            // Stays null unless global phase management is on; the branch before the context menu
            // call depends on it.
            DataGridViewColumn dataGridViewColuAssyMarkStamping = null;
            if (Param.bPhase == true)
            {
                dataGridViewColuAssyMarkStamping = SP_DataGridViewColumn.AddTextBoxColumn(Param.AssyMarkStamping, Param.GridAssembly, false, Traduction.TradWord(Param.AssyMarkStampingHeader));
                dataGridViewColuAssyMarkStamping.Frozen = true;
                DataGridView.Columns.Add(dataGridViewColuAssyMarkStamping);
            }

            // In production manager mode the two header keys and a line break are joined first and
            // translated as one string, unlike the project grid, where each part is translated
            // separately.
            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn dataGridViewColumnPrg = new ProgressMonitorColumn();
                dataGridViewColumnPrg.DataPropertyName = Param.ProductPercentTotalAdvancement;
                dataGridViewColumnPrg.HeaderText = Traduction.TradWord(Param.GrilleColCsltPrgOfHeader + "\r\n" + Param.PecentTotalAdvancementHeaderExpanded);
                dataGridViewColumnPrg.Name = global::aps.aicm(59573);

                DataGridView.Columns.Add(dataGridViewColumnPrg);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.AssyAdvancement, Param.GridAssembly, false, true, 31));

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.AssemblyVolume, Param.GridAssembly));

            // One variable is reused for three measure columns, each given the current unit before
            // being added; moving a reassignment above an Add would attach the wrong column.
            SPTextBoxMesureColumn SPTextBoxMProgress = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(63365), Param.GridAssembly);
            SPTextBoxMProgress.Unite = Param.Unite;
            DataGridView.Columns.Add(SPTextBoxMProgress);

            SPTextBoxMProgress = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(62751), Param.GridAssembly);
            SPTextBoxMProgress.Unite = Param.Unite;
            DataGridView.Columns.Add(SPTextBoxMProgress);

            SPTextBoxMProgress = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(62590), Param.GridAssembly);
            SPTextBoxMProgress.Unite = Param.Unite;
            DataGridView.Columns.Add(SPTextBoxMProgress);

            // Treatment and painting search columns take their choice lists from the factories'
            // GetAll results when the grid is built.
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(62467), global::aps.aicm(62565), global::aps.aicm(62580), Treatment_Factory.GetAll()));
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(62961), global::aps.aicm(62508), false, 0));
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(63325), global::aps.aicm(63396), global::aps.aicm(63412), Painting_Factory.GetAll()));

            /*EN 1090*/
            if (Param.GestionNormeEN1090 == true)
            {
                // EN 1090 execution class column whose filter ends with the current company's ID.
                DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(62645), global::aps.aicm(62702), global::aps.aicm(62716), global::aps.aicm(62682) + CurrentCompany.ID.ToString(), ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID), 0));
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement1, Param.GridAssembly, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement2, Param.GridAssembly, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement3, Param.GridAssembly, false, true, 512));

            if (Param.GestionRevision == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn(Param.AssyNumRevisionRequired, Param.GridAssembly, false));
            }

            // Assembly category search column filled from Assembly_Category_Factory.GetAll().
            DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(65297), global::aps.aicm(65379), global::aps.aicm(65391), Assembly_Category_Factory.GetAll()));

            if (Param.PreparationDegreeManagement)
            {
                // As in the part grid, the column ends up bound to and named by the real
                // preparation degree field set after the factory call.
                ElnoRa.Data.DbSearchTextBoxColumn dataGridViewColumnPrepDegreeSearchText = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(65032), global::aps.aicm(65122), global::aps.aicm(65107), Enum_Factory.GetPrepDegreeEnumQuery(true), Enum_Factory.GetPrepDegreeEnum(), 0);
                dataGridViewColumnPrepDegreeSearchText.DataPropertyName = Param.AssyPrepDegreeReal;
                dataGridViewColumnPrepDegreeSearchText.Name = Param.AssyPrepDegreeReal;
                dataGridViewColumnPrepDegreeSearchText.HeaderText = Traduction.TradWord(Param.AssyPrepDegreeRealHeader);
                dataGridViewColumnPrepDegreeSearchText.GetValRequete = true;
                dataGridViewColumnPrepDegreeSearchText.HasEmptyRow = true;
                DataGridView.Columns.Add(dataGridViewColumnPrepDegreeSearchText);
            }

            // Two or three measure columns and seven count columns, since bRenomme is left at
            // false.
            if (bCreateAdditionnalsInformations == true)
            {
                AddMeasureColumns(DataGridView);
                AddCountColumns(DataGridView);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(Param.AssyCreation, Param.GridAssembly, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(Param.AssyModification, Param.GridAssembly, true));

            DataGridView.ShowColumnContextMenu = true;

            // Five column objects with the stamping column, four without, so a null column never
            // reaches the call.
            if (dataGridViewColuAssyMarkStamping != null)
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnFlag, dataGridViewColumnAssemblyCsltNodeColumn, dataGridViewColumnAssemblyMark, dataGridViewColumnIntegerInput, dataGridViewColuAssyMarkStamping);
            }
            else
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnFlag, dataGridViewColumnAssemblyCsltNodeColumn, dataGridViewColumnAssemblyMark, dataGridViewColumnIntegerInput);
            }

            if (bCreateAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(65257), global::aps.aicm(65264), global::aps.aicm(65275));
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(65245), global::aps.aicm(64769), global::aps.aicm(64794), global::aps.aicm(64841), global::aps.aicm(64857), global::aps.aicm(64939), global::aps.aicm(64901));
            }
            // Registers the assembly mark name, matching the frozen mark search column.
            DataGridView.SetNewRowChampObligatoire(Param.AssyMark);
        }


        /// <summary>
        /// Drawing
        /// </summary>
        /// <param name="DataGridView"></param>
        public static void Drawing(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bCreateAdditionnalsInformations = false, bool createSchedulingPeriod = false)
        {
            // Drawing grid. The selection, sale image, optional check, product and document
            // images, document number, optional quantity and optional phase columns are frozen.
            // Then come an optional progress monitor, texts, creation and modification dates, a
            // measure column, optional status, execution class, classification, revision, priority
            // and preparation columns, optional measure and count columns, the scheduling period
            // and two closing dates.
            DataGridViewColumn dataGridViewSetText = SP_DataGridViewColumn.AddTextBoxColumn(Param.GrawingFlagSelect, Param.GridDrawing, true, false, false);
            DataGridView.Columns.Add(dataGridViewSetText);
            dataGridViewSetText.Frozen = true;

            // Pour l'affichage des images
            DataGridViewColumn dataGridViewColumnImageSale = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(64408), SP_ImageColumnType.Sale, true);
            DataGridView.Columns.Add(dataGridViewColumnImageSale);
            dataGridViewColumnImageSale.ToolTipText = Traduction.TradWord(global::aps.aicm(64484));
            dataGridViewColumnImageSale.Frozen = true;
            dataGridViewColumnImageSale.SortMode = DataGridViewColumnSortMode.Automatic;

            if (Param.PartChecking == true)
            {
                DataGridViewColumn dataGridViewColumnImageRef = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(64503), SP_ImageColumnType.PartCheckState, true);
                dataGridViewColumnImageRef.ToolTipText = Traduction.TradWord(global::aps.aicm(64511));
                DataGridView.Columns.Add(dataGridViewColumnImageRef);
                dataGridViewColumnImageRef.Frozen = true;
                dataGridViewColumnImageRef.SortMode = DataGridViewColumnSortMode.Automatic;
            }

            if (Param.GestionProduit == true)
            {
                DataGridViewColumn dataGridViewColumnImgNomencl = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(64468), SP_ImageColumnType.Product, true);
                DataGridView.Columns.Add(dataGridViewColumnImgNomencl);
                dataGridViewColumnImgNomencl.ToolTipText = Traduction.TradWord(global::aps.aicm(64032));
                dataGridViewColumnImgNomencl.Frozen = true;
            }

            // Gestion de la GED documentaire électronique (si il n'y a pas d'autorisation cela ne s'affichera pas)
            if (Param.ElectronicDocumentManagement == true)
            {
                DataGridViewColumn dataGridViewColumnImgGed = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(64049), SP_ImageColumnType.Attachment, true);
                dataGridViewColumnImgGed.Frozen = true;
                dataGridViewColumnImgGed.ToolTipText = Traduction.TradWord(global::aps.aicm(64061));
                DataGridView.Columns.Add(dataGridViewColumnImgGed);
            }

            // The document number is kept in a local because it is always passed to the context
            // menu.
            DataGridViewColumn dataGridViewColumnDocNumber = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(64012), Param.GridDrawing);
            DataGridView.Columns.Add(dataGridViewColumnDocNumber);
            dataGridViewColumnDocNumber.Frozen = true;

            DataGridViewColumn dataGridViewColumnQuantity = null;
            // Quantity appears only when drawing quantities are enabled; no range is set on it
            // here, unlike the part and assembly quantities.
            if (Param.bQuantitePlan)
            {
                dataGridViewColumnQuantity = SP_DataGridViewColumn.AddIntegerInputColumn(global::aps.aicm(64020), Param.GridDrawing, false);
                DataGridView.Columns.Add(dataGridViewColumnQuantity);
                dataGridViewColumnQuantity.Frozen = true;
            }

            // The phase column is frozen but not kept in a local, so it is not among the columns
            // passed to the context menu.
            if (Param.bPhase == true)
            {
                DataGridViewColumn dataGridViewColumnPhase = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(64105), global::aps.aicm(64113), false, Traduction.TradWord(global::aps.aicm(64120)));
                dataGridViewColumnPhase.Frozen = true;
                DataGridView.Columns.Add(dataGridViewColumnPhase);
            }

            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn dataGridViewColumnPrg = new ProgressMonitorColumn();
                dataGridViewColumnPrg.DataPropertyName = global::aps.aicm(64075);
                dataGridViewColumnPrg.HeaderText = Traduction.TradWord(global::aps.aicm(64185));
                dataGridViewColumnPrg.Name = global::aps.aicm(64132);
                DataGridView.Columns.Add(dataGridViewColumnPrg);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(64197), Param.GridDrawing));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(63797), Param.GridDrawing));

            // Date columns use the same culture-based format as the project grid.
            DateTimeColumn dataGridColumnDate = SP_DataGridViewColumn.AddDateTimeColumn(global::aps.aicm(63510), Param.GridDrawing);
            dataGridColumnDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridColumnDate.HeaderText = Traduction.TradWord(global::aps.aicm(63953));
            DataGridView.Columns.Add(dataGridColumnDate);

            DateTimeColumn dataGridColumnModificationDate = SP_DataGridViewColumn.AddDateTimeColumn(global::aps.aicm(63940), Param.GridDrawing);
            dataGridColumnModificationDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridColumnModificationDate.HeaderText = Traduction.TradWord(global::aps.aicm(63549));
            DataGridView.Columns.Add(dataGridColumnModificationDate);

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(63855), Param.GridDrawing));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(63657), global::aps.aicm(63624)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(63813), global::aps.aicm(63926)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(64205), global::aps.aicm(64213)));
            // The header again comes from the table and column description, translated.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(63634), Param.GridDrawing, Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(Param.GridDrawing, global::aps.aicm(63634), 0)), Param.Unite, MeasurementType.Keyboard, true));

            if (Param.DrawingStatus)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(63713), Param.GridDrawing, true, Traduction.TradWord(global::aps.aicm(63743))));
            }

            /*EN 1090*/
            if (Param.GestionNormeEN1090 == true)
            {
                // Execution class column with null passed for its query and the current company's
                // classes as choices.
                DataGridView.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(63695), global::aps.aicm(34597), global::aps.aicm(34609), null, ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID), 0));
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement1, Param.GridDrawing, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement2, Param.GridDrawing, false, true, 512));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ClassificationElement3, Param.GridDrawing, false, true, 512));

            if (Param.GestionRevision == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(34588), Param.GridDrawing));
            }

            // Priority appears only in the Drawing priority mode, not in every mode other than
            // None as in the project grid.
            if (Param.ProdPriorityMode == ProdPriorityMode.Drawing)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(34667), Param.GridDrawing, true, Traduction.TradWord(global::aps.aicm(34730))));
            }

            /* PREPARATION PHASE */
            if (Param.PreparationDegreeManagement)
            {
                // Preparation degree column built like the project grid's, with null for the
                // query.
                ElnoRa.Data.DbSearchTextBoxColumn dataGridViewPrepDegreeSearchText = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(34540), global::aps.aicm(34517), global::aps.aicm(34086), null, Enum_Factory.GetPrepDegreeEnum(), 0);
                dataGridViewPrepDegreeSearchText.HeaderText = Traduction.TradWord(global::aps.aicm(34169));
                DataGridView.Columns.Add(dataGridViewPrepDegreeSearchText);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(33398), global::aps.aicm(33445)));

            // Two or three measure columns and seven count columns, since bRenomme is left at
            // false.
            if (bCreateAdditionnalsInformations == true)
            {
                AddMeasureColumns(DataGridView);
                AddCountColumns(DataGridView);
            }

            // The scheduling period column comes before the two closing date columns here, whereas
            // Phase and Job append it after everything else.
            if (createSchedulingPeriod == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjPeriodManagement, Param.GridDrawing, true, Traduction.TradWord(Param.ProjPeriodManagementHeader)));
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(global::aps.aicm(35003), Param.GridDrawing, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(global::aps.aicm(35052), Param.GridDrawing, true));

            DataGridView.ShowColumnContextMenu = true;

            // Three column objects when the quantity column exists, otherwise two.
            if (dataGridViewColumnQuantity != null)
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewSetText, dataGridViewColumnDocNumber, dataGridViewColumnQuantity);
            }
            else
            {
                DataGridView.SetColumnContextMenu_HideColumn(dataGridViewSetText, dataGridViewColumnDocNumber);
            }

            // These names are registered only when the extra columns were added.
            if (bCreateAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(35013), global::aps.aicm(35020), global::aps.aicm(35031));
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(38704), global::aps.aicm(38658), global::aps.aicm(38783), global::aps.aicm(38395), global::aps.aicm(38362), global::aps.aicm(37932), global::aps.aicm(37949));
            }
        }

        /// <summary>
        /// Phase
        /// </summary>
        /// <param name="DataGridView"></param>
        public static void Phase(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bCreateAdditionnalsInformations = false, bool createSchedulingPeriod = false)
        {
            // Phase grid: frozen selection and name columns, an optional progress monitor,
            // advancement, expected start and end dates, optional measure columns, drawing counts
            // by status, information, and an optional scheduling period column at the end.
            DataGridViewColumn dataGridViewSetText = SP_DataGridViewColumn.AddTextBoxColumn(Param.PhaFlagSelect, Param.GridPhase, true, false, false);
            DataGridView.Columns.Add(dataGridViewSetText);
            dataGridViewSetText.Frozen = true;

            DataGridViewColumn dataGridViewText2 = SP_DataGridViewColumn.AddTextBoxColumn(Param.PhaName, Param.GridPhase, true);
            DataGridView.Columns.Add(dataGridViewText2);
            dataGridViewText2.Frozen = true;

            // In production manager mode the progress monitor's Name is Param.GridPhaseColPrg,
            // which is the key other code must use to find it.
            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn DataGridViewProgressColumn = new ProgressMonitorColumn();
                DataGridViewProgressColumn.DataPropertyName = Param.PhaPercentAdvancement;
                DataGridViewProgressColumn.HeaderText = Traduction.TradWord(global::aps.aicm(37476));
                DataGridViewProgressColumn.Name = Param.GridPhaseColPrg;
                DataGridView.Columns.Add(DataGridViewProgressColumn);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.PhaAdvancement, Param.GridPhase, true));

            // Expected start and end dates use the same culture-based format as the other grids.
            DateTimeColumn dataGridColumnDate = SP_DataGridViewColumn.AddDateTimeColumn(Param.PhaExpectedStartDate, Param.GridPhase);
            dataGridColumnDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridColumnDate.HeaderText = Traduction.TradWord(Param.PhaExpectedStartDateHeader);
            DataGridView.Columns.Add(dataGridColumnDate);

            DateTimeColumn dataGridColumnModificationDate = SP_DataGridViewColumn.AddDateTimeColumn(Param.PhaExpectedEndDate, Param.GridPhase);
            dataGridColumnModificationDate.CustomFormat = string.Format(Param.DateFormatString, Variables.Culture.DateTimeFormat.ShortDatePattern);
            dataGridColumnModificationDate.HeaderText = Traduction.TradWord(Param.PhaExpectedEndDateHeader);
            DataGridView.Columns.Add(dataGridColumnModificationDate);

            // Phase adds only the measure columns, with bRenomme left at false, never the count
            // columns.
            if (bCreateAdditionnalsInformations == true)
            {
                AddMeasureColumns(DataGridView);
            }

            DataGridViewColumn dataGridViewColumnInfo = SP_DataGridViewColumn.AddTextBoxColumn(Param.PhaNumberTotalDwgByStatus, Param.GridPhase, true);
            DataGridView.Columns.Add(dataGridViewColumnInfo);

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.PhaInfo, Param.GridPhase, true));

            DataGridView.ShowColumnContextMenu = true;

            // Only the two frozen leading columns are passed.
            DataGridView.SetColumnContextMenu_HideColumn(dataGridViewSetText, dataGridViewText2);

            // Three names, registered only when the measure columns were added.
            if (bCreateAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(38941), global::aps.aicm(39023), global::aps.aicm(39034));
            }

            // Added after the context menu calls, so the scheduling period column is always the
            // last column of the phase grid.
            if (createSchedulingPeriod == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjPeriodManagementPhase, Param.GridPhase, true, Traduction.TradWord(Param.ProjPeriodManagementHeaderPhase)));
            }
        }

        /// <summary>
        /// Grille type JOB
        /// </summary>
        /// <param name="DataGridView"></param>
        /// <param name="mode"></param>
        public static void Job(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bCreateAdditionnalsInformations = false, bool createSchedulingPeriod = false)
        {
            // Job grid: frozen selection and job columns, an optional progress monitor, a series
            // of read-only text and date columns, a status combo shown only for some default phase
            // statuses, optional measure columns, two closing texts and an optional scheduling
            // period column at the end.
            DataGridViewColumn dataGridViewSetText = SP_DataGridViewColumn.AddTextBoxColumn(Param.JobFlagSelect, Param.GridJob, true, false, false);
            DataGridView.Columns.Add(dataGridViewSetText);
            dataGridViewSetText.Frozen = true;

            DataGridViewColumn dataGridViewJobText = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(42718), Param.GridJob, true);
            DataGridView.Columns.Add(dataGridViewJobText);
            dataGridViewJobText.Frozen = true;

            if (mode == ProjectManagerMode.ProductionManager)
            {
                ProgressMonitorColumn dataGridViewColumnProgress = new ProgressMonitorColumn();
                dataGridViewColumnProgress.DataPropertyName = Param.JobPerAdvancement;                                              // Définit le chemin pour obtenir les valeurs
                // The progress header joins two keys with a line break and translates the result
                // as a single string.
                dataGridViewColumnProgress.HeaderText = Traduction.TradWord(Param.GrilleColPrgOfHeader + "\r\n" + Param.PecentTotalAdvancementHeaderExpanded);
                dataGridViewColumnProgress.Name = global::aps.aicm(42302);                                                          // Défini le nom utilisé lors de l'accès à la colonne

                DataGridView.Columns.Add(dataGridViewColumnProgress);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.JobName, Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn(Param.JobCreation, Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(45018), Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(42401), Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(42481), Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(44653), Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(44682), Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(44700), Param.GridJob, true));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(42443), Param.GridJob, true));

            // Status combo built read-only and unsortable, with a translated list of JobStatus
            // values set as its data source after DisplayMember and ValueMember.
            DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn dataGridViewColumnCombo = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            dataGridViewColumnCombo.HeaderText = Traduction.TradWord(Param.JobStatusHeader);
            dataGridViewColumnCombo.DataPropertyName = Param.JobStatusID;
            dataGridViewColumnCombo.Name = Param.JobStatusID;
            dataGridViewColumnCombo.ReadOnly = true;
            dataGridViewColumnCombo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewColumnCombo.MinimumWidth = 90;
            dataGridViewColumnCombo.DisplayMember = Param.JobStatus;
            dataGridViewColumnCombo.ValueMember = global::aps.aicm(44772);
            dataGridViewColumnCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            TradComboList<TradComboListItem> jobStatusList = TradComboListHelper.GetAll<JobStatus>();
            jobStatusList.DoTrad();
            dataGridViewColumnCombo.DataSource = jobStatusList;

            // Param.DefaultPhaseStatus is converted to DefaultPhaseStatus; when it is Waiting the
            // combo built above is never added, although it was still created and translated.
            if (ObjectExtensions.ToEnumType<DefaultPhaseStatus>(Param.DefaultPhaseStatus) != DefaultPhaseStatus.Waiting)
            {
                DataGridView.Columns.Add(dataGridViewColumnCombo);
            }

            if (bCreateAdditionnalsInformations == true)
            {
                // Job adds only the measure columns, with bRenomme left at false.
                AddMeasureColumns(DataGridView);
            }

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(44752), Param.GridJob, true));
            // The modification date and time is added as a text column, not as a date column.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.JobModificationDateHour, Param.GridJob, true));
            DataGridView.ShowColumnContextMenu = true;

            // Only the two frozen leading columns are passed.
            DataGridView.SetColumnContextMenu_HideColumn(dataGridViewSetText, dataGridViewJobText);

            if (bCreateAdditionnalsInformations == true)
            {
                DataGridView.SetColumnContextMenu_HideColumn(global::aps.aicm(44396), global::aps.aicm(44455), global::aps.aicm(44474));
            }

            // Appended after everything else, so the scheduling period column is the last column
            // of the job grid.
            if (createSchedulingPeriod == true)
            {
                DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Param.ProjPeriodManagement, Param.GridJob, true, Traduction.TradWord(Param.ProjPeriodManagementHeader)));
            }
        }

        /// <summary>
        /// Job detail grid: a fixed list of text and measure columns with no optional ones. The
        /// first five are kept in locals only so they can be passed to the context menu at the end;
        /// none of them is frozen.
        /// </summary>
        public static void JobDet(SP_DataGridView DataGridView, ProjectManagerMode mode)
        {
            DataGridViewColumn dataGridViewColumnPartNumber = SP_DataGridViewColumn.AddTextBoxColumn(Param.JobDetPartNumber, Param.GridJobDet, true, false, false);
            DataGridView.Columns.Add(dataGridViewColumnPartNumber);

            DataGridViewColumn dataGridViewColumnJobDetText1 = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(43140), global::aps.aicm(43148), true);
            DataGridView.Columns.Add(dataGridViewColumnJobDetText1);

            DataGridViewColumn dataGridViewColumnJobDetText2 = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(46499), global::aps.aicm(43195), true);
            DataGridView.Columns.Add(dataGridViewColumnJobDetText2);

            DataGridViewColumn dataGridViewColumnJobDetText3 = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(46565), global::aps.aicm(44104), true);
            DataGridView.Columns.Add(dataGridViewColumnJobDetText3);

            DataGridViewColumn dataGridViewColumnJobDetText4 = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(43166), Param.GridJobDet, true);
            DataGridView.Columns.Add(dataGridViewColumnJobDetText4);

            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(44267), global::aps.aicm(44234), true));
            // The text columns from here on pass flags and a numeric argument through to the
            // factory, as in the other grids.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(46092), Param.GridJobDet, true, true, 31));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(46304), global::aps.aicm(44104), global::aps.aicm(44127)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(44096), global::aps.aicm(44104), global::aps.aicm(44127)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(43816), global::aps.aicm(43195)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(46330), global::aps.aicm(43195)));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(44128), global::aps.aicm(44136), true, false, 31));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(46518), global::aps.aicm(46491), true, false, 31));
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(46573), global::aps.aicm(46112), true, false, 31));

            // The context menu is enabled, then the five leading columns are registered with it in
            // the order they were added.
            DataGridView.ShowColumnContextMenu = true;
            DataGridView.SetColumnContextMenu_HideColumn(dataGridViewColumnPartNumber, dataGridViewColumnJobDetText1, dataGridViewColumnJobDetText2, dataGridViewColumnJobDetText3, dataGridViewColumnJobDetText4);
        }

        #endregion
    }
}
