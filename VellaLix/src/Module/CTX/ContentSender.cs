/*
 * Runs a background loop that captures the selected screen area as named streams, posts them in
 * one HTTP request to a content-server URL, and sleeps between rounds to pace sending. start
 * builds the URL and launches the worker; shutdown clears the volatile running flag and joins the
 * thread, so it blocks until the current round ends. The selection rectangle is a field the worker
 * reads on every round, so setSeleteScreenRect takes effect at the next capture. Two moving
 * averages decide how long each round waits: one of successful post speed and one of overall
 * output rate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VellaLix.Utils.Common;
using log4net;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using VellaLix.Module.ContentMgr;

namespace VellaLix.Module.CTX
{
    public class ContentSender
    {
        static ILog log = LogManager.GetLogger(typeof(ContentSender).Name);


        private const long DUARTION = 1000;
        /// <summary>
        /// Evaluates as (256 * 1) &lt;&lt; 10 = 262144, because multiplication binds tighter than
        /// the shift; nextDuration compares it against calBitrate results, which are size per
        /// second.
        /// </summary>
        private const long MAX_BITRATE = 256 * 1 << 10;//256kbps 

        private const String URL_FORMAT = "{0}/content_server/v1/putcontent?res_id={1}&platform=win";

        private const String PATH_QUERY_FORMAT = "/content_server/v1/putcontent?res_id={0}&platform=win";

        private const long WARNNING_DELAY = 10000;//10 seconds

        private Thread workerThread;
        private CaptureManger captureMgr;

        private volatile bool running;
        private IContentSenderCabllbacks mCallbacks = null;

        private Rectangle mSelScreenRect = new Rectangle(0,0,0,0);

        public ContentSender(IContentSenderCabllbacks callbacks)
        {
            captureMgr = new CaptureManger();
            running = false;
            mCallbacks = callbacks;
        }

        public void start(String url, String resourceId, String key, String userId)
        {
            // URL_FORMAT has only two placeholders, so userId is not used by the format; it is
            // appended as user_id below only when non-empty, so an empty id leaves the parameter
            // out.
            String completeUrl = String.Format(URL_FORMAT, url, resourceId, userId);
            String pathAndQuery = String.Format(PATH_QUERY_FORMAT, resourceId, userId);

            if (userId.Length != 0)
            {
                completeUrl += "&user_id=" + userId;
                pathAndQuery += "&user_id=" + userId;
            }

            // A call while the worker is running is ignored, including any new URL or key.
            if (!running)
            {
                running = true;
                workerThread = new Thread(() => { run(completeUrl, pathAndQuery, key); });
                workerThread.Start();
            }
        }

        public void shutdown()
        {
            running = false;
            if (workerThread != null)
            {
                // Join waits for the loop to see the cleared flag, which can take a whole post
                // plus a sleep of up to DUARTION.
                workerThread.Join();
                workerThread = null;
            }
        }

        public void setSeleteScreenRect(Rectangle rect)
        {
            mSelScreenRect = rect;
        }

        private void run(String url, String pathAndQuery, String key)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            Int64 sendSize = 0;
            Int64 sendList = 0;
            Int64 failedSize = 0;
            Int64 contentSize = 0;
            Int64 failedCount = 0;
            Int64 emptyImageCount = 0;

            Int64 statisTimeStart = watch.ElapsedMilliseconds;

            Int64 averageBitrate = 0;
            Int64 preTime = watch.ElapsedMilliseconds;
            Int64 realBitAndWidth = 0;

            while (running)
            {
                try
                {
                    // Start of the round; nextDuration measures from here how much of the pacing
                    // interval capture and post have already used.
                    var bitStart = watch.ElapsedMilliseconds;
                    // A null result counts as an empty frame and skips the post; contentSize stays
                    // 0, so the overall average still decays.
                    Dictionary<String, MemoryStream> results = captureMgr.CaptureScreen(mSelScreenRect);
                    contentSize = 0;
                    if (null != results)
                    {
                        foreach (KeyValuePair<String, MemoryStream> kv in results)
                        {
                            contentSize += kv.Value.Length;
                        }

                        Int64 sendStart = watch.ElapsedMilliseconds;
                        bool bSendResult = HttpConnector.HttpPostData(url, pathAndQuery, 10000, results, key);
                        Int64 now = watch.ElapsedMilliseconds;

                        // On failure the capture manager is reset and the bytes count as failed;
                        // only on success does realBitAndWidth get a new sample.
                        if (!bSendResult)
                        {
                            log.Warn("fail to send content");
                            captureMgr.reset();
                            ++failedCount;
                            failedSize += contentSize;
                        }
                        else
                        {
                            ++sendList;
                            sendSize += contentSize;

                            // Timed over the post alone. Example: 50000 bytes in 400 ms give
                            // 125000 per second; with a previous value of 100000 the new one is
                            // (900000 + 125000) / 10 = 102500.
                            realBitAndWidth = calBitrate(realBitAndWidth, contentSize, now, sendStart);

                        }

                        Int64 delay = now - sendStart;
                        // Checked after failed posts too, so a slow failure also reaches the
                        // callback.
                        if (delay > WARNNING_DELAY)
                        {
                            log.Warn("content send large delay " + delay);
                            mCallbacks.onContentSendLargeDelayDetected(delay);
                        }

                        // The streams are closed once the post is done and are not reused in the
                        // next round.
                        foreach (KeyValuePair<String, MemoryStream> kv in results)
                        {
                            kv.Value.Close();
                        }

                        results.Clear();
                    }
                    else
                    {
                        ++emptyImageCount;
                    }

                    // Leaving here skips the statistics and the sleep, so shutdown does not wait
                    // for them.
                    if (!running)
                    {
                        break;
                    }

                    var bitCal = watch.ElapsedMilliseconds;
                    // Measured from the previous round's bitCal, so the interval includes the
                    // previous sleep, and rounds with nothing sent pull the average toward zero.
                    averageBitrate = calBitrate(averageBitrate, contentSize, bitCal, preTime);
                    preTime = bitCal;//even failed, calculate bitrate.

                    // After more than a minute the counters are logged and zeroed; both averages
                    // carry over.
                    if (bitCal - statisTimeStart > 60 * 1000)
                    {
                        // statistics per minute
                        Int64 duIntervalInterval = bitCal - statisTimeStart;
                        statisTimeStart = bitCal;

                        Int64 captureBitrate = ((sendSize + failedCount) * 1000L * 8) / (duIntervalInterval);
                        Int64 sendBitrate = (sendSize * 1000L * 8) / duIntervalInterval;
                        log.Info("statistic send out count " + sendList
                            + " empty frame count " + emptyImageCount
                            + " send count size " + sendSize
                            + " fail count " + failedCount
                            + " fail size " + failedSize);
                        log.Info("statistic capture bitrate " + captureBitrate + " send bitrate " + sendBitrate);
                        log.Info("statistic realBandWidth " + realBitAndWidth + " averageBitrate " + averageBitrate);
                        sendList = 0;
                        sendSize = 0;
                        failedCount = 0;
                        failedSize = 0;
                        emptyImageCount = 0;
                    }

                    // Pads the round out to the interval chosen from the two averages.
                    int sleepDuration = nextDuration(bitStart, bitCal, averageBitrate, realBitAndWidth);
                    if (sleepDuration > 0)
                    {
                        try
                        {
                            Thread.Sleep(sleepDuration);
                        }
                        catch (ThreadInterruptedException)
                        {
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception ends only the current round; the loop goes on while running is
                    // set.
                    log.Warn("content send failed " + e.Message);
                }
            }
            watch.Stop();
        }


        /// <summary>
        /// Moving average weighting the previous value 9 to 1 against the newest sample, size *
        /// 1000 / elapsed ms. When no time has elapsed it returns -1, which replaces the stored
        /// average instead of keeping it.
        /// </summary>
        private Int64 calBitrate(Int64 preBitrate, Int64 size, Int64 now, Int64 lastSentTime)
        {
            var duration = now - lastSentTime;
            if (duration > 0)
            {
                Int64 bitreate = size * DUARTION / (duration);
                return (preBitrate * 9 + bitreate) / 10;
            }
            return -1;
        }

        /**
		 * real sleep duration
		 * @param before
		 * @param after
		 * @param bitrate (send real bit rate)
		 * @return
		 */
        private int nextDuration(Int64 before, Int64 after, Int64 bitrate, Int64 realBandWidth)
        {
            // Picks the interval maxT: an overall average from 1 to 131071 gives 333 ms, anything
            // below 174762 (including 0 or -1) gives 500 ms, otherwise 1000 ms.
            long maxT = DUARTION;
            if (bitrate > 0 && bitrate < MAX_BITRATE / 2)
            {//real bitrate < 128kbps(since only about 1/3 is the real bitreate
                maxT = DUARTION / 3;
            }
            else if (bitrate < MAX_BITRATE * 2 / 3)
            {//real bitrate < 170.6 kbps(think its an network error, but we need to send as soon as possible.
                maxT = DUARTION / 2;
            }

            // A post speed from 1 to 65535 forces 1000 ms; a speed below 131072, including 0 or
            // -1, raises a 333 ms interval to 500 ms.
            if (realBandWidth > 0 && realBandWidth < MAX_BITRATE / 4)
            {
                // < 64Kbps 
                maxT = DUARTION;
            }
            else if (realBandWidth < MAX_BITRATE / 2 && maxT < DUARTION / 2)
            {
                //< 128Kbps
                maxT = DUARTION / 2;
            }

            // Returns what remains of maxT after the time already spent, or 0 when the round
            // overran. Example: maxT 500 with 120 ms spent gives 380; with 700 ms spent it gives
            // 0.
            long spent = after - before;
            if (spent <= 0)
            {
                spent = 0L;
            }
            if (spent > maxT)
            {
                //spent more than the otps
                spent = 0L;
            }
            else
            {
                spent = maxT - spent;
            }
            if (spent > maxT)
            {
                spent = maxT;
            }
            return (int)spent;

        }

    }
}
