/*
 * Groups the outcome of one bandwidth test: the overall detection result, plus separate arrays of
 * per-sample details for the receive and send directions.
 */
namespace WinRTCSDK
{
    public class BwTestResultManaged
    {
       public DetectResultManaged result;                            //！<算法结果

       public DetectResultDetailManaged[] recvDetail;                //！<随机包的分析结果, 以时间为序，索引越大越新

       public DetectResultDetailManaged[] sendDetail;
    }
}
