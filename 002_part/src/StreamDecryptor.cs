/*
 * Builds a decrypting stream around the input: the fixed prefix plus the decoded text form an RSA
 * modulus, which drives a cipher whose output seeds a verifier. The input is read through that
 * cipher, and the verifier and a shared entropy source go to the result.
 */
using System;
using System.IO;

static class StreamDecryptor{
    /// <summary>
    /// 65537 is the usual RSA public exponent.
    /// </summary>
    static readonly BigNumber publicExponent = BigNumber.avd(65537ul);
    static readonly EntropySource entropy = new EntropySource();
    public static Stream CreateDecryptingStream(Stream input, byte[] prefix, string encoded) {
        byte[] decoded = Convert.FromBase64String(encoded);

        // Prefix bytes come first, then decoded bytes; invalid base64 or a null prefix throws.
        byte[] full = new byte[prefix.Length + decoded.Length];
        Buffer.BlockCopy(prefix, 0, full, 0, prefix.Length);
        Buffer.BlockCopy(decoded, 0, full, prefix.Length, decoded.Length);

        CipherWrapper cipher;
        BigNumber modulus = new BigNumber(1, full);
        RsaEngine engine = new RsaEngine(false, modulus, publicExponent);
        cipher = new CipherWrapper(new TransformBlock(false, engine, false));

        Verifier verifier = new Verifier();
        verifier.avr(cipher.__naaebabd922667340d55ac21a());

        var keyVerifier = verifier;

        CryptoStream result = new CryptoStream(new StreamAdapter(input, cipher), keyVerifier, entropy, false);
        return result;
    }
}
