/*
 * Splits a captured screen area into a 4 by 4 grid, keeps the last pixels of each cell, and
 * encodes only the cells whose bytes changed as JPEG streams. CaptureScreen drives the path: it
 * captures the screen, rebuilds the grid when the size changes, and calls mergeSlices to compare
 * and encode. It then calls constructMetadata and constructFiles to build a named file set of
 * metadata.txt plus one "<cellId>.jpg" per changed cell. The cell buffers and gSeqNumber carry
 * state from one call to the next, and recover rolls both back by one capture when the caller does
 * not use the result.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VellaLix.Utils.Common;

namespace VellaLix.Module.CTX
{

    internal class CaptureManger
    {
        /// <summary>
        /// Grid size; cells are numbered row * DEFAULT_ROW + column, so cell 6 is row 1, column 2.
        /// </summary>
        private const int DEFAULT_ROW = 4;
        private const int DEFAULT_COLLUM = 4;
        private const int DEFAULT_JPEG_QUALITY = 50;
        private const string CONTENT_TYPE = "frames";  //be consistent with contentManager
        private const string DEFALT_METADATA_FILENAME = "metadata.txt";    //be consistent with contentManager

        /// <summary>
        /// Sequence number written into each built frame's metadata; it is incremented per frame
        /// and decremented by recover.
        /// </summary>
        private long gSeqNumber;
        private int lastWidth;
        private int lastHeight;
        private int sliceWidth;
        private int sliceHeight;
        private int row;
        private int collum;
        private Metadata metadata;

        /// <summary>
        /// Per-cell pixel buffers: lastSliceData holds the pixels most recently encoded, and
        /// currentSliceData is scratch for the new capture; the two arrays of each changed cell are
        /// swapped instead of reallocated.
        /// </summary>
        private List<byte[]> lastSliceData = new List<byte[]>();
        private List<byte[]> currentSliceData = new List<byte[]>();
        /// <summary>
        /// JPEG streams of the cells that changed in the current capture, keyed by cell id;
        /// mergeSlices fills it and constructFiles hands it over.
        /// </summary>
        private Dictionary<int, MemoryStream> mJpgStreams;
        private static ILog log = LogManager.GetLogger(typeof(CaptureManger).Name);
        private static CaptureManger gCaptureManager = null;

        public CaptureManger() {
            metadata = new Metadata();
            metadata.type = CONTENT_TYPE;
            mJpgStreams = new Dictionary<int, MemoryStream>();
            reset();
            ScreenCapture.setDpiFactor();
        }

        /// <summary>
        /// Setting lastWidth and lastHeight to -1 forces the next CaptureScreen to call init, and
        /// clearing the lists makes every cell count as changed on the next capture.
        /// </summary>
        public void reset() {
            log.Info("reset");
            lastWidth = -1;
            lastHeight = -1;
            lastSliceData.Clear();
            currentSliceData.Clear();
        }

        /// <summary>
        /// Slice sizes round up, so the last column and row take what remains: a width of 1922
        /// gives sliceWidth (1922 + 3) / 4 = 481 and a last column of 1922 - 481 * 3 = 479. The
        /// lists must be empty on entry, which reset ensures, or the new nulls would be appended
        /// after old entries.
        /// </summary>
        private void init(int width, int height) {
            log.Info("init [" + width + "x" + height + "]");
            lastWidth = width;
            lastHeight = height;
            sliceWidth = (lastWidth + DEFAULT_ROW - 1) / DEFAULT_ROW;
            sliceHeight = (lastHeight + DEFAULT_COLLUM - 1) / DEFAULT_COLLUM;
            row = DEFAULT_ROW;
            collum = DEFAULT_COLLUM;

            for (int i = 0; i < row; i++) {
                for (int j = 0; j < collum; j++) {
                    lastSliceData.Add(null);
                    currentSliceData.Add(null);
                }
            }
        }

        /// <summary>
        /// Lazily creates one shared instance on first call.
        /// </summary>
        public static CaptureManger GetInstance() {
            if (gCaptureManager == null) {
                gCaptureManager = new CaptureManger();
            }

            return gCaptureManager;
        }

        /// <summary>
        /// Returns null when the screen copy fails, when any JPEG encode fails, or when no cell
        /// changed; otherwise the caller receives the metadata and JPEG streams. On an encode
        /// failure the streams already made are closed first.
        /// </summary>
        public Dictionary<string, MemoryStream> CaptureScreen(Rectangle rect) {
            Dictionary<string, MemoryStream> files = new Dictionary<string, MemoryStream>();
            mJpgStreams.Clear();

            BitmapSource bs = ScreenCapture.CopyScreen(rect);
            if (bs == null) {
                log.Warn("fail to capture screen");
                return null;
            }

            // A size change invalidates all stored cells, so the grid is rebuilt and every cell is
            // sent again.
            if (bs.PixelHeight != lastHeight || bs.PixelWidth != lastWidth) {
                reset();
                init(bs.PixelWidth, bs.PixelHeight);
            }

            try {
                mergeSlices(bs);
            } catch (ScreenCaptureException e) {
                log.Warn("fail to merge slice", e);
                foreach (var item in mJpgStreams) {
                    item.Value.Close();
                }

                mJpgStreams.Clear();
                return null;
            }


            if (mJpgStreams.Count == 0) {
                return null;
            }

            constructMetadata();

            return constructFiles();

        }

        private void mergeSlices(BitmapSource bs) {
            for (int i = 0; i < row; i++) {
                for (int j = 0; j < collum; j++) {
                    // calculate cell Id and slice offset
                    int cellId = i * DEFAULT_ROW + j;
                    int offsetx = j * sliceWidth;
                    int offsety = i * sliceHeight;
                    int width = sliceWidth;
                    if (j == collum - 1) {
                        // The last column and row use the remainder left by the rounded-up slice
                        // size.
                        width = lastWidth - sliceWidth * j;
                    }
                    int height = sliceHeight;
                    if (i == row - 1) {
                        height = lastHeight - sliceHeight * i;
                    }

                    // capture rect
                    int stride = bs.Format.BitsPerPixel * width / 8;
                    int bufferSize = stride * height;
                    System.Windows.Int32Rect rc = new System.Windows.Int32Rect(offsetx, offsety, width, height);
                    if (currentSliceData[cellId] == null) {
                        currentSliceData[cellId] = new byte[bufferSize];
                    }
                    bs.CopyPixels(rc, currentSliceData[cellId], stride, 0);
                    // A cell is encoded when it has no previous pixels or any byte differs;
                    // unchanged cells keep their old buffer and add nothing to mJpgStreams.
                    if (lastSliceData[cellId] == null || !compareByteArray(lastSliceData[cellId], currentSliceData[cellId], bufferSize)) {
                        // After the swap lastSliceData holds the new pixels and the old array
                        // becomes scratch for the next capture; on a cell's first capture the
                        // scratch slot becomes null and is reallocated on the next call.
                        byte[] tmp = lastSliceData[cellId];
                        lastSliceData[cellId] = currentSliceData[cellId];
                        currentSliceData[cellId] = tmp;
                        MemoryStream os = WriteJpeg(lastSliceData[cellId], width, height, stride, DEFAULT_JPEG_QUALITY);
                        if (os == null) {
                            throw new ScreenCaptureException();
                        }

                        mJpgStreams.Add(cellId, os);
                    }
                }
            }
        }

        /// <summary>
        /// The content object is serialized to a JSON string that is stored inside the outer
        /// Metadata, so metadata.txt holds JSON nested as a string. The listed file names follow
        /// the same "{cellId}.jpg" pattern that constructFiles uses as keys, so each listed slice
        /// has a matching file.
        /// </summary>
        private void constructMetadata() {
            ContentMetadata content = new ContentMetadata();
            content.seq = gSeqNumber++;
            content.sliceWidth = sliceWidth;
            content.sliceHeight = sliceHeight;
            content.width = lastWidth;
            content.height = lastHeight;

            int size = mJpgStreams.Count;
            ContentMetadata.SliceInfo[] slices = new ContentMetadata.SliceInfo[size];
            int i = 0;
            foreach (var item in mJpgStreams.Keys) {
                ContentMetadata.SliceInfo info = new ContentMetadata.SliceInfo();
                info.cellId = item;
                info.fileName = string.Format("{0}.jpg", item);
                slices[i++] = info;
            }

            content.slices = slices;

            metadata.content = JsonUtil.toJson(content);
        }

        /// <summary>
        /// The returned streams now belong to the caller; clearing mJpgStreams only drops this
        /// object's references.
        /// </summary>
        private Dictionary<string, MemoryStream> constructFiles() {
            Dictionary<string, MemoryStream> files = new Dictionary<string, MemoryStream>();
            string json = JsonUtil.toJson(metadata);
            MemoryStream metafile = new MemoryStream(Encoding.UTF8.GetBytes(json));
            files.Add(DEFALT_METADATA_FILENAME, metafile);

            foreach (var item in mJpgStreams) {
                files.Add(string.Format("{0}.jpg", item.Key), item.Value);
            }

            mJpgStreams.Clear();
            return files;
        }

        /// <summary>
        /// Encoding errors are logged and reported as null, which mergeSlices turns into a
        /// ScreenCaptureException.
        /// </summary>
        private MemoryStream WriteJpeg(byte[] data, int width, int height, int stride, int quality) {
            BitmapSource bs = BitmapSource.Create(width, height, 0, 0, PixelFormats.Bgra32, null, data, stride);
            JpegBitmapEncoder jpgEnc = new JpegBitmapEncoder();
            BitmapFrame bf = BitmapFrame.Create(bs);
            jpgEnc.Frames.Add(bf);
            jpgEnc.QualityLevel = quality;
            MemoryStream os = new MemoryStream();
            try {
                jpgEnc.Save(os);
                return os;
            } catch (Exception e) {
                log.Info("fail to save jpg ", e);
                return null;
            }
        }

        /// <summary>
        /// Compares only the first length bytes; both arrays were sized from the same cell, so both
        /// are at least that long.
        /// </summary>
        private bool compareByteArray(byte[] first, byte[] second, int length) {
            for (int i = 0; i < length; i++) {
                if (first[i] != second[i]) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Called right after a capture, this undoes its bookkeeping: the sequence number goes back
        /// by one and every cell's two buffers are swapped back. Changed cells regain the pixels
        /// sent before, so they count as changed again next time; unchanged cells held equal bytes
        /// in both buffers, so swapping them alters nothing.
        /// </summary>
        public void recover() {
            gSeqNumber--;
            log.Info("recover seq " + gSeqNumber);

            for (int i = 0; i < row; i++) {
                for (int j = 0; j < collum; j++) {
                    int cellId = i * DEFAULT_ROW + j;
                    byte[] tmp = lastSliceData[cellId];
                    lastSliceData[cellId] = currentSliceData[cellId];
                    currentSliceData[cellId] = tmp;
                }
            }
        }


    }

    /// <summary>
    /// Outer record of metadata.txt: type names the content kind and content carries the nested
    /// frame JSON; additional is not set here.
    /// </summary>
    [DataContract]
    class Metadata
    {
        [DataMember]
        public string type;

        [DataMember]
        public string content;

        [DataMember]
        public string additional;

    }

    /// <summary>
    /// Frame description: sequence, full size, nominal slice size and the changed cells with their
    /// file names.
    /// </summary>
    [DataContract]
    class ContentMetadata
    {
        [DataMember]
        public long seq;

        [DataMember]
        public int width;

        [DataMember]
        public int height;

        [DataMember]
        public int sliceWidth;

        [DataMember]
        public int sliceHeight;

        [DataMember]
        public SliceInfo[] slices;

        [DataContract]
        public class SliceInfo
        {
            [DataMember]
            public int cellId;

            [DataMember]
            public string fileName = "";
        }
    }

}
