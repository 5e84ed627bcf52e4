namespace QG40NConfiguratorToolV2.Configurator_interface.Data
{
    /// <summary>
    /// Bit flags of the USB bmRequestType byte; OR one direction, one type and one recipient, e.g.
    /// DEVICE_TO_HOST | VENDOR_TYPE | RECIPIENT_DEVICE = 0xC0.
    /// </summary>
    public enum RequestType_T
    {
        HOST_TO_DEVICE      = 0x00,
        DEVICE_TO_HOST      = 0x80,
        STANDARD_TYPE       = 0x00,
        CLASS_TYPE          = 0x20,
        VENDOR_TYPE         = 0x40,
        RECIPIENT_DEVICE    = 0x00,
        RECIPIENT_INTERFACE = 0x01,
        RECIPIENT_ENDPOINT  = 0x02

    };

    /// <summary>
    /// Vendor bRequest codes; these values must match the interface firmware exactly.
    /// </summary>
    public enum Request_T
    { 
        INTERFACE_DEBUG_LED_OFF = 0x00,                 // Set LED OFF
        INTERFACE_DEBUG_LED_ON = 0x01,                 // Set LED ON

        /// <summary>
        /// Reads move data through the interface buffer; write the buffer, then execute it with
        /// 0x12.
        /// </summary>
        VENDOR_RQ_READ_BUFFER = 0x10,                  // Copy buffer contents from Sensor to the Configurator
        VENDOR_RQ_WRITE_BUFFER = 0x11,                 // Copy buffer contents from the Configurator to the Sensor
   
        INTERFACE_BUFFER_CONTENTS_TO_SENSOR = 0x12,    // Execute buffer contents
        INTERFACE_DELETE_BUFFER_CONTENTS = 0x13,       // Set buffer index to zero

        // Factory mode to read out states of magnetic switches
        SENSOR_ENTER_FACTORY_MODE = 0x15,              // Put sensor in factory mode

        INTERFACE_FIRMWARE_INFO = 0x16,                // Get USB firmware version info

        VENDOR_RQ_READ_SENSOR_RESPONSE = 0x17,      // Copy to the Configurator last read debug data 
      
       
        INTERFACE_COLLECT_DEBUG_DATA = 0x18,
        INTERFACE_STOP_COLLECT_DEBUG_DATA = 0x19,

        INTERFACE_ENABLE_POWER_SUPPLY = 0x20,
        INTERFACE_DISABLE_POWER_SUPPLY = 0x21,

        INTERFACE_RECEIVE_MODE_ON = 0x22,
        INTERFACE_RECEIVE_MODE_OFF = 0x23,

        INTERFACE_ENABLE_PULL_UPS = 0x24,
        INTERFACE_DISABLE_PULL_UPS = 0x25,

        SENSOR_READ_SWITCHES = 0x26,


        INTERFACE_DISABLE_LEDS = 0x27,
        INTERFACE_ENABLE_LEDS = 0x28,

        INTERFACE_FIRMWARE_PROGRAM = 0x29,

        /// <summary>
        /// Per the label, the device reconnects, which raises new removal and arrival PnP events.
        /// </summary>
        INTERFACE_RESET  = 0xFF  //reconnect
        
        

 
    };

};
