/*
 * Turns a numeric ASR error code string into a user message and passes it to one of two callbacks
 * the caller supplies, so the caller decides how serious and informational errors are shown. One
 * shared instance is reached through Instace. It has no fields, so each call stands alone. Message
 * text comes from AsrErrorModel.errorDictionary, keyed by the errorCode enum.
 */
using CommonTools.Model;
using Log4 = MyLog.Log4;
using System;

namespace CommonTools
{
    public class AsrErrorProvider
    {
        static AsrErrorProvider instance= new AsrErrorProvider();

        public static AsrErrorProvider Instace
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Serious codes call seriousError and log the code with errorMsg. Volume and buffer
        /// warnings call infoError without logging, and heartbeat is dropped. Any other value,
        /// including integers with no named enum member, calls infoError with the dictionary text
        /// when there is an entry and with errorMsg otherwise.
        /// </summary>
        public void commonErrorHandle(string errorMsg, string m_errorCode, Action<string> infoError, Action<string> seriousError)
        {
            // A non-numeric code throws FormatException; a handled code missing from errorDictionary
            // throws KeyNotFoundException.
            errorCode currentErrorCode = (errorCode)Convert.ToInt32(m_errorCode);
            switch (currentErrorCode)
            {
                case errorCode.noConfigOpenMic:
                case errorCode.AsioMicOpenFailed:
                case errorCode.NoAsioMic:
                case errorCode.audioCollectionError:
                case errorCode.connectFailWithServer:
                case errorCode.noMicrophone:
                case errorCode.cannotOpenAsr:
                case errorCode.asrUnExpectedExit:
                    seriousError(AsrErrorModel.errorDictionary[currentErrorCode]);
                    Log4.Log.Error(typeof(AsrErrorProvider), "myErrorHandle " + currentErrorCode + "  " + errorMsg);
                    break;
                case errorCode.volumeTooSmall:
                case errorCode.bufferFull:
                    infoError(AsrErrorModel.errorDictionary[currentErrorCode]);
                    break;
                case errorCode.heartbeat:
                    break;
                default:
                    string infoText;
                    infoError(AsrErrorModel.errorDictionary.TryGetValue(currentErrorCode, out infoText) ? infoText : errorMsg);
                    break;
            }
        }
    }
}
