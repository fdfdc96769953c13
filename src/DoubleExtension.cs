/*
 * Treats two doubles as equal when they differ by less than 0.0000001.
 */
namespace IXVEVO.Displays.Utilities
{
    public static class DoubleExtension
    {
        public static bool AlmostEqualTo(this double value1, double value2) 
            => System.Math.Abs(value1 - value2) < 0.0000001;
    }
}
