/*
 * Compares doubles after truncating both to the given number of decimals: with 6 digits, 0.1234567
 * and 0.1234569 both become 123456, so LessThan returns false.
 */
namespace TorvoVo.Utils
{
    public static class MathUtil
    {
        public static bool LessThan(double val1, double val2, uint digits = 6)
        {
            long c = (long)System.Math.Pow(10, digits);
            return (long)(val1 * c) < (long)(val2 * c);
        }
    }
}
