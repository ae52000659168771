/*
 * A shared instance pairs '(' as the opening separator with ')' as the closing one.
 */
namespace ValvoNia.Base.BlockString.Separator;

public class ParenthesesSeparator: IBlockStringSeparator
{
    public static readonly ParenthesesSeparator Value = new ParenthesesSeparator();

    public char Open => '(' ;

    public char Close => ')';
}
