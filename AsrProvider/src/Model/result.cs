/*
 * Declares the shared enums: microphone kinds, negative error codes for recording and server
 * failures, recognition backends with fixed values, and whether a sentence is finished.
 */
using Newtonsoft.Json;


namespace AsrProvider.Model
{
    public enum MicTypeEnum
    {
        ASIO = 1,
        /// <summary>
        /// WSD, EMEET and TRANSCRIBER take 2, 3 and 4 by counting on from ASIO = 1.
        /// </summary>
        WSD,
        EMEET,
        TRANSCRIBER
    }

    public enum errorCode
    {
        bufferFull = -2,
        cannotOpenAsr = -3, volumeTooSmall = -4, noMicrophone = -5, connectFailWithServer = -6, heartbeat = -7,
        audioCollectionError = -8, NoAsioMic = -9, AsioMicOpenFailed = -10, asrUnExpectedExit = -1,
        noConfigOpenMic = -11
    }

}

namespace AsrProvider
{
    public enum AsrType
    {
        XunFei = 0,
        JTong = 2,
        ALi = 4
    }

    public enum Status
    {
        Complete = 0,//句子结束
        Process = 1//句子正在流转中
    }
}
