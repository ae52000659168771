/*
 * Turns a sequence of API operations into an OperationViewModelList, wrapping each operation in
 * its own OperationViewModel. It follows the same convention as the row mappers and returns null,
 * not an empty list, for null or empty input, so callers must null-check. The optional service and
 * read-only flag are passed only to the list's constructor.
 */
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Ancillary
{
    // Operation here is the Api model's class: the namespace Jalvavel.Processes.Plm.Operation would hide it (alias inside the namespace wins).
    using Operation = Jalvavel.Processes.Api.Model.Operation;

    internal static class ViewModelMappers
    {
        /// <summary>
        /// The sequence is enumerated twice, once by Any and once by foreach, so a lazily built
        /// sequence is evaluated twice.
        /// </summary>
        internal static OperationViewModelList ToViewModelList(this IEnumerable<Operation> operationList, OperationService opService = null, bool readOnly = false)
        {
            OperationViewModelList viewModelList = null;
            if(operationList != null)
            {
                if(operationList.Any())
                {
                    viewModelList = new OperationViewModelList(opService, readOnly);
                    foreach(Jalvavel.Processes.Api.Model.Operation operation in operationList)
                    {
                        viewModelList.Add(new OperationViewModel(operation));
                    } 
                }
            }
            return viewModelList;
        }
    }
}
