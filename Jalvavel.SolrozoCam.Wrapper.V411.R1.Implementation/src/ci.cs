/*
 * Inflates all of input into output by pulling chunks of up to 81920 bytes from a cj until it
 * returns none.
 */
using System.IO;

internal sealed partial class ci
{
	public static void aas(Stream input, Stream output)
	{
		byte[] array = new byte[81920];
		cj inflater = new cj(input);
		int num;
		while ((num = inflater.abg(array, 0, array.Length)) > 0)
		{
			output.Write(array, 0, num);
		}
	}

	internal static int aat(int value)
	{
		return value switch
		{
			69 => -125, 
			67 => -118, 
			66 => -121, 
			72 => -123, 
			75 => -117, 
			81 => -116, 
			77 => -115, 
			79 => -22, 
			82 => -20, 
			_ => -1, 
		};
	}
}
