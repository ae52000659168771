using System;

/// <summary>
/// The hidden-string table that the Feedback service reads its service name from. No part holds a copy, and its
/// member takes no id that could be handed on to a runtime, so it decodes nothing and gives nothing.
/// </summary>
internal static class ObfuscatedEncryptClassSp
{
	internal static class ObfuscateCodeSp
	{
		internal static string StrFeedback => throw new NotSupportedException("ObfuscatedEncryptClassSp.ObfuscateCodeSp.StrFeedback: its body did not come with the commit");
	}
}
