/*
 * Lists the actions a production-feedback barcode can trigger, each with a fixed integer value.
 * Members up to F12 carry a Description text that code can read through System.ComponentModel,
 * plus a TradKeyWord key for the shown label. Members from 31 on carry neither attribute.
 */
namespace ValvoNia.Base.Enums
{
    using System.ComponentModel;

    using ValvoNia.Base.Attributes;

   /// <summary>
   /// Values are stored and compared as integers and run without gaps from 0 to 63, so renumbering
   /// or inserting a member changes what every stored value means.
   /// </summary>
   public enum ProdFbkBarcodeAction
    {
        /// <summary>
        /// Unknown is the zero default of an unset field; it has a TradKeyWord but no Description,
        /// so on the Description side it has no text of its own.
        /// </summary>
        [TradKeyWord("Indefini")]
        Unknown = 0,
        [Description("OK")]
        [TradKeyWord("Valider")]
        Validate = 1,
        [Description("CANCEL")]
        [TradKeyWord("Annuler")]
        Cancel = 2,
        [Description("SELECT")]
        [TradKeyWord("Selection")]
        Select = 3,
        [Description("DESELECT")]
        [TradKeyWord("Deselection")]
        Deselect = 4,
        [Description("UNSELNEXT")]
        [TradKeyWord("Deselectionne une entite")]
        UnselectNext = 5,
        [Description("INVERT")]
        [TradKeyWord("Inversion")]
        Invert = 6,
        [Description("TOTAL")]
        [TradKeyWord("Total")]
        Total = 7,
        [Description("PARTIAL")]
        [TradKeyWord("Partial")]
        Partial = 8,
        [Description("TOTTIME")]
        [TradKeyWord("Duree Totale")]
        TotalTime = 9,
        /// <summary>
        /// The Description codes are short upper-case texts that often differ from the member names
        /// (TOTTIME for TotalTime, CANCELFIL for CancelFilter), so converting by name and
        /// converting by Description give different texts.
        /// </summary>
        [Description("CANCELFIL")]
        [TradKeyWord("Supprimer filtre")]
        CancelFilter = 10,
        [Description("REFRESH")]
        [TradKeyWord("Rafraichir")]
        Refresh = 11,
        /// <summary>
        /// PStart to PCancel (12 to 16) carry P-prefixed Descriptions, which keeps them apart from
        /// Cancel (2, CANCEL) and from the plain Stop (32).
        /// </summary>
        [Description("PSTART")]
        [TradKeyWord("Demarrer")]
        PStart = 12,
        [Description("PPAUSE")]
        [TradKeyWord("Pause")]
        PPause = 13,
        [Description("PSTOP")]
        [TradKeyWord("Stop")]
        PStop = 14,
        [Description("PPARTIAL")]
        [TradKeyWord("Arret partiel")]
        PPartialStop = 15,
        [Description("PCANCEL")]
        [TradKeyWord("Annuler pointage")]
        PCancel = 16,
        [Description("CASTING")]
        [TradKeyWord("Coulée")]
        Casting = 17,
        [Description("LEN")]
        [TradKeyWord("Longueurs")]
        Lengths = 18,
        /// <summary>
        /// For the function keys the TradKeyWord is the key name and the Description is a command
        /// text: F1 carries HELP and F9 carries PREVIEW. F7, F8 and F10 to F12 carry their key name
        /// in both attributes.
        /// </summary>
        [Description("HELP")]
        [TradKeyWord("F1")]
        F1 = 19,
        [Description("ASS")]
        [TradKeyWord("F2")]
        F2 = 20,
        [Description("DETAIL")]
        [TradKeyWord("F3")]
        F3 = 21,
        [Description("GED")]
        [TradKeyWord("F4")]
        F4 = 22,
        [Description("TRACEABILITY")]
        [TradKeyWord("F5")]
        F5 = 23,
        [Description("WELD")]
        [TradKeyWord("F6")]
        F6 = 24,
        [Description("F7")]
        [TradKeyWord("F7")]
        F7 = 25,
        [Description("F8")]
        [TradKeyWord("F8")]
        F8 = 26,
        [Description("PREVIEW")]
        [TradKeyWord("F9")]
        F9 = 27,
        [Description("F10")]
        [TradKeyWord("F10")]
        F10 = 28,
        [Description("F11")]
        [TradKeyWord("F11")]
        F11 = 29,
        [Description("F12")]
        [TradKeyWord("F12")]
        F12 = 30,
        /// <summary>
        /// Members 31 to 48 carry no attribute, so neither a Description nor a TradKeyWord lookup
        /// has a text for them.
        /// </summary>
        StartWork = 31, // chosen
        Stop = 32, // chosen
        Final_Rework = 33, // chosen
        Rework = 34, // chosen
        PauseWork = 35, // chosen
        Final_Defect = 36, // chosen
        Final_NOK = 37, // chosen
        Final_OK = 38, // chosen
        Final_Good = 39, // chosen
        Defect = 40, // chosen
        OK = 41, // chosen
        FixItDone = 42, // chosen
        OPEN_FREE_WINDOW = 43, // chosen (053's traceability dialog: the scanned action that opens the manual entry)
        // Other-version actions that 085's welding form (FormAssemblyWeldingPFManager) maps to its function keys (its Start and Pause are PStart and PPause); chosen
        Finished = 44,
        Stop_Failed = 45,
        Stop_Resume = 46,
        Failed = 47,
        Pause_Failed = 48,
        // Other-version actions that 085's feedback screen (FormFeedbackManager.Barcode) names and that no member above
        // stands for; no code text maps to them (no Description); chosen, in order from 49.
        LogOut = 49,
        TotalPrevious = 50,
        PartialPrevious = 51,
        Complete = 52,
        MoveNext = 53,
        MoveFirst = 54,
        MoveLast = 55,
        MovePrevious = 56,
        Scrap = 57,
        ClearInput = 58,
        Edit = 59,
        EditAll = 60,
        Comment = 61,
        Drawing = 62,
        ClearAllInput = 63,
    }
}
