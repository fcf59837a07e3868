// Stand-in for the device-lock driver that the service hands each lock to. No driver is here:
// it keeps the state it was given for each device type and answers it back.
using System.Collections.Generic;
using obdaNo.Serv.Interface;

namespace obdaNo.Serv.Device
{
    public static class DeviceDriver
    {
        private static readonly Dictionary<DeviceType, LockStatus> applied = new Dictionary<DeviceType, LockStatus>();

        public static void Apply(DeviceType type, LockStatus status)
        {
            lock (applied)
                applied[type] = status;
        }

        public static LockStatus Applied(DeviceType type)
        {
            lock (applied)
                return applied.TryGetValue(type, out LockStatus status) ? status : LockStatus.UnSupport;
        }
    }
}
