/*
 * Downloads frame updates from a content server while the content state is Resumed and rebuilds a
 * full bitmap from JPEG slices. State changes, HTTP results and failures are all reposted to
 * mHandler, and the request loop runs from actions queued there. Each response is a zip of
 * metadata.txt and "<cellId>.jpg" entries; unzip turns it into a ContentFrame, and SliceBitmapMgr
 * decodes the slices into a grid that persists between frames. mergeSlices copies that grid into
 * one frozen bitmap for the callback. The seq of the last good frame is sent back as origin_seq,
 * and a failure resets it to -1.
 */
using log4net;
using VellaLix.Utils.Common;
using VellaLix.Utils.http;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Media.Imaging;
using WinRTCSDK;
using ICSharpCode.SharpZipLib.Zip;
using VellaLix.Module.RestAPI;

namespace VellaLix.Module.ContentRecv
{

    internal class ContentReceiver
    {
        static ILog log = LogManager.GetLogger(typeof(ContentReceiver).Name);

        public const string TYPE_FRAMES = "frames"; 

        private const string GET_CONTENT_PATH = "/content_server/v1/getcontent";
        private const string CONTENT_RX_PROCESSOR_BACKGROUND_THREAD = "ContentRxProcessor";

        private const string QUERY_PLATFORM = "&platform=win";

        private const string METADATA_FILE_NAME = "metadata.txt";

        private const string JPG_FILE_POSTFIX = ".jpg";

        /// <summary>
        /// origin_seq value sent before any frame has been processed and after any failure.
        /// </summary>
        private const long DEFAULT_ORIGIN_SEQ = -1;

        private const long DOWNLOAD_INITED_DEALY = 300; 
        /// <summary>
        /// Minimum spacing in milliseconds between the starts of two downloads, and the retry delay
        /// after a failed download.
        /// </summary>
        private const long DOWNLOAD_DEFAULT_DELAY = 300; 

        private IContentReceiverCallbacks mCallbacks;
        private Handler mHandler;

        // CRX state; below fields will be changed with CRX state
        private String mKey;
        private String mResourceId;
        private String mUrl;
        /// <summary>
        /// Request URL up to and including "&amp;origin_seq="; downloadContent appends the current
        /// mOriginSeq to it on each request.
        /// </summary>
        private StringBuilder mCompletedUrl;
        private volatile ContentStateManaged mState;
        private Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Stopwatch time in milliseconds when the latest download was scheduled;
        /// onDataProcessCompleted measures pacing from it.
        /// </summary>
        private long downloadBeginTime;
        private long mOriginSeq = DEFAULT_ORIGIN_SEQ;

        private SliceBitmapMgr mSliceBitmapMgr;

        /// <summary>
        /// Cleared by parseContentFrameMetadata when metadata names another content type, checked
        /// right after unzip, and set back to true by each non-idle state change.
        /// </summary>
        private bool mValidContentType;


        // for dump
        bool dumpTofile;
        byte[] mPixelBuffer;

        private RestAPI.RestAPI mRestAPI;

        /// <summary>
        /// The stopwatch started here is the millisecond clock used for pacing downloads.
        /// </summary>
        public ContentReceiver(RestAPI.RestAPI resetAPI, IContentReceiverCallbacks callbacks) {
            mRestAPI = resetAPI;
            mCallbacks = callbacks;
            mHandler = new Handler(CONTENT_RX_PROCESSOR_BACKGROUND_THREAD);

            mState = ContentStateManaged.ContentState_Idle;
            mKey = string.Empty;
            mResourceId = string.Empty;
            mUrl = string.Empty;
            mCompletedUrl = new StringBuilder();
            mSliceBitmapMgr = new SliceBitmapMgr();
            mValidContentType = true;

            stopWatch.Start();
        }

        ~ContentReceiver() {
        }

        /// <summary>
        /// Stops the handler and the clock and drops both references.
        /// </summary>
        public void shutdown() {
            if (mHandler != null) {
                mHandler.shutdown();
                mHandler = null;
            }

            if (stopWatch != null) {
                stopWatch.Stop();
                stopWatch = null;
            }
        }

