namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// 号码对应的呼叫信息
    /// </summary>
    public class CallUrlInfoResponse
    {
        public string numberType;           // CONFERENCE, NEMO, TVBOX, BRUCE, H323
        public string callUrl;              // 如 "123@CONFNO"
        public string number;
        public string deviceId;
        public string displayName;
        public string avatar;
        public bool enablePwd;
    }
}
