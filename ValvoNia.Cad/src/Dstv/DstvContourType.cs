/*
 * Values are character codes, so a cast to char recovers each member's character.
 */
namespace ValvoNia.Cad.Dstv
{
	public enum DstvContourType
	{
		UNKNOW = ' ',
		T = 't',
		W = 'w'
	}
}
