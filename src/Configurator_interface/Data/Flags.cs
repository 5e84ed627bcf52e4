/*
 * Holds process-wide boolean switches as public static fields that any code can set and read;
 * every one starts false, and nothing here guards access between threads.
 */
using System;
using LibUsbDotNet;
using QG40NConfiguratorToolV2.Configurator_interface.Data;

namespace QG40NConfiguratorToolV2.Configurator_interface.Data
{
    public static class Flags
    {
        public static Boolean ConfiguratorDisconnected;
        public static Boolean DriverInstallStarted;

        public static Boolean ConfiguratorConnection;
        public static Boolean MonitorMode;
        public static Boolean ExitMonitorMode;
        public static Boolean FindNewSensor;
        public static Boolean PerformZeroAdjustment;
        public static Boolean ToEditWindow;
    }
   
}
