/*
 * Pairs a BASS WASAPI device info record with its device number and shows it as the device name
 * plus a shortened type.
 */
using Un4seen.BassWasapi;
using Un4seen.Bass;

namespace VelriFen
{
    public class WASAPI_DEVICE
    {
        public BASS_WASAPI_DEVICEINFO WasapiDeviceInfo;
        public int Device;

        public WASAPI_DEVICE(BASS_WASAPI_DEVICEINFO wasapiDeviceInfo, int device)
        {
            WasapiDeviceInfo = wasapiDeviceInfo;
            Device = device;
        }

        public override string ToString()
        {
            // Drops the first 17 characters of the type's enum text; text shorter than 17
            // characters makes Substring throw.
            return $"{WasapiDeviceInfo.name} [{WasapiDeviceInfo.type.ToString().Substring(17)}]";
        }
    }
}
