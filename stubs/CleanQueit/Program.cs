// Stand-in for CleanQueit.exe, which Upload.uploadFile starts after a recognition session stops:
//   CleanQueit.exe "<txt record>" "<json record>" "<startBy>" "<clientType>" "<uuid>" "<audio folder>"
// It files the session's records: both files move to <audio folder>\Record\, and one line
// (time, startBy, clientType, uuid, file names) is added to Record\index.txt there.
using System;
using System.IO;

namespace CleanQueit
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 6)
            {
                Console.Error.WriteLine("usage: CleanQueit.exe txt json startBy clientType uuid audioFolder");
                return 1;
            }
            string folder = Path.Combine(args[5].Replace('\\', '/'), "Record");
            Directory.CreateDirectory(folder);
            string[] filed = new string[2];
            for (int i = 0; i < 2; i++)
            {
                string source = args[i].Replace('\\', '/');
                filed[i] = Path.GetFileName(source);
                if (File.Exists(source))
                {
                    File.Copy(source, Path.Combine(folder, filed[i]), true);
                    File.Delete(source);
                }
            }
            File.AppendAllText(Path.Combine(folder, "index.txt"), string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), args[2], args[3], args[4], filed[0], filed[1]) + Environment.NewLine);
            return 0;
        }
    }
}
