/*
 * Converts between pixels and EMUs using a fixed factor of 9525, rounding in decimal arithmetic.
 */
using System;

namespace Zalnodor.Interest.WordVisualizer
{
    public static class EmuUnit
    {
        public static Int32 PixelsToEmu(Int32 pixels)
        {
            // For example, 2 pixels gives 19050. A product outside the Int32 range makes the cast
            // throw.
            return (Int32)Math.Round(pixels * (9525M));
        }

        public static Int32 EmuToPixels(Int32 emu)
        {
            // For example, 10000 / 9525 ≈ 1.05, which rounds to 1. Decimal Math.Round sends
            // midpoints to the even value.
            return emu != 0 ? (Int32)Math.Round(emu / (9525M)) : 0;
        }
    }
}
