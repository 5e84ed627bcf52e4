using System;
using System.Text;
using System.Threading;
using QG40NConfiguratorToolV2.Configurator_interface.Data;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace QG40NConfiguratorToolV2.Configurator_interface
{
    /// <summary>
    /// Static driver for the configurator; every transfer reads into or writes from the shared
    /// HostBuffer, so a caller must read the buffer before the next command clears or overwrites
    /// it.
    /// </summary>
    public static class ConfiguratorDriver
    {
        /*
    * Name:	        ClearDeviceBuffer
    * 
    * Description:	clear the read & write buffer on the configurator
    *              
    * In:			
    * 
    * Out:         -
    * 
    */
        #region locks
        public static object ConfiguratorInterfaceLock = new Object();
        #endregion
        #region variables

        /// <summary>
        /// Shared 130-byte transfer buffer, the same size SendCommand(Command) passes as the
        /// default length.
        /// </summary>
        public static byte[] HostBuffer = new byte[Constants.Data_Buffer_Size];
        /// <summary>
        /// Counts failed or short transfers for the whole session; it is never reset.
        /// </summary>
        public static int USBErrors = 0;

        #endregion

        /// <summary>
        /// Each attempt deletes the buffer contents and then reads them back; it stops when the
        /// read returns an empty terminated string. When MaxRetries attempts all fail, it only logs
        /// the leftover content.
        /// </summary>
        public static void ClearDeviceBuffer()
        {
            /* try to clear the buffer up to MaxRetries times */
            for (int i = 0; i < Constants.MaxRetries; i++)
            {
                ConfiguratorDriver.SendCommand(Request_T.INTERFACE_DELETE_BUFFER_CONTENTS);
                ConfiguratorDriver.SendCommand(Request_T.VENDOR_RQ_READ_BUFFER);

                /*check if buffer is now empty */
                if (ConfiguratorDriver.HostBufferAsString() == "")
                {
                    // An unterminated buffer also reads as "", so it counts as cleared too.
                    return;
                }
            }

            /* im not gonna assert here since assert jams the interface */
            MainForm.DebugTextEnqueue("Failed to clear interface buffer! Buffer content: " +
                                        ConfiguratorDriver.HostBufferAsString());

        }

        public static void ClearHostBuffer()
        {
            Array.Clear(ConfiguratorDriver.HostBuffer, 0, ConfiguratorDriver.HostBuffer.Length);
        }

        /*
    * Name:	        HostBufferAsString
    * 
    * Description:	This procedure interprets the buffer as ascii string
    *              untill the first 0x00 is detected. The interface only sends
    *              these strings, so we are assuming this is done right.
    *              
    * In:			
    * 
    * Out:         byte array, not 0x00 terminated!
    * 
    */
        public static string HostBufferAsString()
        {
            int strlen = 0;
            // The work copy is the same size as HostBuffer, so the loop can never write past its
            // end.
            byte[] raw_result = new byte[ConfiguratorDriver.HostBuffer.Length];

            /* copy host buffer to temp buffer (we may not alter the buffer)
             * and find terminator 0x00 */
            for (; strlen < ConfiguratorDriver.HostBuffer.Length; strlen++)
            {
                raw_result[strlen] = ConfiguratorDriver.HostBuffer[strlen];
                if (ConfiguratorDriver.HostBuffer[strlen] == 0)
                {
                    /* copy string (excluding terminator) to result buffer */
                    byte[] result = new byte[strlen];
                    for (strlen = 0; strlen < result.Length; strlen++)
                    {
                        result[strlen] = raw_result[strlen];
                    }
                    // Encoding.Default is the system ANSI code page, not strict ASCII. For
                    // example, the bytes 'O','K',0 give "OK".
                    return (Encoding.Default.GetString(result));
                }
            }

            /* not terminated */
            return ("");
        }

        /*
* Name:	        SendCommand
* 
* Description:	send command towards the driver after a short wait.
*              if successful return 0 else an error code and push
*              debug messages into the debug queu
* In:			
* 
* Out:         0 if succes, 1 if no configurator, 2 on communication error
* 
*/
        public static int SendCommand(Request_T Command)
        {
            /* force sleep to give inteface time to manage protocol communication */
            System.Threading.Thread.Sleep(Constants.StdCommandSleep);
            // A read asks for the whole 130-byte buffer. Write and plain commands override this
            // length inside the overload.
            return SendCommand(Command, (short)Constants.Data_Buffer_Size);
        }//end sendcommand

        /*
        * Name:	        SendCommand
        * 
        * Description:	send command towards the driver with data length
        *              & return 0 if read/write succeeded, an error code if not
        * In:			
        * 
        * Out:         0 if succes, 1 if no configurator, 2 on communication error
        * 
        */
        public static int SendCommand(Request_T Command, short len)
        {

            // The overload itself does not sleep; only the single-argument form waits
            // StdCommandSleep first.
            bool transfered = false;

            /* only connect to board is board is connected and we are not in configurator connection function */
            if ((Flags.ConfiguratorConnection == false))
            {
                // While not connected, it returns 1 without touching HostBuffer, so the caller
                // still sees stale content.
                return 1;
            }

            /* data register */
            RequestType_T type;

            switch (Command)
            {
                case Request_T.VENDOR_RQ_WRITE_BUFFER:
                    type = RequestType_T.CLASS_TYPE;
                    // A write sends only the text before the first 0x00. For example, "AB\0..."
                    // gives len 2. With no terminator the string is "", so len is 0.
                    len = (short)(HostBufferAsString().Length);
                    break;

                case Request_T.VENDOR_RQ_READ_BUFFER:
                case Request_T.VENDOR_RQ_READ_SENSOR_RESPONSE:
                    type = RequestType_T.DEVICE_TO_HOST | RequestType_T.CLASS_TYPE;
                    // It is cleared before the read, so bytes the device does not send stay 0 and
                    // keep HostBufferAsString terminated.
                    ConfiguratorDriver.ClearHostBuffer();
                    break;

                default:
                    type = RequestType_T.CLASS_TYPE;
                    ConfiguratorDriver.ClearHostBuffer();
                    // Plain commands carry no data stage; the buffer is still cleared, so any
                    // earlier response is lost.
                    len = 0;
                    break;
            }

            UsbSetupPacket setupPacket = new UsbSetupPacket((byte)type,
                                                             (byte)Command,
                                                             0,
                                                             0,
                                                             len);

            int write_count;

            // The lock spans the transfer and the buffer checks, so concurrent callers cannot
            // interleave their use of HostBuffer.
            lock (ConfiguratorInterfaceLock)
            {
                /* send command and receive answer */
                transfered = ConfiguratorInterface.QG40NConfigurator.ControlTransfer(ref setupPacket,
                                                                                     ConfiguratorDriver.HostBuffer,
                                                                                     len,
                                                                                     out write_count);
                /* data validation */
                if ((transfered == false) || (len != write_count))
                {
                    ConfiguratorDriver.USBErrors++;

                    /* communication error */
                    MainForm.DebugTextEnqueue("\tError, possible data loss " + System.DateTime.Now.ToString() +
                                                "\n\tBytes written: " + write_count + " of " + len +
                                                "\n\tTransfer state: " + transfered +
                                                "\n\tHost buffer content: " + HostBufferAsString() +
                                                "\n\tUSB command: " + Enum.GetName(typeof(Request_T), Command) +
                                                "\n\tNo. of USB errors (total): " + ConfiguratorDriver.USBErrors);

                    // A short transfer counts as an error even when the transfer reports success,
                    // because len must equal write_count exactly.
                    return 2;
                }
                else
                {
                    /* everything went ok */
                    MainForm.DebugTextEnqueue("Data: " + HostBufferAsString() + "\t\tCommand: " + Enum.GetName(typeof(Request_T), Command));
                    return 0;
                }
            }
        }//end sendcommand
    }
}
