namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// API for Order. 
    /// </summary>
    public partial class OrderApiClient : BackendApiClientBase
    {

    	/// <param name="orderIds">Auftrags-Ids</param>
    	/// <returns>Success</returns>
    	///<summary>Löscht einen Auftrag via Id.</summary>
    	public virtual System.Threading.Tasks.Task<string> DeleteOrderByIdsAsync(System.Collections.Generic.IEnumerable<int> orderIds)
        {
            // Delegates to the overload that takes a cancellation token, using
            // CancellationToken.None, so this request cannot be cancelled. All ids in the sequence
            // are sent in one call, and the server's reply is returned as a string.
            return DeleteOrderByIdsAsync(orderIds, System.Threading.CancellationToken.None);
        }

        /// <param name="orderIds">Auftrags-Ids</param>
        /// <returns>Success</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual string DeleteOrderByIds(System.Collections.Generic.IEnumerable<int> orderIds)
        {
            // Runs the async call on a thread-pool thread and blocks until it finishes. Running it
            // there keeps the await from capturing the caller's synchronization context. Calling
            // GetAwaiter().GetResult() directly on a UI or ASP.NET request thread could deadlock
            // once the continuation tries to resume on that blocked thread. GetResult rethrows the
            // original exception (such as ApiException) instead of wrapping it in an
            // AggregateException the way Task.Result would.
            return System.Threading.Tasks.Task.Run(async () => await DeleteOrderByIdsAsync(orderIds)).GetAwaiter().GetResult();
        }

    	/// <param name="companyId">Die Id der Firma.</param>
    	/// <param name="number">Die Nummer des Auftrags.</param>
    	/// <param name="orderExpandMode">ExpandMode des Auftragskopfes</param>
    	/// <param name="orderDetailExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt OrderDetailExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <param name="trackingExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt TrackingExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <param name="certificateExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt CertificateExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <param name="deliveryExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt DeliveryExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <param name="deliveryDetailExpandMode">Darf this.orderExpandMode nicht als All ist, gibt DeliveryDetailExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <param name="stockArticleExpandMode">Darf weder this.OrderExpandMode oder this.OrderDetailExpandMode all sein, gibt StockArticleExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <param name="productExpandMode">Darf weder this.OrderExpandMode oder this.OrderDetailExpandMode all sein, gibt ProductExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
    	/// <returns>Der angeforderte Auftrag</returns>
    	///<summary>Gibt einen Auftrag anhand seiner Nummer zurück. Immer nur der Erste.</summary>
    	public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            // Delegates with CancellationToken.None, so the lookup cannot be cancelled once
            // started. Every expand mode is nullable and is forwarded as given.
            return GetOrderByNumberAsync(companyId, number, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }

        /// <param name="companyId">Die Id der Firma.</param>
        /// <param name="number">Die Nummer des Auftrags.</param>
        /// <param name="orderExpandMode">ExpandMode des Auftragskopfes</param>
        /// <param name="orderDetailExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt OrderDetailExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <param name="trackingExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt TrackingExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <param name="certificateExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt CertificateExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <param name="deliveryExpandMode">Darf this.OrderExpandMode nicht als All ist, gibt DeliveryExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <param name="deliveryDetailExpandMode">Darf this.orderExpandMode nicht als All ist, gibt DeliveryDetailExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <param name="stockArticleExpandMode">Darf weder this.OrderExpandMode oder this.OrderDetailExpandMode all sein, gibt StockArticleExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <param name="productExpandMode">Darf weder this.OrderExpandMode oder this.OrderDetailExpandMode all sein, gibt ProductExpandMode an, welche weiteren Daten zu den Aufträgen geladen werden sollen.</param>
        /// <returns>Der angeforderte Auftrag</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.OrderDto GetOrderByNumber(int companyId, string number, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            // Blocks like the other synchronous wrappers, so every expand mode is forwarded
            // unchanged. Per the parameter docs, the sub-expand modes should not be combined with
            // an order expand mode of All. stockArticleExpandMode and productExpandMode should not
            // be set when either the order or the order detail expand mode is All. This wrapper
            // passes all of them through without checking. The result is only the first order
            // matching the number, even when several orders share it.
            return System.Threading.Tasks.Task.Run(async () => await GetOrderByNumberAsync(companyId, number, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode)).GetAwaiter().GetResult();
        }

        /// <returns>Die zurückzuliefernden Daten.</returns>
    	///<summary>Speichert den Auftragskopf.</summary>
    	public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> SaveOrderAsync(string transactionToken, ZalneBex.Stock.OrderDto order)
        {
            // Delegates with CancellationToken.None, so a started save cannot be cancelled from
            // this overload.
            return SaveOrderAsync(transactionToken, order, System.Threading.CancellationToken.None);
        }

        /// <returns>Die zurückzuliefernden Daten.</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.OrderDto SaveOrder(string transactionToken, ZalneBex.Stock.OrderDto order)
        {
            // Blocks the calling thread. The transaction token is forwarded unchanged, so a header
            // save can join the server-side transaction it names. The returned order is the
            // server's saved version.
            return System.Threading.Tasks.Task.Run(async () => await SaveOrderAsync(transactionToken, order)).GetAwaiter().GetResult();
        }

    	/// <param name="companyId">Die Eigeneungsnummer der Firma.</param>
    	/// <param name="orderId">Die Id des Auftragsdatensatzes.</param>
    	/// <param name="orderDetails">Auftragspositionsdatensätze.</param>
    	/// <returns>Gibt alle wichtigen Datensätze der Aufträge zurück.</returns>
    	///<summary>Hinzufügt neue Auftragsposition</summary>
    	public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> SaveOrderDetailsAsync(int companyId, int orderId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> orderDetails)
        {
            // Delegates with CancellationToken.None. All lines in the sequence are saved against
            // the one order given by orderId.
            return SaveOrderDetailsAsync(companyId, orderId, orderDetails, System.Threading.CancellationToken.None);
        }

        /// <param name="companyId">Die Eigeneungsnummer der Firma.</param>
        /// <param name="orderId">Die Id des Auftragsdatensatzes.</param>
        /// <param name="orderDetails">Auftragspositionsdatensätze.</param>
        /// <returns>Gibt alle wichtigen Datensätze der Aufträge zurück.</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> SaveOrderDetails(int companyId, int orderId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> orderDetails)
        {
            // Blocks the calling thread and returns the order lines as saved by the server.
            // Callers should use these rather than the objects they passed in.
            return System.Threading.Tasks.Task.Run(async () => await SaveOrderDetailsAsync(companyId, orderId, orderDetails)).GetAwaiter().GetResult();
        }

    	/// <param name="companyId">Die Id der Firma.</param>
    	/// <param name="orderId">Die Id des Auftragsdatensatzes.</param>
    	/// <param name="supplierId">Die Id des Lieferanten.</param>
    	/// <param name="employeeId">Die Id des MA, der Bestellt.</param>
    	/// <param name="prDetailIds">Die Ids der Bestellanforderungspositionen.</param>
    	/// <returns>Gibt alle wichtigen Datensätze der Bestellanforderung zurück.</returns>
    	///<summary>Hinzufügt neue Auftragspositionen anhand der Bestellanforderungspositionen</summary>
    	public virtual System.Threading.Tasks.Task<ZalneBex.Stock.ImportOrderDetailsResponse> ImportOrderDetailsAsync(int companyId, int orderId, int supplierId, int? employeeId, System.Collections.Generic.IEnumerable<int> prDetailIds)
        {
            // Delegates with CancellationToken.None, so a running import cannot be cancelled from
            // this overload.
            return ImportOrderDetailsAsync(companyId, orderId, supplierId, employeeId, prDetailIds, System.Threading.CancellationToken.None);
        }

        /// <param name="companyId">Die Id der Firma.</param>
        /// <param name="orderId">Die Id des Auftragsdatensatzes.</param>
        /// <param name="supplierId">Die Id des Lieferanten.</param>
        /// <param name="employeeId">Die Id des MA, der Bestellt.</param>
        /// <param name="prDetailIds">Die Ids der Bestellanforderungspositionen.</param>
        /// <returns>Gibt alle wichtigen Datensätze der Bestellanforderung zurück.</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.ImportOrderDetailsResponse ImportOrderDetails(int companyId, int orderId, int supplierId, int? employeeId, System.Collections.Generic.IEnumerable<int> prDetailIds)
        {
            // Blocks the calling thread. The import creates new order lines on the given order
            // from the listed purchase requisition lines. employeeId may be null when no ordering
            // employee is recorded.
            return System.Threading.Tasks.Task.Run(async () => await ImportOrderDetailsAsync(companyId, orderId, supplierId, employeeId, prDetailIds)).GetAwaiter().GetResult();
        }

    	/// <param name="companyId">Die Id der Firma.</param>
    	/// <param name="stockArticleId">Die Id des Bestandsartikels.</param>
    	/// <param name="length">Die länge des Bauteils.</param>
    	/// <param name="width">Die breite des Bauteils (nullable).</param>
    	/// <returns>Die für den Bestand zu verwendeten Bauteilen (length, width), die anderen Daten sind optional</returns>
    	///<summary>Gibt die Daten einer Bestellung für die Berechnung des Mindestbestandes zurück.</summary>
    	public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> GetOrderDetailListForStockArticleAsync(int companyId, int stockArticleId, double length, double? width)
        {
            // Delegates with CancellationToken.None. length is required, and width is optional for
            // parts that have no width.
            return GetOrderDetailListForStockArticleAsync(companyId, stockArticleId, length, width, System.Threading.CancellationToken.None);
        }

        /// <param name="companyId">Die Id der Firma.</param>
        /// <param name="stockArticleId">Die Id des Bestandsartikels.</param>
        /// <param name="length">Die länge des Bauteils.</param>
        /// <param name="width">Die breite des Bauteils (nullable).</param>
        /// <returns>Die für den Bestand zu verwendeten Bauteilen (length, width), die anderen Daten sind optional</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> GetOrderDetailListForStockArticle(int companyId, int stockArticleId, double length, double? width)
        {
            // Blocks the calling thread until the server answers. The rows returned serve the
            // minimum-stock calculation, and only their length and width are meant to be relied
            // on. Other fields may be left unfilled. A null width is passed on as is, not as zero,
            // so an article with no width stays distinct from a width of 0.
            return System.Threading.Tasks.Task.Run(async () => await GetOrderDetailListForStockArticleAsync(companyId, stockArticleId, length, width)).GetAwaiter().GetResult();
        }

    	/// <param name="supplierId">Die Id der Firma.</param>
    	/// <param name="profileId">Die optionale Id des Profils.</param>
    	/// <param name="materialId">Die optionale Id des Materials.</param>
    	/// <param name="treatmentId">Die optionale Id der Behandlung.</param>
    	/// <param name="productId">Die optionale Id des Produktes.</param>
    	/// <returns>Vorgeschlagener Preis / Einheit (vorgeschlagen wird der Letzte, falls keine vorhanden wird der Tarif, ansonsten null) </returns>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDetailDto> SuggestPriceOrUnitAsync(int supplierId, int? profileId, int? materialId, int? treatmentId, int? productId)
        {
            // Delegates with CancellationToken.None. Any of the optional ids may be null to leave
            // that criterion out.
            return SuggestPriceOrUnitAsync(supplierId, profileId, materialId, treatmentId, productId, System.Threading.CancellationToken.None);
        }

        /// <param name="supplierId">Die Id der Firma.</param>
        /// <param name="profileId">Die optionale Id des Profils.</param>
        /// <param name="materialId">Die optionale Id des Materials.</param>
        /// <param name="treatmentId">Die optionale Id der Behandlung.</param>
        /// <param name="productId">Die optionale Id des Produktes.</param>
        /// <returns>Vorgeschlagener Preis / Einheit (vorgeschlagen wird der Letzte, falls keine vorhanden wird der Tarif, ansonsten null) </returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.OrderDetailDto SuggestPriceOrUnit(int supplierId, int? profileId, int? materialId, int? treatmentId, int? productId)
        {
            // Blocks the calling thread. Per the return docs, the suggestion is the last price or
            // unit used; if there is none, the tariff; otherwise null. Callers of this wrapper
            // must handle a null result. Despite its parameter doc, supplierId identifies the
            // supplier whose prices are searched. The other ids are optional filters.
            return System.Threading.Tasks.Task.Run(async () => await SuggestPriceOrUnitAsync(supplierId, profileId, materialId, treatmentId, productId)).GetAwaiter().GetResult();
        }
    }
}
#pragma warning restore  // Enable all warnings
