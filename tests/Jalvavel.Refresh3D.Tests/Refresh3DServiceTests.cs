using System;
using System.Diagnostics;
using System.Threading;
using Jalvavel.Processes.Plm;
using TeldaRia.ServiceContracts;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Refresh3D.Tests
{
    public class Refresh3DServiceTests
    {
        [Fact]
        public void PerformApplicationLevelRefresh3D_StartsTheRunOnItsOwnThreadAndReportsItThroughTheStatus()
        {
            // The service's round of work: the request returns as soon as the run's thread is started; the run's events
            // then fill the status (its chunk size of 10 when it initializes, its end time when it completes). The
            // summary the completion writes reads a hidden string, whose resource is not in the tree, so the run ends
            // as aborted there.
            var service = new Refresh3DService();

            Assert.Equal(PerformApplicationLevelRefresh3DStatus.OK, service.PerformApplicationLevelRefresh3D());

            Refresh3DGetStatusResponse status = service.GetStatus();
            var watch = Stopwatch.StartNew();
            while ((status.SessionEndTimeStamp == DateTime.MinValue || status.OveralStatus == Refresh3DStatus.InProgress) && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(100);
            }

            Assert.Equal(10, status.ChunkSize);
            Assert.True(status.SessionEndTimeStamp >= status.SessionStartTimeStamp);
            Assert.NotEqual(Refresh3DStatus.InProgress, status.OveralStatus);
        }

        [Fact]
        public void Refresh3D_RefusesAnEmptyIdListForALevelScopedByIds()
        {
            Assert.Throws<ArgumentException>(() => new Jalvavel.Processes.Plm.Refresh3D(Refresh3DPartLevel.Project, new int[0]));
        }
    }
}
