/*
 * Shows a topmost control window while content is being shared. Its manager bar slides out of view
 * after a period without the mouse over it and slides back while it is hovered. A System.Timers
 * timer ticks every 100 ms on a pool thread and marshals each tick to the UI dispatcher, where it
 * adjusts the bar's top margin using a tick counter and the mouse-in flag set by the enter and
 * leave handlers. Stopping, by button or by closing the window, ends sharing through either the
 * dual-stream API or the content-send API, chosen by server provisioning.
 */
using log4net;
using VellaLix.Service;
using System;
using System.Windows;
using System.Timers;

namespace FenmeVex.View
{
    /// <summary>
    /// ContentSendWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ContentSendWindow : Window
    {
        private static ILog log = LogManager.GetLogger(typeof(ContentSendWindow).Name);
        /// <summary>
        /// This is the client id passed to stopSendContent.
        /// </summary>
        private static int DEFAULT_CLIENT_ID = 0;

        private Timer managerBarTimer;
        private uint managerBarTimerCnt;
        private bool managerBarMouseIn;

        public ContentSendWindow()
        {
            InitializeComponent();
            Topmost = true;

            //manager bar time stamp
            managerBarTimer = new Timer();
            startManagerBarTimer();
        }

        public void StopSending()
        {
            // A CallIndex of -1 is treated as no active call, and then only a log line is written.
            if (AppUIState.getIntance().CallIndex != -1)
            {
                // The provisioning flag decides whether the dual stream is stopped or content
                // sending is stopped.
                if (AppUIState.getIntance().ServerProvision.enableDoubleStream)
                {
                    NemoServiceFactory.getNemoService().dualStreamStop(AppUIState.getIntance().CallIndex,
                        WinRTCSDK.DualStreamModeManaged.SELF_ONLY_MODE,
                        WinRTCSDK.DualStreamTypeManaged.MAIN_STREAM_MODE);
                }
                else
                {
                    NemoServiceFactory.getNemoService().stopSendContent(AppUIState.getIntance().CallIndex,
                        DEFAULT_CLIENT_ID);
                }

            }
            else
            {
                log.Info("StopSendingContentExecute invalid call index");
            }
        }


        #region manager bar operations
        //---------manager bar functions----------------//
        private void startManagerBarTimer()
        {
            managerBarTimer.Elapsed += new ElapsedEventHandler(OnManagerBarEvent);
            managerBarTimer.Interval = 100;
            // With a 100 ms interval this gives about ten ticks a second until Window_Closed stops
            // the timer.
            managerBarTimer.AutoReset = true; // always on
            managerBarTimer.Enabled = true;
            managerBarTimer.Start();
        }

        private void OnManagerBarEvent(Object source, ElapsedEventArgs e)
        {
            //UI 元素访问客户端错误,  不允许跨线程操作  Dispatcher解决
            this.Dispatcher.Invoke(() =>
            {
                // While hovered, a hidden bar moves down 28 px per tick. From -56 it goes to -28
                // and then to 0, and the next tick resets the counter. From -42 it goes to -14,
                // and then 14 is replaced by 10.
                if (managerBarMouseIn)
                {
                    Thickness tempThickness = ManagerBar.Margin;
                    if (tempThickness.Top < 0)
                    {
                        tempThickness.Top += 28;
                        if (tempThickness.Top > 0)
                        {
                            tempThickness.Top = 10; // resume top = 10px
                            managerBarTimerCnt = 0;
                        }

                        ManagerBar.Margin = tempThickness;
                    }
                    else
                    {
                        managerBarTimerCnt=0;
                    }
                }

                // After 100 ticks (about 10 s) with no reset, the bar moves up 14 px per tick: 10,
                // -4, -18, -32, -46, then -60 clamped to -56.
                if (managerBarTimerCnt >= (100))
                {
                    Thickness tempThickness = ManagerBar.Margin;
                    if (tempThickness.Top > -56)
                    {
                        tempThickness.Top -= 14;
                        if (tempThickness.Top < -56)
                        {
                            tempThickness.Top = -56;
                        }
                        ManagerBar.Margin = tempThickness;
                    }
                    else
                    {
                        // Returning here skips the increment, so the counter stops growing once
                        // the bar is fully hidden.
                        return;
                    }
                }
                managerBarTimerCnt++;
                return;
            });

        }
        //---------------  manger bar end ---------------------//


        #endregion

        private void BtnStopShare_Click(object sender, RoutedEventArgs e)
        {
            log.Info("StopSendingContentExecute");
            StopSending();
            // Close raises Window_Closed, which calls StopSending again, so on this path the stop
            // call runs twice.
            this.Close();
        }

        private void ManagerBar_MouseEnter(object sender, RoutedEventArgs e)
        {
            managerBarMouseIn = true;
        }

        private void ManagerBar_MouseLeave(object sender, RoutedEventArgs e)
        {
            managerBarMouseIn = false;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            StopSending();
            // Stopping the timer ends the margin ticks, then the parent window is resumed and
            // AppUIState is told this window is closed.
            managerBarTimer.Stop();
            AppUIState.getIntance().ParentWindowResume();
            AppUIState.getIntance().CloseContentSendWindow();
        }
    }
}
