using ValvoNia.Base.Enums;
using System;
using System.IO;

namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// Provides information for the import application.
    /// </summary>
    public class GedImportDescription
    {
        /// <summary>
        /// -1 marks an id that has not been set. The public setter accepts any value without the
        /// constructor's checks.
        /// </summary>
        private int id = -1;
        private Level level;

        /// <summary>
        /// Gets the level of ged information.
        /// </summary>
        public Level Level { get => this.level; set => this.level = value; }

        /// <summary>
        /// Gets the id of ged information, such as LibCopId.
        /// </summary>
        public int Id { get => this.id; set => this.id = value; }
        /// <summary>
        /// Gets the full path of the file to import.
        /// </summary>
        public string Path { get => this.path; set => this.path = value; }
        /// <summary>
        /// Gets the description of note to import into the object.
        /// </summary>
        public string ElementDescription { get => this.elementDescription; set => this.elementDescription = value; }

        private string path;
        private string elementDescription;

        /// <inheritdoc></inheritdoc>
        public GedImportDescription(Level level, int id, string path, string elementDescription)
        {
            switch (level)
            {
                case Level.COMPANY:
                case Level.DEPARTMENT:
                case Level.ITEM:
                case Level.STOCK:
                case Level.Project:
                case Level.Drawing:
                case Level.Assembly:
                case Level.Part:

                    this.level = level;

                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(level));
            }

            if (id > 0)
                this.id = id;
            else
                throw new ArgumentOutOfRangeException(nameof(id));

            // The file must already exist on disk. Setting Path later skips this check.
            if (File.Exists(path))
                this.path = path;
            else
                throw new ArgumentException(nameof(path));

            this.ElementDescription = elementDescription;
        }

        /// <summary>
        /// Gets the table name behind the level.
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public string GetTableName()
        {
            switch (this.Level)
            {
                case Level.DEPARTMENT:
                    return "cpydptnote";

                case Level.COMPANY:
                    return "cpyfile";

                case Level.ITEM:
                    return "itemnote";

                case Level.STOCK:
                    return "stocknote";

                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
