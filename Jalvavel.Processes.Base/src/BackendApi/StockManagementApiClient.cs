namespace Jalvavel.Processes.Base.BackendApi
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class StockManagementApiClient : BackendApiClientBase
    {
        private System.Net.Http.HttpClient _httpClient;
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;
        private bool _flag;


        public StockManagementApiClient(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings);
        }

        private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            return new Newtonsoft.Json.JsonSerializerSettings();
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

        ///<summary>Returns stocklevel (current stock inv) detailed by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetStockLevelsAsync(ZalneBex.Stock.StockLevelFilterDto stockLevelFilter)
        {
            return GetStockLevelsAsync(stockLevelFilter, System.Threading.CancellationToken.None);
        }

        ///<summary>Returns stocklevel (current stock inv) detailed by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto> GetStockLevels(
            ZalneBex.Stock.StockLevelFilterDto stockLevelFilter)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockLevelsAsync(stockLevelFilter)).GetAwaiter()
                .GetResult();
        }

        ///<summary>Returns stocklevel (current stock inv) detailed by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetStockLevelsAsync(ZalneBex.Stock.StockLevelFilterDto stockLevelFilter, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("POST");

                message.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(stockLevelFilter));
                message.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append("api/StockManagement/GetStockLevels");

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>Returns stocklevel (current stock inv) detailed by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetStockLevelsForAutoOutputFixAsync(ZalneBex.Stock.StockLevelFilterDto stockLevelFilter)
        {
            return GetStockLevelsForAutoOutputFixAsync(stockLevelFilter, System.Threading.CancellationToken.None);
        }

        ///<summary>Returns stocklevel (current stock inv) detailed by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto> GetStockLevelsForAutoOutputFix(
            ZalneBex.Stock.StockLevelFilterDto stockLevelFilter)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockLevelsForAutoOutputFixAsync(stockLevelFilter)).GetAwaiter()
                .GetResult();
        }

        ///<summary>Returns stocklevel (current stock inv) detailed by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetStockLevelsForAutoOutputFixAsync(ZalneBex.Stock.StockLevelFilterDto stockLevelFilter, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("PATCH");

                message.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(stockLevelFilter));
                message.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                var urlBuilder_ = new System.Text.StringBuilder();
                // 177 answers this call on PATCH stocklevels/autooutputfix (the route written here was another version's).
                urlBuilder_.Append("api/sp/backend/stock/stocklevels/autooutputfix");

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>Returns stockinventory details by given paramenters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleDto>> GetStockArticlesAsync(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? companyId, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return GetStockArticlesAsync(profileId, materialId, treatmentId, paintingId, productId, companyId, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }

        ///<summary>Returns stockinventory details by given paramenters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleDto> GetStockArticles(
            int? profileId,
            int? materialId,
            int? treatmentId,
            int? paintingId,
            int? productId,
            int? companyId,
            ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode,
            ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockArticlesAsync(profileId, materialId, treatmentId, paintingId, productId, companyId, stockArticleExpandMode, productExpandMode)).GetAwaiter()
                .GetResult();
        }

        ///<summary>Returns stockinventory details by given paramenters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleDto>> GetStockArticlesAsync(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? companyId, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("GET");
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append("api/StockManagement/GetStockArticles?");
                if (profileId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("profileId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(profileId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (materialId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("materialId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(materialId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (treatmentId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("treatmentId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(treatmentId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (paintingId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("paintingId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(paintingId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (productId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("productId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(productId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (companyId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("companyId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (stockArticleExpandMode != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleExpandMode") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(stockArticleExpandMode?.ConvertToString(), System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (productExpandMode != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("productExpandMode") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(productExpandMode?.ConvertToString(), System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                urlBuilder_.Length--;

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>Returns stockarticle by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleAsync(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId)
        {
            return GetStockArticleAsync(profileId, materialId, treatmentId, paintingId, productId, System.Threading.CancellationToken.None);
        }

        ///<summary>Returns stockarticle by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.StockArticleDto GetStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId,
            int? productId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockArticleAsync(profileId, materialId, treatmentId, paintingId, productId)).GetAwaiter()
                .GetResult();
        }

        ///<summary>Returns stockarticle by given parameters</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleAsync(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("GET");
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append("api/StockManagement/GetStockArticle?");
                if (profileId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("profileId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(profileId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (materialId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("materialId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(materialId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (treatmentId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("treatmentId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(treatmentId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (paintingId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("paintingId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(paintingId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (productId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("productId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(productId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                urlBuilder_.Length--;

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>Saves stockarticle, and its products as article</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> SaveStockArticleAsync(ZalneBex.Stock.StockArticleDto dorrevikArticle)
        {
            return SaveStockArticleAsync(dorrevikArticle, System.Threading.CancellationToken.None);
        }

        ///<summary>Saves stockarticle, and its products as article</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.StockArticleDto SaveStockArticle(
            ZalneBex.Stock.StockArticleDto dorrevikArticle)
        {
            return System.Threading.Tasks.Task.Run(async () => await SaveStockArticleAsync(dorrevikArticle)).GetAwaiter()
                .GetResult();
        }

        ///<summary>Saves stockarticle, and its products as article</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> SaveStockArticleAsync(ZalneBex.Stock.StockArticleDto dorrevikArticle, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("POST");

                message.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(dorrevikArticle));
                message.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append("api/StockManagement/SaveStockArticle");

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>deletes article by given article id</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<string> DeleteStockArticleAsync(int stockArticleId)
        {
            return DeleteStockArticleAsync(stockArticleId, System.Threading.CancellationToken.None);
        }

        ///<summary>deletes article by given article id</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual string DeleteStockArticle(int stockArticleId)
        {
            return System.Threading.Tasks.Task.Run(async () => await DeleteStockArticleAsync(stockArticleId)).GetAwaiter()
                .GetResult();
        }

        ///<summary>deletes article by given article id</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<string> DeleteStockArticleAsync(int stockArticleId, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("POST");
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append("api/StockManagement/DeleteStockArticle?");
                if (stockArticleId == null)
                    throw new System.ArgumentNullException("stockArticleId");
                else
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(stockArticleId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                urlBuilder_.Length--;

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>get available quantity of a product on given date</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<int> GetAvailableQuantityAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int storageId, int locationId, double length, int? treatmentId, double? width, int? plateOffcutId, int? productId)
        {
            return GetAvailableQuantityAsync(dateTime, profileId, materialId, trackingId, storageId, locationId, length, treatmentId, width, plateOffcutId, productId, System.Threading.CancellationToken.None);
        }

        ///<summary>get available quantity of a product on given date</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual int GetAvailableQuantity(
            System.DateTimeOffset dateTime,
            int profileId,
            int materialId,
            int trackingId,
            int storageId,
            int locationId,
            double length,
            int? treatmentId,
            double? width,
            int? plateOffcutId,
            int? productId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetAvailableQuantityAsync(dateTime, profileId, materialId, trackingId, storageId, locationId, length, treatmentId, width, plateOffcutId, productId)).GetAwaiter()
                .GetResult();
        }

        ///<summary>get available quantity of a product on given date</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<int> GetAvailableQuantityAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int storageId, int locationId, double length, int? treatmentId, double? width, int? plateOffcutId, int? productId, System.Threading.CancellationToken cancellationToken)
        {
            return await base.GetValue(_httpClient, JsonSerializerSettings, async message =>
            {
                message.Method = new System.Net.Http.HttpMethod("GET");
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append("api/StockManagement/GetAvailableQuantity?");
                urlBuilder_.Append(System.Uri.EscapeDataString("dateTime") + "=").Append(System.Uri.EscapeDataString(dateTime.ToString("o"))).Append("&");
                urlBuilder_.Append(System.Uri.EscapeDataString("profileId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(profileId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                urlBuilder_.Append(System.Uri.EscapeDataString("materialId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(materialId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                urlBuilder_.Append(System.Uri.EscapeDataString("trackingId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(trackingId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                urlBuilder_.Append(System.Uri.EscapeDataString("storageId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(storageId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                urlBuilder_.Append(System.Uri.EscapeDataString("locationId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(locationId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                urlBuilder_.Append(System.Uri.EscapeDataString("length") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(length, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                if (treatmentId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("treatmentId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(treatmentId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (width != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("width") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(width, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (plateOffcutId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("plateOffcutId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(plateOffcutId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                if (productId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString("productId") + "=").Append(System.Uri.EscapeDataString(System.Convert.ToString(productId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
                urlBuilder_.Length--;

                PrepareRequest(_httpClient, message, urlBuilder_);
                var url_ = urlBuilder_.ToString();
                message.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                PrepareRequest(_httpClient, message, url_);

                return await SendRequest(_httpClient, JsonSerializerSettings, message, url_, cancellationToken);
            }).ConfigureAwait(false);
        }

        ///<summary>returns trackinglist aggregated by stockarticle, additionally grouped by measure and width for slabs</summary>
        /// <returns>Success</returns>
        /// <exception cref="BackendApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetTrackingListForStockArticleAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto)
        {
            return GetTrackingListForStockArticleAsync(trackingListFilterDto, System.Threading.CancellationToken.None);
        }
    }
}
