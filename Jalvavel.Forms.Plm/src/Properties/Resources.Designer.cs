namespace Jalvavel.Forms.Plm.Properties {
    /// <summary>
    ///   Une classe de ressources fortement typées destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager tre;
        
        private static global::System.Globalization.CultureInfo trf;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager, mise en cache, utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((tre == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::aps.aicm(285897), typeof(Resources).Assembly);
                    tre = temp;
                }
                return tre;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes les
        ///   recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return trf;
            }
            set {
                trf = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _24hjour24 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285491), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap About {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285460), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon Alarms {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285542), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon AlarmsAndMessages {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285549), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SolrozoEditMaterial {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285567), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SolrozoEditMaterial16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285520), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SolrozoEditResource {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285603), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SolrozoEditResource16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285331), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap analyse_affichage_elements {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285420), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap analyse_affichage_suppression {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285383), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap angle {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284965), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap angle1 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284971), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap angle2 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284978), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Archivage_archive {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284985), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap archive_box_32 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284939), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionBottomCenter {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284954), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionBottomLeft {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285047), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionBottomRight {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285010), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionMiddleCenter {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285102), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionMiddleLeft {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285067), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionMiddleRight {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285158), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionTopCenter {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285122), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionTopLeft {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(285148), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutoMarkPositionTopRight {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284724), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon blueprint16x16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284685), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Calendrier_Aujourdhui {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284700), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Calendrier_Verification {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284786), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Carriage_Incoming {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284746), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Carriage_Outgoing {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284764), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Check_Error {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284846), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon CheckTechnos_KO {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284803), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon CheckTechnos_OK {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284826), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon CheckTechnos_Undefined {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284918), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon contact {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(284892), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CorrectError {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288548), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cotation {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288561), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cotation_angulaire {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288570), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cotation_Auto {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288525), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cotation_parallele {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288539), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cotation_radiale {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288622), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cotation2 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288639), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cross {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288585), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon customer16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288591), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string defaultBilanAnalysisControlLayoutConfigString {
            get {
                return ResourceManager.GetString(global::aps.aicm(288602), trf);
            }
        }
        
        internal static string defaultEmployeeInformationControlLayoutConfigString {
            get {
                return ResourceManager.GetString(global::aps.aicm(288648), trf);
            }
        }
        
        internal static string defaultProjectBarAnalysisControlLayoutConfigString {
            get {
                return ResourceManager.GetString(global::aps.aicm(288764), trf);
            }
        }
        
        internal static string defaultProjectStockTrackingControlLayoutConfigString {
            get {
                return ResourceManager.GetString(global::aps.aicm(288303), trf);
            }
        }
        
        internal static string defaultProjectWsAnalysisControlLayoutConfigString {
            get {
                return ResourceManager.GetString(global::aps.aicm(288366), trf);
            }
        }
        
        internal static System.Drawing.Bitmap DeleteClick {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288416), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Dispatch24 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288428), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap donnees_non_consolidees {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288439), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Droite {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288470), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Employee {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288066), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Error____critical_ {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288075), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Error__warning_ {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288167), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Error_Import {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288183), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FABRICATION_Data_entry {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287912), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Find {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287883), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Gauche {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287982), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Groupe_Ressources {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287999), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Informations {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287963), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LISTS_TABS_Contract {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287488), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LISTS_TABS_Drawing {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287584), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LISTS_TABS_Project {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287563), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LISTS_TABS_Project1 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287662), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LISTS_TABS_Warning {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287618), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe1 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287646), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe10 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287730), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe11 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287743), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe12 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287709), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe13 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287462), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe14 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287486), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe15 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287435), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287448), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe2 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287013), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe3 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287025), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe4 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287037), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe5 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(286985), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe6 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(286997), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe7 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287073), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe8 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287085), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MacroCoupe9 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287097), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Messagerie_ShowMsgType {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287045), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Messages {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(287136), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon MillingTool {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(290351), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Mise_toles_automatique {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(290307), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionDimensioning {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289901), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Oxycutting {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289856), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Package_opened {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289867), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Parametres_techno {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289882), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Plasma {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289964), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ProductionPlanningProjectFilterNo {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289971), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ProductionPlanningProjectFilterProject {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289941), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsB {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(290044), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsC {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289985), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsH {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289568), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsL {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289580), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsO {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289585), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsQ {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289590), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsT {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289595), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrsU {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289536), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PUCE__Unselected_error {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289541), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PUCE__Warning {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289564), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PUCE_Selected {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289642), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Reception {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289656), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ReceptionArchived {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289602), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289620), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap refresh1 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289628), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Remove {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289701), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap reset {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289708), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Resource32x32 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289714), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RootNod_Image {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289677), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289691), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon scheduleProject32x32 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289760), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Scrap {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289781), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Scribing_OtherProfile {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289787), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon SELECTION___FILTER_All {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289745), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon SELECTION___FILTER_None {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289322), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selection__journee_complete {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289284), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon SHIPPING_Package {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289376), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon SHIPPING_Package_Sent {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289393), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SnapCenter {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289497), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SnapEnd {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289060), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SnapMiddle {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289068), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SnapShow {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289079), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Sous_traitant {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289024), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Sp16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289038), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Sp161 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289043), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Sp162 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289049), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Stock_Anomaly {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289055), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Stock_Inventaire {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289133), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap strip {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289150), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Supprimer_toutes_cotations {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289092), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon tableau_bord {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289119), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Task32x32 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289196), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon TransmittalStatusFilterAll {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289206), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Transport {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289169), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe1 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289179), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe10 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289259), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe11 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289228), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe111 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289245), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe12 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288815), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe13 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288768), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe14 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288785), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe15 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288866), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288883), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe2 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288836), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe3 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288852), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe4 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288932), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe5 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288948), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe6 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288900), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe7 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288916), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe8 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288996), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UPN1MacroCoupe9 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(289012), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Warning16x16 {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288964), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Workstation {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288977), trf);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ws_png {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(288989), trf);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
