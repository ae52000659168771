using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
/**
 *      SolrozoCAM Additional Wrapper UI (Modulo con funzioni aggiuntive sfruttanti le Form di SolrozoCAM)
 *      
 *      @Date:          15/01/2021
 *      @Deprecated:    No
*/
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    using ValvoNia.Base.Enums;

    /// <summary>
    /// Classe contenente i metodi aggiuntivi relativi alle funzionalità SolrozoCAM con Form
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Apertura drafter legato a particolare Pezzo Esportabile
        /// </summary>
        /// <param name="solrozoPart">Codice Pezzo</param>
        /// <param name="emfFile">Se presente, path del file emf destinazione</param>
		public bool OpenDrafterPart(InterfaceSolrozoCam.IEntity solrozoPart, string emfFile)
		{
			Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerOpenDrafterPart, solrozoPart), "");

			IRemoteControlId remoteId = null;   // oggetto remote id
			IErrorMessageList remoteCatchError = null;
			string solrozoCamError = null;

			bool res = true;
			if (this.IsSolrozoCamStarted)
			{
				// The error list is replaced on every initialised call, so messages from an
				// earlier call do not carry over.
				this.ErrorMessageList = new ConcurrentBag<string>();
				// Verifica iniziale sull'Entità
				if (solrozoPart != null)
				{
					// The IdentifierCode is read before the editor opens and compared afterwards
					// at line 63. A changed value means the edit was saved; an unchanged value
					// means it was cancelled.
					int hashEntityCode = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("IdentifierCode");

					remoteId = this.SolrozoCamRemoteControl.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out remoteCatchError);
					Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerOpenDrafterPart, remoteId), "");

					// Success here depends on both the returned remote id and the error list
					// filled by the edit call.
					res = this.WaitForResponse(remoteId, remoteCatchError, 0, null);

					// The preview export runs only when the remote call succeeded and the
					// IdentifierCode changed. The entity is converted again here so the value read
					// after the edit is current.
					if (res && hashEntityCode != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("IdentifierCode"))
					{
						// ..e non annullata, si registra export fase di anteprima del file dpr
						SolrozoCamPartManager pm = new SolrozoCamPartManager(this._SolrozoCamContext, (SolrozoCamCuttingMachine)null);
						Entity entity = new Entity(SolrozoCamHelper.ToEntity(solrozoPart));

						res = pm.PartExportPreview(entity, emfFile);
					}
					else
					{
						// This covers both a remote error and an edit left unchanged. Either way
						// no preview is exported.
						res = false;
					}
				}

				Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.solrozoCamHandlerResult, res), "");
			}
			else
			{
				// If the component is not initialised, no editor is opened, and the error is
				// raised before it is logged.
				res = false;
				solrozoCamError = Ch.Strings.drafterHandlerNotInitialized;
				this.RaiseSolrozoCAMError(solrozoCamError);

				Log.WriteLog(LogEventType.Debug, Ch.Strings.drafterHandlerOperationUnsuccessful + solrozoCamError, "");
			}
			return res;
		}

		/// <summary>
		/// Apertura drafter legato a particolare Scarto
		/// </summary>
		/// <param name="solrozoOffcut">Codice Scarto</param>
		public bool OpenDrafterOffcut(IEntity solrozoOffcut)
		{
			Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerOpenDrafterOffcut, solrozoOffcut), "");

			IRemoteControlId remoteId = null;   // oggetto remote id
			IErrorMessageList remoteCatchError = null;
			string solrozoCamError = null;

			bool res = true;
			if (this.IsSolrozoCamStarted)
			{
				this.ErrorMessageList = new ConcurrentBag<string>();
				// Verifica iniziale sull'Entità
				if (solrozoOffcut != null)
				{
					remoteId = this.SolrozoCamRemoteControl.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out remoteCatchError);
					Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerOpenDrafterOffcut, remoteId), "");

					res = this.WaitForResponse(remoteId, remoteCatchError, 0, null);

					// An offcut counts as saved only if the export returns a non-empty result. A
					// null or empty result makes the method return false.
					if (res)
						res = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));
				}

				Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerResult, res), "");
			}
			else
			{
				res = false;
				solrozoCamError = Ch.Strings.drafterHandlerNotInitialized;
				this.RaiseSolrozoCAMError(solrozoCamError);

				Log.WriteLog(LogEventType.Debug, Ch.Strings.drafterHandlerOperationUnsuccessful + solrozoCamError, "");
			}
			return res;
		}

		/// <summary>
		/// Apertura drafter legato a particolare Nesting o Attrezzaggi Nesting
		/// </summary>
		/// <param name="agiName">Nome nesting</param>
		/// <param name="waitForExit">Tempo di attesa di uscita dalla Form in ms</param>
		public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
		{
			Log.WriteLog(LogEventType.Debug, Ch.Strings.drafterHandlerOpenDrafterAgi1 + " " + agiName + " " + Ch.Strings.drafterHandlerOpenDrafterAgi2, "");

			IRemoteControlId remoteId = null;   // oggetto remote id
			IErrorMessageList remoteCatchError = null;
			string solrozoCamError = null;

			bool res = true;
			if (this.IsSolrozoCamStarted)
			{
				this.ErrorMessageList = new ConcurrentBag<string>();

				if (!string.IsNullOrEmpty(agiName))
				{
					SolrozoCamNestingManager nm = new SolrozoCamNestingManager(this._SolrozoCamContext);
					// All nestings that match the name are edited one after another, each in its
					// own editor session.
					IEnumerable<Wpm.Implement.Manager.IEntity> nestingList = SolrozoCamHelper.ToEntityEnumerable(nm.GetNestingEntities(agiName));

					if (nestingList != null && nestingList.Count() > 0)
					{
						List<int> idsToPreview = new List<int>();

						foreach (Wpm.Implement.Manager.IEntity nesting in nestingList)
						{
							remoteId = this.SolrozoCamRemoteControl.EditToolingNesting(nesting, out remoteCatchError);
							Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerOpenDrafterAgi + " " + Ch.Strings.drafterHandlerResult, remoteId), "");

							// The result is combined with &=, so after the first failing nesting
							// it stays false. No later nesting is then added to idsToPreview, even
							// if its own edit succeeds.
							res &= this.WaitForResponse(remoteId, remoteCatchError, 0, null);

							// se gestione avvenuta con successo allora registra la preview
							if (res)
							{
								// le preview che andrà a lavorare sono gli ids estratti dalla Entity
								idsToPreview.Add(nesting.Id32);
							}
						}
						// The batch export runs once for all collected ids, and only when at least
						// one nesting was edited before the first failure.
						if (idsToPreview.Count > 0)
						{
							// se lista idsToPreview abbia righe allora lavora attraverso manager apposito
							nm.ExportPreviewNestingList(idsToPreview);
						}
					}
				}
				Log.WriteLog(LogEventType.Debug, string.Format(Ch.Strings.drafterHandlerResult, res), "");
			}
			else
			{
				res = false;
				solrozoCamError = Ch.Strings.drafterHandlerNotInitialized;
				this.RaiseSolrozoCAMError(solrozoCamError);

				Log.WriteLog(LogEventType.Debug, Ch.Strings.drafterHandlerOperationUnsuccessful + solrozoCamError, "");
			}
			return res;
		}
	}
}