        /// <summary>
        /// Null infos are dropped here; others are handled later by an action queued on mHandler.
        /// </summary>
        public void onContentStateChanged(ContentStateInfoManaged info) {
            if (info != null) {
                mHandler.postAction(() => handleCRXState(info));
            }
        }

        private void handleCRXState(Object arg) {
            ContentStateInfoManaged info = arg as ContentStateInfoManaged;
            log.Info($"handleCRXState {info}");
            if (info == null) {
                log.Warn("ContentRecvInfo is null");
                return;
            }

            // A non-empty key replaces the stored key and resets origin_seq even when the state
            // itself is unchanged.
            String key = info.contentKey;
            if (key.Length > 0) {
                mKey = key;
                mOriginSeq = DEFAULT_ORIGIN_SEQ;
            }
            // A repeated state is ignored, so a second Resumed does not restart the download loop.
            if (mState == info.contentState) {
                log.Info("ContentRecvInfo state is not changed!");
                return;
            }
            mState = info.contentState;
            // Idle stops the loop; any other state rebuilds the URL and queues one download.
            // Outside Resumed that download still runs, but handleContentData drops its result and
            // no further download is triggered.
            if (info.contentState == ContentStateManaged.ContentState_Idle) {
                // stop
                stopCRX();
                return;
            }
            else {
                // start/pause/resume
                startCRX(info);
            }
            // Reached only for non-idle states, so a rejected content type stays rejected until
            // the next start.
            mValidContentType = true;
        }

        private void stopCRX() {
            log.Info("stopCRX");
            // Clearing the URL and removing any queued download stops the loop; a request already
            // sent still calls back, but its result is ignored because the state is no longer
            // Resumed.
            mCompletedUrl.Length = 0;
            mHandler.removeAction(downloadContent);
        }

        private void startCRX(ContentStateInfoManaged info) {
            log.Info($"startCRX {info}");

            mKey = info.contentKey;
            mResourceId = info.contentResourceId;
            mUrl = info.restUrl;
            String userId = string.Empty;

            // Any error reading the logged-in user's id leaves userId empty, which drops the
            // user_id parameter.
            try {
                userId = string.Format("{0}", mRestAPI.loginData.userProfile.id);
            } catch (Exception) {
                userId = string.Empty;
            }

            // Example result:
            // "<restUrl>/content_server/v1/getcontent?res_id=R&user_id=U&platform=win&origin_seq=",
            // to which downloadContent appends a number such as -1.
            mCompletedUrl.Length = 0;
            mCompletedUrl.Append(mUrl);
            mCompletedUrl.Append(GET_CONTENT_PATH);
            mCompletedUrl.Append("?res_id=");
            mCompletedUrl.Append(mResourceId);
            if (userId.Length > 0) {
                mCompletedUrl.Append("&user_id=");
                mCompletedUrl.Append(userId);
            }
            mCompletedUrl.Append(QUERY_PLATFORM);

            mCompletedUrl.Append("&origin_seq=");
            mOriginSeq = DEFAULT_ORIGIN_SEQ;

            downloadBeginTime = stopWatch.ElapsedMilliseconds;
            // Any pending downloadContent is removed before a new one is queued, so a restart does
            // not leave two.
            mHandler.removeAction(downloadContent);
            mHandler.postAction(downloadContent);

        }


        /// <summary>
        /// HTTP callbacks hand their result back to mHandler; only successful responses reach
        /// handleContentData.
        /// </summary>
        private void onHttpDone(HttpResponse resp) {
            if (resp.isSuccess()) {
                mHandler.postAction(() => handleContentData(resp.Data));
            }
            else {
                onDownloadFailure();
            }

        }

        private void onHttpException(Exception e) {
            onDownloadFailure();
        }


