/*
 * Holds the signed-in user's name, number and portrait for the main window and raises change
 * notices so bound views update. onUserProfileChanged copies a profile in: the display name as is,
 * the cell phone number with its prefix cut off, and a portrait from the portrait manager. The
 * manager may return an image at once and deliver another later through the download callback.
 * Both paths end in setUserPortrait, so the image set last is the one shown.
 */
using VellaLix.Module.RestAPI;
using log4net;
using System;
using System.Windows.Media.Imaging;
using FenmeVex.Model;

namespace FenmeVex.ViewModel
{
    class MainWindowlViewModel : ObservableObject
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MainWindowlViewModel).Name);

        private DeviceInfo mSelectDevice = null;

        private string mUserDisplayName = string.Empty;
        private string mCellPhoneNumber = string.Empty;
        private string mUserNumber = string.Empty;

        private bool mNumberValidate = true;
        /// <summary>
        /// FindResource throws when the key is missing, so this resource must exist before the view
        /// model is built.
        /// </summary>
        private BitmapImage mRoundImage = (BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulContact");


        public MainWindowlViewModel()
        { 
        }

        public DeviceInfo SelectedDevice
        {
            get { return mSelectDevice; }
            // Null is ignored and no change notice is raised, so bound views are not told of a new
            // selection.
            set
            {
                if (value != null)
                {
                    mSelectDevice = value;
                } 
            }
        }

        public BitmapImage RoundImage
        {
            get { return mRoundImage; }
            set
            {
                // A null image, for example a portrait lookup that has nothing yet, keeps the
                // previous picture.
                if (value != null)
                {
                    mRoundImage = value;
                    RaisePropertyChanged("RoundImage");  
                }
            }
        }

        public string UserDisplayName
        {
            get { return mUserDisplayName; }
            set
            {
                // Null or unchanged text raises no notice.
                if (value != null && !value.Equals(mUserDisplayName))
                {
                    mUserDisplayName = value;
                    RaisePropertyChanged("UserDisplayName");
                }
            }
        }

        public string UserNumber
        {
            get { return mUserNumber; }
            set
            {
                if (value != null && !value.Equals(mUserNumber))
                {
                    mUserNumber = value;
                    RaisePropertyChanged("UserNumber");
                }
            }
        }

        public bool NumberValidate
        {
            get { return mNumberValidate; }
            set
            {
                if (value != mNumberValidate)
                {
                    mNumberValidate = value;
                    RaisePropertyChanged("NumberValidate");
                }
            }
        }

        public void onUserProfileChanged(UserProfile userProfile)
        {
            if(null != userProfile)
            { 
                UserDisplayName = userProfile.displayName;
                String number = userProfile.cellPhone;
                // Keeps the full number with its prefix; only UserNumber gets the shortened form.
                mCellPhoneNumber = userProfile.cellPhone;
                // Drops the country prefix for display, e.g. "+86-12345" shows as "12345"; a null
                // cellPhone is left as is.
                int index = null == number ? -1 : number.IndexOf('-');
                if (-1 != index)
                {
                    // Cuts at the first '-' only, e.g. "+86-123-45" becomes "123-45".
                    number = number.Substring(index + 1);
                }
                UserNumber = number;


                // May return a cached image now and call back later when a download finishes.
                System.Windows.Media.Imaging.BitmapImage image = PortraitMgr.getInstance().getPortait(userProfile.profilePicture, onUserIamgeDownloadCompleted);
                setUserPortrait(image);
            } 
        }

        /// <summary>
        /// The download callback can come from another thread, so decoding and setting run on the
        /// UI dispatcher.
        /// </summary>
        private void onUserIamgeDownloadCompleted(string url, String localFileName)
        {
            // Invoke blocks the calling thread until the decode and assignment finish on the UI
            // thread.
            AppUIState.getIntance().AppDispatcher.Invoke(delegate ()
            {
                BitmapImage bitImage = decodeImage(localFileName);
                setUserPortrait(bitImage);
            });
        }

        private BitmapImage decodeImage(String fileName)
        {
            BitmapImage bimage = null;
            try
            {
                bimage = new BitmapImage();
                bimage.BeginInit();
                // UriKind.Absolute makes a relative path throw here, which falls into the
                // default-picture branch below.
                bimage.UriSource = new Uri(fileName, UriKind.Absolute);
                bimage.EndInit();
            }
            catch (Exception e)
            {
                log.Warn("fail to decode image after download " + fileName, e);
                // A file that fails to decode falls back to the default contact picture.
                bimage = (BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulContact");
            }

            return bimage;
        }

        private void setUserPortrait(BitmapImage image)
        {
            try
            {
                // Any exception from the assignment is logged and swallowed, so it never reaches
                // the profile or download callers.
                RoundImage = image;
            }
            catch (Exception e)
            {
                log.Warn("bad portrait image " + e);
            }
        }
    }
}
