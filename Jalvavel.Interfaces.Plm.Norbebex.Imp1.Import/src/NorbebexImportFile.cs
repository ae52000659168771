/*
 * Reads one import file as four blocks in a fixed order: header, profile, outline, drillings.
 */
namespace Jalvavel.Interfaces.Plm.Norbebex.Imp1.Import
{
	using System.IO;
    using System.Text;
    using System.Collections.Generic;
    
	internal class NorbebexImportFile
	{
		private readonly List<NorbebexFileBlock> blocks;

		public string Name { get; set; }

		public HeaderFileBlock Header { get; private set; }

		public ProfileFileBlock Profile { get; private set; }

		public OutlineFileBlock Outline { get; private set; }
		
		public DrillingsFileBlock Drillings { get; private set; }

		public NorbebexImportFile()
        {
			this.Header = new HeaderFileBlock();
			this.Profile = new ProfileFileBlock();
			this.Outline = new OutlineFileBlock();
			this.Drillings = new DrillingsFileBlock();
			// The list order is the read order. Every block reads from the same UTF-8 reader in
			// turn, so each one starts where the previous one stopped, and reordering the list
			// would misparse the file.
			this.blocks = new List<NorbebexFileBlock>
			{
				this.Header, this.Profile, this.Outline, this.Drillings,
			};
		}

		public void ReadFrom(string outputfilePath)
		{
			using (StreamReader reader = new StreamReader(outputfilePath, Encoding.UTF8))
			{
				foreach (NorbebexFileBlock block in this.blocks)
				{
					block.ReadFrom(reader);
				}

				reader.Close();
			}
		}
	}
}