        /// <summary>
        /// Sends one GET for the stored URL plus the current mOriginSeq, keyed by mKey. Any error
        /// building or sending it, such as an invalid URI, takes the same failure path as an HTTP
        /// error.
        /// </summary>
        private void downloadContent() {

            try {
                Uri url = new Uri(string.Concat(mCompletedUrl.ToString(), this.mOriginSeq));

                HttpConnector.postExecuteForContentRecv(new HttpGet(url), mKey, onHttpDone, onHttpException);

            } catch (Exception e) {
                log.Warn($"downloadContent fails with {e.Message}");
                onDownloadFailure();
            }
        }

        private void onDownloadFailure() {
            mHandler.postAction(handleDownloadFailure);
        }

        /// <summary>
        /// A failure resets origin_seq, so the next request does not build on the last frame, and
        /// retries after 300 ms only while Resumed.
        /// </summary>
        private void handleDownloadFailure() {
            mOriginSeq = DEFAULT_ORIGIN_SEQ;

            if (mState == ContentStateManaged.ContentState_Resumed) {
                triggerNextDownload(DOWNLOAD_DEFAULT_DELAY);
            } else {
                log.Info("handleDownloadFailure on idle state, ignore");
            }

        }

        /// <summary>
        /// Results count only while Resumed. A rejected content type ends the loop by setting the
        /// state to Idle without scheduling another download. An invalid frame or a failed slice
        /// update resets origin_seq and retries after 10 ms. On success the next download is
        /// scheduled and this frame's seq becomes the next origin_seq; downloadContent reads
        /// mOriginSeq when it runs, not when it is queued.
        /// </summary>
        private void handleContentData(byte[] data) {
            if (mState != ContentStateManaged.ContentState_Resumed) {
                log.Info("handleContentData frame data is not valid");
                return;
            }

            ContentFrame frame = unzip(data);

            if (!mValidContentType) {
                log.Info("unsupported content Type");
                mState = ContentStateManaged.ContentState_Idle;
                return;
            }

            if (frame == null || !frame.checkValid()) {
                log.Info("handleContentData frame info is not valid");
                mOriginSeq = DEFAULT_ORIGIN_SEQ;
                triggerNextDownload(10);
                return;
            }

            if (!processContentData(frame)) {
                log.Info("handleContentData fail to process content slices");
                mOriginSeq = DEFAULT_ORIGIN_SEQ;
                triggerNextDownload(10);
                return;
            }
            onDataProcessCompleted(frame);
            mOriginSeq = frame.metadata.seq;
        }

        /// <summary>
        /// Stores metadata.txt in frame.metadata and every entry ending in ".jpg" in frame.data
        /// under its entry name; other entries are skipped. Any exception, such as a bad zip, a
        /// duplicate .jpg name or metadata without a slice list, returns null. A missing
        /// metadata.txt leaves metadata null, which checkValid rejects.
        /// </summary>
        private ContentFrame unzip(byte[] data) {
            ContentFrame frame = null;
            ZipFile zipFile = null;
            try {
                frame = new ContentFrame();
                frame.data = new Dictionary<String, byte[]>();
                using (MemoryStream ms = new MemoryStream(data)) {
                    zipFile = new ZipFile(ms);

                    foreach (ZipEntry zipEntry in zipFile) {
                        string name = zipEntry.Name;
                        Stream stream = zipFile.GetInputStream(zipEntry);
                        MemoryStream os = null;
                        try {
                            os = new MemoryStream();
                            stream.CopyTo(os);
                            if (name.Equals(METADATA_FILE_NAME)) {
                                ContentFrameMetadata meta = parseContentFrameMetadata(os.GetBuffer());
                                InternalContentFrameMetadata meta2 = null;
                                if (meta != null) {
                                    meta2 = new InternalContentFrameMetadata(meta);
                                }
                                frame.metadata = meta2;
                            }
                            else if (name.EndsWith(JPG_FILE_POSTFIX)) {
                                frame.data.Add(name, os.GetBuffer());
                            }
                        } finally {
                            if (os != null) {
                                os.Dispose();
                            }
                        }
                    }
                }

            } catch (Exception e) {
                log.Warn("fail to unzip " + e.Message);
                frame = null;

            } finally {
                if (zipFile != null) {
                    try {
                        // Marking the zip as owner makes Close also close the memory stream it
                        // reads.
                        zipFile.IsStreamOwner = true;
                        zipFile.Close();

                    } catch (Exception e) {
                        log.Warn("fail to close zip file " + e.Message);
                    }

                }
            }
            return frame;
        }


