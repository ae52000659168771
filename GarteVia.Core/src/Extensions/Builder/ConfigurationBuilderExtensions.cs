using System.IO;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using GarteVia.Core.Configuration;
using Jalvavel.Single.Constants;
using GarteVia.Core.Settings;

namespace GarteVia.Core.Extensions.Builder;

/// <summary>
/// Extension methods for configuring application settings via JSON files and environment variables.
/// </summary>
/// <remarks>This class provides methods to load configuration data into an application builder's configuration
/// system, combining settings from standard JSON files, environment-specific files, encrypted JSON files,
/// and environment variables. These extensions are helpful when setting up application configuration, enabling
/// multi-environment support and secure settings management.</remarks>
public static partial class ConfigurationBuilderExtensions
{
    /// <summary>
    /// Configures the application builder to use layered configuration sources, including base JSON files,
    /// environment-specific files, encrypted JSON files, and environment variables.
    /// </summary>
    /// <remarks>This method adds configuration sources in a specific order, with later sources overriding
    /// earlier ones. In production, the encrypted JSON file is added first, followed by the base JSON file. In other
    /// environments, the base JSON file is followed by the environment-specific JSON file. After that the parameters
    /// JSON file and finally the environment variables are added.</remarks>
    /// <typeparam name="TBuilder">A type that implements IHostApplicationBuilder, representing the application host builder to configure.</typeparam>
    /// <param name="builder">The application host builder to which configuration sources will be added.</param>
    /// <returns>The same TBuilder instance, enabling further chaining of configuration or service registration methods.</returns>
    public static TBuilder SetConfigurationFiles<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        // Add configuration files.
        var logger = LogManager.GetCurrentClassLogger();
        // Logs through NLog directly, because the host's logging is not built yet at this point.
        logger.Trace("ConfigurationFiles.Setting up configuration files...");

        // Set the base path to the directory containing this assembly.
        builder.Configuration.SetBasePath(Directory.GetParent(Assembly.GetExecutingAssembly().Location)!.FullName);

        // Sources added later override earlier ones for the same key. In production the encrypted
        // file comes first, so appsettings.json and everything after it can override its values;
        // in other environments the per-environment file overrides appsettings.json.
        if (builder.Environment.IsProduction())
        {
            // In production, add the encrypted JSON file with the apps
            // asymmetric encryption settings first.
            builder.Configuration.AddEncryptedJsonFile(JsonFileNames.ECCEncryptionKey, false, true, Keys.EncryptedJsonFileKey64);

            // Next, add the app settings file.
            builder.Configuration.AddJsonFile("appsettings.json", false, true);
        }
        else
        {
            // Add the app settings file first, as it contains settings that may be overridden by the environment-specific settings file.
            builder.Configuration.AddJsonFile("appsettings.json", false, true);

            // Next, add the app settings file for the specific environment.
            builder.Configuration.AddJsonFile($"appsettings.{builder.Environment.EnvironmentName}.json", false, true);
        }

        // Next, create a new instance of the parameters settings.
        var parametersSettings = new ParametersSettings();

        // Next, add the parameters settings file, if it exists.
        builder.Configuration.AddJsonFile(parametersSettings.FilePath, true, true);

        // Add the environment variables configuration last, so that they can override all other configuration sources.
        builder.Configuration.AddEnvironmentVariables($"{Program.Namespace}_");

        // Final order, from lowest to highest priority: the encrypted or environment file,
        // appsettings.json or the environment file, the parameters file, then environment
        // variables. With the "{Program.Namespace}_" prefix, that prefix is removed from each
        // variable name, and the rest of the name becomes the key.
        return builder;
    }

    /// <summary>
    /// Adds an encrypted JSON configuration file to the configuration builder.
    /// </summary>
    /// <remarks>Use this extension method to securely load configuration values from files that are encrypted
    /// with the specified key. The file is not optional and is not reloaded on change.</remarks>
    /// <param name="builder">The configuration builder to which the encrypted JSON file will be added.</param>
    /// <param name="path">The file system path to the encrypted JSON configuration file.</param>
    /// <param name="key">The encryption key used to decrypt the configuration file.</param>
    /// <returns>The same IConfigurationBuilder instance, enabling further chaining of configuration sources.</returns>
    private static IConfigurationBuilder AddEncryptedJsonFile(this IConfigurationBuilder builder, string path, byte[] key) =>
        builder.AddEncryptedJsonFile(null, path, false, false, key);

    /// <summary>
    /// Adds an encrypted JSON configuration file to the configuration builder.
    /// </summary>
    /// <remarks>Use this method to securely load configuration data from files that are encrypted at rest.
    /// The contents will be decrypted using the provided encryption key. The file is not reloaded on change.</remarks>
    /// <param name="builder">The configuration builder to which the encrypted JSON file will be added.</param>
    /// <param name="path">The file system path to the encrypted JSON file to load.</param>
    /// <param name="optional">A value indicating whether the file is optional. If true, the configuration will not throw an exception if the
    /// file does not exist.</param>
    /// <param name="key">The encryption key used to decrypt the JSON file.</param>
    /// <returns>The same IConfigurationBuilder instance so that multiple calls can be chained.</returns>
    private static IConfigurationBuilder AddEncryptedJsonFile(this IConfigurationBuilder builder, string path, bool optional, byte[] key) =>
        builder.AddEncryptedJsonFile(null, path, optional, false, key);

    /// <summary>
    /// Adds an encrypted JSON configuration file to the application's configuration system, using the specified path,
    /// encryption key and options.
    /// </summary>
    /// <remarks>Use this method to securely load configuration data from files that are encrypted at rest, such
    /// as sensitive application settings. The file is decrypted using the provided key before being added to the
    /// configuration.</remarks>
    /// <param name="builder">The configuration builder to which the encrypted JSON file will be added.</param>
    /// <param name="path">The file system path to the encrypted JSON configuration file.</param>
    /// <param name="optional">true to suppress an exception if the file does not exist; otherwise, false.</param>
    /// <param name="reloadOnChange">true to automatically reload configuration when the file changes; otherwise, false.</param>
    /// <param name="key">The encryption key used to decrypt the configuration file.</param>
    /// <returns>An IConfigurationBuilder instance that has been configured to include the encrypted JSON file as a configuration
    /// source.</returns>
    private static IConfigurationBuilder AddEncryptedJsonFile(this IConfigurationBuilder builder, string path, bool optional,
        bool reloadOnChange, byte[] key) =>
        builder.AddEncryptedJsonFile(null, path, optional, reloadOnChange, key);

    /// <summary>
    /// Adds an encrypted JSON file source to the configuration builder, enabling configuration to be loaded from an
    /// encrypted file.
    /// </summary>
    /// <param name="builder">The configuration builder to which the encrypted JSON file will be added.</param>
    /// <param name="configureSource">A delegate to configure the EncryptedJsonConfigurationSource before it is added.</param>
    /// <returns>The same IConfigurationBuilder instance, enabling method chaining.</returns>
    private static IConfigurationBuilder AddEncryptedJsonFile(this IConfigurationBuilder builder, Action<EncryptedJsonConfigurationSource> configureSource) =>
        builder.Add(configureSource);
}
