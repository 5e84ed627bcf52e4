/*
 * Holds the state of the connected sensor in static fields grouped into nested classes, and turns
 * raw register values into display text. HasRegister picks the Tilt or Analog register list by
 * Settings.IsTilt, so IsTilt must be set before it is asked. GetConversionValues reads range and
 * angle registers through ConfiguratorInterface into Analog fields, which ConvertOutputValue then
 * uses to scale readings. The GetFuncionName methods of Analog and Tilt parse the mode strings in
 * OutputMode, InputMode and MeasurementType and write one label per output into
 * Settings.FuncionName, falling back to "unknown" or "Custom" instead of throwing.
 */
using System;

namespace QG40NConfiguratorToolV2.Configurator_interface.Data
{
    public static class ThisSensor
    {
        
        /// <summary>
        /// Linear scan of the register list. The uint elements and the int argument are both
        /// widened to long for the comparison, so a negative seq never matches and no cast
        /// overflows. An empty array returns false.
        /// </summary>
        private static bool contains(uint[] arr, int seq)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] == seq)
                {
                    return true;
                }
            }
            return false;
        }

        //Check if the sensor has the reg parameter in the register list
        public static bool HasRegister(int reg)
        {
            // The two sensor kinds carry different register sets. For example, 1013 is in
            // Analog.Registers but not in Tilt.Registers, so HasRegister(1013) is false while
            // IsTilt is true.
            if (Settings.IsTilt)
            {
                return contains(Tilt.Registers, reg);
            }
            else
            {
                return contains(Analog.Registers, reg);
            }
        
        }


        //------------------ Summary Menu-----------------------------//
        public static class Summary
        {
            public static string RealSensorName = "";
            public static string OriginalSensorName = "";
            public static string[] ChunkSensorName = new string[8];
            public static string SerialNumber = "";
            public static string UserInformation = "";
            public static string Type = "";
            public static string SensitiveAxes = "";
            /// <summary>
            /// Both GetMeasurementTypeName methods compare this exactly with "Horizontal" to pick
            /// the Z label for code 5; any other text, the empty default included, gives "Z
            /// vertical".
            /// </summary>
            public static string Mounting = "";
            
            /// <summary>
            /// Starts as "?" so a display has a placeholder until a unit is assigned.
            /// </summary>
            public static string units = "?";
            
            public static string OutputConfiguration = "";
            public static string PowerSupply = "";

            public static double RealRange = 0;  //real range from the sensor
            public static double OriginalRange = 0;  //unchanged range from the sensor
        }

        //--------------Sensor capabilties and flags-----------------//
        public static class Settings
        {

     
            public static bool HasMonitorRegisters = false;  //Is this an universal sensor
            /// <summary>
            /// One flag per output. GetConversionValues reads angle limits only for outputs whose
            /// flag is set, so an output left false keeps its previous limits and IncliRange.
            /// </summary>
            public static bool[] HasOutput = new bool[3];
            /// <summary>
            /// Selects which register list HasRegister searches.
            /// </summary>
            public static bool IsTilt = false; //is this a tilt sensor
            /// <summary>
            /// Chooses the branch in ConvertOutputValue: true divides the raw value by 100, false
            /// applies the acceleration scaling.
            /// </summary>
            public static bool IsInclino = true;  //is this an inclinometer analog sensor
            
            
            public static bool HasProductName = false; //Does this sensor has a changeable name
           
            public static bool IsNpnType = true;
            public static bool HasZeroFunction = true;
            public static bool HasUserInformation = true;
            /// <summary>
            /// Three slots written by Analog.GetFuncionName or Tilt.GetFuncionName; whichever runs
            /// last overwrites the other's labels.
            /// </summary>
            public static string[] FuncionName = new string[3];

            public static string StaticLowPassFilterEnable = "";
            public static string StaticLowPassFilterBand = "";
            public static string StaticLowPassFilterFactor = "";
            public static string FilterFactor = "";
        }

        //------------------Analog orInclino registers-------------//
        public static class Analog
        {
     
            /// <summary>
            /// Per-output angle limits, read from register 1303 + 5 * output (the minimums below
            /// from 1302 + 5 * output). They start at zero.
            /// </summary>
            public static int[] AngleMaxValue={0,0,0};
            public static int[] AngleMinValue = { 0, 0, 0 };
            /// <summary>
            /// Half the span between each output's limits. ConvertOutputValue uses it as a divisor,
            /// and it stays 0 until GetConversionValues sets it.
            /// </summary>
            public static double[] IncliRange = { 0, 0, 0 };
            /// <summary>
            /// Starts at 100 and is replaced by register 1013. TryParse always writes its out
            /// argument, so a failed parse leaves 0 here, not 100.
            /// </summary>
            public static double AccelRange = 100;
            public static string[] OutputDirection = { "", "", "" };
            
            /// <summary>
            /// Registers HasRegister accepts for a non-tilt sensor. The list ends with 9999, which
            /// matches like any other entry.
            /// </summary>
            public static uint[] Registers = new uint[]{
                1000, 1001, 1006, 1007, 1008 , 1010, 1012, //SA
                1013,   1014,  1015,  1016, // MR
                1020,   1021,  1022, // OD0
                1025,  1026,    1027, // OD1
                1030,  1031,   1032,//OD2
                1035,  1036, 1037,
                1040,  1041,  1042,
                1045,  1046,  1047,
                1050, 1051, 1052,
                1075,  1076, 1077,
                1080,  1081,  1082,
                1085,  1086,  1087,
                1105,  1106, 1107,
                1110,  1111,  1112,
                1115,  1116,  1117,
                1130,  1131,  1132,
                //INCLI
                1300, 
                1301, 1302, 1303,1304,1305,
                1306,1307, 1308,1309,1310,
                1311, 1312, 1313,1314,1315,
                1316,1317, 
                1320, 1321, 1322, 1325, 1326, 1327,
                9999}; //REGISTERS;

            /// <summary>
            /// Mode codes are kept as text. Null entries convert to 0 in Convert.ToInt32, so an
            /// unset output reads as code 0 rather than failing.
            /// </summary>
            public static string[] MeasurementType = new string[3];
            public static string[] OutputMode = new string[3];

            /// <summary>
            /// Reads register 1013 into AccelRange. For each enabled output it then reads that
            /// output's minimum and maximum angle (1302/1303 for output 0, 1307/1308 for output 1,
            /// 1312/1313 for output 2) and derives IncliRange. It must run before the
            /// non-inclinometer branch of ConvertOutputValue.
            /// </summary>
            public static void GetConversionValues()
            {
                // Setting the flag true makes the 1013 read run unconditionally. The later reads
                // test the flag again, so each one sees whatever value the previous GetRegister
                // call left there.
                ConfiguratorInterface.GetSetRegisterOkeFlag = true;
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    double.TryParse(ConfiguratorInterface.GetRegister(1013), out AccelRange);  //get accelleration range for conversion in case of inclinometer
                }
                for (int i = 0; i < 3; i++)
                {
                    
                        if (ThisSensor.Settings.HasOutput[i])
                        {
                            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                            {
                                // Stride of five registers per output: i = 1 reads 1307 and 1308.
                                // A failed parse stores 0 in the slot.
                                int.TryParse(ConfiguratorInterface.GetRegister(1302 + (i * 5)), out AngleMinValue[i]); //get inclino conversion constants
                            }
                            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                            {
                                int.TryParse(ConfiguratorInterface.GetRegister(1303 + (i * 5)), out AngleMaxValue[i]);  //get inclino conversion constants
                            }
                            // Absolute limits summed and halved: limits -30 and +30 give 30, and
                            // limits 0 and 90 give 45.
                            IncliRange[i] = (Math.Abs(AngleMaxValue[i]) + Math.Abs(AngleMinValue[i])) / 2.0; // calc center of incli range
                        }
                  
                }

              
            }

            //converts the real output mv/g to mA or degr value
            public static string ConvertOutputValue(int ValueIn, int Output)
            {
                string Result = "";
                double dResult = 0;
                // Inclinometer values arrive in hundredths: 1234 becomes 12.34 and is shown as
                // "12.3". Formatting follows the current culture, so the separator may be a comma.
                if (ThisSensor.Settings.IsInclino)
                {
                    dResult = (Convert.ToDouble(ValueIn) / 100);
                    Result = dResult.ToString("0.0");
                }
                else
                {
                    // The factor is AccelRange divided by this output's IncliRange, divided by
                    // 100. With AccelRange 100 and IncliRange 50 the factor is 0.02, so ValueIn
                    // 1000 gives "20.00". An IncliRange of 0 makes the double division give
                    // infinity (NaN for ValueIn 0) instead of throwing. An Output outside 0 to 2
                    // throws IndexOutOfRangeException.
                    dResult = (AccelRange) / (IncliRange[Output]) / 100;
                    dResult = ValueIn*dResult;

                    Result = dResult.ToString("0.00");
                }

                return Result;
            }


            //Gets the funcion name of this device analog/inclino
            public static void GetFuncionName()
            {
                // Maps each output's mode code to a label. Codes 0 to 2 name one measurement
                // channel, 3 to 6 wrap two or three channel names in omni(...), 7 uses the shared
                // not-used text, 8 gives a fixed tilt label, and any other number gives "unknown".
                for (int i = 0; i < 3; i++)
                {
                    // Non-numeric text raises FormatException and oversized numbers raise
                    // OverflowException. Either one turns only this output into "unknown", and the
                    // loop moves on to the next output.
                    try
                    {
                        switch (Convert.ToInt32(OutputMode[i]))
                        {
                            case 0:
                                ThisSensor.Settings.FuncionName[i] = GetMeasurementTypeName(0);
                                break;
                            case 1:
                                ThisSensor.Settings.FuncionName[i] = GetMeasurementTypeName(1);
                                break;
                            case 2:
                                ThisSensor.Settings.FuncionName[i] = GetMeasurementTypeName(2);
                                break;
                            case 3:
                                // With MeasurementType[0] = "1" and MeasurementType[1] = "4" this
                                // yields "omni(X horizontal, Y horizontal)".
                                ThisSensor.Settings.FuncionName[i] = "omni(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(1) + ")";
                                break;
                            case 4:
                                ThisSensor.Settings.FuncionName[i] = "omni(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(2) + ")";
                                break;
                            case 5:
                                ThisSensor.Settings.FuncionName[i] = "omni(" + GetMeasurementTypeName(1) + ", " + GetMeasurementTypeName(2) + ")";
                                break;
                            case 6:
                                ThisSensor.Settings.FuncionName[i] = "omni(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(1) + ", " + GetMeasurementTypeName(2) + ")";
                                break;
                            case 7:
                                ThisSensor.Settings.FuncionName[i] = UserMessages.OutputNotUsed;
                                break;
                            case 8:
                                ThisSensor.Settings.FuncionName[i] = "Tilt Output";
                                break;

                            default:
                                ThisSensor.Settings.FuncionName[i] = "unknown";
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        ThisSensor.Settings.FuncionName[i] = "unknown";
                    }
                }
                 
            }

            //measurement type is the channel type x or y
            public static string GetMeasurementTypeName(int Number)
            {
                string Result = "";
                try
                {
                    // A Number outside 0 to 2 throws IndexOutOfRangeException, which the catch
                    // below turns into "unknown". A null entry converts to 0 and yields "X
                    // vertical".
                    switch (Convert.ToInt32(MeasurementType[Number]))
                    {
                        case 0:
                            Result = "X vertical";
                            break;
                        case 1:
                            Result = "X horizontal";
                            break;
                        case 2:
                            Result = "Y horizontal ";
                            break;
                        // Code 3 gives the same text as code 1, and code 4 gives the same axis as
                        // code 2.
                        case 3:
                            Result = "X horizontal";
                            break;
                        case 4:
                            Result = "Y horizontal";
                            break;
                        case 5:
                            // Code 5 is the only one that depends on Summary.Mounting.
                            if (ThisSensor.Summary.Mounting == "Horizontal")
                            {
                                Result = "Z horizontal";
                            }
                            else
                            {
                                Result = "Z vertical"; }
                            break;

                        // Codes 6 to 8 name plain axes. Tilt.GetMeasurementTypeName has no such
                        // cases and returns "Custom" for them.
                        case 6:
                            Result = "X axis";
                            break;
                        case 7:
                            Result = "Y axis";
                            break;
                        case 8:
                            Result = "Z axis ";
                            break;
                        default:
                            Result = "Custom";
                            break;
                    }
                }
                catch (Exception)
                {
                    Result = "unknown";
                }
                return Result;
            }
        }

        //----------------------Tilt sensor settings------------------//
        public static class Tilt
        {


            /// <summary>
            /// Thresholds kept as text, one warning set and one alarm set for each of SW1 and SW2;
            /// this class only stores them.
            /// </summary>
            public static string WarningSetPointSW1 = "";
            public static string WarningSetPointSW2 = "";
            public static string WarningHysteresisSW1 = "";
            public static string WarningHysteresisSW2 = "";
            public static string WarningDelayOffSW1 = "";
            public static string WarningDelayOffSW2 = "";
            public static string WarningDelayOnSW1 = "";
            public static string WarningDelayOnSW2 = "";
            public static string AlarmSetPointSW1 = "";
            public static string AlarmSetPointSW2 = "";
            public static string AlarmHysteresisSW1 = "";
            public static string AlarmHysteresisSW2 = "";
            public static string AlarmDelayOffSW1 = "";
            public static string AlarmDelayOffSW2 = "";
            public static string AlarmDelayOnSW1 = "";
            public static string AlarmDelayOnSW2 = "";

            /// <summary>
            /// Registers HasRegister accepts while Settings.IsTilt is true. Unlike the analog list
            /// it includes 1011, 1024, 1323 and 1324.
            /// </summary>
            public static uint[] Registers = new uint[]{1000,
                1001,
                1006, 1007, 1008, 1010, 1011, 1012, 1015,
                1024, 1025, 1026, //outputmode
                1075,  1076, 1077,
                1080,  1081,  1082,
                1085,  1086,  1087,
                1105,  1106, 1107,
                1110,  1111,  1112,
                1115,  1116,  1117,
                1130,  1131,  1132,
                1135, 1136, 1137,
                //SWITCHES
                1300, 1301, 1302, 1306, 1307, 1308, 1309, 1310,
                1311, 1312, 1313, 1314, 1315, 1316, 1317,
                1321, 1322, 1323, 1324, 1325, 1326, 1327, 1328, 1329,
                1330, 1331, 1332, 1335, 1336,1337, 1340, 1341, 1342, 1350, 
                9999}; //REGISTERS

            /// <summary>
            /// InputMode codes feed GetInputModeName, and OutputMode codes feed GetFuncionName.
            /// Null entries read as code 0.
            /// </summary>
            public static string[] MeasurementType = new string[3];
            public static string[] InputMode = new string[3];
            public static string[] OutputMode = new string[3];


            //Gets the funcion name of this device tilt
            public static void GetFuncionName()
            {
                // Output code 0 to 2 names one input, 3 to 5 joins two inputs with "and", 6 to 8
                // joins them with "or", 14 uses the not-used text, and any other number gives
                // "Custom". Each input name is expanded by GetInputModeName.
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        switch (Convert.ToInt32(OutputMode[i]))
                        {
                            case 0:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(0);
                                break;
                            case 1:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(1);
                                break;
                            case 2:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(2);
                                break;
                            case 3:
                                // With InputMode[0] = "0", InputMode[1] = "3" and MeasurementType
                                // {"1", "2"}, this yields "X horizontal and min(X horizontal, Y
                                // horizontal)".
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(0) + " and " + GetInputModeName(1);
                                break;
                            case 4:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(0) + " and " + GetInputModeName(2);
                                break;
                            case 5:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(1) + " and " + GetInputModeName(2);
                                break;
                            case 6:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(0) + " or " + GetInputModeName(1);
                                break;
                            case 7:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(0) + " or " + GetInputModeName(2);
                                break;
                            case 8:
                                ThisSensor.Settings.FuncionName[i] = GetInputModeName(1) + " or " + GetInputModeName(2);
                                break;
                            case 14:
                                ThisSensor.Settings.FuncionName[i] = UserMessages.OutputNotUsed;
                                break;
                            default:
                                ThisSensor.Settings.FuncionName[i] = "Custom";
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // A parse failure marks only this output as unknown.
                        ThisSensor.Settings.FuncionName[i] = "unknown";
                    }
                }
            }

            //gets the AND or OR from the tilt sensor options
            public static string GetInputModeName(int Number)
            {
                string Result = "";
                try
                {
                    // Input code 0 to 2 gives one channel, 3 to 5 the min of a pair, 6 to 8 the
                    // max of a pair, 9 to 11 omni of a pair, 12 omni of all three, and anything
                    // else "Custom". Each group of three pairs channels in the order (0,1), (0,2),
                    // (1,2).
                    switch (Convert.ToInt32(InputMode[Number]))
                    {
                        case 0:
                            Result = GetMeasurementTypeName(0);
                            break;
                        case 1:
                            Result = GetMeasurementTypeName(1);
                            break;
                        case 2:
                            Result = GetMeasurementTypeName(2);
                            break;
                        case 3:
                            Result = "min(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(1) + ")";
                            break;

                        case 4:
                            Result = "min(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(2) + ")";
                            break;
                        case 5:
                            Result = "min(" + GetMeasurementTypeName(1) + ", " + GetMeasurementTypeName(2) + ")";
                            break;
                        case 6:
                            Result = "max(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(1) + ")";
                            break;
                        case 7:
                            Result = "max(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(2) + ")";
                            break;
                        case 8:
                            Result = "max(" + GetMeasurementTypeName(1) + ", " + GetMeasurementTypeName(2) + ")";
                            break;
                        case 9:
                            Result = "omni(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(1) + ")";
                            break;
                        case 10:
                            Result = "omni(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(2) + ")";
                            break;
                        case 11:
                            Result = "omni(" + GetMeasurementTypeName(1) + ", " + GetMeasurementTypeName(2) + ")";
                            break;
                        case 12:
                            Result = "omni(" + GetMeasurementTypeName(0) + ", " + GetMeasurementTypeName(1) + ", " + GetMeasurementTypeName(2) + ")";
                            break;

                        default:
                            Result = "Custom";
                            break;
                    }
                }
                catch (Exception)
                {
                    Result = "unknown";
                }
                return Result;
            }

            /// <summary>
            /// Uses the same table as the analog version for codes 0 to 5. Every other number gives
            /// "Custom", and bad text or an index outside 0 to 2 gives "unknown".
            /// </summary>
            public static string GetMeasurementTypeName(int Number)
            {
                string Result = "";
                try
                {
                    switch (Convert.ToInt32(MeasurementType[Number]))
                    {
                        case 0:
                            Result = "X vertical";
                            break;
                        case 1:
                            Result = "X horizontal";
                            break;
                        case 2:
                            Result = "Y horizontal";
                            break;
                        case 3:
                            Result = "X horizontal";
                            break;
                        case 4:
                            Result = "Y horizontal";
                            break;
                        case 5:
                            if (ThisSensor.Summary.Mounting == "Horizontal")
                            {
                                Result = "Z horizontal";
                            }
                            else
                            {
                                Result = "Z vertical";
                            }
                            break;

                        default:
                            Result = "Custom";
                            break;
                    }
                }
                catch (Exception)
                {
                    Result = "unknown";
                }
                return Result;
            }
        }



    }
}
