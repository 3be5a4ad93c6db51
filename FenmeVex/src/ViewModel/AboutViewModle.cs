/*
 * Exposes a version string for binding, built once at construction from the "version" resource
 * text plus the software version.
 */
using VellaLix.Utils.Common;

namespace FenmeVex.ViewModel
{
    class AboutViewModle : ObservableObject
    {
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                // Null or unchanged values are ignored, so no change notification fires for them.
                if (value != null && !value.Equals(version))
                {
                    version = value;
                    RaisePropertyChanged("Version");
                }
            }
        }
        private string version = string.Empty;
        public AboutViewModle()
        {
            string ver = (string)System.Windows.Application.Current.FindResource("version");
            Version = ver + " " + VersionUtil.getSoftwareVersion();
        }
    }
}
