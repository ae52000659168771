/*
 * Pairs a read-only struct holding a response object and its text, and adds parameterless private
 * wrappers that forward to the overloads that take a cancellation token. Each wrapper passes
 * CancellationToken.None, so these fetches cannot be cancelled.
 */
namespace Jalvavel.Processes.Base.BackendApi {
    using ZalneBex.Base;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public partial class BaseInfosApiClient {
        /// <summary>
        /// Both fields are set only by the constructor, so a result cannot be changed after it is
        /// built.
        /// </summary>
        protected struct ObjectResponseResult<T> {
            private readonly T responseObject;
            private readonly string responseText;

            public ObjectResponseResult(T responseObject, string responseText) {
                this.responseObject = responseObject;
                this.responseText = responseText;
            }
            public T Object {
                get { return responseObject; }
            }
            public string Text {
                get { return responseText; }
            }
        }

        /// <summary>
        /// This wrapper calls GetActiveUnitsAsync, not an overload of its own name.
        /// </summary>
        private async Task<IEnumerable<UnitDto>> GetUnitsAsync() {
            return await GetActiveUnitsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// This resolves to the overload that takes a token, not to itself, because the argument
        /// lists differ.
        /// </summary>
        private async Task<IEnumerable<FunctionalFamilyDto>> GetFunctionalFamiliesAsync() {
            return await GetFunctionalFamiliesAsync(System.Threading.CancellationToken.None);
        }

        private async Task<IEnumerable<ModuleDto>> GetModulesAsync() {
            return await GetModulesAsync(System.Threading.CancellationToken.None);
        }

        private async Task<IEnumerable<ProfileDto>> GetProfilesAsync() {
            return await GetProfilesAsync(System.Threading.CancellationToken.None);
        }
    }
}
