/*
 * Fetches the enabled operation types by running an OperationTypeReader with OnlyEnabled set and
 * returning its list, disposing the reader when done.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Operation;

namespace Jalvavel.Processes.Plm.Api.Service
{
    public class OperationTypeService
    {
        public List<OperationType> GetAllActive()
        {
            List<OperationType> res = null;
            using (var reader = new OperationTypeReader())
            {
                var args = new OperationTypeReaderArgs();
                args.OnlyEnabled = true;
                OperationTypeReaderResult result = reader.Run(args);

                // A null reader result leaves res null, so callers must handle null.
                if (result != null)
                {
                    res = result.OperationTypes;
                }
            }

            return res;
        }

    }
}