        /// <summary>
        /// The metadata file is JSON whose content field is itself a JSON string, as
        /// CaptureManger.constructMetadata writes it. A type other than "frames" clears
        /// mValidContentType. A null type throws and, like any parse error, yields null.
        /// </summary>
        private ContentFrameMetadata parseContentFrameMetadata(byte[] data) {
            Metadata meta= null;
            ContentFrameMetadata frameMeta = null;
            try {
                String jsonStr = Encoding.UTF8.GetString(data);
                meta = (Metadata)JsonUtil.toObject(jsonStr, typeof(Metadata));
                if (meta == null) {
                    return null;
                }
                if (!meta.type.Equals(TYPE_FRAMES)) { 
                    log.Info("invalid content type " + meta.type);
                    mValidContentType = false;
                    return null;
                }
                if (meta.content != null) {
                    frameMeta = (ContentFrameMetadata)JsonUtil.toObject(meta.content, typeof(ContentFrameMetadata));
                }
            } catch (Exception e) {
                log.Warn("parseContentFrameMetadata fail with " + e.Message);
                meta = null;
            }
            return frameMeta;
        }

        /// <summary>
        /// Both must hold: each slice must decode at its cell size, and every grid cell must hold a
        /// bitmap. A grid is therefore usable only once every cell has arrived since the last
        /// geometry change.
        /// </summary>
        private bool processContentData(ContentFrame frame) {
            return mSliceBitmapMgr.update(frame) && mSliceBitmapMgr.checkValid();
        }

        /// <summary>
        /// Does nothing outside Resumed, so pausing or stopping ends the loop at the next
        /// scheduling point.
        /// </summary>
        private void triggerNextDownload(long delay) {
            if (mState != ContentStateManaged.ContentState_Resumed) {
                return;
            }
            downloadBeginTime = stopWatch.ElapsedMilliseconds;
            if (0 == delay) {
                mHandler.postAction(downloadContent);
            } else {
                mHandler.postActionDelay(downloadContent, delay);
            }

        }

        /// <summary>
        /// Keeps request starts at least DOWNLOAD_DEFAULT_DELAY apart. If the download began at
        /// 1000 ms and processing ends at 1120 ms, the next one waits 180 ms; at 1300 ms or later
        /// it is queued with no delay. The next download is scheduled before the bitmap is merged.
        /// </summary>
        private void onDataProcessCompleted(ContentFrame frame) {
            long now = stopWatch.ElapsedMilliseconds;
            long delay = 0;
            long duration;

            if (now > downloadBeginTime) {
                duration = now - downloadBeginTime;
                if (duration < DOWNLOAD_DEFAULT_DELAY) {
                    delay = DOWNLOAD_DEFAULT_DELAY - duration;
                }
            }

            triggerNextDownload(delay);

            BitmapSource bp = mergeSlices(frame);
            if (bp != null) {
                mCallbacks.onContentFrameReady(bp);
            }
        }

