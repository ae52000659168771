using System;
using System.Linq;
using System.Collections.Generic;
using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
using static ValvoNia.Base.Log;
using Wpm.Implement.Manager;
using Actcut.ActcutModelHelper;
using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    /// <summary>
    /// Cette classe permet de se connecter aux drafters :
    /// * motorisation oscillante
    /// * et rotative
    /// </summary>
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region Propriétés

        #region Private Members

        /// <summary>
        /// Permet de connaitre les infos liées aux outils ou sous-outils des congés
        /// </summary>
        readonly Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> _raccordMacroToolDictionnary =
            new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new HoleComparer());

        /// <summary>
        /// Chemin de la DLL utilisé
        /// </summary>
        private string _dllPath = "";

        /// <summary>
        /// Identifiant de la DLL solrozo
        /// </summary>
        private int _modelId;

        /// <summary>
        /// Identifiant de la machine
        /// </summary>
        private int _cutMachineId;

        /// <summary>
        /// Drafter pour gérer l'usinage des pièces
        /// </summary>
        private DrafterModule _drafterModule = null;

        /// <summary>
        /// Permet de savoir si les méthodes d'Solrozo sont court-circuitées
        /// </summary>
        private bool _customizedMethod = false;

        /// <summary>
        /// Hauteur de la pièce usinée
        /// </summary>
        private double _length = 0.0;

        /// <summary>
        /// Largeur de la pièce usinée
        /// </summary>
        private double _width = 0.0;

        /// <summary>
        /// These flags are reset around each DrawPart call and control which bevel preparation runs
        /// after the geometry is saved.
        /// </summary>
        bool _chamferHeightForced;
        bool _withChamferPreBevel;

        #endregion

        /// <summary>
        /// Met à jour le dossier de recherche des DLL
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string path);

        /// <summary>
        /// Désignation de la classe
        /// </summary>
        public string Name => "SolrozoCamDrafterOld";

        /// <summary>
        /// Chemin de la DLL Solrozo à utiliser
        /// </summary>
        public string DllPath
        {
            get
            {
                return this._dllPath;
            }
            set
            {
                // SetDllDirectory is only called when the path actually changes, so reassigning
                // the same value does not touch the process-wide search path.
                if (this._dllPath != value)
                {
                    this._dllPath = value;
                    // On met à jour le chemin de la DLL
                    // dans le PATH
                    SetDllDirectory(this._dllPath);
                }
            }
        }

        /// <summary>
        /// Identifiant de la DLL en cours
        /// </summary>
        public int ModelId
        {
            get { return this._modelId; }
            set { this._modelId = value; }
        }

        /// <summary>
        /// Identifiant de la machine en cours
        /// </summary>
        public int CutMachineId
        {
            get { return this._cutMachineId; }
            set { this._cutMachineId = value; }
        }

        /// <summary>
        /// Active l'utilisation des méthodes customisées
        /// </summary>
        public bool CustomizedMethod
        {
            get { return this._customizedMethod; }
            set { this._customizedMethod = value; }
        }

        /// <summary>
        /// Hauteur de la pièce usinée
        /// </summary>
        public double Length
        {
            get { return this._length; }
            set { this._length = value; }
        }

        /// <summary>
        /// Largeur de la pièce usinée
        /// </summary>
        public double Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        private bool ChamferHeightForced
        {
            get { return this._chamferHeightForced; }
            set { this._chamferHeightForced = value; }
        }

        private bool WithChamferPreBevel
        {
            get { return this._withChamferPreBevel; }
            set { this._withChamferPreBevel = value; }
        }

        #endregion

        #region Constructeur et Destructeur

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SolrozoCamDrafter()
        {
        }

        /// <summary>
        /// Constructeur simple de la classe Drafter
        /// </summary>
        /// <param name="dllPath">Chemin de la DLL Solrozo</param>
        /// <param name="modelId">Identifiant de la DLL</param>
        /// <param name="cutMachineId">Identifiant de la machine</param>
        public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId) : this()
        {
            this.DllPath = dllPath;
            this.ModelId = modelId;
            this.CutMachineId = cutMachineId;

            // The properties are assigned before Init because Init passes the model and machine
            // identifiers to DrafterModule.Init; setting DllPath first also updates the DLL search
            // directory before the module is created.
            this.Init();
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Méthode d'initialisation du drafter
        /// </summary>
        public void Init()
        {
            try
            {
                // On any exception the module is left null, which every public drawing method
                // checks first and treats as a failed call rather than throwing.
                this._drafterModule = new DrafterModule();
                this._drafterModule.Init(this._modelId, this._cutMachineId);
            }
            catch (Exception)
            {
                this._drafterModule = null;
            }
        }
        #endregion
        #region Methode public

        /// <summary>
        /// Méthode de dessin d'une pièce
        /// </summary>
        /// <param name="solrozoPartID"></param>
        /// <param name="partCam"></param>
        /// <param name="toolingGrants"></param>
        /// <param name="bradavanStartingPoints"></param>
        /// <param name="sauvegardeReference"></param>
        /// <param name="partTools">The part tools</param>
        /// <param name="resetPart">Reset part geometry if true.</param>
        /// <returns></returns>
        [HandleProcessCorruptedStateExceptions]
        public bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            bool result = false;
            partTools = null;
            try
            {
                // The pre-bevel flag is reset before every drawing, while the forced-height flag
                // is reset only after a drawing that did not throw; an exception leaves it set for
                // the next call.
                this._withChamferPreBevel = false;
                result = this.DrawPartTask(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference, out partTools, resetPart);
                this._chamferHeightForced = false;
            }
            catch (Exception ex)
            {
                WriteLog(ex, "DrawPart", "", false);
                this._raccordMacroToolDictionnary.Clear();
            }
            // Any exception, including corrupted-state ones allowed by the attribute, is logged
            // and reported as false with partTools left null.
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool PrepareChanfer(IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            bool result = false;
            partTools = null;
            try
            {
                result = this.CreateToolingData(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
            }
            catch (Exception ex)
            {
                WriteLog(ex, "PrepareChanfer", "", false);
            }
            return result;
        }

        /// <summary>
        /// Returns null when the module is missing or the part cannot be opened, so callers must
        /// distinguish null from an empty list.
        /// </summary>
        public List<RemoteTool> GetPartListTools(IContext context, int solrozoPartID)
        {
            if (this._drafterModule == null || this.TryOpenMachinablePart(solrozoPartID) == false)
            {
                return null;
            }

            return this.GetToolAlmacam(SolrozoCamHelper.ToContext(context));
        }

        /// <summary>
        /// Méthode de dessin d'une chute
        /// </summary>
        /// <param name="solrozoOffcutID"></param>
        /// <param name="face"></param>
        /// <param name="resetOffcut"></param>
        [HandleProcessCorruptedStateExceptions]
        public bool DrawOffcut(IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            bool result = false;
            try
            {
                result = this.DrawOffcutTask(SolrozoCamHelper.ToContext(context), solrozoOffcutID, face, resetOffcut);
            }
            catch (Exception ex)
            {
                WriteLog(ex, "DrawOffcut", "", false);
            }
            return result;
        }

        /// <summary>
        /// Méthode de rotation d'une chute
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool RotateOffcut(IContext context, int solrozoOffcutId, double angle)
        {
            bool result = false;
            try
            {
                result = this.OpenBridge(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
            }
            catch
            {
            }

            return result;
        }

        #endregion

        #region Libération des variables
        /// <summary>
        /// Procédure permettant de libérer les variables
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal void Dispose()
        {
            // Release is called before Free; if either throws, the finally block still nulls the
            // module so later calls see it as uninitialised and re-create it.
            try
            {
                this._drafterModule.Release();
                this._drafterModule.Free();
                System.GC.SuppressFinalize(this);
            }
            catch
            {
            }
            finally
            {
                this._drafterModule = null;
            }
        }
        #endregion Libération des variables
        #region Private method

        /// <summary>
        /// Dessine tout ce qui se rapporte à la chute
        /// Aucun challenge de géométrie effectué par rapport aux actions créées, si le support est déplacé
        /// les actions sont conservées dans le positionnement initial
        /// </summary>
        /// <param name="solrozoOffcutId"></param>
        /// <param name="geometry"></param>
        /// <returns></returns>
        private bool DrawOffcutTask(Wpm.Implement.Manager.IContext context, int solrozoOffcutId, Face3D geometry, bool resetOffcut)
        {
            // On vérifie que l'on peut ouvrir la "pièce"
            if (this._drafterModule == null)
            {
                return false;
            }

            if (this.TryOpenOffcut(solrozoOffcutId, false) == false)
            {
                return false;
            }

            // Profiles are collected first and deleted in a single call, so deletion does not
            // disturb the enumeration handle while it is still in use.
            if (resetOffcut)
            {
                List<int> scripFilenameList = new List<int>();
                int idProfile = this._drafterModule.FirstProfile(out int hEnumProfiles);
                while (idProfile > 0)
                {
                    scripFilenameList.Add(idProfile);
                    idProfile = this._drafterModule.NextProfile(ref hEnumProfiles);
                }

                // Deletion and saving are skipped when the offcut has no profiles, which avoids a
                // needless save of an unchanged offcut.
                if (scripFilenameList.Count > 0)
                {
                    this._drafterModule.DeleteProfiles(scripFilenameList.ToArray());
                    this._drafterModule.SaveMachinablePart(true);
                }

            }

            try
            {
                // The outline is drawn before the inner paths; any exception during drawing or
                // saving returns false, and profiles already deleted by a reset stay deleted.
                this.DrawPath(context, geometry.Outline.Curves);

                foreach (Path3D path in geometry.Inlines)
                {
                    this.DrawPath(context, path.Curves);
                }
                //on sauvegarde la puce sur la machine
                this._drafterModule.SaveOffcut();
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Ouvre un fichier MachinablePart
        /// </summary>
        /// <param name="solrozoPartID"></param>
        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenMachinablePart(int solrozoPartID, bool initDrafter = false)
        {
            WriteLog(LogEventType.Information, $"Ouverture du fichier {solrozoPartID}  {initDrafter}");

            try
            {
                if (initDrafter)
                {
                    // Forcing a fresh module: Dispose releases the current one and nulls it, so
                    // the check below rebuilds it through Init.
                    this.Dispose();
                }

                // Init sets the module back to null when DrafterModule construction or Init
                // throws, so the open call below can then fail and is caught like any other open
                // failure.
                if (this._drafterModule == null)
                {
                    this.Init();
                }

                // Part identifiers are always opened as CamObjectTypePart; offcuts go through
                // TryOpenOffcut instead.
                this._drafterModule.OpenMachinablePart(CamObjectType.Contour, solrozoPartID);
            }
            catch (Exception ex)
            {
                WriteLog(ex, "DLLOpenMachinablePart", "", false);

                if (initDrafter)
                {
                    return false;
                }

                // The retry runs with initDrafter set, so the module is released and re-created
                // before the second open; a second failure returns false instead of recursing
                // again.
                return this.TryOpenMachinablePart(solrozoPartID, true);
            }

            return true;
        }

        /// <summary>
        /// Permet de dessiner les usinages de la pièce
        /// Retourne une erreur si l'initialisation de la dll est erroné, si les actions n'ont put-être crées, ou la non dessin des éléments
        /// </summary>
        /// <param name="solrozoPartID"></param>
        /// <param name="partCam"></param>
        /// <param name="toolingGrants"></param>
        /// <param name="resetPart"></param>
        /// <returns></returns>
        private bool DrawPartTask(Wpm.Implement.Manager.IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools,
                                    bool resetPart = false)
        {
            partTools = null;

            // On vérifie que l'on peut ouvrir la "pièce"
            if (this._drafterModule == null)
            {
                return false;
            }

            if (this.TryOpenMachinablePart(solrozoPartID) == false)
            {
                return false;
            }

            // Unlike the offcut reset, this deletes and saves even when the enumeration finds no
            // profiles.
            if (resetPart)
            {
                Log.WriteLog(LogEventType.Information, $"Supression du contenu de la pièce {solrozoPartID}");

                List<int> scripFilenameList = new List<int>();
                int idProfile = this._drafterModule.FirstProfile(out int hEnumProfiles);
                while (idProfile > 0)
                {
                    scripFilenameList.Add(idProfile);
                    idProfile = this._drafterModule.NextProfile(ref hEnumProfiles);
                }
                this._drafterModule.DeleteProfiles(scripFilenameList.ToArray());

                // d'abord on cherche à nettoyer le fichier actuel
                if (this._drafterModule.HasChamfer())
                {
                    // Clean followed by Stick runs only when the part has a chamfer; parts without
                    // one are saved directly after profile deletion.
                    this._drafterModule.Clean();
                    this._drafterModule.Stick();
                }
                this._drafterModule.SaveMachinablePart(true);
            }

            Log.WriteLog(LogEventType.Information, $"Dessin de la pièce {solrozoPartID}");

            // Tools are prepared before any drawing so that the hole and lead-cut steps below can
            // use the entries this fills in.
            this.ManageLines(partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Holes);
            
            // 1 On appelle la méthode de dessin du contour
            if (this.AssignGroovesChamfers(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Chamfers, bradavanStartingPoints))
            {

                // On sauvegarde la géométrie
                this._drafterModule.SaveGeometry();

                // The reference is saved only after the geometry is written, and only when contour
                // drawing succeeded; a failed contour returns false without calling it.
                sauvegardeReference(solrozoPartID);

                // Préparation des chanfreins si il y a des chanfreins sur la piece cam3d
                if (partCam.Toolings.Parts.Chamfers != null && partCam.Toolings.Parts.Chamfers.Count > 0)
                {
                    Log.WriteLog(LogEventType.Information, $"Preparation des chanfreins sur la piece : {solrozoPartID}");
                    // Both bevel preparations depend on flags set elsewhere during drawing; with
                    // chamfers present but neither flag set, no bevel preparation runs.
                    if (this._withChamferPreBevel)
                    {
                        this._drafterModule.PrepBevelPrecut();
                    }

                    if (this._chamferHeightForced)
                    {
                        this._drafterModule.PrepBevel();
                    }
                }

                // 2 Appel de la méthode de dessins des marquages
                this.AssignMarkings(context, partCam.Toolings.Parts.Markings);

                // 3 Appel de la méthode de dessin des trous
                this.ManageHoles(context, partCam.Toolings.Parts.Holes, toolingGrants);

                // 4 Appel de la méthode de dessin des scribings
                this.Scribing(context, partCam.Toolings.Parts.Scribings);

                // 5 Appel de la méthode de dessin des fraisurages
                this.Milling(context, partCam.Toolings.Parts.Millings, toolingGrants.MillingOffset);

                // 6 Appel de la méthode de dessin des congés
                this.Leadcut(context, partCam.Toolings.Parts.Leadcuts);

                //On attribue les sens des trous et des fraisages
                if (_customizedMethod)
                {
                    // Directions are assigned only after all toolings are drawn and before the
                    // final save, so they are stored with the part.
                    this.CreateToolFormulaTooling(context, solrozoPartID);
                }
                this._drafterModule.SaveMachinablePart(true);

                //information sur la pièce : longueur hauteur
                try
                {
                    // Failing to read the part info is logged and ignored; Length and Width then
                    // keep the values from the previous part.
                    DrafterPartInfo particInf = this._drafterModule.GetPartInfo();
                    this.Length = particInf.Length;
                    this.Width = particInf.Width;
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "GetPartInfo", "", false);
                }

                partTools = this.GetToolAlmacam(context);
                // The fillet tool dictionary is cleared only on success; a failed contour drawing
                // leaves entries from PreparePartTools for the next part.
                this._raccordMacroToolDictionnary.Clear();
                return true;
            }

            return false;
        }

        #endregion
    }
}
