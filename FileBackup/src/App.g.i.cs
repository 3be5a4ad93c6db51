namespace FileBackup {
    using System;
    
    
    /// <summary>
    /// App
    /// </summary>
    public class App : System.Windows.Application {
        
        public App() {
            SelriLia.Log.THLog.WriteLog("开始初始化");
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            this.DispatcherUnhandledException += OnDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            SelriLia.Log.THLog.WriteLog("初始化结束");
        }
        
        /// <summary>
        /// Task线程内未捕获异常处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            foreach (Exception ex in e.Exception.InnerExceptions)
            {
                SelriLia.Log.THLog.WriteLog("异常类型：{" + ex.GetType() + "}{" + Environment.NewLine + "}来自：{" + ex.Source + "}{" + Environment.NewLine + "}异常内容：{" + ex.Message + "}");
            }
            e.SetObserved();
            this.Shutdown();//建议关闭程序
        }

        /// <summary>
        /// 非UI线程未捕获异常处理事件(例如自己创建的一个子线程)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">异常对象</param>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = e.ExceptionObject as Exception;
                string errorMsg = "主线程异常 : \n\n";
                SelriLia.Log.THLog.WriteLog(errorMsg + ex.Message + Environment.NewLine + ex.StackTrace);
                this.Shutdown();
            }
            catch
            {
                //此时程序出现严重异常，建议结束程序
                System.Windows.MessageBox.Show("不可恢复的线程异常，应用程序将退出！");	//弹出提示
                this.Shutdown();                                    	//退出程序
            }
        }

        /// <summary>
        /// UI线程未捕获异常处理事件（UI主线程）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            SelriLia.Log.THLog.WriteLog(" :" + sender.ToString() + Environment.NewLine + e.Exception.Message + e.Exception.ToString());
            this.Shutdown();//建议关闭程序
        }

        public void app_startup(object sender, System.Windows.StartupEventArgs e)
        {
            try
            {
                if (e.Args != null)
                {
                    if (e.Args.Length > 0)
                    {
                        FileBackup.Models.FileInfo value = Newtonsoft.Json.JsonConvert.DeserializeObject<FileBackup.Models.FileInfo>(Utils.StringUtils.UnicodeToString(e.Args[0]));
                        SelriLia.Log.THLog.WriteLog("收到上传log信息" + Utils.StringUtils.UnicodeToString(e.Args[0]));
                        startUploadFile(value);
                    }
                    else {
                        SelriLia.Log.THLog.WriteLog("未获取到上传log信息");
                        System.Windows.Application.Current.Shutdown();
                    }
                }
                else
                {
                    SelriLia.Log.THLog.WriteLog("未获取到上传log信息");
                    System.Windows.Application.Current.Shutdown();
                }
                
            }
            catch (Exception ex)
            {
                SelriLia.Log.THLog.WriteLog(ex.Message+Environment.NewLine+ex.StackTrace);
                System.Windows.Application.Current.Shutdown();
            }
        }

        private void startUploadFile(FileBackup.Models.FileInfo info)
        {
            System.Threading.Thread.Sleep(15000);
            GC.WaitForFullGCComplete();
            if (info != null && info.FileNames != null && info.FileNames.Count > 0) {
                info.FileNames.Add(SelriLia.src.Utils.PathUtils.getCMLogsPathName());
                string boundary;
                string name="";
                System.Net.HttpWebRequest request=null;
                System.IO.FileStream fileStream = null;
                System.IO.BinaryReader fileReader = null;
                System.Net.HttpWebResponse response=null;
                System.IO.Stream streams = null;
                System.IO.StreamReader sr = null;
                foreach (string item in info.FileNames)
                {
                    GC.WaitForFullGCComplete();
                    try
                    {
                        request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(info.url));
                    }
                    catch (Exception e) {
                        SelriLia.Log.THLog.WriteLog(e.Message+Environment.NewLine+e.StackTrace);
                        continue;
                    }
                    boundary = DateTime.Now.Ticks.ToString("x");
                    request.Method = "POST";
                    request.AllowWriteStreamBuffering = false;
                    request.Timeout = 900000;
                    request.ContentType = "multipart/form-data; boundary=" + boundary;
                    request.KeepAlive = false;
                    request.ServicePoint.Expect100Continue = false;
                    // 时间设置长一些，因为上传文件过大的会超时
                    try
                    {
                        name = System.IO.Path.GetFileName(item);
                        fileStream = new System.IO.FileStream(item, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        fileReader = new System.IO.BinaryReader(fileStream);
                        String dateLine = "--" + boundary;
                        // 请求头部信息 
                        String headFomatStr = "\r\n" + dateLine + "\r\n" +
                                            "Content-Disposition: form-data; name=\"{0}\";" +
                                            "filename=\"{1}\" \r\nContent-Type:application/octet-stream\r\n\r\n";
                        String head = String.Format(headFomatStr, "fileName", name);
                        byte[] headerBuff = System.Text.Encoding.UTF8.GetBytes(head);
                        byte[] endBoundaryBuff = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");


                        //以文本格式添加ah
                        String _dataLine = dateLine + "\r\n" +
                       "Content-Type:text/plain;charset=UTF-8\r\n" +
                       "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                        String _data = String.Format(_dataLine, "ah", info.CaseNO);
                        byte[] _dataBuffer = System.Text.Encoding.UTF8.GetBytes(_data);
                        //以文本格式添加id
                        _dataLine = dateLine + "\r\n" +
                       "Content-Type:text/plain;charset=UTF-8\r\n" +
                       "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                        _data = String.Format(_dataLine, "reserveId", info.ID);
                        byte[] _dataBuffTwo = System.Text.Encoding.UTF8.GetBytes(_data);
                        //以文本格式添加name
                        _dataLine = dateLine + "\r\n" +
                       "Content-Type:text/plain;charset=UTF-8\r\n" +
                       "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                        _data = String.Format(_dataLine, "personName", info.Name);
                        byte[] _dataBufferThree = System.Text.Encoding.UTF8.GetBytes(_data);
                        //以文本格式添加type
                        _dataLine = dateLine + "\r\n" +
                       "Content-Type:text/plain;charset=UTF-8\r\n" +
                       "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                        _data = String.Format(_dataLine, "clientType", info.Type);
                        byte[] _dataBufferFoul = System.Text.Encoding.UTF8.GetBytes(_data);
                        //以文本格式添加fileName
                        _dataLine = dateLine + "\r\n" +
                       "Content-Type:text/plain;charset=UTF-8\r\n" +
                       "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                        _data = String.Format(_dataLine, "fileName", name);
                        byte[] _dataBufferFive = System.Text.Encoding.UTF8.GetBytes(_data);

                        long length = fileStream.Length + headerBuff.Length + endBoundaryBuff.Length+ _dataBuffer.Length+ _dataBuffTwo.Length
                            + _dataBufferThree.Length + _dataBufferFoul.Length+_dataBufferFive.Length; // 需要上传的文件大小

                        request.ContentLength = length;
                        int bufferLength = 1024 * 8;
                        byte[] buffer = new byte[bufferLength];
                        int size = fileReader.Read(buffer, 0, bufferLength);
                        System.IO.Stream postStream = request.GetRequestStream();
                        postStream.Write(_dataBuffer, 0, _dataBuffer.Length);
                        postStream.Write(_dataBuffTwo, 0, _dataBuffTwo.Length);
                        postStream.Write(_dataBufferThree, 0, _dataBufferThree.Length);
                        postStream.Write(_dataBufferFoul, 0, _dataBufferFoul.Length);
                        postStream.Write(_dataBufferFive, 0, _dataBufferFive.Length);

                        postStream.Write(headerBuff, 0, headerBuff.Length);
                        while (size > 0)
                        {
                            postStream.Write(buffer, 0, size);
                            size = fileReader.Read(buffer, 0, bufferLength);
                            System.Threading.Thread.Sleep(1);
                        }
                        postStream.Write(endBoundaryBuff, 0, endBoundaryBuff.Length);
                        postStream.Close();
                        using (response = (System.Net.HttpWebResponse)request.GetResponse())
                        {
                            streams = response.GetResponseStream();
                            sr = new System.IO.StreamReader(streams, System.Text.Encoding.UTF8);
                            string reponseString = sr.ReadToEnd();
                            FileBackup.Models.LogUploadResponse responseEntity = Newtonsoft.Json.JsonConvert.DeserializeObject<FileBackup.Models.LogUploadResponse>(reponseString);
                            if (!name.Equals("UploadLog.log"))
                                SelriLia.Log.THLog.WriteLog("上传日志：" + name + "---" + responseEntity.msg);
                        }
                    }
                    catch (Exception ex) {
                        if (!name.Equals("UploadLog.log"))
                            SelriLia.Log.THLog.WriteLog("上传日志：" + name + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                    finally {
                        if (sr != null)
                        {
                            sr.Close();
                            sr.Dispose();
                        }
                        if (response != null)
                        {
                            response.Close();
                            response = null;
                        }
                        if (request != null)
                        {
                            request.Abort();
                            request = null;
                        }
                        if (fileStream != null)
                            fileStream.Close();
                        if (fileReader != null)
                            fileReader.Close();
                    }
                }
            }
            System.Windows.Application.Current.Shutdown();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            
            #line 5 "..\..\..\App.xaml"
            this.Startup += new System.Windows.StartupEventHandler(this.app_startup);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main() {
            FileBackup.App app = new FileBackup.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