        /// <summary>
        /// Returns null when the latest update visited no slice, so the callback fires only when a
        /// cell came in. Grid size uses the same ceiling division as SliceBitmapMgr.reinit. Each
        /// slice is written at column * sliceWidth, row * sliceHeight with its own decoded size, so
        /// the narrower last column and row fit.
        /// </summary>
        private BitmapSource mergeSlices(ContentFrame frame) {
            if (!mSliceBitmapMgr.SliceUpdated) {
                return null;
            }
            BitmapSource[,] matrix = mSliceBitmapMgr.getmMatrix();
            WriteableBitmap combinedBitmap = null;
            if (matrix != null) {
                combinedBitmap = new WriteableBitmap(frame.metadata.width, frame.metadata.height, 96, 96, matrix[0, 0].Format, matrix[0, 0].Palette);
                int column = (frame.metadata.width + frame.metadata.sliceWidth - 1) / frame.metadata.sliceWidth;
                int row = (frame.metadata.height + frame.metadata.sliceHeight - 1) / frame.metadata.sliceHeight;
                for (int r = 0; r < row; r++) {
                    for (int c = 0; c < column; c++) {
                        int srcWidth = matrix[r, c].PixelWidth;
                        int srcHeight = matrix[r, c].PixelHeight;
                        int stride = matrix[r, c].PixelWidth * (matrix[r, c].Format.BitsPerPixel >> 3);
                        int bufferSize = stride * matrix[r, c].PixelHeight;
                        // The pixel buffer is reused across slices and frames and only grows.
                        if (mPixelBuffer == null || mPixelBuffer.Length < bufferSize) {
                            mPixelBuffer = new byte[bufferSize];
                        }

                        // When dumpTofile is set, each slice and then the combined image are
                        // written as BMP files, and the flag clears after one frame.
                        if (dumpTofile) {
                            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                            BitmapFrame bmpFrame = BitmapFrame.Create(matrix[r, c]);
                            encoder.Frames.Add(bmpFrame);
                            using (FileStream fileStream = System.IO.File.Create("d:\\" + r + "-" + c + ".bmp")) {
                                encoder.Save(fileStream);
                            }
                        }

                        matrix[r, c].CopyPixels(mPixelBuffer, stride, 0);
                        combinedBitmap.WritePixels(new System.Windows.Int32Rect(c * frame.metadata.sliceWidth, r * frame.metadata.sliceHeight, srcWidth, srcHeight), mPixelBuffer, stride, 0);
                    }
                }
                // Freezing makes the bitmap read-only so it can be handed to code on another
                // thread.
                combinedBitmap.Freeze();

                if (dumpTofile) {
                    save2Bmp(combinedBitmap, "d:\\cvrx.bmp");
                    dumpTofile = false;
                }
            }
            return combinedBitmap;
        }
        private void save2Bmp(BitmapSource bitmap, string fileName) {
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            BitmapFrame bmpFrame = BitmapFrame.Create(bitmap);
            encoder.Frames.Add(bmpFrame);
            using (FileStream fileStream = System.IO.File.Create(fileName)) {
                encoder.Save(fileStream);
            }
        }
    }

    /// <summary>
    /// One downloaded frame: slice bytes keyed by file name plus the parsed metadata.
    /// </summary>
    internal class ContentFrame
    {
        public Dictionary<string, byte[]> data;    // Key[FileName] Value[Byte[]]

        public InternalContentFrameMetadata metadata { get; set; }

        public ContentFrame() {
        }

