/*
 * Runs an HTTP GET-style request for workstation KPI data and turns the response into a result or
 * an ApiException. It does this through two asynchronous step structs, each of which keeps its
 * place in a state field across awaits. The first builds a query URL from whichever optional
 * filters are non-null and sends the request with the client's handler. It then copies response
 * and content headers into one dictionary and branches on the status code. The second reads a
 * response body into an ObjectResponseResult, either as a whole string or as a stream, using the
 * client's JSON settings.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class WorkstationAnalysisApiClient : global::Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
    {
        private partial struct ft : global::System.Runtime.CompilerServices.IAsyncStateMachine
        {
            /// <summary>
            /// Each call resumes from the point saved in cbr. Any value above 5 when cast to uint,
            /// such as -1, is a fresh start; 0 resumes after sending; 1 and 2 resume body reads for
            /// 200 and 500; 3, 4 and 5 resume text reads for 400, 415 and other codes. Before each
            /// await it records the resume value and returns, and it finishes with cbr set to -2.
            /// </summary>
            void global::System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
            {
                global::System.Text.StringBuilder urlBuilder = default;
                // The local copy of the state is what the finally blocks test, so they can tell a
                // suspended call (0 to 5) from a finished or failed one (negative).
                int state = cbr;
                global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient client = cbt;
                global::System.Collections.Generic.IEnumerable<global::ZalneBex.Analysis.KpiByWorkstationDto> result;
                try
                {
                    // The URL is built only on a fresh start; on a resume the builder is not
                    // needed again, because the request already holds its URI.
                    if ((uint)state > 5u)
                    {
                        urlBuilder = new global::System.Text.StringBuilder();
                        urlBuilder.Append(global::aju.lbq(43966));
                        // Each non-null filter adds one query pair: the escaped parameter name, a
                        // separator string, the escaped value as formatted by client.bpz with the
                        // invariant culture, and a trailing string. A null filter is left out of
                        // the URL entirely.
                        if (companyId != null)
                        {
                            urlBuilder.Append(global::System.Uri.EscapeDataString(global::aju.lbq(43544))).Append(global::aju.lbq(43534)).Append(global::System.Uri.EscapeDataString(client.bpz(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(43532));
                        }

                        if (workstationId != null)
                        {
                            urlBuilder.Append(global::System.Uri.EscapeDataString(global::aju.lbq(43530))).Append(global::aju.lbq(43534)).Append(global::System.Uri.EscapeDataString(client.bpz(workstationId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(43532));
                        }

                        if (periodType != null)
                        {
                            urlBuilder.Append(global::System.Uri.EscapeDataString(global::aju.lbq(43614))).Append(global::aju.lbq(43534)).Append(global::System.Uri.EscapeDataString(client.bpz(periodType, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(43532));
                        }

                        if (periodIndex != null)
                        {
                            urlBuilder.Append(global::System.Uri.EscapeDataString(global::aju.lbq(43675))).Append(global::aju.lbq(43534)).Append(global::System.Uri.EscapeDataString(client.bpz(periodIndex, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(43532));
                        }

                        if (compareWorkstationId != null)
                        {
                            urlBuilder.Append(global::System.Uri.EscapeDataString(global::aju.lbq(43688))).Append(global::aju.lbq(43534)).Append(global::System.Uri.EscapeDataString(client.bpz(compareWorkstationId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(43532));
                        }

                        // Drops the builder's last character before the text is turned into the
                        // request URI.
                        urlBuilder.Length--;
                        cbu = client.bpv;
                        // With cbv false, the outermost finally skips cbu.Dispose, so the object
                        // taken from client.bpv is not disposed by this call.
                        cbv = false;
                    }

                    try
                    {
                        // A new request message is made only on a fresh start; on a resume cbw
                        // already holds the one that was sent.
                        if ((uint)state > 5u)
                        {
                            cbw = new global::System.Net.Http.HttpRequestMessage();
                        }

                        try
                        {
                            // True for state -1 and for state 0, since (uint)(0 - 1) wraps to a
                            // large value. For example, state 3 gives 2, which is not above 4, so
                            // a resumed body read skips resending.
                            if ((uint)(state - 1) > 4u)
                            {
                                global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<global::System.Net.Http.HttpResponseMessage>.ConfiguredTaskAwaiter sendAwaiter;
                                // On a fresh start the method, Accept header and URI are set and
                                // the send begins. The send completes once the headers arrive,
                                // leaving the body to be read later.
                                if (state != 0)
                                {
                                    cbw.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(44344));
                                    cbw.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(44340)));
                                    string url = urlBuilder.ToString();
                                    cbw.RequestUri = new global::System.Uri(url, global::System.UriKind.RelativeOrAbsolute);
                                    sendAwaiter = cbu.SendAsync(cbw, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter();
                                    // If the send is still pending, the awaiter is stored in cbz
                                    // and control returns to the caller. Because state is now 0,
                                    // none of the finally blocks dispose anything.
                                    if (!sendAwaiter.IsCompleted)
                                    {
                                        state = 0;
                                        cbr = 0;
                                        cbz = sendAwaiter;
                                        cbs.AwaitUnsafeOnCompleted(ref sendAwaiter, ref this);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Resuming after the send: the stored awaiter is taken back
                                    // and cleared, and the state returns to -1 so the later
                                    // finally blocks may dispose again.
                                    sendAwaiter = cbz;
                                    cbz = default;
                                    state = -1;
                                    cbr = -1;
                                }

                                cbx = sendAwaiter.GetResult();
                                // cby marks that cbx holds a live response, so the inner finally
                                // disposes it only once it exists.
                                cby = true;
                            }

                            try
                            {
                                // Header capture and recording the status code run once per
                                // response, and not again when resuming a body read.
                                if ((uint)(state - 1) > 4u)
                                {
                                    // Starts from the response headers; any content header with
                                    // the same key then overwrites the earlier entry through the
                                    // indexer.
                                    cca = global::System.Linq.Enumerable.ToDictionary(cbx.Headers, (global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.IEnumerable<string>> h_) =>
                                    {
                                        return h_.Key;
                                    }, (global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.IEnumerable<string>> h_) =>
                                    {
                                        return h_.Value;
                                    });
                                    if (cbx.Content != null)
                                    {
                                        if (cbx.Content.Headers != null)
                                        {
                                            foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.IEnumerable<string>> contentHeader in cbx.Content.Headers)
                                            {
                                                cca[contentHeader.Key] = contentHeader.Value;
                                            }
                                        }
                                    }

                                    // The numeric status is kept in ccb so that every exception
                                    // below reports it.
                                    ccb = (int)cbx.StatusCode;
                                }

                                global::System.Net.HttpStatusCode status = cbx.StatusCode;
                                // Only 200 yields a result. Status 500 is read as an
                                // ErrorResponse, and every other code is read as text; all of
                                // these end in an exception.
                                if (status == global::System.Net.HttpStatusCode.OK)
                                {
                                    global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<global::System.Collections.Generic.IEnumerable<global::ZalneBex.Analysis.KpiByWorkstationDto>>>.ConfiguredTaskAwaiter objectAwaiter;
                                    // State 1 means this body read was suspended earlier, so the
                                    // stored awaiter in ccc is used instead of starting a second
                                    // read.
                                    if (state != 1)
                                    {
                                        objectAwaiter = client.ReadObjectResponseAsync<global::System.Collections.Generic.IEnumerable<global::ZalneBex.Analysis.KpiByWorkstationDto>>(cbx, cca, cancellationToken).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter();
                                        if (!objectAwaiter.IsCompleted)
                                        {
                                            state = 1;
                                            cbr = 1;
                                            ccc = objectAwaiter;
                                            cbs.AwaitUnsafeOnCompleted(ref objectAwaiter, ref this);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        objectAwaiter = ccc;
                                        ccc = default;
                                        state = -1;
                                        cbr = -1;
                                    }

                                    global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<global::System.Collections.Generic.IEnumerable<global::ZalneBex.Analysis.KpiByWorkstationDto>> objectResponse = objectAwaiter.GetResult();
                                    // A body that deserializes to null, for example the JSON
                                    // literal null, is treated as an error even with status 200.
                                    if (objectResponse.Object == null)
                                    {
                                        throw new global::Jalvavel.Processes.Base.BackendApi.ApiException(global::aju.lbq(44323), ccb, objectResponse.Text, cca, null);
                                    }

                                    result = objectResponse.Object;
                                }
                                else if (status == global::System.Net.HttpStatusCode.InternalServerError)
                                {
                                    global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<global::ZalneBex.Exceptions.ErrorResponse>>.ConfiguredTaskAwaiter errorAwaiter;
                                    if (state != 2)
                                    {
                                        errorAwaiter = client.ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(cbx, cca, cancellationToken).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter();
                                        if (!errorAwaiter.IsCompleted)
                                        {
                                            state = 2;
                                            cbr = 2;
                                            ccd = errorAwaiter;
                                            cbs.AwaitUnsafeOnCompleted(ref errorAwaiter, ref this);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        errorAwaiter = ccd;
                                        ccd = default;
                                        state = -1;
                                        cbr = -1;
                                    }

                                    global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<global::ZalneBex.Exceptions.ErrorResponse> errorResponse = errorAwaiter.GetResult();
                                    // If the 500 body cannot be read as an ErrorResponse, a plain
                                    // ApiException with the raw text is thrown instead of the
                                    // typed one.
                                    if (errorResponse.Object == null)
                                    {
                                        throw new global::Jalvavel.Processes.Base.BackendApi.ApiException(global::aju.lbq(44323), ccb, errorResponse.Text, cca, null);
                                    }

                                    // The typed exception carries the parsed ErrorResponse along
                                    // with the status, text and headers.
                                    throw new global::Jalvavel.Processes.Base.BackendApi.ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(44409), ccb, errorResponse.Text, cca, errorResponse.Object, null);
                                }
                                else
                                {
                                    // The resume value is also the branch tag. For example, status
                                    // 415 gives 4, so a text read suspended here resumes with
                                    // state 4 and matches the same branch, because cbx.StatusCode
                                    // does not change.
                                    int readState;
                                    if (status == global::System.Net.HttpStatusCode.BadRequest)
                                    {
                                        readState = 3;
                                    }
                                    else if (status == global::System.Net.HttpStatusCode.UnsupportedMediaType)
                                    {
                                        readState = 4;
                                    }
                                    else
                                    {
                                        readState = 5;
                                    }

                                    string responseText;
                                    // Reaching this with state equal to readState means the text
                                    // read was suspended, and its awaiter is taken back from cce.
                                    if (state == readState)
                                    {
                                        global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter textAwaiter = cce;
                                        cce = default;
                                        state = -1;
                                        cbr = -1;
                                        responseText = textAwaiter.GetResult();
                                    }
                                    else if (cbx.Content == null)
                                    {
                                        // With no content, codes other than 400 and 415 report
                                        // null text, while 400 and 415 report an empty string.
                                        responseText = readState == 5 ? null : string.Empty;
                                    }
                                    else
                                    {
                                        // Reads the whole body as text so that it can be put in
                                        // the exception; no deserialization is attempted for these
                                        // codes.
                                        global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter textAwaiter = cbx.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false).GetAwaiter();
                                        if (!textAwaiter.IsCompleted)
                                        {
                                            state = readState;
                                            cbr = readState;
                                            cce = textAwaiter;
                                            cbs.AwaitUnsafeOnCompleted(ref textAwaiter, ref this);
                                            return;
                                        }

                                        responseText = textAwaiter.GetResult();
                                    }

                                    // Only codes other than 400 and 415 build a message that
                                    // includes the numeric status between two fixed strings.
                                    if (readState == 5)
                                    {
                                        throw new global::Jalvavel.Processes.Base.BackendApi.ApiException(global::aju.lbq(44521) + ccb.ToString() + global::aju.lbq(44153), ccb, responseText, cca, null);
                                    }

                                    // Statuses 400 and 415 use the same message string as the
                                    // typed 500 exception.
                                    throw new global::Jalvavel.Processes.Base.BackendApi.ApiException(global::aju.lbq(44409), ccb, responseText, cca, null);
                                }
                            }
                            finally
                            {
                                // A negative state means the work has finished or failed rather
                                // than paused at an await, so the response can be released. While
                                // suspended, the state is 0 to 5 and the response stays open for
                                // the resumed step.
                                if (state < 0)
                                {
                                    if (cby)
                                    {
                                        cbx.Dispose();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // The request message is disposed under the same rule: only once the
                            // call is no longer waiting on an await.
                            if (state < 0)
                            {
                                if (cbw != null)
                                {
                                    cbw.Dispose();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The handler is disposed only when cbv is true, which the code above sets
                        // to false.
                        if (state < 0)
                        {
                            if (cbv)
                            {
                                cbu.Dispose();
                            }
                        }
                    }
                }
                catch (global::System.Exception exception)
                {
                    // Any failure, including the ApiExceptions thrown above, ends the task
                    // faulted. The state is set to -2 and the cbu reference is cleared.
                    cbr = -2;
                    cbu = null;
                    cbs.SetException(exception);
                    return;
                }

                // Normal completion: result is set only on the 200 path, since every other status
                // throws before reaching here.
                cbr = -2;
                cbu = null;
                cbs.SetResult(result);
            }

            [global::System.Diagnostics.DebuggerHidden]
            void global::System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(global::System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
            {
                // Passes the boxed copy to the builder so that later resumes act on the same
                // instance.
                cbs.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Reads an HTTP response body into an ObjectResponseResult&lt;T0&gt;, either as a string
        /// kept with the result or by streaming straight into the JSON serializer. The choice
        /// depends on client.ReadResponseAsString. Field ccf holds the resume value: 0 after a
        /// pending string read, 1 after a pending stream read, and -2 when done.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct fu<T0> : global::System.Runtime.CompilerServices.IAsyncStateMachine
        {
            /// <summary>
            /// Resume marker: 0 or 1 while an await is pending, negative otherwise.
            /// </summary>
            public int ccf;
            public global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<T0>> ccg;
            public global::System.Net.Http.HttpResponseMessage response;
            public global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient cch;
            public global::System.Collections.Generic.IReadOnlyDictionary<string, global::System.Collections.Generic.IEnumerable<string>> headers;
            /// <summary>
            /// Pending awaiters for the string read (cci) and the stream read (ccj), kept between
            /// suspension and resume.
            /// </summary>
            private global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter cci;
            private global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<global::System.IO.Stream>.ConfiguredTaskAwaiter ccj;

            void global::System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
            {
                int state = ccf;
                global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient client = cch;
                global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<T0> result;
                try
                {
                    // On a fresh call, a missing response or missing content yields default(T0)
                    // with empty text and no read. The check is skipped on a resume, because the
                    // content was already present when the read began.
                    if (state != 0 && state != 1 && (response == null || response.Content == null))
                    {
                        result = new global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<T0>(default(T0), string.Empty);
                    }
                    else if (state == 0 || (state != 1 && client.ReadResponseAsString))
                    {
                        // This branch is taken on a resume from 0, or on a fresh call when
                        // ReadResponseAsString is set. State 1 always goes to the stream branch.
                        global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter textAwaiter;
                        if (state != 0)
                        {
                            // Starts reading the whole body; if it is still pending, the awaiter
                            // is saved in cci and the call returns with state 0.
                            textAwaiter = response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false).GetAwaiter();
                            if (!textAwaiter.IsCompleted)
                            {
                                state = 0;
                                ccf = 0;
                                cci = textAwaiter;
                                ccg.AwaitUnsafeOnCompleted(ref textAwaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            // Resuming the string read: the awaiter is restored and cleared, and
                            // the state goes back to -1.
                            textAwaiter = cci;
                            cci = default;
                            state = -1;
                            ccf = -1;
                        }

                        // The full text is kept so that it goes into the result and into any
                        // exception raised while parsing.
                        string responseText = textAwaiter.GetResult();
                        try
                        {
                            // Deserializes with the client's JSON settings. The result pairs the
                            // typed value with the raw text, so callers can report the body even
                            // when the value is null.
                            T0 typedBody = global::Newtonsoft.Json.JsonConvert.DeserializeObject<T0>(responseText, client.JsonSerializerSettings);
                            result = new global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<T0>(typedBody, responseText);
                        }
                        catch (global::Newtonsoft.Json.JsonException exception)
                        {
                            // Only JSON errors are wrapped; the message embeds T0's full type name
                            // and carries the status, text, headers and original exception.
                            throw new global::Jalvavel.Processes.Base.BackendApi.ApiException(global::aju.lbq(45705) + typeof(T0).FullName + global::aju.lbq(45782), (int)response.StatusCode, responseText, headers, exception);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Streaming path: the body is never kept as a string, so results and
                            // errors here carry empty text.
                            global::System.Runtime.CompilerServices.ConfiguredTaskAwaitable<global::System.IO.Stream>.ConfiguredTaskAwaiter streamAwaiter;
                            if (state != 1)
                            {
                                // If opening the stream is pending, the awaiter goes into ccj and
                                // the call returns with state 1.
                                streamAwaiter = response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false).GetAwaiter();
                                if (!streamAwaiter.IsCompleted)
                                {
                                    state = 1;
                                    ccf = 1;
                                    ccj = streamAwaiter;
                                    ccg.AwaitUnsafeOnCompleted(ref streamAwaiter, ref this);
                                    return;
                                }
                            }
                            else
                            {
                                streamAwaiter = ccj;
                                ccj = default;
                                state = -1;
                                ccf = -1;
                            }

                            // The stream, reader and JSON reader are nested so that all three are
                            // disposed in reverse order after deserialization, even if it throws.
                            using (global::System.IO.Stream responseStream = streamAwaiter.GetResult())
                            using (global::System.IO.StreamReader streamReader = new global::System.IO.StreamReader(responseStream))
                            using (global::Newtonsoft.Json.JsonTextReader jsonTextReader = new global::Newtonsoft.Json.JsonTextReader(streamReader))
                            {
                                // A serializer built from the client's settings reads tokens
                                // directly from the stream.
                                T0 typedBody = global::Newtonsoft.Json.JsonSerializer.Create(client.JsonSerializerSettings).Deserialize<T0>(jsonTextReader);
                                result = new global::Jalvavel.Processes.Base.BackendApi.WorkstationAnalysisApiClient.ObjectResponseResult<T0>(typedBody, string.Empty);
                            }
                        }
                        catch (global::Newtonsoft.Json.JsonException exception)
                        {
                            // Same wrapping as the string path but with empty text, since none was
                            // buffered; the catch also covers failures while awaiting the stream
                            // that are JsonExceptions.
                            throw new global::Jalvavel.Processes.Base.BackendApi.ApiException(global::aju.lbq(45780) + typeof(T0).FullName + global::aju.lbq(45782), (int)response.StatusCode, string.Empty, headers, exception);
                        }
                    }
                }
                catch (global::System.Exception exception)
                {
                    // Any other exception, including the ApiExceptions above, faults the task with
                    // -2 as the final state.
                    ccf = -2;
                    ccg.SetException(exception);
                    return;
                }

                // Marks completion and hands the built result to the waiting caller.
                ccf = -2;
                ccg.SetResult(result);
            }

            /// <summary>
            /// Forwards the boxed state machine to the builder so that resumes continue on that
            /// same copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerHidden]
            void global::System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(global::System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
            {
                ccg.SetStateMachine(stateMachine);
            }
        }
    }
}
