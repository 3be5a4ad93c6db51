/*
 * Holds one call-history entry: a copy of the peer device, a tick timestamp, a calling/called
 * category and two display images. Entries are built either from a live device or from a stored
 * database row, and convertToCallRecordInfo turns one back into such a row. The two private
 * helpers translate the device type between the enum and the stored integer in both directions.
 * ShowTime formats the timestamp against the current clock for display.
 */
using FenmeVex.ViewModel;
using VellaLix.Service.Types;
using System;

namespace FenmeVex.Model
{
    class CallRecord
    {
        /// <summary>
        /// Category values kept in category and copied unchanged to and from the database row.
        /// </summary>
        public const int CALLING = 0;
        public const int CALLED = 1;
        private DeviceInfo peer;
        private Int64 date;
        private int category;
        private System.Windows.Media.Imaging.BitmapImage frameImage;
        private System.Windows.Media.Imaging.BitmapImage image;


        public CallRecord(DeviceInfo device, int category)
        {
            peer = device.Clone();
            // The timestamp is local-time ticks taken at creation, which ShowTime later reads
            // back.
            date = DateTime.Now.Ticks;
            this.category = category;

            // When Type equals zero, both a contact image and a frame image are loaded; otherwise
            // only the frame is set and Image stays null. FindResource throws if a key is missing
            // from the application resources.
            if (device.Type == 0)
            {
                image = (System.Windows.Media.Imaging.BitmapImage) System.Windows.Application.Current.FindResource("imageDefaulContact");
                frameImage = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageNemoBG");
            }
            else
                frameImage = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulConference");
        }

        public CallRecord(DeviceInfo device)
        {
            peer = device.Clone();
            date = DateTime.Now.Ticks;
            // Without an explicit category, the record counts as CALLING.
            category = CALLING;

            if (device.Type == 0)
            {
                image = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulContact");
                frameImage = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageNemoBG");
            }
            else
                frameImage = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulConference");
        }

        public CallRecord(DBCallRecordInfo info)
        {
            // Each stored string is trimmed, so none of these fields may be null; the integer type
            // is mapped back to the enum through getDeviceType.
            peer = new DeviceInfo(
                info.id.Trim(),
                info.displayName.Trim(),
                info.dialNumber.Trim(),
                info.portrailUrl.Trim(),
                getDeviceType(info.type),
                string.Empty,
                info.needPassword);
            this.date = info.date;
            this.category = info.category;

            if (peer.Type == 0)
            {
                image = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulContact");
                frameImage = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageNemoBG");
            }
            else
                frameImage = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource("imageDefaulConference");

        }
        public DBCallRecordInfo convertToCallRecordInfo()
        {
            DBCallRecordInfo callRecordInfo = new DBCallRecordInfo();
            callRecordInfo.displayName = this.peer.DisplayName;
            callRecordInfo.dialNumber = this.peer.Number;
            callRecordInfo.portrailUrl = this.peer.PortrailUrl;
            callRecordInfo.type = this.deviceTypeToInt32(this.peer.Type);
            callRecordInfo.needPassword = this.peer.NeedPassword;
            callRecordInfo.date = this.date;
            callRecordInfo.category = this.category;
            // The id is filled only for cloud meeting rooms or a zero Type, as the number plus the
            // @CONFNO suffix; for other types it keeps the new row's default.
            if (this.peer.Type == EDeviceType.EDTCloudMeetingRoom || this.peer.Type == 0)
                callRecordInfo.id = this.peer.Number + "@CONFNO";

            return callRecordInfo;
        }

        public DeviceInfo Peer { get => peer; set => peer = value; }

        public string ShowTime
        {
            get
            {
                string time;
                DateTime now = new DateTime(DateTime.Now.Ticks);
                DateTime past = new DateTime(this.date);

                // An earlier year shows the full date. A different month or day in the same year
                // shows month-day and time, so a record from yesterday appears as MM-dd HH:mm. The
                // same day shows only the time.
                if (now.Year > past.Year)
                {
                    time = string.Format("{0:yyyy-MM-dd HH:mm}", past);
                }
                else if (now.Month > past.Month || past.Day != now.Day)
                {
                    time = string.Format("{0:MM-dd HH:mm}", past);
                }
                else
                {
                    time = string.Format("{0:HH:mm}", past);
                }

                return time;
            }
            // Assignments are ignored; the text is always computed from date.
            set { }
        }
        public long Date { get => date; set => date = value; }
        public int Category { get => category; set => category = value; }
        public System.Windows.Media.Imaging.BitmapImage Image { get => image; set => image = value; }
        public System.Windows.Media.Imaging.BitmapImage FrameImage { get => frameImage; set => frameImage = value; }

        /// <summary>
        /// Maps 0 to cloud meeting room and 1 to Nemo, and any other integer to unknown.
        /// deviceTypeToInt32 writes unknown as -1, so only these two types survive a save and
        /// reload.
        /// </summary>
        private EDeviceType getDeviceType(int type)
        {
            switch (type)
            {
                case 0:
                    return EDeviceType.EDTCloudMeetingRoom;
                case 1:
                    return EDeviceType.EDTNemo;
                default:
                    return EDeviceType.EDTUnknown;
            }
        }

        private int deviceTypeToInt32(EDeviceType type)
        {
            switch(type)
            {
                case EDeviceType.EDTCloudMeetingRoom:
                    return 0;
                case EDeviceType.EDTNemo:
                    return 1;
                default:
                    return -1;
            }
        }




    }
}
