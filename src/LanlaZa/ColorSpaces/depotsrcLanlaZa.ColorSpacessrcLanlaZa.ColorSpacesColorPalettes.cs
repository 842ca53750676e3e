/*
 * Supplies a fixed colour gradient as an array of RGBA values whose channels are fractions between
 * 0 and 1. The table is rebuilt on every call, so there is no shared state and no call order to
 * respect.
 */
namespace LanlaZa.ColorSpaces
{
    /// <summary>
    /// Holds only static factory methods, and no palette is cached between calls.
    /// </summary>
    public static class ColorPalettes
    {
        /// <summary>
        /// Returns 64 entries, indices 0 through 63, each with alpha fixed at 1. Neighbouring
        /// entries differ by small steps in every channel, so the array reads as a smooth ramp from
        /// first to last. Mapping a fraction t from 0 to 1 onto it scales by 63, not 64, so that t
        /// = 1 reaches the last index; t = 0.5 gives 31.5, between entries 31 and 32.
        /// </summary>
        public static RGBA[] Parula()
        {
            // A new array is allocated on each call, so changing the returned array never alters
            // what later calls get back.
            return new[] {
                                  new RGBA(0.2081f, 0.1663f, 0.5292f, 1), new RGBA(0.2116f, 0.1898f, 0.5777f, 1),
                                  new RGBA(0.2123f, 0.2138f, 0.627f, 1), new RGBA(0.2081f, 0.2386f, 0.6771f, 1),
                                  new RGBA(0.1959f, 0.2645f, 0.7279f, 1), new RGBA(0.1707f, 0.2919f, 0.7792f, 1),
                                  new RGBA(0.1253f, 0.3242f, 0.8303f, 1), new RGBA(0.0591f, 0.3598f, 0.8683f, 1),
                                  new RGBA(0.0117f, 0.3875f, 0.882f, 1), new RGBA(0.006f, 0.4086f, 0.8828f, 1),
                                  new RGBA(0.0165f, 0.4266f, 0.8786f, 1), new RGBA(0.0329f, 0.443f, 0.872f, 1),
                                  new RGBA(0.0498f, 0.4586f, 0.8641f, 1), new RGBA(0.0629f, 0.4737f, 0.8554f, 1),
                                  new RGBA(0.0723f, 0.4887f, 0.8467f, 1), new RGBA(0.0779f, 0.504f, 0.8384f, 1),
                                  new RGBA(0.0793f, 0.52f, 0.8312f, 1), new RGBA(0.0749f, 0.5375f, 0.8263f, 1),
                                  new RGBA(0.0641f, 0.557f, 0.824f, 1), new RGBA(0.0488f, 0.5772f, 0.8228f, 1),
                                  new RGBA(0.0343f, 0.5966f, 0.8199f, 1), new RGBA(0.0265f, 0.6137f, 0.8135f, 1),
                                  new RGBA(0.0239f, 0.6287f, 0.8038f, 1), new RGBA(0.0231f, 0.6418f, 0.7913f, 1),
                                  new RGBA(0.0228f, 0.6535f, 0.7768f, 1), new RGBA(0.0267f, 0.6642f, 0.7607f, 1),
                                  new RGBA(0.0384f, 0.6743f, 0.7436f, 1), new RGBA(0.059f, 0.6838f, 0.7254f, 1),
                                  new RGBA(0.0843f, 0.6928f, 0.7062f, 1), new RGBA(0.1133f, 0.7015f, 0.6859f, 1),
                                  new RGBA(0.1453f, 0.7098f, 0.6646f, 1), new RGBA(0.1801f, 0.7177f, 0.6424f, 1),
                                  new RGBA(0.2178f, 0.725f, 0.6193f, 1), new RGBA(0.2586f, 0.7317f, 0.5954f, 1),
                                  new RGBA(0.3022f, 0.7376f, 0.5712f, 1), new RGBA(0.3482f, 0.7424f, 0.5473f, 1),
                                  new RGBA(0.3953f, 0.7459f, 0.5244f, 1), new RGBA(0.442f, 0.7481f, 0.5033f, 1),
                                  new RGBA(0.4871f, 0.7491f, 0.484f, 1), new RGBA(0.53f, 0.7491f, 0.4661f, 1),
                                  new RGBA(0.5709f, 0.7485f, 0.4494f, 1), new RGBA(0.6099f, 0.7473f, 0.4337f, 1),
                                  new RGBA(0.6473f, 0.7456f, 0.4188f, 1), new RGBA(0.6834f, 0.7435f, 0.4044f, 1),
                                  new RGBA(0.7184f, 0.7411f, 0.3905f, 1), new RGBA(0.7525f, 0.7384f, 0.3768f, 1),
                                  new RGBA(0.7858f, 0.7356f, 0.3633f, 1), new RGBA(0.8185f, 0.7327f, 0.3498f, 1),
                                  new RGBA(0.8507f, 0.7299f, 0.336f, 1), new RGBA(0.8824f, 0.7274f, 0.3217f, 1),
                                  new RGBA(0.9139f, 0.7258f, 0.3063f, 1), new RGBA(0.945f, 0.7261f, 0.2886f, 1),
                                  new RGBA(0.9739f, 0.7314f, 0.2666f, 1), new RGBA(0.9938f, 0.7455f, 0.2403f, 1),
                                  new RGBA(0.999f, 0.7653f, 0.2164f, 1), new RGBA(0.9955f, 0.7861f, 0.1967f, 1),
                                  new RGBA(0.988f, 0.8066f, 0.1794f, 1), new RGBA(0.9789f, 0.8271f, 0.1633f, 1),
                                  new RGBA(0.9697f, 0.8481f, 0.1475f, 1), new RGBA(0.9626f, 0.8705f, 0.1309f, 1),
                                  new RGBA(0.9589f, 0.8949f, 0.1132f, 1), new RGBA(0.9598f, 0.9218f, 0.0948f, 1),
                                  new RGBA(0.9661f, 0.9514f, 0.0755f, 1), new RGBA(0.9763f, 0.9831f, 0.0538f, 1),
                              };
        }
    }
}
