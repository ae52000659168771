using VelviLor;
using System.Net.Http;
using System.Threading.Tasks;
using ZalneBex;
using ZalneBex.Cad;
using ZalneBex.Feedback;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Threading;
using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class StockMovementApiClient : BackendApiClientBase
    {

        /// <summary>
        /// Elabora il movimento di scarico indicato
        /// </summary>
        /// <param name="feedbackBarStockList">Elenco dei movimenti di scarico</param>
        /// <returns>Elenco delle alcolazioni dei movimenti di scarico degli articoli principali</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.AutoStockOutputResultDto>> RunManualAutoStockOutputAsync(System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto> feedbackBarStockList)
        {
            return await RunManualAutoStockOutputAsync(feedbackBarStockList, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Elabora il movimento di scarico indicato
        /// </summary>
        /// <param name="feedbackBarStockList">Elenco dei movimenti di scarico</param>
        /// <returns>Elenco delle alcolazioni dei movimenti di scarico degli articoli principali</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.AutoStockOutputResultDto>> FixAutoStockOutputAsync(System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto> feedbackBarStockList)
        {
            return await FixAutoStockOutputAsync(feedbackBarStockList, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Ricalcola il PMP per i movimenti di magazzino indicati
        /// </summary>
        /// <param name="stockMovementList">Elenco dei movimenti di magazzino di cui ricalcolare il PMP</param>
        /// <returns>Elenco dei movimenti di magazzino con i dati relativi al PMP (<see cref="StockMovementPmDto"/>), successiva al ricalcolo</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockMovementDto>> GetPMPAsync(System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockMovementDto> stockMovementList)
        {
            return await GetPMPAsync(stockMovementList, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Restituisce la lista dei progetti a cui Ã¨ riconducibile un movimento selezionato
        /// </summary>
        /// <param name="idStockMovement">Id del movimento</param>
        /// <returns>Elenco dei movimenti collegati al movimento indicato</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockMovementProjectDto>> GetStockMovementProjectsAsync(int idStockMovement)
        {
            return await GetStockMovementProjectsAsync(idStockMovement, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Importa i movimenti interni salvati su file precedentemente
        /// </summary>
        /// <param name="internalMovements"></param>
        /// <returns>TRUE se l'operazione Ã¨ andata a buon fine</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<bool> P_OT_PROD_ImportTransferFileAsync(System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockInternalMovementDto> internalMovements)
        {
            return await P_OT_PROD_ImportTransferFileAsync(internalMovements, System.Threading.CancellationToken.None);
        }
    }

}
