/*
 * Tracks one work unit's lifetime in the repository. The constructor registers the unit and keeps
 * its id. Progress updates go straight to the repository, while the result and log are held in
 * memory and written only when Dispose closes the unit. After Dispose, each mutator and a second
 * Dispose throw ObjectDisposedException, but Guid still returns the closed unit's id.
 */
using System;
using Jalvavel.Logic.Repositories.WorkUnit;

namespace Jalvavel.Logic.Services.WorkUnit {
    public class WorkUnitManager : IWorkUnitManager
    {
        private IWorkUnitRepository workUnitRepository;
        private Guid typeGuid;
        private string typeLabel;
        private Objects.WorkUnit.WorkUnitProgressMode progressMode;

        private Guid guid = Guid.Empty;
        /// <summary>
        /// Holds the id after Dispose clears guid, so Guid stays readable. An empty guid field is
        /// the disposed marker.
        /// </summary>
        private Guid disposedGuid = Guid.Empty;
        private string result = null;
        private string log = null;

        public Guid Guid {
            get {
                return guid != Guid.Empty ? guid : disposedGuid;
            }
        }

        public Guid TypeGuid { get { return typeGuid; } }
        public string TypeLabel { get { return typeLabel; } }
        public Objects.WorkUnit.WorkUnitProgressMode ProgressMode { get { return progressMode; } }

        public WorkUnitManager(IWorkUnitRepository workUnitRepository, Guid typeGuid, string typeLabel, Objects.WorkUnit.WorkUnitProgressMode progressMode) {
            if(workUnitRepository == null) {
                throw new ArgumentNullException("workUnitRepository is null");
            }
            this.workUnitRepository = workUnitRepository;
            this.typeGuid = typeGuid;
            this.typeLabel = typeLabel;
            this.progressMode = progressMode;

            guid = workUnitRepository.GetNewWorkUnit(this.typeGuid, this.typeLabel, this.progressMode);

            // An empty id from the repository counts as a failed registration.
            if (guid == Guid.Empty) {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Accepts 0 to 100 inclusive. For example, -1 or 101 throws before the repository is
        /// called.
        /// </summary>
        public void UpdateProgress(int value) {
            if(guid != Guid.Empty) {
                if(value < 0) {
                    throw new ArgumentOutOfRangeException();
                }
                if(value > 100) {
                    throw new ArgumentOutOfRangeException();
                }
                workUnitRepository.UpdateProgress(guid, value);
            } else {
                throw new ObjectDisposedException("WorkUnitManager");
            }
        }

        public void SetResult(string result) {
            if (guid != Guid.Empty) {
                // Kept only in memory. A later call overwrites it, and the value reaches the
                // repository at Dispose.
                this.result = result;
            } else {
                throw new ObjectDisposedException("WorkUnitManager");
            }
        }

        public void SetLog(string log) {
            if (guid != Guid.Empty) {
                this.log = log;
            } else {
                throw new ObjectDisposedException("WorkUnitManager");
            }
        }

        public void Dispose() {
            if (guid != Guid.Empty) {
                workUnitRepository.CloseWorkUnit(guid, result, log);
                // The fields are swapped only after CloseWorkUnit returns, so if closing throws,
                // guid stays set and Dispose can be called again.
                disposedGuid = guid;
                guid = Guid.Empty;
            } else {
                throw new ObjectDisposedException("WorkUnitManager");
            }
        }
    }
}
