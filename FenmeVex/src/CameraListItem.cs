/*
 * Wraps a media device record so that a list control shows the device's friendly name as the item
 * text.
 */
using WinRTCSDK;

namespace FenmeVex
{
    class CameraListItem
    { 
        public MediaDevInfoManaged devinfo;
        public CameraListItem(MediaDevInfoManaged di)
        {
            devinfo = di;  
        }

        public override string ToString()
        {
            return devinfo.devFriendlyName ;
        }
    }
}
