/*
 * Shared progress state; delta divides currentValue by the span maxValue − minValue, and returns 0
 * when the span is zero.
 */
namespace PelreLia
{

    public sealed class Progress
    {

        public static float delta { get { int diff = maxValue - minValue; return (diff != 0) ? (float)currentValue / diff : 0; } }
        public static int minValue = 0;
        public static int maxValue;
        public static int currentValue;
        public static string info;

    }

}
