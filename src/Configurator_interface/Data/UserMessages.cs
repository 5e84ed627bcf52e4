/*
 * Holds user-facing text as static strings. The templates carry composite-format placeholders {0},
 * {1} and {2} to be filled in with the input, the parameter and a suggested value, and most of
 * them end in a question.
 */
namespace QG40NConfiguratorToolV2.Configurator_interface.Data
{
    public static class UserMessages
    {
        /// <summary>
        /// Both GetFuncionName methods also write this into Settings.FuncionName for an output that
        /// is not used.
        /// </summary>
        public static string OutputNotUsed = "Not used";
        public static string FilterValueOff = "No filtering"; 
        public static string MaximumValueParameter = "The input {0} form parameter {1},\nis greater than the maximum value.\nDo you want to change it into the maximum of {2}?";
        public static string MinimumValueParameter = "The input {0} form parameter {1},\nis smaller than the minimum value.\nDo you want to change it into the minimum of {2}?";
        public static string ParameterNotANumber = "The input {0} form parameter {1},\nis not a correct number.\nPlease correct the number en try again.";
        public static string ParameterDigits = "The input {0} form parameter {1},\nhas more than two digits after the decimal point.\nDo you want to change it into {2}?";

        public static string ParameterExceededCalibRange = "The input {0} form parameter {1},\nExceeded the calibrated range.\nDo you want to change it into the maximum of {2}?";
        /// <summary>
        /// Takes only two arguments: the input and the output number.
        /// </summary>
        public static string WarningSetPoint = "The input {0} form parameter Output {1} warning set point,\nis greater than the alarm set point.\nDo you want to disable the warning set point?";
        public static string ParameterDivisible = "The input {0} form parameter {1},\nis not divisible by 15.\nDo you want to change it into {2}?";
        /// <summary>
        /// Takes one argument, the maximum angle, shown in degrees.
        /// </summary>
        public static string MaxValueMessages = "(Value up to ± {0}°)";
        public static string ConfigSettingsChanged = "Configurator settings has been changed, press save to sensor or Undo configurator changes";
        public static string InstallingDriver = "The driver installation will take a minute or two";



    }
 }
