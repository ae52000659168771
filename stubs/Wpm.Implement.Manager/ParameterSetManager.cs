// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Wpm.Implement.Manager
{
    /// <summary>A model's parameter sets: the values set and saved on them, read back (a parameter never set reads null).</summary>
    public class ParameterSetManager : IParameterSetManager
    {
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public IParameterValue GetParameterValue(string parameterSetName, string parameterName)
        {
            string key = parameterSetName + "|" + parameterName;
            lock (saved) { return new ParameterValue(this, key, saved.TryGetValue(key, out var value) ? value : null); }
        }

        internal void Save(string key, object value)
        {
            lock (saved) { saved[key] = value; }
        }

        private class ParameterValue : IParameterValue
        {
            private readonly ParameterSetManager owner;
            private readonly string key;
            private object value;

            public ParameterValue(ParameterSetManager owner, string key, object value) { this.owner = owner; this.key = key; this.value = value; }
            public object GetValue() => value;
            public void SetValue(object value) => this.value = value;
            public bool Save(ITransaction transaction) { owner.Save(key, value); return true; }
        }
    }
}
