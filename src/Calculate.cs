using System;

namespace QG40NConfiguratorToolV2
{
    /// <summary>
    /// Conversions between register text and the text shown, in the current culture, and the
    /// helpers of the hidden click sequences.
    /// </summary>
    public static class Calculate
    {
        /// <summary>
        /// The sensor's time step in ms: the unit of the delay registers and the sample period of
        /// the moving average filter (register 1105 holds its number of averages).
        /// </summary>
        public const int SamplePeriod = 15;

        /// <summary>
        /// Shown on the startup page after its hidden click sequence.
        /// </summary>
        public static string Feedback = "QG40N Configurator Tool V2";

        public static bool IsOdd(int Number)
        {
            return Number % 2 != 0;
        }

        public static bool IsEven(int Number)
        {
            return Number % 2 == 0;
        }

        public static bool CheckIfStringIsNumber(string Text)
        {
            double Value;
            return double.TryParse(Text, out Value);
        }

        /// <summary>
        /// Register text divided by Divider, e.g. "1250" with 100 gives "12,5" under nl-NL. Text
        /// that is no number is given back unchanged, so the check on saving reports it.
        /// </summary>
        public static string DivideString(string Text, int Divider)
        {
            double Value;
            if (!double.TryParse(Text, out Value))
            {
                return Text;
            }
            return (Value / Divider).ToString();
        }

        /// <summary>
        /// Register text multiplied by Multiplier, e.g. "4" with 15 gives "60". Text that is no
        /// number is given back unchanged.
        /// </summary>
        public static string MultiplyString(string Text, int Multiplier)
        {
            double Value;
            if (!double.TryParse(Text, out Value))
            {
                return Text;
            }
            return (Value * Multiplier).ToString();
        }

        /// <summary>
        /// Number of averages of the moving average filter to its time in ms; 0 means no filtering.
        /// </summary>
        public static string CalculateMafTime(string Averages)
        {
            return MultiplyString(Averages, SamplePeriod);
        }

        /// <summary>
        /// Filter time in ms to the number of averages, rounded to whole samples; the inverse of
        /// CalculateMafTime.
        /// </summary>
        public static string CalculateMafAverages(string Time)
        {
            double Value;
            if (!double.TryParse(Time, out Value))
            {
                return Time;
            }
            return Math.Round(Value / SamplePeriod).ToString();
        }

        /// <summary>
        /// The -3 dB frequency of a moving average lasting Time ms, about 0.443 / time, e.g. "60"
        /// gives "7,4Hz" under nl-NL. A time of 0 is no filtering.
        /// </summary>
        public static string CalculateCutOffFrequency(string Time)
        {
            double Value;
            if (!double.TryParse(Time, out Value))
            {
                return "Wrong value";
            }
            if (Value <= 0)
            {
                return Configurator_interface.Data.UserMessages.FilterValueOff;
            }
            return (443 / Value).ToString("0.#") + "Hz";
        }
    }
}
