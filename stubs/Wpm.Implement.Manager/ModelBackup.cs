// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Wpm.Implement.Manager
{
    /// <summary>
    /// Saves a model, or a list of its entities, to a file: one line per entity (type, id, fields). The engine's own backup
    /// format is not known; this keeps what it is given.
    /// </summary>
    public class ModelBackup
    {
        public static ModelBackup Create() => new ModelBackup();

        public bool Backup(IModel model, bool minimal, string fileName, string comment)
        {
            var m = model as Model;
            if (m == null) return false;
            List<IEntity> entities;
            lock (m.Entities) { entities = m.Entities.Values.Cast<IEntity>().ToList(); }
            File.WriteAllText(fileName, Write(entities, comment));
            m.LastBackup = DateTime.Now;
            return true;
        }

        /// <summary>The 4.0.2 wrapper's (135) shorter forms: no comment, no progress.</summary>
        public bool BackupZip(IContext context, SaveModelType saveModelType, IEnumerable<IEntity> entities, string fileName) => BackupZip(context, saveModelType, entities, fileName, null, null);

        public bool BackupZip(IContext context, SaveModelType saveModelType, IEnumerable<IEntity> entities, string fileName, string comment) => BackupZip(context, saveModelType, entities, fileName, comment, null);

        /// <summary>The 4.1.3 wrapper's (042) form: the entities, the file and a comment (a complete save).</summary>
        public bool BackupZip(IContext context, IEnumerable<IEntity> entities, string fileName, string comment) => BackupZip(context, SaveModelType.Complete, entities, fileName, comment, null);

        /// <summary>The 4.1.1 wrapper's (040) form: the entities and the file (a complete save, no comment).</summary>
        public bool BackupZip(IContext context, IEnumerable<IEntity> entities, string fileName) => BackupZip(context, SaveModelType.Complete, entities, fileName, null, null);

        public bool BackupZip(IContext context, SaveModelType saveModelType, IEnumerable<IEntity> entities, string fileName, string comment, object progress)
        {
            if (File.Exists(fileName)) File.Delete(fileName);
            using (var zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("model.txt").Open()))
            {
                writer.Write(Write(entities, comment));
            }
            return true;
        }

        private static string Write(IEnumerable<IEntity> entities, string comment)
        {
            var text = new StringBuilder();
            text.AppendLine("# " + comment);
            foreach (var entity in entities)
            {
                text.Append(entity.EntityTypeKey).Append('\t').Append(entity.Id);
                if (entity is Entity e)
                    foreach (var field in e.Fields) text.Append('\t').Append(field.Key).Append('=').Append(field.Value);
                text.AppendLine();
            }
            return text.ToString();
        }
    }
}
