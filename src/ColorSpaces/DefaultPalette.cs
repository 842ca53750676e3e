/*
 * Copies ColorPalettes.Parula into a new RgbaColor array on every call, keeping the order and all
 * four channels of each entry.
 */
using LanlaZa.ColorSpaces;

namespace ColorSpaces {
    static class DefaultPalette {
        /// <summary>
        /// The Parula heat-map ramp, dark blue to yellow.
        /// </summary>
        public static RgbaColor[] GetColors() {
            RGBA[] parula = ColorPalettes.Parula();
            RgbaColor[] colors = new RgbaColor[parula.Length];
            for (int i = 0; i < parula.Length; i++) {
                colors[i] = new RgbaColor(parula[i].R, parula[i].G, parula[i].B, parula[i].A);
            }
            return colors;
        }
    }
}
