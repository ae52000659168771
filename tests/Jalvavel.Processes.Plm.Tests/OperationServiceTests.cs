using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.Api.Service;
using Xunit;
using ApiOperation = Jalvavel.Processes.Api.Model.Operation;

namespace Jalvavel.Processes.Plm.Tests
{
    public class OperationServiceTests
    {
        [Fact]
        public void GetStartedOperation_SkipsAnEndedOperation_AndFindsTheRunningOne()
        {
            // An employee's unvalidated operations: one stopped (start and end set), one still running.
            var ended = new ApiOperation { Id = 1, StartDateTime = new DateTime(2024, 3, 4, 8, 0, 0), EndDateTime = new DateTime(2024, 3, 4, 9, 0, 0) };
            var running = new ApiOperation { Id = 2, StartDateTime = new DateTime(2024, 3, 4, 9, 30, 0) };
            var service = new OperationService();

            Assert.Null(service.GetStartedOperation(7, new List<ApiOperation> { ended }));
            Assert.Null(service.GetStartedOperation(7, new List<ApiOperation> { ended, running }, 2));
            Assert.Same(running, service.GetStartedOperation(7, new List<ApiOperation> { ended, running }, 1));
        }
    }
}