        /// <summary>
        /// The dictionary is new, but the byte arrays are shared with the source frame.
        /// </summary>
        public ContentFrame(ContentFrame other) {
            metadata = new InternalContentFrameMetadata(other.metadata);
            data = new Dictionary<string, byte[]>(other.data.Count);
            foreach (var item in other.data) {
                data.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// True when every listed slice names a file that is present with non-null bytes; an empty
        /// slice list passes, and extra files are allowed.
        /// </summary>
        public bool checkValid() {
            if (metadata == null || metadata.slices == null) {
                return false;
            }

            foreach (var item in metadata.slices) {
                byte[] buffer;
                if (item.Value == null || !data.TryGetValue(item.Value, out buffer) || buffer == null) {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Keeps the decoded slice grid between frames, so a frame need only carry the cells that
    /// changed.
    /// </summary>
    internal class SliceBitmapMgr
    {
        static ILog log = LogManager.GetLogger(typeof(SliceBitmapMgr).Name);
        private BitmapSource[,] mMatrix;
        private MemoryStream[,] mStreams;
        private int mWidth;
        private int mHeight;
        private int mSliceWidth;
        private int mSliceHeight;
        private int mRow;
        private int mColumn;

        public bool SliceUpdated { get; set; }

        public SliceBitmapMgr() {
            mRow = 0;
            mColumn = 0;
            mWidth = 0;
            mHeight = 0;
            mSliceWidth = 0;
            mSliceHeight = 0;
            mMatrix = null;
            SliceUpdated = false;
        }

        public BitmapSource[,] getmMatrix() {
            return mMatrix;
        }

        public int getmSliceWidth() {
            return mSliceWidth;
        }

        public int getmSliceHeight() {
            return mSliceHeight;
        }

        public int getmColumn() {
            return mColumn;
        }

        public int getmRow() {
            return mRow;
        }

        /// <summary>
        /// Rebuilds the grid when the size or slice size differs. Cell id maps to row cellId /
        /// mColumn and column cellId % mColumn, so with 4 columns id 6 is row 1, column 2, matching
        /// CaptureManger's numbering. Each slice must decode to its cell size. The first bad slice
        /// stops the loop and returns false, but cells replaced before it keep their new bitmaps.
        /// SliceUpdated turns true as soon as any entry is visited.
        /// </summary>
        public bool update(ContentFrame frame) {
            bool ret = true;
            SliceUpdated = false;

            try {
                if (mMatrix == null || mWidth != frame.metadata.width || mHeight != frame.metadata.height || mSliceWidth != frame.metadata.sliceWidth || mSliceHeight != frame.metadata.sliceHeight) {
                    reinit(frame);
                }
                if (mMatrix == null || mStreams == null) {
                    return false;
                }

                foreach (var item in frame.metadata.slices) {
                    SliceUpdated = true;
                    string fileName = item.Value;
                    int cellId = item.Key;
                    if (cellId < 0 || (long)cellId >= (long)mRow * mColumn) {
                        ret = false;
                        break;
                    }
                    byte[] buffer;
                    if (fileName != null && frame.data.TryGetValue(fileName, out buffer)) {
                        if (buffer != null) {
                            int row = cellId / mColumn;
                            int column = cellId % mColumn;
                            // Each cell keeps the stream its bitmap was decoded from until the
                            // cell is replaced; the old stream is disposed first.
                            if (mStreams[row, column] != null) {
                                mStreams[row, column].Dispose();
                                mStreams[row, column] = null;
                            }

                            mStreams[row, column] = new MemoryStream(buffer);
                            BitmapDecoder jpegCodec = BitmapDecoder.Create(mStreams[row, column], BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                            BitmapSource slice = jpegCodec.Frames[0];
                            int cellWidth = (column == mColumn - 1) ? mWidth - mSliceWidth * column : mSliceWidth;
                            int cellHeight = (row == mRow - 1) ? mHeight - mSliceHeight * row : mSliceHeight;
                            if (slice.PixelWidth != cellWidth || slice.PixelHeight != cellHeight) {
                                log.Warn("slice " + cellId + " size " + slice.PixelWidth + "x" + slice.PixelHeight + " does not match cell " + cellWidth + "x" + cellHeight);
                                ret = false;
                                break;
                            }
                            mMatrix[row, column] = slice;
                        } else {
                            ret = false;
                            break;
                        }

                    } else {
                        ret = false;
                        break;
                    }
                }
            } catch (Exception e) {
                log.Warn("fail to update slices " + e.Message);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Valid only with positive geometry and a bitmap in every cell.
        /// </summary>
        public bool checkValid() {
            if (mRow <= 0 || mColumn <= 0 || mWidth <= 0 || mHeight <= 0 || mSliceHeight <= 0 || mSliceWidth <= 0) {
                log.Warn("checkValid false row " + mRow +
                    " mColumn " + mColumn +
                    " mWidth " + mWidth +
                    " mHeight " + mHeight +
                    " mSliceHeight " + mSliceHeight +
                    " mSliceWidth " + mSliceWidth);
                return false;
            }
            if (mMatrix == null) {
                log.Warn("checkValid false mMatrix is null");
                return false;
            }
            for (int i = 0; i < mRow; i++)
                for (int j = 0; j < mColumn; j++) {
                    if (mMatrix[i, j] == null) {
                        log.Warn("checkValid false mMatrix[" + i + "][" + j + "]  is null");
                        return false;
                    }
                }
            return true;
        }

        /// <summary>
        /// Row and column counts round up: 1922x1080 with 481x270 slices gives 4 columns and 4
        /// rows. A zero slice size gives a count of zero. The grid becomes null when any value is
        /// not positive or the frame lists fewer slices than cells, so after a geometry change the
        /// first frame must carry every cell.
        /// </summary>
        private void reinit(ContentFrame frame) {
            mWidth = frame.metadata.width;
            mHeight = frame.metadata.height;
            mSliceWidth = frame.metadata.sliceWidth;
            mSliceHeight = frame.metadata.sliceHeight;
            if (mSliceWidth != 0) {
                mColumn = (mWidth + mSliceWidth - 1) / mSliceWidth;
            } else {
                mColumn = 0;
            }

            if (mSliceHeight != 0) {
                mRow = (mHeight + mSliceHeight - 1) / mSliceHeight;
            } else {
                mRow = 0;
            }

            if (mRow <= 0 || mColumn <= 0 || mWidth <= 0 || mHeight <= 0 || mSliceHeight <= 0 || mSliceWidth <= 0
                || frame.metadata.slices == null || (long)mRow * mColumn > frame.metadata.slices.Count) {
                mMatrix = null;
                mStreams = null;
                return;
            }
            mMatrix = new BitmapSource[mRow, mColumn];
            mStreams = new MemoryStream[mRow, mColumn];
        }
    }

    /// <summary>
    /// JSON-side metadata, with slices as cellId and fileName pairs whose names match the sender's
    /// SliceInfo.
    /// </summary>
    internal class ContentFrameMetadata
    {
        public long seq { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int sliceWidth { get; set; }
        public int sliceHeight { get; set; }
        public List<ContentSliceInfo> slices;

        public ContentFrameMetadata() {
        }

        /// <summary>
        /// Converts back to list form; list order follows the dictionary's enumeration.
        /// </summary>
        public ContentFrameMetadata(InternalContentFrameMetadata inter) {
            seq = inter.seq;
            width = inter.width;
            height = inter.height;
            sliceWidth = inter.sliceWidth;
            sliceHeight = inter.sliceHeight;
            slices = new List<ContentSliceInfo>(inter.slices.Count);
            foreach (var item in inter.slices) {
                ContentSliceInfo info = new ContentSliceInfo();
                info.cellId = item.Key;
                info.fileName = item.Value;
                slices.Add(info);
            }
        }
    }

    internal class ContentSliceInfo
    {
        public int cellId { get; set; }
        public string fileName { get; set; }
        public ContentSliceInfo() {
        }
    }

    /// <summary>
    /// Same metadata with slices keyed by cell id; a duplicate cell id throws while converting.
    /// </summary>
    internal class InternalContentFrameMetadata
    {
        public long seq { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int sliceWidth { get; set; }
        public int sliceHeight { get; set; }
        public Dictionary<int, string> slices { get; set; }  // Key[cellID] Value[fileName]

        public InternalContentFrameMetadata() {
        }

        public InternalContentFrameMetadata(InternalContentFrameMetadata other) {
            seq = other.seq;
            width = other.width;
            height = other.height;
            sliceWidth = other.sliceWidth;
            sliceHeight = other.sliceHeight;
            slices = new Dictionary<int, string>(other.slices.Count);
            foreach (var item in other.slices) {
                slices.Add(item.Key, item.Value);
            }
        }

        public InternalContentFrameMetadata(ContentFrameMetadata metadata) {
            seq = metadata.seq;
            width = metadata.width;
            height = metadata.height;
            sliceWidth = metadata.sliceWidth;
            sliceHeight = metadata.sliceHeight;
            slices = new Dictionary<int, string>(metadata.slices.Count);
            foreach (var item in metadata.slices) {
                slices.Add(item.cellId, item.fileName);
            }
        }
    }

    /// <summary>
    /// Receiver's copy of the outer metadata record, with member names matching the sender's
    /// Metadata.
    /// </summary>
    [DataContract]
    class Metadata
    {

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string content { get; set; }

        [DataMember]
        public string additional { get; set; }
    }
}
