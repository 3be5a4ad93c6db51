/*
 * Holds the user's feedback text for binding and, on UploadLog, passes a shortened copy to the
 * Nemo service's log upload. The setter ignores null and raises a change notification only when
 * the text really changes.
 */
using FenmeVex.Model;
using log4net;
using VellaLix.Service;
using VellaLix.Service.Types;
using System;
using System.Windows;
using RestAPIResults = VellaLix.Module.RestAPI.RestAPIResults;
using System.Timers;

namespace FenmeVex.ViewModel
{
    class FeedbackViewModel : ObservableObject
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FeedbackViewModel).Name);

        private string feedback = string.Empty ;


        public FeedbackViewModel()
        { 
        }
         
        public string Feedback
        {
            get { return feedback; }
            set
            {
                if (value != null && !value.Equals(feedback))
                {
                    feedback = value;
                    RaisePropertyChanged("Feedback");
                }
            }
        }
          

        /// <summary>
        /// Empty text sends nothing. Otherwise the comment is logged and then passed to
        /// restUploadLog.
        /// </summary>
        public void UploadLog()
        {
            //to send feedback
            if (Feedback.Length > 0)
            {
                String info = Feedback;
                // The text is cut to 1024 characters before '#' is stripped, so the sent comment
                // can be shorter. For example, 1030 characters with two '#' among the first 1024
                // send 1022 characters.
                if (Feedback.Length > 1024)
                {
                    //截取超长部分内容
                    info = Feedback.Substring(0, 1024);
                }
                info = info.Replace("#", "");
                log.Info("to send feedback with  comment " + info);
                NemoServiceFactory.getNemoService().restUploadLog(info);
            }
        }
    }
}
