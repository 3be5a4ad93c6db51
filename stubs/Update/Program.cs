// Stand-in for Update.exe, which VersionControl.checkUpdate starts from the folder above the
// program with the package URL as its argument. It fetches the package into UpdatePackage\ beside
// itself (the real updater would go on to install it).
using System;
using System.IO;
using System.Net;

namespace Update
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Update.exe <package url>");
                return 1;
            }
            var url = new Uri(args[0]);
            // Started as "<program folder>..\Update.exe": Mono keeps the backslash in the location.
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location.Replace('\\', '/'))), "UpdatePackage");
            Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, Path.GetFileName(url.AbsolutePath));
            using (var client = new WebClient())
            {
                client.DownloadFile(url, target + ".part");
            }
            File.Copy(target + ".part", target, true);
            File.Delete(target + ".part");
            Console.WriteLine("fetched {0}", target);
            return 0;
        }
    }
}
