/*
 * Holds the state for a GPS receiver on a serial port: port and baud settings, a read thread with
 * run and discovery flags, sentence buffers, the latest decoded navigation values, and one
 * delegate field per event type.
 */
namespace BriveBex.IO.Serial.GPS
{
    public partial class GPS
    {
        /// <summary>
        /// Starts as null, like every reference field here, until assigned.
        /// </summary>
        Port serialPort;
        string portName;
        BaudRates baudRate;
        BaudRates requestedBaudRate;
        BaudRates currentBaudRate;
        string sentenceBuffer;
        int timeoutMs;
        /// <summary>
        /// Starts false, as do isRunning, autoDiscovery and isDiscovering, since bool fields
        /// default to false.
        /// </summary>
        bool isOpen;
        States commState;
        bool isRunning;
        BriveBex.Threading.ThreadEx readThread;
        bool autoDiscovery;
        string lastSentence;
        bool isDiscovering;
        string lastError;
        string sentenceType;
        Position position;
        /// <summary>
        /// Decimal fields start at zero, so a zero here does not by itself show whether a value was
        /// ever set.
        /// </summary>
        decimal latitude;
        decimal longitude;
        decimal altitude;
        decimal speedKnots;
        decimal courseDegrees;
        decimal magneticVariation;
        decimal geoidSeparation;
        int satellitesInUse;
        int satellitesInView;
        Fix_Mode fixMode;
        Fix_Indicator fixIndicator;
        Fix_Type fixType;
        Fix_TypeMode fixTypeMode;
        // GPS Sentence event
        GPS.GpsSentenceEventHandler sentenceHandler;
        // GPS Communincation State event
        GPS.GpsCommStateEventHandler commStateHandler;
        // Position event
        GPS.PositionEventHandler positionHandler;
        // Movement Event
        GPS.MovementEventHandler movementHandler;
        // Satellite event
        GPS.SatelliteEventHandler satelliteHandler;
        // Error event
        GPS.ErrorEventHandler errorHandler;
        // GPS Port Auto Discovery event
        GPS.GpsAutoDiscoveryEventHandler autoDiscoveryHandler;
        // Data event
        GPS.DataEventHandler dataHandler;
        StatusType status;
        Position lastPosition;
        Movement movement;
        /// <summary>
        /// Null until an array is assigned, so readers must check before indexing.
        /// </summary>
        Satellite[] satellites;
    }
}
