/*
 * Reads and writes the settings of an inclination or acceleration sensor reached through a
 * configurator interface. It also builds the sensor's description from its type name and its
 * registers. Text commands such as "r1001", "w1010=1", "d" and "z" are copied into
 * ConfiguratorDriver.HostBuffer, sent to the configurator, forwarded to the sensor, and the echoed
 * reply is parsed, with SensorRegister running this as a retrying state machine. Results go into
 * the shared static ThisSensor.Summary and ThisSensor.Settings, and later steps read what earlier
 * ones wrote: GetSpecsFromSensorName fills ChunkSensorName, GetSpecsFromRegisters fills output
 * flags and modes, and DetermineRealSensorName rebuilds the name from both. Monitor data comes
 * either from polled registers or from a streamed debug buffer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QG40NConfiguratorToolV2.Configurator_interface.Data;
using System.Threading;

namespace QG40NConfiguratorToolV2.Configurator_interface
{
    /// <summary>
    /// The class has no fields of its own. Every result is written into ThisSensor, Flags or the
    /// ConfiguratorDriver buffer, so one call depends on what earlier calls left there.
    /// </summary>
    public static class SensorDriver
    {
        /// <summary>
        /// States of the SensorRegister state machine. A normal run goes SrStart, SrCheckRegister,
        /// SrMakeMessage, SrSentToConfigurator, SrSentToSensor, SrCheckResponse, logAndExit. Any
        /// step whose result contains "Error" moves to SrFailed, which either ends the call or
        /// retries from SrSentToConfigurator.
        /// </summary>
        public enum SensorRegisterState_T
        {
            SrStart,
            SrCheckRegister,
            SrMakeMessage,
            SrSentToConfigurator,
            SrSentToSensor,
            SrCheckResponse,
            SrFailed,
            logAndExit
        }

        public static void GetSpecsFromSensorName()
        {
            // RealSensorName starts as the original name, and DetermineRealSensorName may later
            // rebuild it from the chunks.
            ThisSensor.Summary.RealSensorName = ThisSensor.Summary.OriginalSensorName;
            // Matching below uses the upper-cased copy, so a lower-case name is decoded the same
            // way.
            string sensorName = ThisSensor.Summary.OriginalSensorName.ToUpper();
            // Names containing TILT or DAC skip all chunk decoding, so ChunkSensorName, Type,
            // range and output fields keep whatever values they already had.
            if (sensorName.Contains("TILT"))
            {
                ThisSensor.Settings.HasProductName = false;
                ThisSensor.Settings.IsTilt = true;

            }
            else if (sensorName.Contains("DAC"))
            {
                ThisSensor.Settings.HasProductName = false;
                ThisSensor.Settings.IsTilt = false;
            }
            else
            {
                ThisSensor.Settings.HasProductName = true;

                // Slots are cleared first so that no chunk from an earlier name survives. Later
                // code tests for empty slots: chunk 5 at the end of this method, and the join loop
                // in DetermineRealSensorName.
                for (var i = 0; i < ThisSensor.Summary.ChunkSensorName.Length; i++)
                {
                    ThisSensor.Summary.ChunkSensorName[i] = string.Empty;
                }
                // Splits on '-' into consecutive slots, with the last piece taking the remainder.
                // Example: "AB-DXYH-30-AV" gives "AB", "DXYH", "30", "AV", then empty strings. If
                // there are more dashes than slots, the last slot gets the piece before its dash
                // and the rest is dropped.
                for (var i = 0; i < ThisSensor.Summary.ChunkSensorName.Length; i++)
                {
                    if (sensorName.Contains("-"))
                    {
                        ThisSensor.Summary.ChunkSensorName[i] = sensorName.Substring(0, sensorName.IndexOf("-"));
                        sensorName = sensorName.Substring(sensorName.IndexOf("-") + 1);
                        continue;
                    }
                    if (i >= ThisSensor.Summary.ChunkSensorName.Length) break;
                    ThisSensor.Summary.ChunkSensorName[i] = sensorName;
                    break;
                }

                var temp = "";

                // Inclination measured in degrees is the default; only an "A" in chunk 1 switches
                // to acceleration in g.
                ThisSensor.Settings.IsInclino = true;
                ThisSensor.Summary.units = "°";
                // Letters are tested in this order and the first match wins. For "DXYH" there is
                // no "I", so "D" matches and the type becomes dual axis inclination.
                if (ThisSensor.Summary.ChunkSensorName[1].Contains("I"))
                    ThisSensor.Summary.Type = "Single axis inclination";
                else if (ThisSensor.Summary.ChunkSensorName[1].Contains("D"))
                    ThisSensor.Summary.Type = "Dual axis inclination";
                else if (ThisSensor.Summary.ChunkSensorName[1].Contains("A"))
                {
                    ThisSensor.Summary.Type = "Acceleration";
                    ThisSensor.Settings.IsInclino = false;
                    ThisSensor.Summary.units = " g";
                }
                else if (ThisSensor.Summary.ChunkSensorName[1].Contains("C"))
                    ThisSensor.Summary.Type = "Combined";
                else if (ThisSensor.Summary.ChunkSensorName[1].Contains("T"))
                    ThisSensor.Summary.Type = "Triple axis inclination";
                // Axes are collected from chunk 1 in X, Y, Z order, so "DXYH" gives "XY". If none
                // of the three letters is present, the text "X/XY" is used.
                ThisSensor.Summary.SensitiveAxes = "";
                if (ThisSensor.Summary.ChunkSensorName[1].Contains("X"))
                    ThisSensor.Summary.SensitiveAxes += "X";
                if (ThisSensor.Summary.ChunkSensorName[1].Contains("Y"))
                    ThisSensor.Summary.SensitiveAxes += "Y";
                if (ThisSensor.Summary.ChunkSensorName[1].Contains("Z"))
                    ThisSensor.Summary.SensitiveAxes += "Z";
                if (ThisSensor.Summary.SensitiveAxes == "") ThisSensor.Summary.SensitiveAxes = "X/XY";

                // HV is tested before H and V because any chunk containing HV also contains each
                // single letter.
                if (ThisSensor.Summary.ChunkSensorName[1].Contains("HV"))
                    ThisSensor.Summary.Mounting = "Horizontal/vertical";
                else if (ThisSensor.Summary.ChunkSensorName[1].Contains("H"))
                    ThisSensor.Summary.Mounting = "Horizontal";
                else if (ThisSensor.Summary.ChunkSensorName[1].Contains("V"))
                    ThisSensor.Summary.Mounting = "Vertical";
                else ThisSensor.Summary.Mounting = "Not specified";

                // Chunk 2 holds the range. One trailing non-digit is dropped before parsing, so
                // "30A" parses as 30. If parsing fails, TryParse sets OriginalRange to 0.
                temp = ThisSensor.Summary.ChunkSensorName[2];
                if (temp.Last() < '0' || temp.Last() > '9')
                    temp = temp.Substring(0, temp.Length - 1);
                Double.TryParse(temp, out ThisSensor.Summary.OriginalRange);

                // Chunk 3 holds the output code. A leading '2' is removed, so "2AV" becomes "AV"
                // before the switch. A trailing '1' removes the last two characters.
                temp = ThisSensor.Summary.ChunkSensorName[3];
                if (temp.First() == '2')
                    temp = temp.Substring(1);

                if (temp.Last() == '1')
                    temp = temp.Substring(0, temp.Length - 2);
                // IsTilt is reset here and set again only by the switching-output codes. Those
                // codes also set IsNpnType, which the analog codes leave untouched.
                ThisSensor.Settings.IsTilt = false;
                switch (temp)
                {
                    case "AV":
                        ThisSensor.Summary.OutputConfiguration = "Analog voltage 0,5 - 4,5 V";
                        break;
                    case "AV2":
                        ThisSensor.Summary.OutputConfiguration = "Analog voltage 1 - 9 V";
                        break;
                    case "AV3":
                        ThisSensor.Summary.OutputConfiguration = "Analog voltage 0 - 10 V";
                        break;
                    case "AV4":
                        ThisSensor.Summary.OutputConfiguration = "Analog voltage 0 - 5 V";
                        break;
                    case "AI":
                        ThisSensor.Summary.OutputConfiguration =
                            "Analog current 4 - 20 mA";
                        break;
                    case "ASN":
                        ThisSensor.Summary.OutputConfiguration =
                            "Switching output NPN";
                        ThisSensor.Settings.IsTilt = true;
                        ThisSensor.Settings.IsNpnType = true;
                        break;
                    case "ASP":
                        ThisSensor.Summary.OutputConfiguration =
                            "Switching output PNP";
                        ThisSensor.Settings.IsTilt = true;
                        ThisSensor.Settings.IsNpnType = false;
                        break;
                    case "ASN5":
                        ThisSensor.Summary.OutputConfiguration =
                            "Switching output NPN (5 A output)";
                        ThisSensor.Settings.IsTilt = true;
                        ThisSensor.Settings.IsNpnType = true;
                        break;
                    case "ASP5":
                        ThisSensor.Summary.OutputConfiguration =
                            "Switching output PNP (5 A output)";
                        ThisSensor.Settings.IsTilt = true;
                        ThisSensor.Settings.IsNpnType = false;
                        break;
                    default:
                        ThisSensor.Summary.OutputConfiguration = "Not specified";
                        break;
                }
                // A sixth chunk of any content selects the 5 V supply; without one the supply is
                // 10 - 30 V.
                if (ThisSensor.Summary.ChunkSensorName[5] == "") ThisSensor.Summary.PowerSupply = "10 - 30 V dc";
                else ThisSensor.Summary.PowerSupply = "5 V dc";
            }
        }

        /// <summary>
        /// Reads capabilities and output settings from the sensor's registers. It relies on
        /// GetSpecsFromSensorName having set IsTilt, because that flag decides which register block
        /// is read.
        /// </summary>
        public static void GetSpecsFromRegisters()
        {
            //enter factory mode 
            SensorEnterFactoryMode();
            //user info           
            var temp = SensorRegister(1001, null);
            // The text "Sensor not recognized register" comes from the Error12 answer that
            // SensorRegister returns when the sensor replies with '?'. It marks a register this
            // sensor does not have. Any other text, including other error texts, is stored as the
            // user information.
            if (temp.Contains("Sensor not recognized register"))
            {
                ThisSensor.Summary.UserInformation = "-";
                ThisSensor.Settings.HasUserInformation = false;
            }
            else
            {
                ThisSensor.Summary.UserInformation = temp;
                ThisSensor.Settings.HasUserInformation = true;
            }

            //zero function
            temp = SensorRegister(1010, null);
            // Zero adjustment counts as available only when register 1010 reads exactly "1".
            if (temp.Contains("Sensor not recognized register"))
                ThisSensor.Settings.HasZeroFunction = false;
            else if (temp == "1")
                ThisSensor.Settings.HasZeroFunction = true;
            else
            {
                ThisSensor.Settings.HasZeroFunction = false;
            }
            //serial number 
            ThisSensor.Summary.SerialNumber = SensorRegister(9999, null);

            //is monitor register
            temp = SensorRegister(1130, null);
            // Only whether register 1130 exists matters here. When it does, GetMonitorData later
            // polls registers 1130 to 1132.
            if (temp.Contains("Sensor not recognized register"))
                ThisSensor.Settings.HasMonitorRegisters = false;
            else
            {
                ThisSensor.Settings.HasMonitorRegisters = true;
            }
            //register fill
            if (ThisSensor.Settings.IsTilt)
            {
                // On switching (tilt) sensors, registers 1340 to 1342 hold the mode of outputs 0
                // to 2, and a value of "14" marks that output as absent. Any other reply,
                // including error text, counts as present.
                for (var i = 0; i < 3; i++)
                {
                    temp = SensorRegister(1340 + i, null);
                    if (temp != "14")
                        ThisSensor.Settings.HasOutput[i] = true;
                    else
                        ThisSensor.Settings.HasOutput[i] = false;
                }
                // The flag is set just before the chain of GetRegister calls, and each read is
                // guarded by it. If anything clears the flag, the remaining reads and
                // GetFuncionName are skipped.
                ConfiguratorInterface.GetSetRegisterOkeFlag = true;
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.MeasurementType[0] = ConfiguratorInterface.GetRegister(1006);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.MeasurementType[1] = ConfiguratorInterface.GetRegister(1007);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.MeasurementType[2] = ConfiguratorInterface.GetRegister(1008);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.InputMode[0] = ConfiguratorInterface.GetRegister(1135);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.InputMode[1] = ConfiguratorInterface.GetRegister(1136);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.InputMode[2] = ConfiguratorInterface.GetRegister(1137);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.OutputMode[0] = ConfiguratorInterface.GetRegister(1340);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.OutputMode[1] = ConfiguratorInterface.GetRegister(1341);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.OutputMode[2] = ConfiguratorInterface.GetRegister(1342);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Tilt.GetFuncionName();
                }
            }
            else
            {
                // Analog sensors use registers 1315 to 1317 instead, where "7" marks the output as
                // absent.
                for (var i = 0; i < 3; i++)
                {
                    temp = SensorRegister(1315 + i, null);
                    if (temp != "7")
                        ThisSensor.Settings.HasOutput[i] = true;
                    else
                        ThisSensor.Settings.HasOutput[i] = false;
                }

                // This is the same guarded chain as the tilt branch. It reads measurement types,
                // output modes and the output directions in registers 1304, 1309 and 1314, then
                // calls GetFuncionName.
                ConfiguratorInterface.GetSetRegisterOkeFlag = true;

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.MeasurementType[0] = ConfiguratorInterface.GetRegister(1006);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.MeasurementType[1] = ConfiguratorInterface.GetRegister(1007);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.MeasurementType[2] = ConfiguratorInterface.GetRegister(1008);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.OutputMode[0] = ConfiguratorInterface.GetRegister(1315);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.OutputMode[1] = ConfiguratorInterface.GetRegister(1316);
                }

                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.OutputMode[2] = ConfiguratorInterface.GetRegister(1317);
                }


                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.OutputDirection[0] = ConfiguratorInterface.GetRegister(1304);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.OutputDirection[1] = ConfiguratorInterface.GetRegister(1309);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.OutputDirection[2] = ConfiguratorInterface.GetRegister(1314);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ThisSensor.Analog.GetFuncionName();
                }
            }
        }

        /// <summary>
        /// Rebuilds RealSensorName to match the sensor's actual configuration. It needs
        /// ChunkSensorName from GetSpecsFromSensorName, and FuncionName and HasOutput from
        /// GetSpecsFromRegisters.
        /// </summary>
        public static void DetermineRealSensorName()
        {
            var chunk1 = ThisSensor.Summary.ChunkSensorName[1];
            // Runs only when chunk 1 names axes. The axis letters are replaced by the axes found
            // in the three function names, and the letters before and after them are kept.
            // Example: "DXYH" is split into start "D", old axes "XY" and end "H"; if the function
            // names mention only X, it becomes "DXH".
            if (chunk1.Contains("X") || chunk1.Contains("Y") || chunk1.Contains("Z"))
            {
                var start = "";
                var end = "";
                while (chunk1.Last() != 'X' && chunk1.Last() != 'Y' && chunk1.Last() != 'Z')
                {
                    end = chunk1.Last() + end;
                    chunk1 = chunk1.TrimEnd(chunk1.Last());
                }
                while (chunk1.First() != 'X' && chunk1.First() != 'Y' && chunk1.First() != 'Z')
                {
                    start += chunk1.First();
                    chunk1 = chunk1.TrimStart(chunk1.First());
                }
                var functionNames = ThisSensor.Settings.FuncionName[0] + ThisSensor.Settings.FuncionName[1] + ThisSensor.Settings.FuncionName[2];
                var axes = "";
                if (functionNames.Contains("X")) axes += "X";
                if (functionNames.Contains("Y")) axes += "Y";
                if (functionNames.Contains("Z")) axes += "Z";
                ThisSensor.Summary.SensitiveAxes = axes;
                ThisSensor.Summary.ChunkSensorName[1] = start + axes + end;
            }



            // Acceleration sensors take their range from AccelRange, scaled down by 100.
            if (ThisSensor.Settings.IsInclino == false)
            {
                ThisSensor.Analog.GetConversionValues();
                ThisSensor.Summary.RealRange = Convert.ToInt32(ThisSensor.Analog.AccelRange);
                ThisSensor.Summary.RealRange = ThisSensor.Summary.RealRange / 100;
            }
            else
            {
                // Analog inclination sensors use the largest IncliRange among the outputs that
                // exist.
                if (ThisSensor.Settings.IsTilt == false)
                {
                    ThisSensor.Analog.GetConversionValues();
                    var realRange = 0;

                    for (var i = 0; i < 3; i++)
                    {
                        if (ThisSensor.Settings.HasOutput[i] && realRange < Convert.ToInt32(ThisSensor.Analog.IncliRange[i]))
                        {
                            realRange = Convert.ToInt32(ThisSensor.Analog.IncliRange[i]);
                        }
                    }

                    ThisSensor.Summary.RealRange = realRange;
                }
                else
                {
                    // Switching sensors read the ranges of outputs 0 and 1 from registers 1321 and
                    // 1322 and keep the larger; output 2 is not consulted. A reply that is not a
                    // number parses as 0, which never beats the starting value.
                    ThisSensor.Summary.RealRange = 0;
                    int switchRange;
                    if (ThisSensor.Settings.HasOutput[0])
                    {
                        Int32.TryParse(SensorRegister(1321, null), out switchRange);
                        if (switchRange > ThisSensor.Summary.RealRange)
                        {
                            ThisSensor.Summary.RealRange = switchRange;
                        }
                    }
                    if (ThisSensor.Settings.HasOutput[1])
                    {
                        Int32.TryParse(SensorRegister(1322, null), out switchRange);
                        if (switchRange > ThisSensor.Summary.RealRange)
                        {
                            ThisSensor.Summary.RealRange = switchRange;
                        }
                    }
                }
                // Both inclination branches are scaled here, so a register value of 4500 gives a
                // range of 45.
                ThisSensor.Summary.RealRange = ThisSensor.Summary.RealRange / 100;
            }
            int suffixLength = 0;
            // A trailing non-digit on the range chunk is a suffix letter. It is kept and
            // re-appended, and suffixLength widens the zero padding by one so the numeric part
            // still gets three digits.
            if (ThisSensor.Summary.ChunkSensorName[2].Last() < '0' || ThisSensor.Summary.ChunkSensorName[2].Last() > '9')
            {
                suffixLength = 1;
                // Chunk 2 is cut down to just its suffix letter here, and the new range is put in
                // front of it below.
                ThisSensor.Summary.ChunkSensorName[2] = ThisSensor.Summary.ChunkSensorName[2].Last().ToString();
            }
            else
            {
                ThisSensor.Summary.ChunkSensorName[2] = "";
            }

            if (ThisSensor.Settings.IsInclino == false)
            {
                // Acceleration ranges keep one decimal, formatted with the current culture's
                // decimal separator, so 2 gives "2.0". No zero padding is applied to them.
                ThisSensor.Summary.ChunkSensorName[2] = ThisSensor.Summary.RealRange.ToString("0.0") + ThisSensor.Summary.ChunkSensorName[2];
            }
            else
            {
                // A range of 180 is written as 360 in the name.
                if (ThisSensor.Summary.RealRange == 180)
                {
                    ThisSensor.Summary.ChunkSensorName[2] = "360" + ThisSensor.Summary.ChunkSensorName[2];
                }
                else
                {
                    ThisSensor.Summary.ChunkSensorName[2] = ThisSensor.Summary.RealRange.ToString() + ThisSensor.Summary.ChunkSensorName[2];
                }
                // Example: range 45 with suffix "A" gives "45A", which is padded to "045A".
                // Without a suffix, "45" becomes "045".
                while (ThisSensor.Summary.ChunkSensorName[2].Length < 3 + suffixLength)
                {
                    ThisSensor.Summary.ChunkSensorName[2] = "0" + ThisSensor.Summary.ChunkSensorName[2];
                }
            }

            // Chunks are joined with '-' starting from slot 0. The loop stops at the first empty
            // slot and goes no further than slot 7, so trailing empty slots add nothing.
            var j = 0;

            ThisSensor.Summary.RealSensorName = ThisSensor.Summary.ChunkSensorName[j++];
            while (ThisSensor.Summary.ChunkSensorName[j] != "" && j < 8)
            {
                ThisSensor.Summary.RealSensorName = ThisSensor.Summary.RealSensorName + "-" + ThisSensor.Summary.ChunkSensorName[j++];
            }

        }

        /// <summary>
        /// Switches the sensor's monitor stream on or off by sending "d" and checking the reply, up
        /// to Constants.MaxRetries attempts. Once the reply confirms the change, the configurator's
        /// receive mode is switched to match and Flags.MonitorMode is set. If no attempt confirms
        /// it, neither one changes.
        /// </summary>
        public static void MonitorMode(bool active)
        {
            for (var retries = 0; retries < Convert.ToInt32(Constants.MaxRetries); retries++)
            {
                // Only the sensor's reply to "d" is examined. Switching on is confirmed when the
                // reply contains "x=", and switching off when it no longer contains "a=".
                var str = SentToConfigurator("d");
                str = SentToSensor("d");

                if (active)
                {
                    if (str.Contains("x="))
                    {
                        ConfiguratorDriver.SendCommand(Request_T.INTERFACE_RECEIVE_MODE_ON);
                        Flags.MonitorMode = true;
                        break;
                    }
                }
                else
                {
                    if (!str.Contains("a="))
                    {
                        ConfiguratorDriver.SendCommand(Request_T.INTERFACE_RECEIVE_MODE_OFF);
                        Flags.MonitorMode = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the three output values as strings, with "0" for outputs that are absent or not
        /// read. With monitor registers it polls registers 1130 to 1132; otherwise it reads the
        /// streamed debug text from the configurator buffer.
        /// </summary>
        public static string[] GetMonitorData()
        {
            var returnString = new[] { "0", "0", "0" };
            var str = string.Empty;


            if (ThisSensor.Settings.HasMonitorRegisters)
            {
                for (var i = 0; i < 3; i++)
                {
                    if (ThisSensor.Settings.HasOutput[i])
                    {
                        str = SensorRegister(1130 + i, null);
                        // The sensor turns out not to have the registers. Later calls fall back to
                        // the stream, the loop stops, and any values already read are still
                        // returned.
                        if (str.Contains("Sensor not recognized register"))
                        {
                            ThisSensor.Settings.HasMonitorRegisters = false;
                            SensorDriver.MonitorMode(true);
                            break;
                        }

                        Int32 output;
                        // A reply that is not an integer is treated as a lost sensor. Flags ask
                        // the caller to leave monitor mode and search for a sensor again.
                        if (Int32.TryParse(str, out output))
                        {
                            returnString[i] = str;
                        }
                        else
                        {
                            Flags.ExitMonitorMode = true;
                            Flags.FindNewSensor = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                ConfiguratorDriver.SendCommand(Request_T.INTERFACE_COLLECT_DEBUG_DATA);
                ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER);
                str = ConfiguratorDriver.HostBufferAsString();
                // An empty buffer gets one more read after a one-second wait. If it is still
                // empty, the lost-sensor flags are set and zeros are returned.
                if (str == "")
                {
                    System.Threading.Thread.Sleep(1000);
                    ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER);
                    str = ConfiguratorDriver.HostBufferAsString();
                    if (str == "")
                    {
                        Flags.ExitMonitorMode = true;
                        Flags.FindNewSensor = true;
                        return returnString;
                    }
                }
                // The buffer is cleared after it is copied, so the next call parses fresh data.
                // Values sit between markers: "A= 12 B= 34 C= 56 X" yields "12", "34" and "56",
                // and a missing marker yields "No Data".
                ConfiguratorDriver.SendCommand(Request_T.INTERFACE_DELETE_BUFFER_CONTENTS);
                returnString[0] = SubstringData(str, "A=", "B");
                returnString[1] = SubstringData(str, "B=", "C");
                returnString[2] = SubstringData(str, "C=", "X");
            }
            return returnString;
        }

        /// <summary>
        /// Returns the trimmed text between the first Begin and the first End. It returns "No Data"
        /// when either is absent or the first End comes before Begin. Example: data "A=1.5 B" with
        /// Begin "A=" and End "B" starts at index 2 with length 4, giving "1.5 " trimmed to "1.5".
        /// </summary>
        public static string SubstringData(string data, string Begin, string End)
        {
            string returnstr = "No Data";
            if (data.Contains(Begin) && data.Contains(End))
            {
                if (data.IndexOf(Begin) < data.IndexOf(End))
                {
                    returnstr = data.Substring(data.IndexOf(Begin) + Begin.Length, data.IndexOf(End) - (data.IndexOf(Begin) + Begin.Length));
                    return returnstr.Trim();
                }
            }
            return returnstr;
        }

        /// <summary>
        /// Reads the two switch outputs, but only tilt sensors with monitor registers are queried;
        /// all others get two false values. "s1n" or "s2n" in the reply sets the matching entry
        /// true, and "s1y" or "s2y" sets it false. An empty reply also sets the lost-sensor flags
        /// and leaves both entries false.
        /// </summary>
        public static bool[] GetSwitchState()
        {
            bool[] switchState = { false, false };

            if (ThisSensor.Settings.IsTilt)
            {
                if (ThisSensor.Settings.HasMonitorRegisters)
                {
                    ConfiguratorDriver.SendCommand(Request_T.INTERFACE_DELETE_BUFFER_CONTENTS);
                    ConfiguratorDriver.SendCommand(Request_T.SENSOR_READ_SWITCHES);
                    ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER);
                    var str = ConfiguratorDriver.HostBufferAsString();

                    if (str == "")
                    {
                        Flags.ExitMonitorMode = true;
                        Flags.FindNewSensor = true;
                    }

                    if (str.Contains("s1n"))
                    {
                        switchState[0] = true;
                    }
                    else if (str.Contains("s1y"))
                    {
                        switchState[0] = false;

                    }
                    if (str.Contains("s2n"))
                    {
                        switchState[1] = true;
                    }
                    else if (str.Contains("s2y"))
                    {
                        switchState[1] = false;
                    }
                }
            }

            return switchState;
        }

        /// <summary>
        /// Sends "z" through the configurator to the sensor, and SentToSensor waits
        /// Constants.ZeroSleep for it. Neither reply is checked.
        /// </summary>
        public static void PerformZeroAdjustment()
        {
            SentToConfigurator("z");
            SentToSensor("z");

        }

        /// <summary>
        /// Returns 0 once the lower-cased reply contains "fm is on", and 2 as soon as any driver
        /// command returns nonzero. It returns 1 after three attempts without confirmation. The
        /// host buffer is cleared once before the loop, and the interface buffer before each
        /// attempt.
        /// </summary>
        public static UInt32 SensorEnterFactoryMode()
        {
            var str = "";
            ConfiguratorDriver.ClearHostBuffer();
            for (var retries = 0; retries < 3; retries++)
            {
                if (ConfiguratorDriver.SendCommand(Request_T.INTERFACE_DELETE_BUFFER_CONTENTS) != 0) return 2;

                if (ConfiguratorDriver.SendCommand(Request_T.SENSOR_ENTER_FACTORY_MODE) != 0) return 2;

                if (ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER) != 0) return 2;
                str = ConfiguratorDriver.HostBufferAsString();

                str = str.ToLower();

                if (str.Contains("fm is on"))
                {
                    MainForm.DebugTextEnqueue("success!, fm is on");
                    return 0;
                }
            }
            MainForm.DebugTextEnqueue("failed fm! (received: " + str + ")");

            return 1;
        }

        /// <summary>
        /// A null Value reads the register and any other value writes it. The result is the
        /// sensor's answer, the Error12 or Error14 text, or an empty string after an Error1 or
        /// Error2 failure.
        /// </summary>
        public static string SensorRegister(int Register, object Value)
        {
            return SensorRegister(Register, Value, SensorRegisterState_T.SrStart);
        }
        /// <summary>
        /// Callers may start at a later state. With register 0 and SrSentToConfigurator, Value's
        /// text is sent as a raw message, skipping the register check and message building.
        /// </summary>
        public static string SensorRegister(int Register, object Value, SensorRegisterState_T SensorRegisterState)
        {
            var done = false;
            var retryCounter = 0;
            var Result = "";
            var MessageOut = "";
            var MessageIn = "";
            var Answer = "";

            if (Register == 0 && SensorRegisterState == SensorRegisterState_T.SrSentToConfigurator)
            {
                MessageOut = Value.ToString();
            }
            while (!done)
            {
                switch (SensorRegisterState)
                {
                    case SensorRegisterState_T.SrStart:
                        MessageOut = MessageIn = Answer = Result = "";
                        SensorRegisterState = SensorRegisterState_T.SrCheckRegister;
                        break;
                    case SensorRegisterState_T.SrCheckRegister:
                        Result = CheckRegister(Register);
                        if (Result.Contains("Error"))
                            SensorRegisterState = SensorRegisterState_T.SrFailed;
                        else
                            SensorRegisterState = SensorRegisterState_T.SrMakeMessage;
                        break;
                    case SensorRegisterState_T.SrMakeMessage:
                        Result = MakeMessage(Value, Register);
                        if (Result.Contains("Error"))
                            SensorRegisterState = SensorRegisterState_T.SrFailed;
                        else
                        {
                            MessageOut = Result;
                            SensorRegisterState = SensorRegisterState_T.SrSentToConfigurator;
                        }
                        break;
                    case SensorRegisterState_T.SrSentToConfigurator:
                        Result = SentToConfigurator(MessageOut);
                        if (Result.Contains("Error"))
                            SensorRegisterState = SensorRegisterState_T.SrFailed;
                        else
                            SensorRegisterState = SensorRegisterState_T.SrSentToSensor;
                        break;
                    case SensorRegisterState_T.SrSentToSensor:
                        Result = SentToSensor(MessageOut);
                        if (Result.Contains("Error"))
                            SensorRegisterState = SensorRegisterState_T.SrFailed;
                        else
                        {
                            MessageIn = Result;
                            SensorRegisterState = SensorRegisterState_T.SrCheckResponse;
                        }
                        break;
                    case SensorRegisterState_T.SrCheckResponse:
                        Result = CheckResponse(MessageOut, MessageIn);
                        if (Result.Contains("Error"))
                            SensorRegisterState = SensorRegisterState_T.SrFailed;
                        else
                        {
                            Answer = Result;
                            SensorRegisterState = SensorRegisterState_T.logAndExit;
                        }
                        break;
                    // retryCounter is checked first, so once Constants.MaxRetries failures are
                    // reached, every error, Error12 included, ends as Error14. Error1 and Error2
                    // come from checks made before anything is sent, and they end the call at once
                    // with an empty answer.
                    case SensorRegisterState_T.SrFailed:
                        retryCounter++;
                        if (retryCounter >= Convert.ToInt32(Constants.MaxRetries))
                        {
                            Result = "Error14: max retries reached -> " + Result;
                            Answer = Result;
                            MainForm.DebugTextEnqueue(Result);
                            done = true;
                        }
                        else if (Result.Contains("Error1:") || Result.Contains("Error2:"))
                        {
                            MainForm.DebugTextEnqueue(Result);
                            done = true;
                        }
                        else if (Result.Contains("Error12:"))
                        {
                            Answer = Result;
                            MainForm.DebugTextEnqueue(Result);
                            done = true;
                        }
                        else
                        {
                            // Other errors resend the same MessageOut starting from
                            // SrSentToConfigurator. Without monitor registers, monitor mode is
                            // switched off first so that stream output does not fill the reply.
                            MainForm.DebugTextEnqueue(Result + " -> Errorcounter: " + retryCounter + " -> Retry");
                            if (!ThisSensor.Settings.HasMonitorRegisters)
                                SensorDriver.MonitorMode(false);
                            SensorRegisterState = SensorRegisterState_T.SrSentToConfigurator;
                        }
                        break;
                    // Only the raw reply is logged; Answer already holds the value extracted by
                    // CheckResponse.
                    case SensorRegisterState_T.logAndExit:
                        MainForm.DebugTextEnqueue(MessageIn);
                        done = true;
                        break;
                }
            }
            return Answer;
        }

        /// <summary>
        /// Register 1000 is always allowed, even if the current sensor does not list it.
        /// </summary>
        private static string CheckRegister(int Register)
        {
            if (Register == 1000)
            {
                return "OK";
            }
            // Any other register must be listed for the current sensor. The Error1 result ends
            // SensorRegister without a retry.
            if (ThisSensor.HasRegister(Register))
            {
                return "OK";
            }
            return "Error1: Register not found";
        }

        /// <summary>
        /// Builds "r&lt;register&gt;" for reads or "w&lt;register&gt;=&lt;value&gt;" for writes, so
        /// register 1010 with Int32 1 gives "w1010=1". The type test matches substrings of the full
        /// type name, so System.Int32 and System.UInt16 both count as "int". The whole message is
        /// lower-cased, string values included, and SentToConfigurator compares its echo against
        /// this lower-case text.
        /// </summary>
        private static string MakeMessage(object Value, Int32 RegisterAdres)
        {
            string msg;
            string tmpMsg = "";

            if (Value == null)
            {
                msg = "r" + RegisterAdres;
            }
            else
            {
                msg = "w" + RegisterAdres + "=";
                var type = Value.GetType().ToString();
                type = type.ToLower();
                if (type.Contains("int"))
                {
                    tmpMsg = Value.ToString();
                }
                else if (type.Contains("double"))
                {
                    tmpMsg = Value.ToString();
                }
                else if (type.Contains("string"))
                {
                    tmpMsg = Value.ToString();
                }
                else
                {
                    return "Error2: Type not recognized";
                }
                msg += tmpMsg;
            }

            return msg.ToLower();
        }

        /// <summary>
        /// Copies MessageOut into HostBuffer one byte per character, keeping only each char's low 8
        /// bits, and ends it with a 0 byte. It then writes the buffer to the configurator and reads
        /// it back. It returns "OK" only when the trimmed, lower-cased read-back equals MessageOut.
        /// </summary>
        private static string SentToConfigurator(string MessageOut)
        {
            ConfiguratorDriver.ClearHostBuffer();
            ConfiguratorDriver.SendCommand(Request_T.INTERFACE_DELETE_BUFFER_CONTENTS);
            //write
            var i = 0;
            for (i = 0; i < MessageOut.Length; i++)
            {
                // Copying stops two bytes short of the buffer end so that the terminating 0 always
                // fits.
                if (i >= ConfiguratorDriver.HostBuffer.Length - 2)
                {
                    return "Error3: BufferOverflow";
                }
                ConfiguratorDriver.HostBuffer[i] = (byte)MessageOut[i];
            }
            ConfiguratorDriver.HostBuffer[i] = 0;
            // A nonzero result from the write is not final on its own. After 10 ms the buffer is
            // read back, and only a mismatch with MessageOut counts as an error.
            if (ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_WRITE_BUFFER) != 0)
            {
                Thread.Sleep(10);
                ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER, Convert.ToInt16(MessageOut.Length));
                var str = ConfiguratorDriver.HostBufferAsString();
                if (str.Trim() != MessageOut)
                {
                    return "Error4: command write buffer failed";
                }
            }
            //read
            if (ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER, Convert.ToInt16(MessageOut.Length)) != 0)
            {
                return "Error5: command read buffer failed";
            }

            if (ConfiguratorDriver.HostBufferAsString().Trim().ToLower() != MessageOut)
            {
                return "Error6: data not correct in configurator";
            }

            return "OK";
        }

        /// <summary>
        /// Tells the configurator to forward its buffer to the sensor, waits, and reads the
        /// sensor's reply. The read length depends on the command: 38 bytes for "r1000" and
        /// "r1001", 15 for other reads, and twice the message length for writes ("w1010=1" gives
        /// 14). All other commands use Constants.Data_Buffer_Size.
        /// </summary>
        private static string SentToSensor(string MessageOut)
        {

            var tempMessageIn = "";

            if (ConfiguratorDriver.SendCommand(Request_T.INTERFACE_BUFFER_CONTENTS_TO_SENSOR) != 0)
            {
                return "Error7: command send to sensor failed";
            }
            Int16 bytesToReceive = (Int16)Constants.Data_Buffer_Size;
            if (MessageOut.StartsWith("r1000") || MessageOut.StartsWith("r1001"))
            {
                bytesToReceive = 38;
            }
            else if (MessageOut.StartsWith("r"))
            {
                bytesToReceive = 15;
            }
            else if (MessageOut.StartsWith("w"))
            {
                bytesToReceive = Convert.ToInt16((MessageOut.Length << 1));
            }
            else if (MessageOut.StartsWith("d"))
            {
                // Debug and zero commands get an extra wait on top of StdRegisterSleep.
                Thread.Sleep(Constants.DebugSleep);
            }
            else if (MessageOut.StartsWith("z"))
            {
                Thread.Sleep(Constants.ZeroSleep);
            }
            Thread.Sleep(Constants.StdRegisterSleep);

            // A failed read is retried once after 10 ms, and only an empty result at that point
            // becomes Error8.
            if (ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER, bytesToReceive) != 0)
            {
                Thread.Sleep(10);
                ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER, bytesToReceive);
                tempMessageIn = ConfiguratorDriver.HostBufferAsString().Trim();
                if (tempMessageIn == "")
                {
                    return "Error8: command read from sensor failed";
                }
            }
            tempMessageIn = ConfiguratorDriver.HostBufferAsString().Trim();


            tempMessageIn = tempMessageIn.ToLower();

            // Replies to "d" and "z" are returned unchanged. For reads and writes, any characters
            // before the echo are removed.
            if (MessageOut.StartsWith("d") || MessageOut.StartsWith("z"))
            {
                return tempMessageIn;
            }

            tempMessageIn = RepairQG40NResponse(MessageOut, tempMessageIn);

            return tempMessageIn;
        }

        /// <summary>
        /// Checks a reply to a read or write and extracts the value. The expected form is the
        /// echoed command, then '&gt;', the value, and optionally another '&gt;'. Example: out
        /// "r1010" with in "r1010 &gt;1 &gt;" gives "1".
        /// </summary>
        private static string CheckResponse(String MessageOut, String MessageIn)
        {

            var data = "";

            var monitorData = new string[] { "Af=", "Bf=", "Cf=", "A=", "B=", "C=", "a=", "b=", "c=" };
            // If the reply carries any of these monitor markers, monitor mode is switched off
            // before the reply is checked further.
            foreach (var t in monitorData)
            {
                if (MessageIn.Contains(t))
                {
                    MonitorMode(false);
                }
            }

            // An empty reply, or one consisting of the single character "ã", counts as no
            // feedback.
            if (MessageIn == "" || MessageIn == "ã")
            {
                return "Error9: no feedback from configurator";
            }

            if (MessageIn.Contains(MessageOut) == false)
            {
                return "Error10: message not correctly sent";
            }

            if (MessageIn.Contains(">") == false)
            {
                return "Error11: no feedback from sensor";
            }

            data = MessageIn.Substring(MessageIn.IndexOf('>') + 1);

            data = data.Trim();

            if (data.Contains(">"))
            {
                data = data.Substring(0, data.IndexOf('>'));
                data = data.Trim();
            }

            // A '?' from the sensor marks an unknown register. SensorRegister returns this Error12
            // text as the answer, and GetSpecsFromRegisters and GetMonitorData test for it.
            if (data.Contains("?"))
            {
                return "Error12: Sensor not recognized register";
            }

            if (MessageOut.StartsWith("r"))
            {

                return data;
            }

            // For writes, the value after '=' must appear in the reply data, so "w1010=1" needs
            // "1" in the data.
            var temp = MessageOut.Substring(MessageOut.IndexOf("=") + 1);
            if (data.Contains(temp))
            {
                return data;
            }
            return "Error13: value not correctly sent";
        }

        /// <summary>
        /// Removes the characters before the first 'r' (for reads) or 'w' (for writes), so "xxr1010
        /// &gt;1" becomes "r1010 &gt;1". TrimStart strips any leading run of those characters. If
        /// the letter is absent, the -1 index makes Substring throw, and the catch returns the
        /// input unchanged.
        /// </summary>
        private static string RepairQG40NResponse(String MessageOrg, String MessageIn)
        {
            var replyMessage = MessageIn;

            try
            {
                if (MessageOrg.StartsWith("r"))
                {

                    if (MessageIn.StartsWith("r"))
                    {
                        replyMessage = MessageIn;

                    }
                    else
                    {
                        var temp = MessageIn.Substring(0, MessageIn.IndexOf("r"));
                        replyMessage = MessageIn.TrimStart(temp.ToCharArray());
                    }

                }
                else if (MessageOrg.StartsWith("w"))
                {
                    if (MessageIn.StartsWith("w"))
                    {
                        replyMessage = MessageIn;

                    }
                    else
                    {
                        var temp = MessageIn.Substring(0, MessageIn.IndexOf("w"));
                        replyMessage = MessageIn.TrimStart(temp.ToCharArray());
                    }

                }
            }
            catch (Exception)
            {
            }

            return replyMessage;
        }

    }
}
