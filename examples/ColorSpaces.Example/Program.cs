/*
 * Parses each command-line argument as an invariant-culture number and prints its color on two
 * scales over 0 to 100, the green-to-red preset and the default one; arguments that fail to parse
 * are reported and skipped.
 */
using System;
using System.Globalization;

namespace ColorSpaces.Example {
    public static class Program {
        // Prints, for each number given, its color on the green-to-red scale and on the default scale over 0..100.
        public static void Main(string[] args) {
            ColorScale greenToRed = ColorScale.CreateGreenToRedScale(0d, 100d);
            ColorScale parula = ColorScale.CreateDefault(0d, 100d);
            foreach (string arg in args) {
                double value;
                if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
                    Console.WriteLine(arg + ": not a number");
                    continue;
                }
                Console.WriteLine(arg + ": green-to-red " + Format(greenToRed.GetColor(value)) + ", default " + Format(parula.GetColor(value)));
            }
        }
        /// <summary>
        /// Prints the four channels with up to three decimals and a dot separator, whatever the
        /// machine's culture.
        /// </summary>
        private static string Format(RgbaColor color) {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###} {3:0.###}", color.R, color.G, color.B, color.A);
        }
    }
}
