/*
 * Holds the message field of a log upload reply.
 */
namespace FileBackup.Models
{
    /// <summary>
    /// 日志上传的返回
    /// </summary>
    public class LogUploadResponse
    {
        public string msg { get; set; }
    }
}
