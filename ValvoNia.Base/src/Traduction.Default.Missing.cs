namespace ValvoNia.Base
{
	public static partial class Traduction
	{
		/// <summary>
		/// The strongly typed texts of another version (Traduction.Default.&lt;Name&gt;.Texte) that 141's assembly tool grid
		/// heads its columns with. No piece holds their texts: each one is its name used as a key word, which Texte looks up
		/// in the dictionary as TradWord does (a key word missing there is shown in capitals).
		/// </summary>
		public static DefaultTexts Default { get; } = new DefaultTexts();

		public sealed class DefaultTexts
		{
			public TradText SP_DataGridViewAssemblyTool_ColTraductionallocated { get; } = new TradText("SP_DataGridViewAssemblyTool_ColTraductionallocated");
			public TradText SP_DataGridViewAssemblyTool_ColTraductionQuantity { get; } = new TradText("SP_DataGridViewAssemblyTool_ColTraductionQuantity");
			public TradText SP_DataGridViewActivity_ColTraductionMachineUsedDuration { get; } = new TradText("SP_DataGridViewActivity_ColTraductionMachineUsedDuration");
			public TradText SP_DataGridViewGammeTooling_ColTraductionDuration { get; } = new TradText("SP_DataGridViewGammeTooling_ColTraductionDuration");
			public TradText SP_DataGridViewActivity_ColTraductionUsedDuration { get; } = new TradText("SP_DataGridViewActivity_ColTraductionUsedDuration");
			public TradText SP_DataGridViewTooling_ColTraductionComment { get; } = new TradText("SP_DataGridViewTooling_ColTraductionComment");
			public TradText SP_DataGridViewSpeedEntities_ColTraductionMaxTime { get; } = new TradText("SP_DataGridViewSpeedEntities_ColTraductionMaxTime");
			public TradText LaunchedBox_Message { get; } = new TradText("LaunchedBox_Message");
		}

		/// <summary>One text of Default: its key word and its translation.</summary>
		public sealed class TradText
		{
			public TradText(string key) { Key = key; }

			public string Key { get; }

			public string Texte => TradWord(Key);
		}
	}
}
