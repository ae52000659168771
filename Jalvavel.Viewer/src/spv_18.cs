using System;
using System.ComponentModel;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Viewer
{
    internal delegate void BlockNodeEventHandler(object sender, BlockNodeEventArgs e);

    internal delegate void EntityNodeEventHandler(object sender, EntityNodeEventArgs e);

    internal delegate void LayerNodeEventHandler(object sender, LayerNodeEventArgs e);

    /// <summary>
    /// Defines methods to create/access <see cref="Part"/> instances.
    /// <see cref="ViewerEntity.Load(object)"/> method and <see cref="LoadProgressChanged"/> events must be implemented.
    /// </summary>
    public interface ViewerEntity : IDisposable
    {
        /// <summary>
        /// Gets the solid <see cref="Part"/> at the specified index.
        /// </summary>.
        Part this[int index] { get; }

        /// <summary>
        /// The count of all creatable <see cref="Part"/> instances.
        /// </summary>.
        int Count { get; }

        /// <summary>
        /// The name of this entity.
        /// </summary>.
        string Name { get; }

        /// <summary>
        /// Type of this.
        /// </summary>.
        CadFileType Type { get; }

        /// <summary>
        /// Path of this.
        /// </summary>.
        string Path { get; }

        /// <summary>
        /// Fires when the loading percentage of this <see cref="ViewerEntity"/> is updated.
        /// </summary>.
        event ProgressChangedEventHandler LoadProgressChanged;

        /// <summary>
        /// Loads all distinct entities.
        /// </summary>.
        void Load(object options = null);
    }
}
