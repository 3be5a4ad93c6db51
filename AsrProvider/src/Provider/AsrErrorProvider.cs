/*
 * Singleton that sorts engine errors by numeric code: serious codes go to the seriousError
 * callback and are logged, most others go to infoError, and heartbeats are dropped.
 */
using System;
using AsrProvider.Model;

namespace AsrProvider.Provider
{
    /// <summary>
    /// 用于处理异常，对严重异常（需要关闭软按钮的错误）给出提示并关闭麦克风
    /// </summary>
    public class AsrErrorProvider
    {
        private static AsrErrorProvider instance=new AsrErrorProvider();

        public static AsrErrorProvider Instace
        {
            get
            {
                return instance;
            }
        }

       public void  commonErrorHandle(ErrorModel error,Action<ErrorModel> infoError,Action<ErrorModel> seriousError )
        {
            // ErrorCode must be numeric text; Convert.ToInt32 throws on other text and yields 0
            // for null, and a code with no case below goes to infoError.
            errorCode code = (errorCode)Convert.ToInt32(error.ErrorCode);
            switch (code)
            {
                case errorCode.noConfigOpenMic:
                case errorCode.AsioMicOpenFailed:
                case errorCode.NoAsioMic:
                case errorCode.audioCollectionError:
                case errorCode.connectFailWithServer:
                case errorCode.noMicrophone:
                case errorCode.cannotOpenAsr:
                case errorCode.asrUnExpectedExit:
                    // The serious callback runs before the log line, so if it throws, nothing is
                    // logged.
                    seriousError(error);
                    MyLog.Log4.Log.Error("myErrorHandle " + code.ToString() +"  "+ error.ErrorMsg);
                    break;
                case errorCode.volumeTooSmall:
                case errorCode.bufferFull:
                    infoError(error);
                    break;
                case errorCode.heartbeat:
                    break;

                default:
                    infoError(error);
                    break;
            }

        }
    }
}
