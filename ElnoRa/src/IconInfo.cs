/*
 * The fields follow the Win32 ICONINFO structure in order: an icon flag, the hotspot, and the mask
 * and colour bitmap handles.
 */
using System;

namespace ElnoRa {
    internal struct IconInfo {
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }
}
