/*
 * Builds one fixed set of 94 read-only, data-bound columns and adds them to the grid passed to the
 * constructor, so that grid can show the row data. Each private field holds one column object. The
 * constructor first creates every column with its bound property, header text, column name and,
 * for some, visibility and width, then adds all of them in a single call whose order decides where
 * they appear. Identifier, flag, HiddenColumn and CompanyKey columns are hidden. The company,
 * product, quantity, status, date, extra, project and note columns are shown. All work happens
 * during construction, so each new instance adds a fresh, complete set to the grid it is given.
 */
using ElnoRa;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// After construction the columns belong to the grid's Columns collection, and the fields only
    /// keep references to them; no member of this class reads the fields again after the
    /// constructor has added them. Creating a second instance for the same grid adds a second set
    /// of 94 new column objects, not a replacement.
    /// </summary>
    public class RawColumns
    {
        /// <summary>
        /// Each field's trailing comment gives the bound property, but the field name, the
        /// DataPropertyName and the grid Name can all differ. For example, CodiceOdl binds "Odl"
        /// and is named "Odl", so code that looks a column up in the grid must use the Name string,
        /// not the field name.
        /// </summary>
        private DataGridViewTextBoxColumn Id;/*DataPropertyName="Id"*/
        private DataGridViewTextBoxColumn CodiceOdl;/*DataPropertyName="Odl"*/
        private DataGridViewTextBoxColumn SubOrder;/*DataPropertyName="SubOrder"*/
        private DataGridViewTextBoxColumn SpareRequestID;/*DataPropertyName="SpareRequestID"*/
        private DataGridViewTextBoxColumn OrdineCliente;/*DataPropertyName="OrdineCliente"*/
        /// <summary>
        /// Only this field and IsAnticipazioneEmail are check box columns; they draw a bound value
        /// as a check box instead of text, and because every column here is ReadOnly the user
        /// cannot toggle them.
        /// </summary>
        private DataGridViewCheckBoxColumn IsClosed;/*DataPropertyName="IsClosed"*/
        private DataGridViewCheckBoxColumn IsAnticipazioneEmail;/*DataPropertyName="AnticipazioneEmail"*/
        private DataGridViewTextBoxColumn SostizioneMotivo;/*DataPropertyName="SostizioneMotivo"*/
        /// <summary>
        /// The grid Name of this column is "SubSerial", the same as its bound property, so neither
        /// the field name nor the "Sostituzione" spelling can be used to find it in the grid.
        /// </summary>
        private DataGridViewTextBoxColumn SostituzioneSerial;/*DataPropertyName="SubSerial"*/
        private DataGridViewTextBoxColumn Eta;/*DataPropertyName="Eta"*/
        private DataGridViewTextBoxColumn PrimoSerial;/*DataPropertyName="PrimoSerial"*/
        private DataGridViewTextBoxColumn UltimoSerial;/*DataPropertyName="UltimoSerial"*/
        /// <summary>
        /// HiddenColumn1 to HiddenColumn9 are bound and hidden; their cells still carry the row's
        /// values, so code can read them from a row even though they take no room on screen.
        /// </summary>
        private DataGridViewTextBoxColumn HiddenColumn1;/*DataPropertyName="HiddenColumn1"*/
        private DataGridViewTextBoxColumn HiddenColumn2;/*DataPropertyName="HiddenColumn2"*/
        private DataGridViewTextBoxColumn HiddenColumn3;/*DataPropertyName="HiddenColumn3"*/
        private DataGridViewTextBoxColumn HiddenColumn4;/*DataPropertyName="HiddenColumn4"*/
        private DataGridViewTextBoxColumn HiddenColumn5;/*DataPropertyName="HiddenColumn5"*/
        private DataGridViewTextBoxColumn HiddenColumn6;/*DataPropertyName="HiddenColumn6"*/
        private DataGridViewTextBoxColumn HiddenColumn7;/*DataPropertyName="HiddenColumn7"*/
        private DataGridViewTextBoxColumn HiddenColumn8;/*DataPropertyName="HiddenColumn8"*/
        private DataGridViewTextBoxColumn HiddenColumn9;/*DataPropertyName="HiddenColumn9"*/
        /// <summary>
        /// The only two columns that set Visible = true and a Width explicitly; every other shown
        /// column relies on the default visibility.
        /// </summary>
        private DataGridViewTextBoxColumn CodiceAzienda;/*DataPropertyName="CodiceAzienda"*/
        private DataGridViewTextBoxColumn DesignationAzienda;/*DataPropertyName="DesignationAzienda"*/
        private DataGridViewTextBoxColumn GruppoProdotto;/*DataPropertyName="CodiceGruppoProdotto"*/
        private DataGridViewTextBoxColumn CodiceProdotto;/*DataPropertyName="CodiceProdotto"*/
        private DataGridViewTextBoxColumn DescrizioneProdotto;/*DataPropertyName="DescrizioneProdotto"*/
        private DataGridViewTextBoxColumn CodicePacking;/*DataPropertyName="CodicePacking"*/
        private DataGridViewTextBoxColumn Packing;/*DataPropertyName="Packing"*/
        private DataGridViewTextBoxColumn CodiceNequa;/*DataPropertyName="CodiceNequa"*/
        /// <summary>
        /// Unlike IsClosed and AnticipazioneEmail, this column is a text box column, so its bound
        /// value is shown as text rather than as a check box.
        /// </summary>
        private DataGridViewTextBoxColumn IsSospesa;/*DataPropertyName="IsSospesa"*/
        private DataGridViewTextBoxColumn CodiceRicambio;/*DataPropertyName="CodiceRicambio"*/
        private DataGridViewTextBoxColumn SubCodiceRicambio;/*DataPropertyName="SubCodiceRicambio"*/
        /// <summary>
        /// The field name and the grid Name use a Qty prefix, "qtyRichiesta" and "qtyEvasa", while
        /// the bound properties put Qty last, "RichiestaQty" and "EvasaQty".
        /// </summary>
        private DataGridViewTextBoxColumn QtyRichiesta;/*DataPropertyName="RichiestaQty"*/
        private DataGridViewTextBoxColumn QtyEvasa;/*DataPropertyName="EvasaQty"*/
        private DataGridViewTextBoxColumn SerialiDaEvadere;/*DataPropertyName="SerialiDaEvadere"*/
        private DataGridViewTextBoxColumn CodiceGiacenza;/*DataPropertyName="CodiceGiacenza"*/
        private DataGridViewTextBoxColumn CodiceStatoOrdine;/*DataPropertyName="CodiceStatoOrdine"*/
        private DataGridViewTextBoxColumn DesignationStatoOrdine;/*DataPropertyName="DesignationStatoOrdine"*/
        private DataGridViewTextBoxColumn DateFineProgetto;/*DataPropertyName="DateFineProgetto"*/
        private DataGridViewTextBoxColumn DateConsegna;/*DataPropertyName="DateConsegna"*/
        /// <summary>
        /// From here the dates come in groups of four: the full date followed by three columns
        /// whose headers are "W", "M" and "Y". The field suffixes _day, _month and _year and the
        /// bound names with a W, M or Y prefix both follow this grouping.
        /// </summary>
        private DataGridViewTextBoxColumn Created;/*DataPropertyName="DateCreatoOrdine"*/
        private DataGridViewTextBoxColumn Created_day;/*DataPropertyName="WDateCreatoOrdine"*/
        private DataGridViewTextBoxColumn Created_month;/*DataPropertyName="MDateCreatoOrdine"*/
        private DataGridViewTextBoxColumn Created_year;/*DataPropertyName="YDateCreatoOrdine"*/
        private DataGridViewTextBoxColumn DateApproved;/*DataPropertyName="DateApproved"*/
        private DataGridViewTextBoxColumn DateApproved_day;/*DataPropertyName="WDateApproved_Pdm"*/
        private DataGridViewTextBoxColumn DateApproved_month;/*DataPropertyName="MDateApproved"*/
        private DataGridViewTextBoxColumn DateApproved_year;/*DataPropertyName="YDateApproved"*/
        private DataGridViewTextBoxColumn DateStartedProduction;/*DataPropertyName="DateStartedProduction"*/
        private DataGridViewTextBoxColumn DateStartedProduction_day;/*DataPropertyName="WDateStartedProduction"*/
        private DataGridViewTextBoxColumn DateStartedProduction_month;/*DataPropertyName="MDateStartedProduction"*/
        private DataGridViewTextBoxColumn DateStartedProduction_year;/*DataPropertyName="YDateStartedProduction"*/
        private DataGridViewTextBoxColumn DateFinishedProduction;/*DataPropertyName="DateFinishedProduction"*/
        private DataGridViewTextBoxColumn DateFinishedProduction_day;/*DataPropertyName="WDateFinishedProduction"*/
        private DataGridViewTextBoxColumn DateFinishedProduction_month;/*DataPropertyName="MDateFinishedProduction"*/
        private DataGridViewTextBoxColumn DateFinishedProduction_year;/*DataPropertyName="YDateFinishedProduction"*/
        private DataGridViewTextBoxColumn DateCompletato;/*DataPropertyName="DateCompletato"*/
        private DataGridViewTextBoxColumn DateCompletato_day;/*DataPropertyName="WDateCompletato"*/
        private DataGridViewTextBoxColumn DateCompletato_month;/*DataPropertyName="MDateCompletato"*/
        private DataGridViewTextBoxColumn DateCompletato_year;/*DataPropertyName="YDateCompletato"*/
        private DataGridViewTextBoxColumn DateChiusura;/*DataPropertyName="DateChiusura"*/
        private DataGridViewTextBoxColumn DateChiusura_day;/*DataPropertyName="WDateChiusura"*/
        private DataGridViewTextBoxColumn DateChiusura_month;/*DataPropertyName="MDateChiusura"*/
        private DataGridViewTextBoxColumn DateChiusura_year;/*DataPropertyName="YDateChiusura"*/
        private DataGridViewTextBoxColumn DateEvasione;/*DataPropertyName="DateEvasione"*/
        private DataGridViewTextBoxColumn DateEvasione_day;/*DataPropertyName="WDateEvasione"*/
        private DataGridViewTextBoxColumn DateEvasione_month;/*DataPropertyName="MDateEvasione"*/
        private DataGridViewTextBoxColumn DateEvasione_year;/*DataPropertyName="YDateEvasione"*/
        private DataGridViewTextBoxColumn DataSpedizione;/*DataPropertyName="DataSpedizione"*/
        private DataGridViewTextBoxColumn DataSpedizione_day;/*DataPropertyName="WDataSpedizione"*/
        private DataGridViewTextBoxColumn DataSpedizione_month;/*DataPropertyName="MDataSpedizione"*/
        private DataGridViewTextBoxColumn DataSpedizione_year;/*DataPropertyName="YDataSpedizione"*/
        private DataGridViewTextBoxColumn DataArrivo;/*DataPropertyName="DataArrivo"*/
        private DataGridViewTextBoxColumn DataArrivo_week;/*DataPropertyName="WDataArrivo"*/
        private DataGridViewTextBoxColumn DataArrivo_month;/*DataPropertyName="MDataArrivo"*/
        private DataGridViewTextBoxColumn DataArrivo_year;/*DataPropertyName="YDataArrivo"*/
        /// <summary>
        /// ExtraColumn1 to ExtraColumn9 do not set Visible, so unlike the HiddenColumn fields they
        /// are shown.
        /// </summary>
        private DataGridViewTextBoxColumn ExtraColumn1;/*DataPropertyName="ExtraColumn1"*/
        private DataGridViewTextBoxColumn ExtraColumn2;/*DataPropertyName="ExtraColumn2"*/
        private DataGridViewTextBoxColumn ExtraColumn3;/*DataPropertyName="ExtraColumn3"*/
        private DataGridViewTextBoxColumn ExtraColumn4;/*DataPropertyName="ExtraColumn4"*/
        private DataGridViewTextBoxColumn ExtraColumn5;/*DataPropertyName="ExtraColumn5"*/
        private DataGridViewTextBoxColumn ExtraColumn6;/*DataPropertyName="ExtraColumn6"*/
        private DataGridViewTextBoxColumn ExtraColumn7;/*DataPropertyName="ExtraColumn7"*/
        private DataGridViewTextBoxColumn ExtraColumn8;/*DataPropertyName="ExtraColumn8"*/
        private DataGridViewTextBoxColumn ExtraColumn9;/*DataPropertyName="ExtraColumn9"*/
        private DataGridViewTextBoxColumn CodiceProgetto;/*DataPropertyName="CodiceProgetto"*/
        private DataGridViewTextBoxColumn CodiceProgettoVersione;/*DataPropertyName="CodiceProgettoVersione"*/
        private DataGridViewTextBoxColumn CodiceProgettoStato;/*DataPropertyName="CodiceProgettoStato"*/
        private DataGridViewTextBoxColumn DesignationProgetto;/*DataPropertyName="DesignationProgetto"*/
        private DataGridViewTextBoxColumn Note;/*DataPropertyName="Note"*/
        /// <summary>
        /// HiddenColumn10 to HiddenColumn12 and CompanyKey are the only hidden columns after the
        /// visible block; they are added last and stay hidden.
        /// </summary>
        private DataGridViewTextBoxColumn HiddenColumn10;/*DataPropertyName="HiddenColumn10"*/
        private DataGridViewTextBoxColumn HiddenColumn11;/*DataPropertyName="HiddenColumn11"*/
        private DataGridViewTextBoxColumn HiddenColumn12;/*DataPropertyName="HiddenColumn12"*/
        private DataGridViewTextBoxColumn CompanyKey;/*DataPropertyName="CompanyKey"*/
        /// <summary>
        /// The grid argument must not be null. All 94 columns are created first, and only the
        /// AddRange call dereferences it, so a null argument fails there with a
        /// NullReferenceException after every column object has been built. The constructor does
        /// not check whether the grid already holds columns with the same names.
        /// </summary>
        public RawColumns(SP_DataGridView dgv)
        {
            // The first 21 columns, Id to HiddenColumn9, are ReadOnly and Visible = false. They
            // are bound, so their cell values are filled from the data source and can be read
            // through the row, but the user never sees them and they take no space.
            Id = new DataGridViewTextBoxColumn { DataPropertyName = "Id", HeaderText = "Id", Name = "Id", ReadOnly = true, Visible = false };
            CodiceOdl = new DataGridViewTextBoxColumn { DataPropertyName = "Odl", HeaderText = "Odl", Name = "Odl", ReadOnly = true, Visible = false };
            SubOrder = new DataGridViewTextBoxColumn { DataPropertyName = "SubOrder", HeaderText = "SubOrder", Name = "SubOrder", ReadOnly = true, Visible = false };
            SpareRequestID = new DataGridViewTextBoxColumn { DataPropertyName = "SpareRequestID", HeaderText = "SpareRequestID", Name = "SpareRequestID", ReadOnly = true, Visible = false };
            OrdineCliente = new DataGridViewTextBoxColumn { DataPropertyName = "OrdineCliente", HeaderText = "OrdineCliente", Name = "OrdineCliente", ReadOnly = true, Visible = false };
            // Check box columns show a boolean bound value as a box. With ReadOnly = true, a click
            // cannot change the value in the grid.
            IsClosed = new DataGridViewCheckBoxColumn { DataPropertyName = "IsClosed", HeaderText = "IsClosed", Name = "IsClosed", ReadOnly = true, Visible = false };
            IsAnticipazioneEmail = new DataGridViewCheckBoxColumn { DataPropertyName = "AnticipazioneEmail", HeaderText = "AnticipazioneEmail", Name = "AnticipazioneEmail", ReadOnly = true, Visible = false };
            SostizioneMotivo = new DataGridViewTextBoxColumn { DataPropertyName = "SostizioneMotivo", HeaderText = "SostizioneMotivo", Name = "SostizioneMotivo", ReadOnly = true, Visible = false };
            // The field name differs from the Name: this column is found in the grid as
            // "SubSerial", which is also its bound property and header.
            SostituzioneSerial = new DataGridViewTextBoxColumn { DataPropertyName = "SubSerial", HeaderText = "SubSerial", Name = "SubSerial", ReadOnly = true, Visible = false };
            Eta = new DataGridViewTextBoxColumn { DataPropertyName = "Eta", HeaderText = "Eta", Name = "Eta", ReadOnly = true, Visible = false };
            PrimoSerial = new DataGridViewTextBoxColumn { DataPropertyName = "PrimoSerial", HeaderText = "PrimoSerial", Name = "PrimoSerial", ReadOnly = true, Visible = false };
            UltimoSerial = new DataGridViewTextBoxColumn { DataPropertyName = "UltimoSerial", HeaderText = "UltimoSerial", Name = "UltimoSerial", ReadOnly = true, Visible = false };
            // HiddenColumn1 to HiddenColumn9 use the same string for DataPropertyName, HeaderText
            // and Name, so a lookup by any of the three gives the same column.
            HiddenColumn1 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn1", HeaderText = "HiddenColumn1", Name = "HiddenColumn1", ReadOnly = true, Visible = false };
            HiddenColumn2 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn2", HeaderText = "HiddenColumn2", Name = "HiddenColumn2", ReadOnly = true, Visible = false };
            HiddenColumn3 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn3", HeaderText = "HiddenColumn3", Name = "HiddenColumn3", ReadOnly = true, Visible = false };
            HiddenColumn4 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn4", HeaderText = "HiddenColumn4", Name = "HiddenColumn4", ReadOnly = true, Visible = false };
            HiddenColumn5 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn5", HeaderText = "HiddenColumn5", Name = "HiddenColumn5", ReadOnly = true, Visible = false };
            HiddenColumn6 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn6", HeaderText = "HiddenColumn6", Name = "HiddenColumn6", ReadOnly = true, Visible = false };
            HiddenColumn7 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn7", HeaderText = "HiddenColumn7", Name = "HiddenColumn7", ReadOnly = true, Visible = false };
            HiddenColumn8 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn8", HeaderText = "HiddenColumn8", Name = "HiddenColumn8", ReadOnly = true, Visible = false };
            HiddenColumn9 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn9", HeaderText = "HiddenColumn9", Name = "HiddenColumn9", ReadOnly = true, Visible = false };
            // Width is in pixels. CodiceAzienda is narrow at 32 and DesignationAzienda wide at
            // 230; these two are the first columns a user sees, because every column added before
            // them is hidden.
            CodiceAzienda = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceAzienda", HeaderText = "CodiceAzienda", Name = "CodiceAzienda", ReadOnly = true, Visible = true, Width = 32 };
            DesignationAzienda = new DataGridViewTextBoxColumn { DataPropertyName = "DesignationAzienda", HeaderText = "DesignationAzienda", Name = "DesignationAzienda", ReadOnly = true, Visible = true, Width = 230 };
            // Header and Name are "Gruppo", but the bound property is "CodiceGruppoProdotto". From
            // this line to Note, the columns omit Visible, so the default of visible applies.
            GruppoProdotto = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceGruppoProdotto", HeaderText = "Gruppo", Name = "Gruppo", ReadOnly = true, Width = 65 };
            // The Name "Ord.Codice" contains a dot and is the only way to find this column by
            // name. For example, dgv.Columns["Ord.Codice"] returns it, while
            // dgv.Columns["CodiceProdotto"] does not, because no column in this set has that Name
            // even though it is the header and bound property.
            CodiceProdotto = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceProdotto", HeaderText = "CodiceProdotto", Name = "Ord.Codice", ReadOnly = true, Width = 65 };
            // Created third among the product columns with width 65, but added to the grid after
            // SerialiDaEvadere, so it appears after the quantity and serial columns rather than
            // next to CodiceProdotto.
            DescrizioneProdotto = new DataGridViewTextBoxColumn { DataPropertyName = "DescrizioneProdotto", HeaderText = "DescrizioneProdotto", Name = "DescrizioneProdotto", ReadOnly = true, Width = 65 };
            // The last of four columns with width 65, from Gruppo to this one. Its Name starts
            // with a lowercase letter, "codicePacking", while the header and bound property start
            // with a capital.
            CodicePacking = new DataGridViewTextBoxColumn { DataPropertyName = "CodicePacking", HeaderText = "CodicePacking", Name = "codicePacking", ReadOnly = true, Width = 65 };
            // The Name "packingDescr" matches neither the header nor the bound property "Packing".
            // From here to CodiceGiacenza, nine columns use width 90.
            Packing = new DataGridViewTextBoxColumn { DataPropertyName = "Packing", HeaderText = "Packing", Name = "packingDescr", ReadOnly = true, Width = 90 };
            CodiceNequa = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceNequa", HeaderText = "CodiceNequa", Name = "codiceNequa", ReadOnly = true, Width = 90 };
            IsSospesa = new DataGridViewTextBoxColumn { DataPropertyName = "IsSospesa", HeaderText = "IsSospesa", Name = "isSospesa", ReadOnly = true, Width = 90 };
            // The Name "ric. Codice" contains a dot and a space; a lookup must pass exactly that
            // string, while the header shows "CodiceRicambio".
            CodiceRicambio = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceRicambio", HeaderText = "CodiceRicambio", Name = "ric. Codice", ReadOnly = true, Width = 90 };
            SubCodiceRicambio = new DataGridViewTextBoxColumn { DataPropertyName = "SubCodiceRicambio", HeaderText = "SubCodiceRicambio", Name = "subCodiceRicambio", ReadOnly = true, Width = 90 };
            QtyRichiesta = new DataGridViewTextBoxColumn { DataPropertyName = "RichiestaQty", HeaderText = "RichiestaQty", Name = "qtyRichiesta", ReadOnly = true, Width = 90 };
            QtyEvasa = new DataGridViewTextBoxColumn { DataPropertyName = "EvasaQty", HeaderText = "EvasaQty", Name = "qtyEvasa", ReadOnly = true, Width = 90 };
            // The Name is shortened to "serialiDaEv", while the header and bound property are
            // "SerialiDaEvadere".
            SerialiDaEvadere = new DataGridViewTextBoxColumn { DataPropertyName = "SerialiDaEvadere", HeaderText = "SerialiDaEvadere", Name = "serialiDaEv", ReadOnly = true, Width = 90 };
            CodiceGiacenza = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceGiacenza", HeaderText = "CodiceGiacenza", Name = "codiceGiac", ReadOnly = true, Width = 90 };
            // From here on, no column sets Width, so each gets the column's default width. The
            // Names "CodiceStato" and "descrStato" are shorter than the bound properties.
            CodiceStatoOrdine = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceStatoOrdine", HeaderText = "CodiceStatoOrdine", Name = "CodiceStato", ReadOnly = true };
            DesignationStatoOrdine = new DataGridViewTextBoxColumn { DataPropertyName = "DesignationStatoOrdine", HeaderText = "DesignationStatoOrdine", Name = "descrStato", ReadOnly = true };
            DateFineProgetto = new DataGridViewTextBoxColumn { DataPropertyName = "DateFineProgetto", HeaderText = "DateFineProgetto", Name = "dataFinePr", ReadOnly = true };
            DateConsegna = new DataGridViewTextBoxColumn { DataPropertyName = "DateConsegna", HeaderText = "DateConsegna", Name = "dataConsegna", ReadOnly = true };
            // Every date group has one full-date column and three part columns. The headers "W",
            // "M" and "Y" repeat in all nine groups, so only the Name tells them apart. For
            // example, "Creato WW" and "Approved WW" both show the header "W".
            Created = new DataGridViewTextBoxColumn { DataPropertyName = "DateCreatoOrdine", HeaderText = "DateCreatoOrdine", Name = "dataCreato", ReadOnly = true };
            Created_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateCreatoOrdine", HeaderText = "W", Name = "Creato WW", ReadOnly = true };
            Created_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateCreatoOrdine", HeaderText = "M", Name = "Creato MM", ReadOnly = true };
            Created_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateCreatoOrdine", HeaderText = "Y", Name = "Creato YY", ReadOnly = true };
            // The Name "DocApproved" differs from the bound property and header "DateApproved"; a
            // lookup by name must use "DocApproved".
            DateApproved = new DataGridViewTextBoxColumn { DataPropertyName = "DateApproved", HeaderText = "DateApproved", Name = "DocApproved", ReadOnly = true };
            DateApproved_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateApproved_Pdm", HeaderText = "W", Name = "Approved WW", ReadOnly = true };
            DateApproved_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateApproved", HeaderText = "M", Name = "Approved MM", ReadOnly = true };
            DateApproved_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateApproved", HeaderText = "Y", Name = "Approved YY", ReadOnly = true };
            // The Names in this group follow the "StartedProd" pattern, while the full-date column
            // is named "dataPrStart". Neither matches the bound property "DateStartedProduction".
            DateStartedProduction = new DataGridViewTextBoxColumn { DataPropertyName = "DateStartedProduction", HeaderText = "DateStartedProduction", Name = "dataPrStart", ReadOnly = true };
            DateStartedProduction_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateStartedProduction", HeaderText = "W", Name = "StartedProd WW", ReadOnly = true };
            DateStartedProduction_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateStartedProduction", HeaderText = "M", Name = "StartedProd MM", ReadOnly = true };
            DateStartedProduction_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateStartedProduction", HeaderText = "Y", Name = "StartedProd YY", ReadOnly = true };
            // The part columns here are named with "FinishProd" followed by WW, MM or YY, and the
            // full-date column "dataPrFinish". These strings are the ones to use in lookups.
            DateFinishedProduction = new DataGridViewTextBoxColumn { DataPropertyName = "DateFinishedProduction", HeaderText = "DateFinishedProduction", Name = "dataPrFinish", ReadOnly = true };
            DateFinishedProduction_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateFinishedProduction", HeaderText = "W", Name = "FinishProd WW", ReadOnly = true };
            DateFinishedProduction_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateFinishedProduction", HeaderText = "M", Name = "FinishProd MM", ReadOnly = true };
            DateFinishedProduction_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateFinishedProduction", HeaderText = "Y", Name = "FinishProd YY", ReadOnly = true };
            // Both the Completato and Chiusura groups follow the same pattern: a lowercase "data"
            // Name for the full date and a word followed by WW, MM or YY for the parts.
            DateCompletato = new DataGridViewTextBoxColumn { DataPropertyName = "DateCompletato", HeaderText = "DateCompletato", Name = "dataCompletato", ReadOnly = true };
            DateCompletato_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateCompletato", HeaderText = "W", Name = "Completato WW", ReadOnly = true };
            DateCompletato_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateCompletato", HeaderText = "M", Name = "Completato MM", ReadOnly = true };
            DateCompletato_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateCompletato", HeaderText = "Y", Name = "Completato YY", ReadOnly = true };
            DateChiusura = new DataGridViewTextBoxColumn { DataPropertyName = "DateChiusura", HeaderText = "DateChiusura", Name = "dataChiusura", ReadOnly = true };
            DateChiusura_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateChiusura", HeaderText = "W", Name = "Chiusura WW", ReadOnly = true };
            DateChiusura_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateChiusura", HeaderText = "M", Name = "Chiusura MM", ReadOnly = true };
            DateChiusura_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateChiusura", HeaderText = "Y", Name = "Chiusura YY", ReadOnly = true };
            DateEvasione = new DataGridViewTextBoxColumn { DataPropertyName = "DateEvasione", HeaderText = "DateEvasione", Name = "dataEvasione", ReadOnly = true };
            DateEvasione_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDateEvasione", HeaderText = "W", Name = "Evasione WW", ReadOnly = true };
            DateEvasione_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDateEvasione", HeaderText = "M", Name = "Evasione MM", ReadOnly = true };
            DateEvasione_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDateEvasione", HeaderText = "Y", Name = "Evasione YY", ReadOnly = true };
            // This group's part columns break the "word WW/MM/YY" naming pattern; they are named
            // "WSped", "MSped" and "YSped" with no space.
            DataSpedizione = new DataGridViewTextBoxColumn { DataPropertyName = "DataSpedizione", HeaderText = "DataSpedizione", Name = "dataSpedizione", ReadOnly = true };
            DataSpedizione_day = new DataGridViewTextBoxColumn { DataPropertyName = "WDataSpedizione", HeaderText = "W", Name = "WSped", ReadOnly = true };
            DataSpedizione_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDataSpedizione", HeaderText = "M", Name = "MSped", ReadOnly = true };
            DataSpedizione_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDataSpedizione", HeaderText = "Y", Name = "YSped", ReadOnly = true };
            // The full-date column binds "DataArrivo" but is named "dataPrevArrivo". The part
            // columns are named exactly "WArr", "MAr" and "YArr", and lookups must match these
            // spellings.
            DataArrivo = new DataGridViewTextBoxColumn { DataPropertyName = "DataArrivo", HeaderText = "DataArrivo", Name = "dataPrevArrivo", ReadOnly = true };
            DataArrivo_week = new DataGridViewTextBoxColumn { DataPropertyName = "WDataArrivo", HeaderText = "W", Name = "WArr", ReadOnly = true };
            DataArrivo_month = new DataGridViewTextBoxColumn { DataPropertyName = "MDataArrivo", HeaderText = "M", Name = "MAr", ReadOnly = true };
            DataArrivo_year = new DataGridViewTextBoxColumn { DataPropertyName = "YDataArrivo", HeaderText = "Y", Name = "YArr", ReadOnly = true };
            // Nine visible, read-only columns whose DataPropertyName, HeaderText and Name are the
            // same string, so each can be found by that string.
            ExtraColumn1 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn1", HeaderText = "ExtraColumn1", Name = "ExtraColumn1", ReadOnly = true };
            ExtraColumn2 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn2", HeaderText = "ExtraColumn2", Name = "ExtraColumn2", ReadOnly = true };
            ExtraColumn3 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn3", HeaderText = "ExtraColumn3", Name = "ExtraColumn3", ReadOnly = true };
            ExtraColumn4 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn4", HeaderText = "ExtraColumn4", Name = "ExtraColumn4", ReadOnly = true };
            ExtraColumn5 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn5", HeaderText = "ExtraColumn5", Name = "ExtraColumn5", ReadOnly = true };
            ExtraColumn6 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn6", HeaderText = "ExtraColumn6", Name = "ExtraColumn6", ReadOnly = true };
            ExtraColumn7 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn7", HeaderText = "ExtraColumn7", Name = "ExtraColumn7", ReadOnly = true };
            ExtraColumn8 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn8", HeaderText = "ExtraColumn8", Name = "ExtraColumn8", ReadOnly = true };
            ExtraColumn9 = new DataGridViewTextBoxColumn { DataPropertyName = "ExtraColumn9", HeaderText = "ExtraColumn9", Name = "ExtraColumn9", ReadOnly = true };
            // The project columns use short Names, "codicePr", "Versione" and
            // "ProjectDesignation", that differ from their bound properties.
            CodiceProgetto = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceProgetto", HeaderText = "CodiceProgetto", Name = "codicePr", ReadOnly = true };
            CodiceProgettoVersione = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceProgettoVersione", HeaderText = "CodiceProgettoVersione", Name = "Versione", ReadOnly = true };
            // Created with the project columns, but added to the grid between CodiceStatoOrdine
            // and DesignationStatoOrdine, so it appears among the order-status columns and not
            // next to CodiceProgetto.
            CodiceProgettoStato = new DataGridViewTextBoxColumn { DataPropertyName = "CodiceProgettoStato", HeaderText = "CodiceProgettoStato", Name = "codFaseProg", ReadOnly = true };
            DesignationProgetto = new DataGridViewTextBoxColumn { DataPropertyName = "DesignationProgetto", HeaderText = "DesignationProgetto", Name = "ProjectDesignation", ReadOnly = true };
            Note = new DataGridViewTextBoxColumn { DataPropertyName = "Note", HeaderText = "Note", Name = "Note", ReadOnly = true };
            // The last four columns, HiddenColumn10 to HiddenColumn12 and CompanyKey, are hidden
            // again, so the visible block ends with Note.
            HiddenColumn10 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn10", HeaderText = "HiddenColumn10", Name = "HiddenColumn10", ReadOnly = true, Visible = false };
            HiddenColumn11 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn11", HeaderText = "HiddenColumn11", Name = "HiddenColumn11", ReadOnly = true, Visible = false };
            HiddenColumn12 = new DataGridViewTextBoxColumn { DataPropertyName = "HiddenColumn12", HeaderText = "HiddenColumn12", Name = "HiddenColumn12", ReadOnly = true, Visible = false };
            CompanyKey = new DataGridViewTextBoxColumn { DataPropertyName = "CompanyKey", HeaderText = "CompanyKey", Name = "CompanyKey", ReadOnly = true, Visible = false };
            // The order of this array is the order of the grid's columns and so sets the
            // left-to-right display. It differs from the field order in three places:
            // HiddenColumn9 comes after DesignationAzienda, DescrizioneProdotto after
            // SerialiDaEvadere, and CodiceProgettoStato after CodiceStatoOrdine. Each of the 94
            // fields appears here exactly once: 25 are hidden and 69 are shown. All columns go in
            // with one AddRange call, so moving a field in this list is the way to change where a
            // column appears.
            dgv.Columns.AddRange(new DataGridViewColumn[] {
                Id,
                CodiceOdl,
                SubOrder,
                SpareRequestID,
                OrdineCliente,
                IsClosed,
                IsAnticipazioneEmail,
                SostizioneMotivo,
                SostituzioneSerial,
                Eta,
                PrimoSerial,
                UltimoSerial,
                HiddenColumn1,
                HiddenColumn2,
                HiddenColumn3,
                HiddenColumn4,
                HiddenColumn5,
                HiddenColumn6,
                HiddenColumn7,
                HiddenColumn8,
                CodiceAzienda,
                DesignationAzienda,
                HiddenColumn9,
                GruppoProdotto,
                CodiceProdotto,
                CodicePacking,
                Packing,
                CodiceNequa,
                IsSospesa,
                CodiceRicambio,
                SubCodiceRicambio,
                QtyRichiesta,
                QtyEvasa,
                SerialiDaEvadere,
                DescrizioneProdotto,
                CodiceGiacenza,
                CodiceStatoOrdine,
                CodiceProgettoStato,
                DesignationStatoOrdine,
                DateFineProgetto,
                DateConsegna,
                Created,
                Created_day,
                Created_month,
                Created_year,
                DateApproved,
                DateApproved_day,
                DateApproved_month,
                DateApproved_year,
                DateStartedProduction,
                DateStartedProduction_day,
                DateStartedProduction_month,
                DateStartedProduction_year,
                DateFinishedProduction,
                DateFinishedProduction_day,
                DateFinishedProduction_month,
                DateFinishedProduction_year,
                DateCompletato,
                DateCompletato_day,
                DateCompletato_month,
                DateCompletato_year,
                DateChiusura,
                DateChiusura_day,
                DateChiusura_month,
                DateChiusura_year,
                DateEvasione,
                DateEvasione_day,
                DateEvasione_month,
                DateEvasione_year,
                DataSpedizione,
                DataSpedizione_day,
                DataSpedizione_month,
                DataSpedizione_year,
                DataArrivo,
                DataArrivo_week,
                DataArrivo_month,
                DataArrivo_year,
                ExtraColumn1,
                ExtraColumn2,
                ExtraColumn3,
                ExtraColumn4,
                ExtraColumn5,
                ExtraColumn6,
                ExtraColumn7,
                ExtraColumn8,
                ExtraColumn9,
                CodiceProgetto,
                CodiceProgettoVersione,
                DesignationProgetto,
                Note,
                HiddenColumn10,
                HiddenColumn11,
                HiddenColumn12,
                CompanyKey}
            );
        }
    }
}
