/*
 * A plain data holder for one log upload, with settable properties and no behavior of its own.
 */
using System.Collections.Generic;

namespace FileBackup.Models
{
    /// <summary>
    /// 上传信息：要上传的日志文件、上传地址、案号、预约ID、人名和客户端类型
    /// </summary>
    public class FileInfo
    {
        public List<string> FileNames { get; set; }
        public string url { get; set; }
        public string CaseNO { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
