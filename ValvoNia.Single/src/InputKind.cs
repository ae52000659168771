namespace ValvoNia.Single
{
    /// <summary>
    /// What a text handed to Tools.Encrypt and Tools.Decrypt holds; a text is decrypted with the
    /// kind it was encrypted with.
    /// </summary>
    public enum InputKind
    {
        Normal,
        Username,
        Password,
        AdminName,
        /// <summary>
        /// A text kept in its encrypted, base64-written form (the services' stored logins).
        /// </summary>
        Base64,
        Number
    }
}
