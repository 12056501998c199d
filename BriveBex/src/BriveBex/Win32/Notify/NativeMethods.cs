using System;

namespace BriveBex.Win32.Notify
{
    /// <summary>
    /// Specifies flags that describe the settings of the registry notification to create
    /// </summary>
    [FlagsAttribute]
    public enum NotificationAction
    {
        /// <summary>
        /// Flash the LED when the notification is triggered
        /// </summary>
        Led = 0x01,
        /// <summary>
        /// Cause the device to vibrate when the notification is triggered
        /// </summary>
        Vibrate = 0x02,
        /// <summary>
        /// Cause a modeless dialog to appear when the notification is triggered
        /// </summary>
        Dialog = 0x04,
        /// <summary>
        /// Cause a sound to play when the notification is triggered
        /// </summary>
        Sound = 0x08,
        /// <summary>
        /// Tells the system to notify the application repeatedly after the notification is triggered
        /// </summary>
        Repeat = 0x10,
        /// <summary>
        /// Marks the notification as private
        /// </summary>
        Private = 0x20,
    }

    /// <summary>
    /// Describes the current state of the notification
    /// </summary>
    public enum NotificationStatus
    {
        /// <summary>
        /// The notification is inactive
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// The notification is signaled
        /// </summary>
        Signalled = 1,
    }

    /// <summary>
    /// Defines the trigger event type as seen in CENotification.Event
    /// </summary>
    public enum NotificationEvent
    {
        /// <summary>
        /// No event type specified
        /// </summary>
        None = 0,
        /// <summary>
        /// The time was changed on the device
        /// </summary>
        TimeChange = 1,
        /// <summary>
        /// A "synchronization ended" event occurred
        /// </summary>
        SyncEnd = 2,
        /// <summary>
        /// The AC power connected
        /// </summary>
        OnACPower = 3,
        /// <summary>
        /// The AC power was disconnected
        /// </summary>
        OffACPower = 4,
        /// <summary>
        /// The network has connected
        /// </summary>
        NetConnect = 5,
        /// <summary>
        /// The network is disconnected
        /// </summary>
        NetDisconnect = 6,
        /// <summary>
        /// A device type was added or deleted
        /// </summary>
        DeviceChange = 7,
        /// <summary>
        /// An infrared device was detected
        /// </summary>
        IRDiscovered = 8,
        /// <summary>
        /// A serial device was detected
        /// </summary>
        RS232Detected = 9,
        /// <summary>
        /// A "restore ended" event occurred
        /// </summary>
        RestoreEnd = 10,
        /// <summary>
        /// The device woke up
        /// </summary>
        Wakeup = 11,
        /// <summary>
        /// The time zone has changed
        /// </summary>
        TimeZoneChange = 12,
        /// <summary>
        /// The machine name has changed (requires WM5)
        /// </summary>
        MachineNameChange = 13,
        /// <summary>
        /// A RNDIS FN device was detected
        /// </summary>
        RndisFNDetected = 14,
        /// <summary>
        /// The internet proxy has changed (requires WM5.0)
        /// </summary>
        InternetProxyChange = 15,
    }

    /// <summary>
    /// Defines the trigger type of an OpenNETCF.WindowsCE.Notify.Notification
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// The trigger is based on an event
        /// </summary>
        Event = 1,
        /// <summary>
        /// The trigger is based on a time value
        /// </summary>
        Time = 2,
        /// <summary>
        /// The trigger is based on a specific time period
        /// </summary>
        Period = 3,
        /// <summary>
        /// The trigger is similar to a time trigger, but has a slightly different implementation
        /// </summary>
        ClassicTime = 4,
    }
}
