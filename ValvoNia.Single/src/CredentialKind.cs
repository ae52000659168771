namespace ValvoNia.Single
{
    /// <summary>
    /// Which service's FTP login Tools.GetFtpCredentials gives (another version's enum, written from its callers:
    /// Jalvavel.Forms' sample-image editor uploads with Product, the RabbitMQ installer (189) downloads with RabbitMQ).
    /// </summary>
    public enum CredentialKind
    {
        Product,
        RabbitMQ
    }
}
