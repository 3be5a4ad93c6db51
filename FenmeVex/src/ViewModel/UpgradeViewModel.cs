/*
 * Holds the upgrade window's state and download progress; the version name and package link come
 * from AppUIState. init resets progress and sets the state from whether a link is known, leaving a
 * mandatory upgrade as it is. startDownload fetches the package into a folder with a WebClient and
 * reports progress. On success the state becomes completed, the file is started and the
 * application shuts down. stop cancels a running download; a non-null mClient marks a download in
 * progress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using log4net;

namespace FenmeVex.ViewModel
{
    /// <summary>
    /// The upgrade window's state: the latest version AppUIState learned, and the download of its
    /// package, which is started once it is complete.
    /// </summary>
    class UpgradeViewModel : ObservableObject
    {
        private static ILog log = LogManager.GetLogger(typeof(UpgradeViewModel).Name);

        private UpgradeState mState = UpgradeState.E_INIT;
        private int mProgress;
        private WebClient mClient;

        public UpgradeState State
        {
            get { return mState; }
            set
            {
                if (value != mState)
                {
                    mState = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public string VersionName
        {
            get { return AppUIState.getIntance().LatestVersionName; }
        }

        public int Progress
        {
            get { return mProgress; }
            set
            {
                if (value != mProgress)
                {
                    mProgress = value;
                    RaisePropertyChanged("Progress");
                }
            }
        }

        public void init()
        {
            Progress = 0;
            RaisePropertyChanged("VersionName");
            // A mandatory upgrade stays mandatory across init; otherwise an empty link means there
            // is nothing to offer.
            if (State != UpgradeState.E_MANDATORY_UPGRADE)
            {
                State = string.IsNullOrEmpty(AppUIState.getIntance().LatestVersionUrl) ? UpgradeState.E_INIT : UpgradeState.E_HAS_NEW_VERSOIN;
            }
        }

        public void stop()
        {
            if (mClient != null)
            {
                mClient.CancelAsync();
                // The cancelled download still completes with Cancelled set, and onDownloaded then
                // leaves the state unchanged.
                mClient = null;
            }
        }

        /// <summary>
        /// Downloads the latest version's package into the folder.
        /// </summary>
        public void startDownload(string folder)
        {
            string url = AppUIState.getIntance().LatestVersionUrl;
            // Nothing happens without a link, or while a download is already running.
            if (string.IsNullOrEmpty(url) || mClient != null)
            {
                return;
            }
            // The file name is the last segment of the link's path; for example a path ending in
            // /pkg/setup.exe is saved as setup.exe in the folder.
            string file = Path.Combine(folder, Path.GetFileName(new Uri(url).LocalPath));
            log.Info("download " + url + " to " + file);
            State = UpgradeState.E_DOWNLOADING;
            mClient = new WebClient();
            mClient.DownloadProgressChanged += (sender, e) => Progress = e.ProgressPercentage;
            mClient.DownloadFileCompleted += (sender, e) => onDownloaded(file, e);
            mClient.DownloadFileAsync(new Uri(url), file);
        }

        private void onDownloaded(string file, AsyncCompletedEventArgs e)
        {
            // Cleared first, so every outcome leaves no download marked as running.
            mClient = null;
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                log.Error("download failed " + e.Error.Message);
                State = UpgradeState.E_FAILURE;
                return;
            }
            State = UpgradeState.E_COMPLETED;
            // The downloaded file is started before the application shuts down.
            Process.Start(file);
            Application.Current.Shutdown();
        }
    }
}
