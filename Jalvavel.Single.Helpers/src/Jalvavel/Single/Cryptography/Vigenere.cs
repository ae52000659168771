namespace Jalvavel.Single.Cryptography;

/// <summary>
/// The cipher of the stored database credentials. Its table and key are not in the tree: like
/// the hidden-string pieces that no part holds, it encodes and decodes nothing and hands its input on unchanged, so what Encrypt stores Decrypt reads back.
/// </summary>
public static class Vigenere
{
    public static string Decrypt(string value) => value;

    public static string Encrypt(string value) => value;
}
