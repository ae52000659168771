using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Solrozo.Base.Interfaces;
using Wpm.Implement.Manager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ActcutModelManager= Actcut.ActcutModelManager;
using SolrozoCamDrafterConstants = Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;


namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    /// <summary>
    /// Gestion du dessin par pilotage d'ACTCUT.
    /// </summary>
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        #region Méthodes internes SolrozoCAM

        /// <summary>
        /// Retourner la géométrie réordonnée dans le sens correction de diamètre.
        /// Pour les trous fermés.
        /// </summary>
        private static Path3D SplitCircleIntoArcs(Path3D path)
		{
			// Contour fermé.
			Point3D pA, pM;
            // Only a circle, within a tolerance of 1e-06, is rebuilt; any other contour is
            // returned unchanged.
            if (path.IsCircle(1e-06))
            {
				pM = path.MidPoint;
				Point3D pS = path.StartPoint;
				pA = path.PointAt(.5);
				// The circle is replaced by two half arcs through the start point and the point at
				// half length, so the contour keeps a defined start and direction for the diameter
				// correction.
				path.Curves.Clear();
				path.Curves.Add(new Arc3D(pM, pS, pA, 0.1));
				path.Curves.Add(new Arc3D(pM, pA, pS, 0.1));
			}
			return path;
		}

		/// <summary>
		/// Créer un trou PhpTooling dans ACTCUT.
		/// </summary>
		/// <param name="context">Contexte.</param>
		/// <param name="toleToCreate">PhpTooling concerné.</param>
		private void DrawHole(IContext context, PartHole toleToCreate)
		{
			// Hidden holes are never drawn.
			if (toleToCreate.Status == ToolingStatus.Hidden)
				return;

			var path = toleToCreate.GetContour(false);

			// A stamp is placed as a single punch hit at the contour's midpoint, at the hole's
			// angle and depth; no contour is cut.
			if (toleToCreate.Process == PartHoleProcess.Stamp)
			{
				drafterModule.AddPunch(
					toleToCreate.ToolCode,
					path.MidPoint.X,
					path.MidPoint.Y,
					toleToCreate.Angle,
					toleToCreate.Depth);
				return;
			}

			CutCurves(
				context,
				path.Curves,
				SolrozoCamDrafterConstants.Tooling.PartHole,
				SolrozoCamDrafterConstants.SubTooling.PartHoleNormal,
				0,
				null,
				StringResources.GetString(37025),
				0,
				null,
				AlignmentMode.Auto,
				null);
		}

		/// <summary>
		/// Créer un PhpTooling poinçon dans ACTCUT.
		/// </summary>
		/// <param name="context">Contexte.</param>
		/// <param name="toleToCreate">PhpTooling concerné.</param>
		/// <param name="optionsModel">Options de création des types de contours.</param>
		private void DrawPartHole(IContext context, PartHole toleToCreate, SolrozoCamDrafterToolingGrants optionsModel)
		{
			// Hidden holes are never drawn.
			if (toleToCreate.Status == ToolingStatus.Hidden)
				return;

			switch (toleToCreate.Process)
			{
				case PartHoleProcess.Punching:
					var punchHole = toleToCreate.GetContour(false);
					drafterModule.AddPunch(
						toleToCreate.ToolCode,
						punchHole.MidPoint.X,
						punchHole.MidPoint.Y,
						toleToCreate.Angle,
						toleToCreate.Depth);
					break;

				case PartHoleProcess.Drilling:
					// When drilling is not allowed, drill holes are skipped entirely, with no
					// fallback to cutting.
					if (!optionsModel.DrillingEnabled)
                        break;

					var toleCode = toleToCreate.ToolCode;
					var hole = SplitCircleIntoArcs(toleToCreate.GetContour(false));

                    // The true-hole tool replaces the hole's own tool code only for calibrated
                    // holes, and only when that option is enabled.
                    var useTrueHoleTool = optionsModel.TrueHoleEnabled && toleToCreate.Quality == PartHoleQuality.Calibrate;
					if (useTrueHoleTool)
						toleCode = StringResources.GetString(38068);

                    // Drilled holes are cut with a depth of 0, whereas the default branch passes
                    // the hole's own depth.
                    CutCurves(
                        context,
                        hole.Curves,
                        SolrozoCamDrafterConstants.Tooling.PartHole,
                        SolrozoCamDrafterConstants.SubTooling.PartHoleNormal,
                        0,
                        null,
                        toleCode,
                        0,
                        null,
                        AlignmentMode.Auto,
                        null);
					break;

				default:
					// Every process other than punch or drill, including stamp, is cut along the
					// contour with the hole's own tool code.
					var path = toleToCreate.GetContour(false);
                    CutCurves(
                        context,
                        path.Curves,
                        SolrozoCamDrafterConstants.Tooling.PartHole,
                        SolrozoCamDrafterConstants.SubTooling.PartHoleNormal,
                        0,
                        null,
                        toleToCreate.ToolCode,
                        toleToCreate.Depth,
                        null,
                        AlignmentMode.Auto,
                        null);
					break;
			}
		}

		/// <summary>
		/// Ouvrir un offcut existant, le tourner de l'angle donné et l'enregistrer.
		/// </summary>
		/// <param name="context">Contexte.</param>
		/// <param name="solrozoOffcutId">Id ALMAPRO</param>
		/// <param name="angle">Angle de rotation.</param>
		/// <returns>Retourner <see langword="false"/> si l'opération a échoué.</returns>
		private bool TryRotatePart(IContext context, int solrozoOffcutId, double angle)
		{
			// The offcut has to be opened in the drafter before it can be rotated; a null module
			// or a failed open returns false without rotating.
			if (drafterModule == null || !TryOpenOffcut(solrozoOffcutId, false))
				return false;

			bool result;
			// Any failure while rotating or saving is turned into a false result, so the caller
			// never sees the exception.
			try
			{
				drafterModule.RotatePart(angle);
				drafterModule.SaveOffcut();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Ré-ouvrir un offcut existant 
		/// et retourner <see langword="false"/> si la réouverture a échoué.
		/// </summary>
		/// <param name="solrozoOffcutId">Id ALMAPRO</param>
		/// <param name="initDrafter">Réinitialiser l'ALMACAMDrafter.</param>
		/// <returns>Retourner <see langword="false"/> si la réouverture a échoué </returns>
		[HandleProcessCorruptedStateExceptions]
		internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
		{
			try
			{
				// With initDrafter set, the drafter is disposed first so that Init below builds a
				// new one.
				if (initDrafter)
					Dispose();
				
				if (drafterModule == null)
					Init();

				drafterModule.OpenOffcut(solrozoOffcutId);

				return true;
			}
			catch (Exception ex)
			{
				// Optimisation simulation génération du nesting:
				// Pb de gestion mémoire lié à ACTCUT, on tente de ré-initialiser l'ALMACAMDrafter 
				// et on retente l'ouverture.
				Log.WriteLog(ex, "MEMORY_ERROR", "", false);
				// Only one retry: the first failure disposes and re-initialises the drafter and
				// tries again, and a failure after that reset returns false instead of recursing
				// further.
				return initDrafter ? false : TryOpenOffcut(solrozoOffcutId, true);
			}
        }
		

		#endregion Méthodes internes SolrozoCAM

		#region Méthodes internes ACTCUT

		/// <summary>
		/// Retourner le bilan des outils pour les profils d'IdSolrozoPro.
		/// </summary>
		/// <param name="context">Contexte de l'appel.</param>
		/// <returns>Retourner le bilan des outils pour les profils d'IdSolrozoPro.</returns>
		private Dictionary<string, ToolCounter> CollectToolCounts(IContext context)
		{
			int profileType;
			int elementType = 0;
			int solrozoProfileId = drafterModule.FirstProfile(out profileType);
			var usedTools = new Dictionary<string, ToolCounter>();
			// Profiles are walked until the drafter returns an identifier of zero or less;
			// profiles with no first element or no tool identifier are skipped.
			for (; solrozoProfileId > 0; solrozoProfileId = drafterModule.NextProfile(ref profileType))
			{
				int firstElementIndex = drafterModule.FirstElement(solrozoProfileId, ref elementType);
				if (firstElementIndex <= 0)
					continue;

				string toolIdent = drafterModule.GetElementTool(firstElementIndex);
				if (string.IsNullOrEmpty(toolIdent))
					continue;

                bool isHole = false;

                // A tool with this identifier is counted under another identifier, and as a hole,
                // only when the drafter reports a chamfer; otherwise it is counted under its own
                // identifier.
                if (toolIdent == StringResources.GetString(38155))
                {
                    if (drafterModule.HasChamfer())
                    {
                        toolIdent = StringResources.GetString(38161);
                        isHole = true;
                    }
                }

				ToolCounter toolCounter;
                if (usedTools.TryGetValue(toolIdent, out toolCounter))
                {
                    // Two profiles share a counter only when their element types match, one of
                    // them is zero, or one of them is 8; any other pair of types is skipped and
                    // not counted.
                    if ((toolCounter.ElementType != elementType) &&
                        (toolCounter.ElementType * elementType != 0)
                        && toolCounter.ElementType != 8
                        && elementType != 8)
                        continue; //ne pas prendre en compte les trous coté outil si c'est pas des trous coté laser

                    ToolCounter.AddCount(toolCounter, isHole);
                }
                else
                {
                    // The first profile seen for a tool fixes the element type that later profiles
                    // are compared against.
                    usedTools.Add(toolIdent, new ToolCounter(elementType, isHole));
                }
			}
			
			return usedTools;
		}
		
		/// <summary>
		/// Retourner le bilan des outils pour les profils d'IdSolrozoPro.
		/// </summary>
		/// <param name="context">Contexte de l'appel.</param>
		/// <returns>Retourner le bilan des outils pour les profils d'IdSolrozoPro.</returns>
		private List<RemoteTool> BuildRemoteTools(IContext context)
		{
			var UsedTools = CollectToolCounts(context);
			var resourceEditor = new SolrozoCamDrafterRscEditor(context, cutMachineId);
            var toolBalances = new List<RemoteTool>();
			foreach (var toolInfo in UsedTools)
			{
				// Tools for which the resource editor returns no description are left out of the
				// result.
				var desc = resourceEditor.GetToolByIdentString(toolInfo.Key);
				if (desc != null)
				{
                    var toolBalance = new RemoteTool
                    {
					    Code = toolInfo.Key,
					    Libelle = desc,
					    Qty = toolInfo.Value.Counter
				    };
                   toolBalances.Add(toolBalance);
                }
			}

			return toolBalances;
		}
        #endregion Méthodes internes ACTCUT
    }
}
