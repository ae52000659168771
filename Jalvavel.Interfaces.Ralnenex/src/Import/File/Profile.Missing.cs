using System;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    /// <summary>
    /// The profile of a part row, named by its Size column (written from Part.FromFile, its one caller; no piece holds
    /// it). An empty size throws, which the caller reports as an invalid Size field.
    /// </summary>
    [DebuggerDisplay("Name={this.Name}")]
    class Profile
    {
        public string Name { get; }

        public Profile(string size)
        {
            if (string.IsNullOrWhiteSpace(size) || size.Trim() == "NA")
                throw new ArgumentNullException(nameof(size));
            Name = size.Trim();
        }
    }
}
