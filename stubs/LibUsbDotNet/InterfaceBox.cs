// Stand-in for the USB interface box (VID 0x16C0, PID 0x05DF) and the sensor on it, devices these
// machines lack. The box is plugged in while the file named by the environment variable
// CONFIGURATOR_SENSOR exists. That file describes the sensor: lines wNNNN=value are the registers
// it knows (the program's own batch-file format), and the plain keys output1..output3 and
// switch1, switch2 give its live output values and switch states ('#' and blank lines skipped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LibUsbDotNet
{
    internal class InterfaceBox
    {
        public const int Vid = 0x16C0;
        public const int Pid = 0x05DF;

        // bRequest codes of the box's firmware, as the program sends them.
        private const byte ReadBuffer = 0x10;
        private const byte WriteBuffer = 0x11;
        private const byte BufferToSensor = 0x12;
        private const byte DeleteBuffer = 0x13;
        private const byte EnterFactoryMode = 0x15;
        private const byte ReadSensorResponse = 0x17;
        private const byte CollectDebugData = 0x18;
        private const byte ReadSwitches = 0x26;

        private readonly string SensorFilePath;
        private readonly Dictionary<int, string> Registers = new Dictionary<int, string>();
        private readonly int[] ZeroOffset = new int[3];
        private bool Streaming;
        private string BufferText = "";

        public static string SensorFile()
        {
            return Environment.GetEnvironmentVariable("CONFIGURATOR_SENSOR");
        }

        public static bool PluggedIn()
        {
            string file = SensorFile();
            return !string.IsNullOrEmpty(file) && File.Exists(file);
        }

        /// <summary>
        /// Plugging in powers the sensor: it knows the registers of its file from then on, and
        /// keeps what is written to them in memory.
        /// </summary>
        public InterfaceBox(string sensorFile)
        {
            SensorFilePath = sensorFile;
            foreach (var entry in ReadSensorFile())
            {
                int register;
                if (entry.Key.Length == 5 && entry.Key[0] == 'w' && int.TryParse(entry.Key.Substring(1), out register))
                {
                    Registers[register] = entry.Value;
                }
            }
        }

        private Dictionary<string, string> ReadSensorFile()
        {
            var entries = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(SensorFilePath))
            {
                string text = line.Trim();
                if (text == "" || text.StartsWith("#") || !text.Contains("="))
                {
                    continue;
                }
                entries[text.Substring(0, text.IndexOf('=')).Trim().ToLower()] = text.Substring(text.IndexOf('=') + 1).Trim();
            }
            return entries;
        }

        public bool Transfer(byte request, byte[] buffer, int length, out int transferred)
        {
            transferred = 0;
            if (!PluggedIn())
            {
                return false;
            }
            switch (request)
            {
                case WriteBuffer:
                    BufferText += Encoding.ASCII.GetString(buffer, 0, length);
                    break;
                case ReadBuffer:
                case ReadSensorResponse:
                    byte[] text = Encoding.ASCII.GetBytes(BufferText);
                    for (int i = 0; i < length; i++)
                    {
                        buffer[i] = i < text.Length ? text[i] : (byte)0;
                    }
                    break;
                case DeleteBuffer:
                    BufferText = "";
                    break;
                case BufferToSensor:
                    BufferText = SensorReply(BufferText.Trim());
                    break;
                case EnterFactoryMode:
                    BufferText = "fm is on";
                    break;
                case ReadSwitches:
                    BufferText = "s1" + SensorValue("switch1", "y") + " s2" + SensorValue("switch2", "y");
                    break;
                case CollectDebugData:
                    BufferText = Streaming ? OutputStream() : "";
                    break;
            }
            transferred = length;
            return true;
        }

        /// <summary>
        /// The sensor's reply to a command: the echo, a '>' and the value, or "?" for what it does
        /// not know; while it streams, the stream comes first.
        /// </summary>
        private string SensorReply(string command)
        {
            string reply = command + ">";
            int register;
            if (command == "d")
            {
                Streaming = !Streaming;
            }
            else if (command == "z")
            {
                for (int i = 0; i < 3; i++)
                {
                    ZeroOffset[i] += Output(i);
                }
            }
            else if (command.Length >= 5 && int.TryParse(command.Substring(1, 4), out register) && Registers.ContainsKey(register))
            {
                if (command[0] == 'w' && command.Length > 5 && command[5] == '=')
                {
                    Registers[register] = command.Substring(6);
                }
                else if (command[0] != 'r' || command.Length != 5)
                {
                    return Stream(reply + "?");
                }
                reply += (register >= 1130 && register <= 1132) ? Output(register - 1130).ToString() : Registers[register];
            }
            else
            {
                reply += "?";
            }
            return Stream(reply);
        }

        private string Stream(string reply)
        {
            return Streaming ? OutputStream() + "\r\n" + reply : reply;
        }

        private string OutputStream()
        {
            return "A=" + Output(0) + " B=" + Output(1) + " C=" + Output(2) + " X=0";
        }

        /// <summary>
        /// Output i's live value from the sensor file, less the zero set by the last "z".
        /// </summary>
        private int Output(int i)
        {
            int value;
            int.TryParse(SensorValue("output" + (i + 1), "0"), out value);
            return value - ZeroOffset[i];
        }

        private string SensorValue(string key, string otherwise)
        {
            string value;
            try
            {
                return ReadSensorFile().TryGetValue(key, out value) ? value : otherwise;
            }
            catch (IOException)
            {
                return otherwise;
            }
        }
    }
}
