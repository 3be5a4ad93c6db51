/*
 * Pairs a DeviceInfo with the images a device list draws for it. The constructor picks a frame
 * image from application resources by the device's type. Only cloud contacts also get a default
 * portrait in Image, so Image stays null for every other type until it is set. Two flags for list
 * titles and the no-call case start false and are plain settable properties.
 */
using System;
using System.Windows.Media.Imaging;

namespace FenmeVex.ViewModel
{
    class DeviceDetail
    {
        private DeviceInfo info;
        private BitmapImage image;
        private BitmapImage frameImage;
        private bool listTitle;
        private bool noCallFunction;

        public DeviceDetail(DeviceInfo info)
        {
            // A null argument is stored here and then throws at the first type check below.
            Info = info;

            // FindResource throws when a key is missing from the application resources, and the
            // cast throws when the resource is not a BitmapImage.
            if (EDeviceType.EDTCLOUDCONTACT == info.Type)
            {
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageNemoBG");
                Image = (BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulContact");
            }
            else if (EDeviceType.EDTCloudMeetingRoom == info.Type)
            {
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulConference");
            }
            else if (EDeviceType.EDTH323 == info.Type)
            {
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageH323BG");
            }
            else if (EDeviceType.EDTBRUCE == info.Type)
            {
                // BRUCE devices share the H.323 frame image.
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageH323BG");

            }
            else if (EDeviceType.EDTTVBOX == info.Type)
            {
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageTvboxBG");
            }
            else if (EDeviceType.EDTGroup == info.Type)
            {
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageGroupBG");
            }
            else
            {
                // Any type not matched above uses the default contact image as its frame and
                // leaves Image null.
                FrameImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulContact");
            }
           
            listTitle = false;
            noCallFunction = false;
        }

        public DeviceInfo Info
        {
            get { return info; }
            set { info = value; }
        }

        public BitmapImage Image
        {
            get { return image; }
            set { image = value; }
        }

        public BitmapImage FrameImage
        {
            get { return frameImage; }
            set { frameImage = value; }
        }

        public bool ListTitle
        {
            get { return listTitle; }
            set { listTitle = value; }
        }

        public bool NoCallFunction
        {
            get { return noCallFunction; }
            set { noCallFunction = value; }
        }
    }
}
