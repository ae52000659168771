using Microsoft.AspNetCore.Http;

namespace GarteVia.Core.Utils
{
    public static class FormFileExtensions
    {
        /// <summary>
        /// Конвертация <see cref="IFormFile"/> в <see cref="CachedUploadedFile"/>
        /// </summary>
        /// <param name="file"><see cref="IFormFile"/></param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="CachedUploadedFile"/></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static async Task<CachedUploadedFile> ToCache(this IFormFile file, CancellationToken cancellationToken)
        {
            // A null file fails at once rather than yielding an empty cache entry.
            if (file is null) throw new ArgumentNullException(nameof(file));

            // Length is the size reported by the form, not the number of bytes copied.
            // The whole upload is buffered in memory, so memory use grows with file size and the
            // bytes outlive the request.
            using var ms = new MemoryStream();
            await file.CopyToAsync(ms, cancellationToken);

            var cached = new CachedUploadedFile
            {
                FileName = file.FileName,
                ContentType = file.ContentType,
                Length = file.Length,
                Content = ms.ToArray(),
            };

            return cached;
        }

        /// <summary>
        /// Конвертация 
        /// <see cref="System.Collections.Generic.IEnumerable{IFormFile}"/> 
        /// в
        /// <see cref="CachedUploadedFile"/> для безопасного использования вне жизни IFormFile в 
        /// Minimal-API обработчиках
        /// </summary>
        /// <param name="files">Коллекция IFormFile</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Коллекция <see cref="CachedUploadedFile"/></returns>
        public static async Task<IReadOnlyList<CachedUploadedFile>> ToCache(
            this System.Collections.Generic.IEnumerable<IFormFile> files,
            CancellationToken cancellationToken)
        {
            // Конвертация файлов в кеш
            if (cancellationToken.IsCancellationRequested) 
                return await Task.FromCanceled<IReadOnlyList<CachedUploadedFile>>(cancellationToken);

            // Безопасный список файлов
            var list = new List<CachedUploadedFile>();

            // Кеширование для каждого
            foreach (var f in files)
            {
                // Cancellation between files stops the loop and returns the files cached so far,
                // without throwing. Cancellation during a copy surfaces from CopyToAsync instead.
                if (cancellationToken.IsCancellationRequested) 
                    break;

                var cached = await f.ToCache(cancellationToken);

                list.Add(cached);
            }

            // An empty input sequence yields an empty read-only list.
            return list.AsReadOnly();
        }
    }
}
