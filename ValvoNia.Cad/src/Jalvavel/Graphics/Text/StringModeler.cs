/*
 * Turns a string into 2D outline paths, laid out left to right with one slot per character.
 * StringModeler<T> is built with an encoding, and its constructor uses reflection to create every
 * concrete subclass of T in the executing assembly, indexing the resulting character modelers by
 * character. GetCurves stores the font size and style, maps the text through the encoding, and
 * asks each character's modeler for its paths. It then clones those paths and shifts them by the
 * character's slot. CharModeler draws its glyph on a 0–100 grid, scales it by the font size over
 * 100 and caches the result, which it reads back from the string modeler's current size and style.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;
using System.Text;
using System.Reflection;

namespace Jalvavel.Graphics.Text
{
    public abstract class StringModeler<T> : IDisposable, IStringModeler where T : CharModeler
    {
        private Encoding encoding;
        private Size fontSize;
        private FontStyle fontStyle;
        /// <summary>
        /// Keyed by each character modeler's Element, so at most one modeler exists per character.
        /// </summary>
        private Dictionary<char, T> modelers;

        internal Encoding Encoding
        {
            get { return encoding; }
        }

        public Size FontSize
        {
            get { return fontSize; }
        }

        public FontStyle FontStyle
        {
            get { return fontStyle; }
        }

        internal Dictionary<char, T> Modelers
        {
            get { return modelers; }
        }

        public StringModeler(Encoding encoding)
        {
            this.encoding = encoding;
            fontSize = new Size(10, 10);
            fontStyle = FontStyle.Sharp;
            // Character modelers receive this instance and later read FontSize and FontStyle from
            // it.
            BuildModelers();
        }

        public void Dispose()
        {
            // Only the encoding is released, so GetCurves on non-empty text after Dispose throws
            // in EncodeText.
            encoding = null;
        }

        public List<Path2D> GetCurves(string text, int fontWidth = 10, int fontHeight = 10, FontStyle fontStyle = FontStyle.Sharp)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Size and style must be stored before the loop, because the character modelers
                // read them from this instance when they build or check their cache.
                fontSize = new Size(fontWidth, fontHeight);
                string tet = EncodeText(text);
                this.fontStyle = fontStyle;

                if (!string.IsNullOrEmpty(tet))
                {
                    List<Path2D> path2s = new List<Path2D>();

                    // A character without a modeler adds no paths but still takes its slot, since
                    // the offset uses the index i.
                    for (int i = 0; i < tet.Length; i++)
                    {
                        char element = tet[i];
                        var p2s = GetCurves(element);

                        if (p2s != null && p2s.Count > 0)
                        {
                            foreach (Path2D p2 in p2s)
                            {
                                // The modeler returns its cached list, so the paths are cloned
                                // before being moved; moving them in place would shift the cache
                                // for the next call.
                                Path2D subP2 = (Path2D)p2.Clone();
                                // With a font width of 10, the character at index 2 is moved 20
                                // units right.
                                subP2.TransformBy(new Translation2D(new Vector2D((double)fontSize.Width * i, 0)));
                                path2s.Add(subP2);
                            }
                        }
                    }

                    if (path2s.Count > 0)
                    {
                        return path2s;
                    }
                }
            }

            // Null is returned for null or empty text and also when no character yielded any path.
            return null;
        }

        protected string EncodeText(string text)
        {
            Encoding unicode = Encoding.Unicode;
            // The text is converted from UTF-16 to the target encoding and decoded back, so
            // characters the encoding cannot hold come out as whatever its fallback produces.
            return encoding.GetString(Encoding.Convert(unicode, encoding, unicode.GetBytes(text)));
        }

        protected void BuildModelers()
        {
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();
            modelers = new Dictionary<char, T>();

            for (int i = 0; i < types.Length; i++)
            {
                Type type = types[i];

                if (type.IsClass)
                {
                    if (!type.IsAbstract)
                    {
                        // IsSubclassOf excludes T itself, and the abstract check skips
                        // intermediate base types.
                        if (type.IsSubclassOf(typeof(T)))
                        {
                            // Each subclass needs a public constructor that takes this string
                            // modeler as its only argument; without one, CreateInstance throws.
                            T t = Activator.CreateInstance(type, this) as T;

                            if (t != null)
                            {
                                // Dictionary.Add throws when two modelers report the same
                                // character.
                                modelers.Add(t.Element, t);
                            }
                        }
                    }
                }
            }
        }

        protected bool IsManaged(char element)
        {
            return (modelers != null && modelers.Count > 0 && modelers.ContainsKey(element));
        }

        protected List<Path2D> GetCurves(char element)
        {
            if (IsManaged(element))
            {
                return modelers[element].GetCurves();
            }

            return null;
        }
    }

    public abstract class CharModeler : IDisposable
    {
        private IStringModeler stringModeler;
        private char element;
        private List<Path2D> paths;
        /// <summary>
        /// These hold the size and style the current paths were built for. Their defaults are never
        /// compared, because the rebuild check first requires existing paths.
        /// </summary>
        private Size cachedSize;
        private FontStyle cachedStyle;

        internal char Element
        {
            get { return element; }
        }

        internal List<Path2D> Paths
        {
            get { return paths; }
        }

        public CharModeler(char element, IStringModeler stringModeler)
        {
            if (stringModeler == null)
            {
                throw new ArgumentNullException("stringModeler");
            }

            this.stringModeler = stringModeler;
            paths = new List<Path2D>();
            this.element = element;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Overrides fill Paths with glyph outlines on the 0–100 grid. If nothing is added, Paths
        /// stays empty and GetCurves tries again on every call.
        /// </summary>
        protected internal virtual void GetSharpCurves()
        {
        }

        protected internal virtual void GetSmoothCurves()
        {
        }

        /// <summary>
        /// Style and size are read when the paths are built; a later call with another font size or
        /// style rebuilds them, otherwise the cached, already scaled paths are returned.
        /// </summary>
        protected internal virtual List<Path2D> GetCurves()
        {
            if (Paths.Count > 0 && (cachedSize != stringModeler.FontSize || cachedStyle != stringModeler.FontStyle))
            {
                Paths.Clear();
            }

            if (Paths.Count == 0)
            {
                // Any style other than Smooth uses the sharp outlines.
                switch (stringModeler.FontStyle)
                {
                    default: GetSharpCurves(); break;
                    case FontStyle.Smooth: GetSmoothCurves(); break;
                }

                // Scaling happens once per build, in place, so the cached paths are already at
                // font size.
                UpdateSize();
                cachedSize = stringModeler.FontSize;
                cachedStyle = stringModeler.FontStyle;
            }

            return Paths;
        }

        protected internal void UpdateSize()
        {
            if (paths != null && paths.Count > 0)
            {
                // With a 10×10 font the factor is 0.1 on each axis, so a point at (50, 100)
                // becomes (5, 10).
                Scale2D scale2d = new Scale2D((double)stringModeler.FontSize.Width / 100.0,
                                              (double)stringModeler.FontSize.Height / 100.0);

                foreach (Path2D path in paths)
                {
                    path.TransformBy(scale2d);
                }
            }
        }
    }
}
