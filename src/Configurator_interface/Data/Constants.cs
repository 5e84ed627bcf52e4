using System.Drawing;

namespace QG40NConfiguratorToolV2.Configurator_interface.Data
{
    public static class Constants
    {
        // USB sensor interface VID=16C0 PID=05DF
        public const uint PID = 0x05DF;
        public const uint VID = 0x16C0;
        public const int  PollSleep = 1000;
        public const int  MonitorSleepwithRegisters = 333; //ms
        public const int  MonitorSleepwithoutRegisters = 1000; //ms
        public const int ZeroSleep = 3000; 
        public const int DebugSleep = 1200; 

        /// <summary>
        /// Used as the byte size of one bulk transfer buffer.
        /// </summary>
        public const uint Data_Buffer_Size = 130; // Number of bytes the bulk transfer can contain

        
        /// <summary>
        /// Number of retries after a USB transport error.
        /// </summary>
        public static uint MaxRetries = 3; //Retries on USB transport errors

        /// <summary>
        /// Sleeps in milliseconds between register and command transfers.
        /// </summary>
        public static int StdRegisterSleep = 4;
        public static int StdCommandSleep = 0;

        public static Color GroupBoxBorderColor = Color.Black;
        public static Color GroupBoxTitleColor = Color.Black;
    }

}
