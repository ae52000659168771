namespace Jalvavel.Single.Cryptography;

/// <summary>
/// The cipher of the stored database credentials. Its table and key are not in the tree: like
/// the hidden-string pieces that no part holds, it decodes nothing and hands its input on unchanged.
/// </summary>
public static class Vigenere
{
    public static string Decrypt(string value) => value;
}
