using System.Collections.Generic;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// Describes why one part was rejected from a selection: identifies the part and maps a
    /// SelectWarning to a fixed caption in sProbleme.
    /// </summary>
    public class SelectMessage
    {
        /// <summary>
        /// Caption 'Poids nul'.
        /// </summary>
        public const string sCstPoidsNul = "POIDS NUL";
        /// <summary>
        /// Caption 'Section nul'.
        /// </summary>
        public const string sCstSectionNull = "SECTION NULL";
        /// <summary>
        /// Caption 'Statut non exportable'.
        /// </summary>
        public const string sCstStatutNonExportable = "STATUT DU PLAN NON EXPORTABLE";
        /// <summary>
        /// Caption 'Statut non exportable'.
        /// </summary>
        public const string sCstStatutNonExportableMiseEnBarre = "STATUT DU PLAN NE PERMET PAS EXPORT OU NESTING";
        /// <summary>
        /// Caption 'Statut de l'affaire' non exportable.
        /// </summary>
        public const string sCstStatutAffaireNonExportableMiseEnBarre = "STATUT DE L'AFFAIRE NE PERMET PAS EXPORT OU NESTING";
        /// <summary>
        /// Caption 'Statut de l'affaire' non exportable.
        /// </summary>
        public const string sCstStatutAffaireNonExportable = "STATUT DE L'AFFAIRE NE PERMET PAS EXPORT";
        /// <summary>
        /// Caption 'Pas de poste de coupe défini'.
        /// </summary>
        public const string sCstPasDeMachineDeCoupe = "PAS DE MACHINE DEFINI";
        /// <summary>
        /// Caption 'Pièce non verifiée'.
        /// </summary>
        public const string sCstPartNotChecked = "PIECE NON VERIFIE";
        /// <summary>
        /// Caption 'Affaire standard'.
        /// </summary>
        public const string sCstStandardProject = "AFFAIRE STANDARD";
        /// <summary>
        /// Caption 'Affaire catalogue'
        /// </summary>
        public const string sCstCatalogProject = "AFFAIRE CATALOGUE";
        /// <summary>
        /// Caption 'Quantité nulle'.
        /// </summary>
        public const string sCstQuantityNull = "QUANTITE INVALIDE";
        /// <summary>
        /// Caption 'Plans de statut diffèrent'.
        /// </summary>
        public const string sCstPlanStatutDifferent = "PLANS DE STATUT DIFFERENT";
        /// <summary>
        /// Caption 'Poids surface à recalculer'.
        /// </summary>
        public const string sCstPoidsSurfaceArecalculer = "RECALCULER LE POIDS ET LA SURFACE DES PIECES.";
        /// <summary>
        /// Caption 'Nomenclature seule'.
        /// </summary>
        public const string sCstNomenclatureSeule = "NOMENCLATURE SEULE";
        /// <summary>
        /// Caption 'Statut lancement incompatible'.
        /// </summary>
        public const string sCstJobStatusNotCompatible = "STATUT LANCEMENT INCOMPATIBLE";
        /// <summary>
        /// Caption du projet.
        /// </summary>
        private string msProjectName;
        /// <summary>
        /// Job and drawing names start empty rather than null because only some constructors set
        /// them.
        /// </summary>
        private string msJobName=string.Empty;
        private string msDrawingName=string.Empty;
        /// <summary>
        /// Caption de la pièce.
        /// </summary>
        private string msPartName;
        /// <summary>
        /// ID la pièce.
        /// </summary>
        private int miPartId;
        /// <summary>
        /// Caption du profile.
        /// </summary>
        private string msProfileName;
        /// <summary>
        /// Caption problème.
        /// </summary>
        private string msProbleme;
        /// <summary>
        /// Enumeration du warning.
        /// </summary>
        private Enums.SelectWarning mSw;

        /// <summary>
        /// Caption du projet.
        /// </summary>
        public string sProjectName
        {
            // Setting the project name does not recompute sProbleme; only the warning drives the
            // caption.
            get { return msProjectName; }
            set { msProjectName = value; }
        }
        /// <summary>
        /// Caption du plan.
        /// </summary>
        public string DrawingName { get { return msDrawingName; } set { msDrawingName = value; } }
        /// <summary>
        /// Caption de la laison.
        /// </summary>
        public string JobName { get { return msJobName; } set { msJobName = value; } }
        /// <summary>
        /// Caption de la pièce.
        /// </summary>
        public string sPartName { get { return msPartName; } set { msPartName = value; } }
        /// <summary>
        /// ID de la pièce.
        /// </summary>
        public int IdPart { get { return miPartId; } set { miPartId = value; } }
        /// <summary>
        /// Caption du profile.
        /// </summary>
        public string sProfileName { get { return msProfileName; } set { msProfileName = value; } }
        /// <summary>
        /// Caption problème.
        /// </summary>
        public string sProbleme { get { return msProbleme; } }
        /// <summary>
        /// Enumeration du warning.
        /// </summary>
        public Enums.SelectWarning Select_Warning { get { return mSw; } set { mSw = value; GetMessage(); } }

        /// <summary>
        /// Constructeur sans paramètre.
        /// </summary>
        public SelectMessage()
        {
        }
        /// <summary>
        /// Constructeur de base pour les pièces simples.
        /// </summary>
        /// <paramtname='sProjectName'>Nom du projet.</param>
        /// <paramtname='partId'>ID de la pièce</param>
        /// <paramtname='sPartName'>Nom de la pièce</param>
        /// <paramtname='sProfileName'>Nom du profile</param>
        /// <paramtname='SelectWarning'>Enumération de l'avertissement</param>
        public SelectMessage(string sProjectName, int partId, string sPartName, string sProfileName, Enums.SelectWarning SelectWarning)
        {
            // All fields are assigned before GetMessage runs, which reads only mSw.
            msProjectName = sProjectName;
            mSw = SelectWarning;
            msPartName = sPartName;
            miPartId = partId;
            msProfileName = sProfileName;
            // Without this call sProbleme stays null, since it has no public setter.
            GetMessage();
        }

        /// <summary>
        /// Constructeur de base pour les pièces simples.
        /// </summary>
        /// <paramtname='sProjectName'>Nom du projet.</param>
        /// <paramtname='partId'>ID de la pièce</param>
        /// <paramtname='sPartName'>Nom de la pièce</param>
        /// <paramtname='sProfileName'>Nom du profile</param>
        /// <paramtname='SelectWarning'>Enumération de l'avertissement</param>
        public SelectMessage(string sProjectName, int partId, string sPartName, string sProfileName, Enums.SelectWarning SelectWarning, string jobName)
        {
            // Same as the simple-part constructor, but it also records the job name; the drawing
            // name stays empty.
            msProjectName = sProjectName;
            mSw = SelectWarning;
            msPartName = sPartName;
            msJobName = jobName;
            miPartId = partId;
            msProfileName = sProfileName;
            GetMessage();
        }
        /// <summary>
        /// Constructeur de base pour les pièces composé.
        /// </summary>
        /// <paramtname='sProjectName'>Nom du projet.</param>
        /// <paramtname='drawingName'>Nom du plan.</param>
        /// <paramtname='partId'>ID de la pièce</param>
        /// <paramtname='sPartName'>Nom de la pièce</param>
        /// <paramtname='sProfileName'>Nom du profile</param>
        /// <paramtname='SelectWarning'>Enumération de l'avertissement</param>
        public SelectMessage(string sProjectName, string drawingName, int partId, string sPartName, string sProfileName, Enums.SelectWarning SelectWarning)
        {
            // Composite-part variant: it records the drawing name and leaves the job name empty.
            msProjectName = sProjectName;
            mSw = SelectWarning;
            msDrawingName = drawingName;
            msPartName = sPartName;
            miPartId = partId;
            msProfileName = sProfileName;
            GetMessage();
        }

        #region Méthode privées
        /// <summary>
        /// Détemine le messgage en fonction du warning.
        /// </summary>
        private void GetMessage()
        {
            // A warning with no case here, including sCstStatutAffaireNonExportableMiseEnBarre's
            // value, leaves sProbleme unchanged. After the parameterless constructor that means
            // null, and after an earlier warning it keeps the old caption.
            switch (mSw)
            {
                case Enums.SelectWarning.PoidsNull:
                    msProbleme = SelectMessage.sCstPoidsNul;
                    break;

                case Enums.SelectWarning.SectionNull:
                    msProbleme = SelectMessage.sCstSectionNull;
                    break;

                case Enums.SelectWarning.NonExportable:
                    msProbleme = SelectMessage.sCstStatutNonExportable;
                    break;

                case Enums.SelectWarning.NonExportableMiseEnBarre:
                    msProbleme = SelectMessage.sCstStatutNonExportableMiseEnBarre;
                    break;

                case Enums.SelectWarning.NonExportableProject:
                    msProbleme = SelectMessage.sCstStatutAffaireNonExportable;
                    break;

                case Enums.SelectWarning.NoWorkstationDefine:
                    msProbleme = SelectMessage.sCstPasDeMachineDeCoupe;
                    break;

                case Enums.SelectWarning.PartNotChecked:
                    msProbleme = SelectMessage.sCstPartNotChecked;
                    break;

                case Enums.SelectWarning.StandardProject:
                    msProbleme = SelectMessage.sCstStandardProject;
                    break;

                case Enums.SelectWarning.QuantityNull:
                    msProbleme = SelectMessage.sCstQuantityNull;
                    break;

                case Enums.SelectWarning.DrawingDifferentStatus:
                    msProbleme = SelectMessage.sCstPlanStatutDifferent;
                    break;
                // Cases below this point are listed in a different order from the constants; the
                // order has no effect on the result.
                case Enums.SelectWarning.CatalogProject:
                    msProbleme = SelectMessage.sCstCatalogProject;
                    break;
                case Enums.SelectWarning.PoidsSurfaceArecalculer:
                    msProbleme = sCstPoidsSurfaceArecalculer;
                    break;
                // These two cases reach the enum through the imported namespace instead of the
                // Enums prefix; both forms name the same type.
                case SelectWarning.NomenclatureSeule:
                    msProbleme = sCstNomenclatureSeule;
                    break;
                case SelectWarning.JobStatusNotCompatible:
                    msProbleme = sCstJobStatusNotCompatible;
                    break;
            }
        }
        #endregion
    }
    /// <summary>
    /// Classe contenant les informations recueilli sur la sélection courante.
    /// </summary>
    public class SelectInfo
    {
        /// <summary>
        /// ID de la selection.
        /// </summary>
        private int miSlcId = -1;
        /// <summary>
        /// Liste des messages.
        /// </summary>
        private List<SelectMessage> mSelectMessageList;
        /// <summary>
        /// Nombre de pièces composant la sélection.
        /// </summary>
        private int miNbPartSelect;
        /// <summary>
        /// Nombre de pièce déjà sélectionné.
        /// </summary>
        private int miNbPartDejaSelect;
        /// <summary>
        /// Nombre de pièce ajoutée à la sélection.
        /// </summary>
        private int miNbPartAdd;
        /// <summary>
        /// Nombre de pièces invalides.
        /// </summary>
        private int miNbInvalidPart;
        /// <summary>
        /// Poids de la selection.
        /// </summary>
        private double mdPoids;
        /// <summary>
        /// Surface de la sélection.
        /// </summary>
        private double mdSurface;
        /// <summary>
        /// Nombre de pièces non exportable.
        /// </summary>
        private int miNbPartNonExportable;
        /// <summary>
        /// Nombre de pièces dont le nesting est impossible.
        /// </summary>
        private int miNbNestingImpossible;
        /// <summary>
        /// Nombre de pièces sans postes de coupe.
        /// </summary>
        private int miNbPartNoCut;
        /// <summary>
        /// Poids de la selection des pièces valides.
        /// </summary>
        private double mdPoidsValide;
        /// <summary>
        /// Surface de la sélection des pièces valide.
        /// </summary>
        private double mdSurfaceValide;
        /// <summary>
        /// Nombre de pièces non exportable.
        /// </summary>
        private int miNbPartNonExportableValide;
        /// <summary>
        /// Nombre de pièces dont le nesting est impossible.
        /// </summary>
        private int miNbNestingImpossibleValide;
        /// <summary>
        /// Nombre de pièces sans postes de coupe.
        /// </summary>
        private int miNbPartNoCutValide;

        /// <summary>
        /// ID de la selection.
        /// </summary>
        public int SlcId
        {
            // -1 means no selection ID has been assigned yet.
            get { return miSlcId; }
            set { miSlcId = value; }
        }

        /// <summary>
        /// Liste des messages.
        /// </summary>
        public List<SelectMessage> BradavanSelectMessage
        {
            // Returns the live list, so callers can change it directly without going through
            // AddMessage.
            get { return mSelectMessageList; }
        }

        /// <summary>
        /// Nombre de pièces composant la sélection.
        /// </summary>
        public int NbPartSelect
        {
            get { return miNbPartSelect; }
            set { miNbPartSelect = value; }
        }

        /// <summary>
        /// Nombre de pièces invalides.
        /// </summary>
        public int NbPartInvalide
        {
            get { return miNbInvalidPart; }
            set { miNbInvalidPart = value; }
        }

        /// <summary>
        /// Nombre de pièce déjà sélectionné.
        /// </summary>
        public int NbPartDejaSelect
        {
            get { return miNbPartDejaSelect; }
            set { miNbPartDejaSelect = value; }
        }

        /// <summary>
        /// Nombre de pièce ajoutée à la sélection.
        /// </summary>
        public int NbPartAdd
        {
            get { return miNbPartAdd; }
            set { miNbPartAdd = value; }
        }

        /// <summary>
        /// Poids de la selection.
        /// </summary>
        public double Poids
        {
            get { return mdPoids; }
            set { mdPoids = value; }
        }

        /// <summary>
        /// Surface de la sélection.
        /// </summary>
        public double Surface
        {
            get { return mdSurface; }
            set { mdSurface = value; }
        }

        /// <summary>
        /// Nombre de pièces non exportable.
        /// </summary>
        public int NbPartNonExportable
        {
            get { return miNbPartNonExportable; }
            set { miNbPartNonExportable = value; }
        }

        /// <summary>
        /// Nombre de pièces dont le nesting est impossible.
        /// </summary>
        public int NbPartNestingImpossible
        {
            get { return miNbNestingImpossible; }
            set { miNbNestingImpossible = value; }
        }

        /// <summary>
        /// Nombre de pièces sans postes de coupe.
        /// </summary>
        public int NbPartNoCut
        {
            get { return miNbPartNoCut; }
            set { miNbPartNoCut = value; }
        }

        /// <summary>
        /// Poids de la selection des pièces valides.
        /// </summary>
        public double Poids_Valide
        {
            get { return mdPoidsValide; }
            set { mdPoidsValide = value; }
        }

        /// <summary>
        /// Surface de la sélection des pièces valide.
        /// </summary>
        public double Surface_Valide
        {
            get { return mdSurfaceValide; }
            set { mdSurfaceValide = value; }
        }

        /// <summary>
        /// Nombre de pièces non exportable.
        /// </summary>
        public int NbPartNonExportable_valide
        {
            get { return miNbPartNonExportableValide; }
            set { miNbPartNonExportableValide = value; }
        }

        /// <summary>
        /// Nombre de pièces dont le nesting est impossible.
        /// </summary>
        public int NbPartNestingImpossible_valide
        {
            get { return miNbNestingImpossibleValide; }
            set { miNbNestingImpossibleValide = value; }
        }

        /// <summary>
        /// Nombre de pièces sans postes de coupe.
        /// </summary>
        public int NbPartNoCut_valide
        {
            get { return miNbPartNoCutValide; }
            set { miNbPartNoCutValide = value; }
        }

        /// <summary>
        /// Constructeur sans paramètre.
        /// </summary>
        public SelectInfo()
        {
            mSelectMessageList = new List<SelectMessage>();
        }

        /// <summary>
        /// Ajoute un message à la liste.
        /// </summary>
        /// <paramtname='mess'>Message à ajouter.</param>
        public void AddMessage(SelectMessage mess)
        {
            // No null check or deduplication: the same message can be added twice.
            mSelectMessageList.Add(mess);
        }

        /// <summary>
        /// Ajoute une pièce à la liste.
        /// </summary>
        /// <paramname="alreadyExist">Booléen indiquant si la pièce est déjà dans la sélection.</param>
        public void AddPart(bool alreadyExist)
        {
            // A part already in the selection counts only as a duplicate. A new part increments
            // both the selection total and the added count. For example, 3 new parts and 2 repeats
            // give NbPartSelect 3, NbPartAdd 3 and NbPartDejaSelect 2.
            if (alreadyExist == true)
            {
                miNbPartDejaSelect += 1;
            }
            else
            {
                miNbPartSelect += 1;
                miNbPartAdd += 1;
            }
        }

        /// <summary>
        /// Réinitialise les informations.
        /// </summary>
        public void ReInitialise()
        {
            // Only the overall counters, weight, surface and messages are reset; the *_Valide
            // totals and SlcId keep their values.
            miNbPartSelect = 0;
            miNbNestingImpossible = 0;
            Poids = 0;
            miNbPartNonExportable = 0;
            mSelectMessageList.Clear();
            miNbPartAdd = 0;
            miNbPartDejaSelect = 0;
            miNbPartNoCut = 0;
            miNbInvalidPart = 0;
            Surface = 0;
        }
    }
}
