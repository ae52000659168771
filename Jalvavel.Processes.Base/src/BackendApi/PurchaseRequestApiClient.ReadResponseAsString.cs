/*
 * Adds purchase request calls to the backend client, along with helpers for holding responses and
 * formatting values. Each async method without a token forwards to an overload that takes a
 * CancellationToken, passing CancellationToken.None. Each synchronous method runs the matching
 * async method through Task.Run and blocks until it finishes. ObjectResponseResult pairs a
 * response object with its raw text. ConvertToString turns values into strings, using enum member
 * attributes and recursing into array elements.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
#pragma warning disable

    public partial class PurchaseRequestApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Reads and writes the _readResponseAsString field directly, with no checks.
        /// </summary>
        public bool ReadResponseAsString
        {
            get => this._readResponseAsString;
            set => this._readResponseAsString = value;
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestDto> SavePurchaseRequestAndDetailsAsync(global::ZalneBex.Stock.PurchaseRequestAndDetailsSaveDto saveDto)
        {
            // CancellationToken.None means a call made through this overload cannot be cancelled.
            return SavePurchaseRequestAndDetailsAsync(saveDto, global::System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual global::ZalneBex.Stock.PurchaseRequestDto SavePurchaseRequestAndDetails(global::ZalneBex.Stock.PurchaseRequestAndDetailsSaveDto saveDto)
        {
            // Task.Run starts the async call on the thread pool, away from the caller's
            // synchronization context. Without it, blocking on a UI or single-threaded context
            // could deadlock while the continuation waits for that context.
            // GetAwaiter().GetResult() rethrows the original exception, such as an ApiException,
            // rather than wrapping it in an AggregateException.
            var task = global::System.Threading.Tasks.Task.Run(() => SavePurchaseRequestAndDetailsAsync(saveDto));
            return task.GetAwaiter().GetResult();
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestDto> DuplicatePurchaseRequestAsync(int id, string newNumber, global::System.Nullable<int> employeeId)
        {
            // The nullable employeeId is passed on unchanged, including when it is null.
            return DuplicatePurchaseRequestAsync(id, newNumber, employeeId, global::System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual global::ZalneBex.Stock.PurchaseRequestDto DuplicatePurchaseRequest(int id, string newNumber, global::System.Nullable<int> employeeId)
        {
            // Same blocking pattern as SavePurchaseRequestAndDetails: runs on the thread pool,
            // blocks, and rethrows the unwrapped exception.
            var task = global::System.Threading.Tasks.Task.Run(() => DuplicatePurchaseRequestAsync(id, newNumber, employeeId));
            return task.GetAwaiter().GetResult();
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestToProcessProductionChangeDto> GetPurchaseRequestDetailToProcessProductionChangeAsync(global::System.Nullable<int> purId, global::System.Nullable<int> pudId)
        {
            // Both nullable ids are forwarded as given, so either one may be null.
            return GetPurchaseRequestDetailToProcessProductionChangeAsync(purId, pudId, global::System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual global::ZalneBex.Stock.PurchaseRequestToProcessProductionChangeDto GetPurchaseRequestDetailToProcessProductionChange(global::System.Nullable<int> purId, global::System.Nullable<int> pudId)
        {
            // Blocks the calling thread until the async lookup finishes.
            var task = global::System.Threading.Tasks.Task.Run(() => GetPurchaseRequestDetailToProcessProductionChangeAsync(purId, pudId));
            return task.GetAwaiter().GetResult();
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<bool> ProcessProductionChangeForPurchaseRequestAsync(global::System.Nullable<int> purId, global::System.Nullable<int> pudId, global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.ProcessProductionChangeDto> pudToProcessList)
        {
            // The list is forwarded as the same reference, along with CancellationToken.None.
            return ProcessProductionChangeForPurchaseRequestAsync(purId, pudId, pudToProcessList, global::System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        /// <exception cref="global::Sp.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public virtual bool ProcessProductionChangeForPurchaseRequest(global::System.Nullable<int> purId, global::System.Nullable<int> pudId, global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.ProcessProductionChangeDto> pudToProcessList)
        {
            // Blocks until the async call completes and returns its bool result.
            var task = global::System.Threading.Tasks.Task.Run(() => ProcessProductionChangeForPurchaseRequestAsync(purId, pudId, pudToProcessList));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Immutable pair set only by the constructor; a default instance holds default(T) and a
        /// null Text.
        /// </summary>
        protected struct ObjectResponseResult<T>
        {
            private readonly T responseObject;
            private readonly string responseText;

            public ObjectResponseResult(T responseObject, string responseText)
            {
                this.responseObject = responseObject;
                this.responseText = responseText;
            }

            public T Object
            {
                get { return responseObject; }
            }

            public string Text
            {
                get { return responseText; }
            }
        }

        /// <summary>
        /// Enums, bools, byte arrays and other arrays get special handling; every other value goes
        /// through Convert.ToString with the given culture.
        /// </summary>
        private string ConvertToString(object value, global::System.Globalization.CultureInfo cultureInfo)
        {
            // A null value becomes an empty string rather than throwing.
            if (value == null)
                return string.Empty;

            if (value is global::System.Enum)
            {
                // GetName returns null when the value is not a single defined member, such as a
                // combined flags value. In that case the enum branch is skipped and the general
                // Convert.ToString at the end formats it.
                var name = global::System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var memberInfo = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (memberInfo != null)
                    {
                        // An EnumMember attribute with a Value wins; if the attribute is present
                        // but its Value is null, the member name is used.
                        if (global::System.Reflection.CustomAttributeExtensions.GetCustomAttribute(memberInfo, typeof(global::System.Runtime.Serialization.EnumMemberAttribute)) is global::System.Runtime.Serialization.EnumMemberAttribute attribute)
                        {
                            if ((attribute.Value != null) == true)
                                return attribute.Value;
                            else
                                return name;
                        }
                    }

                    // A defined member without the attribute becomes its underlying number: a
                    // member equal to 2 yields "2", not its name.
                    var converted = global::System.Convert.ToString(global::System.Convert.ChangeType(value, global::System.Enum.GetUnderlyingType(value.GetType()), cultureInfo));
                    if (converted != null)
                        return converted;

                    return string.Empty;
                }
            }
            else if (value is bool)
            {
                // Lower-cased so that true becomes "true" rather than "True".
                return global::System.Convert.ToString((bool)value, cultureInfo).ToLowerInvariant();
            }
            else if (value is byte[])
            {
                // This check must come before the general array branch, because byte[] is also an
                // array; byte arrays become Base64 rather than a comma list.
                return global::System.Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                // OfType<object> drops null elements, so {1, null, 3} becomes "1,3". Each element
                // is converted recursively, so enum elements follow the same rules.
                var array = global::System.Linq.Enumerable.OfType<object>((global::System.Array)value);
                return string.Join(",", global::System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            // The culture affects numbers and dates: 1.5 under a culture that uses a comma decimal
            // separator becomes "1,5".
            var rawValue = global::System.Convert.ToString(value, cultureInfo);
            if (rawValue != null)
                return rawValue;

            return string.Empty;
        }
    }

#pragma warning restore
}
