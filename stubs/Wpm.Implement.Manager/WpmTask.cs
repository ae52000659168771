// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Threading.Tasks;

namespace Wpm.Implement.Manager
{
    /// <summary>A named job run on a pool thread; a failure of the job faults the task with a WpmTaskException.</summary>
    public class WpmTask
    {
        private readonly Action<WpmTask> job;

        public WpmTask(string name, Action<WpmTask> job)
        {
            Name = name;
            this.job = job;
        }

        public string Name { get; }

        public Task Run()
        {
            return Task.Run(() =>
            {
                try
                {
                    job(this);
                }
                catch (Exception ex)
                {
                    throw new WpmTaskException(Name + ": " + ex.Message, ex);
                }
            });
        }
    }
}
