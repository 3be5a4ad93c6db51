/*
 * Wraps log4net in a static facade: the static constructor loads log4net.config from the
 * application base directory once, before any logging call runs. The params overloads look up the
 * calling method on the stack, name the logger "Type.Method" after it, and join their messages
 * with getString. The Type overloads take the logger name from the given type and log one message
 * as is.
 */
using log4net;
using log4net.Config;
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace MyLog.Log4
{
    /// <summary>
    /// Log类目前依赖Log4插件完成日志的输出
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// 构造函数中调用log4net.Config.XmlConfigurator类的Configure方法以完
        /// 成插件的初始化
        /// </summary>
        static Log()
        {
            string configFile = AppDomain.CurrentDomain.BaseDirectory + @"\log4net.config";
            FileInfo configFileInfo = new FileInfo(configFile);
            XmlConfigurator.Configure(configFileInfo);
        }

        /// <summary>
        /// debug级别的输入
        /// </summary>
        public static void Debug(params string[] msgs)
        {
            // Frame 0 is this method, so frame 1 is its caller; a call from Bar in class App.Foo
            // gives the logger name "App.Foo.Bar".
            System.Reflection.MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            ILog log = LogManager.GetLogger(methodBase.ReflectedType.FullName + "." + methodBase.Name);
            log.Debug(getString(msgs));
        }

        /// <summary>
        /// Info级别的输入
        /// </summary>
        public static void Info(params string[] msgs)
        {
            // Frame 1 is the caller only when Info is called directly; if a wrapper method calls
            // it, the logger is named after the wrapper.
            System.Reflection.MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            ILog log = LogManager.GetLogger(methodBase.ReflectedType.FullName + "." + methodBase.Name);
            log.Info(getString(msgs));
        }

        /// <summary>
        /// warn级别的输入
        /// </summary>
        public static void Warn(params string[] msgs)
        {
            System.Reflection.MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            ILog log = LogManager.GetLogger(methodBase.ReflectedType.FullName + "." + methodBase.Name);
            log.Warn(getString(msgs));
        }

        /// <summary>
        /// error级别的输入
        /// </summary>
        public static void Error(params string[] msgs)
        {
            System.Reflection.MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            ILog log = LogManager.GetLogger(methodBase.ReflectedType.FullName + "." + methodBase.Name);
            log.Error(getString(msgs));
        }

        /// <summary>
        /// Info级别的输入，日志名取自type
        /// </summary>
        public static void Info(Type type, string msg)
        {
            // No stack walk here; the logger is named from the type itself, whatever method calls
            // this.
            LogManager.GetLogger(type).Info(msg);
        }

        /// <summary>
        /// error级别的输入，日志名取自type
        /// </summary>
        public static void Error(Type type, string msg)
        {
            LogManager.GetLogger(type).Error(msg);
        }

        /// <summary>
        /// 根据分隔符参数拼接字符串
        /// </summary>
        private static string getString(params string[] strs)
        {
            // Each piece gets ", " appended, and then the trailing one is cut off, so ("a", "b")
            // becomes "a, b".
            string split = ", ";  //拼接时的分隔符
            StringBuilder sb = new StringBuilder();
            foreach (var str in strs)
            {
                sb.Append(str + split);
            }
            // With no messages the builder is empty, nothing is removed, and the result is "".
            if (sb.Length >= split.Length)
            {
                sb.Remove(sb.Length - split.Length, split.Length);
            }
            return sb.ToString();
        }
    }
}
