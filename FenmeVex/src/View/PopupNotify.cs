/*
 * Shows a self-closing, centred text notification over a parent window, then fades it out and
 * closes it. SetParameter builds the border and text content, hooks the parent window's events,
 * starts a 100 ms timer and opens the popup. Each timer tick is passed to the popup's dispatcher,
 * where TimeoutHandle counts the remaining time down and lowers the opacity during the final
 * second. Close can be reached from the timeout, from the parent window closing, or from a caller;
 * mIsClosed makes only the first call take effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using log4net;
using VellaLix;

namespace FenmeVex.View
{
    public class PopupNotify : Popup
    {
        /// <summary>
        /// Length of the fade in milliseconds; SetParameter adds it to the caller's timeout so the
        /// fade follows the full display time.
        /// </summary>
        private const int WIN_FADEOUT_TIME = 1000;
        private const int MSG_TIMER_INTERVAL = 100;
        private System.Timers.Timer mMsgShowTimer;
        /// <summary>
        /// Milliseconds left, counted down by 100 per tick; it stays 0 when no timeout is given, so
        /// no timer is created and the popup stays open until closed.
        /// </summary>
        private int mTimeout = 0;
        private bool mIsClosed = false;
        private Window mParentWin;
        private Border mBorder;
        private TextBlock mTxtBlock;
        private double mOpacityStep = 0.1;
        public delegate void OnTimeOutCallBack();
        private OnTimeOutCallBack mTimeoutCb;

        public bool IsClosed
        {
            get { return mIsClosed; }
        }

        /// <summary>
        /// A timeout of zero or less makes the popup stay open. Example: timeout 6000 gives
        /// mTimeout 7000, so fading starts after 60 ticks (about 6 s).
        /// </summary>
        public void SetParameter(string content, Window parentWin, int winWidth = 250,
            int timeout = 6000, OnTimeOutCallBack cb = null, int fontSize = 14, double opacity = 0.8)
        {
            mParentWin = parentWin;
            mTimeoutCb = cb;
            if (timeout > 0)
            {
                mTimeout = timeout + WIN_FADEOUT_TIME;
            }

            PlacementTarget = mParentWin;
            Placement = PlacementMode.Center;
            VerticalAlignment = VerticalAlignment.Center;
            HorizontalAlignment = HorizontalAlignment.Center;
            AllowsTransparency = true;
            Opacity = opacity;

            mBorder = new Border();
            // FindResource throws if the "errorHintBg" resource is missing from the application
            // resources.
            mBorder.Background =
                (Brush) System.Windows.Application.Current.FindResource("errorHintBg");
            mBorder.CornerRadius = new CornerRadius(5);
            mBorder.VerticalAlignment = VerticalAlignment.Center;
            mBorder.HorizontalAlignment = HorizontalAlignment.Center;
            mBorder.Width = winWidth;
            this.Child = mBorder;

            mTxtBlock = new TextBlock();
            mBorder.Child = mTxtBlock;
            mTxtBlock.Text = content;
            mTxtBlock.VerticalAlignment = VerticalAlignment.Center;
            mTxtBlock.HorizontalAlignment = HorizontalAlignment.Center;
            mTxtBlock.Foreground = Brushes.White;
            mTxtBlock.TextWrapping = TextWrapping.Wrap;
            mTxtBlock.FontSize = fontSize;
            mTxtBlock.LineHeight = 20;
            mTxtBlock.FontWeight = FontWeight.FromOpenTypeWeight(10);
            mTxtBlock.Margin = new Thickness(10, 5, 10, 5);
            mTxtBlock.Opacity = 0.9;

            // The parent's close, move and resize events keep the popup tied to the parent window.
            parentWin.Closed += OnParentWinClose;
            parentWin.LocationChanged += ParentWindow_LocationChanged;
            parentWin.SizeChanged += ParentWindow_SizeChanged;

            if (mTimeout > 0)
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so OnTimeoutEvent
                // passes each tick to the dispatcher before it touches any UI.
                mMsgShowTimer = new System.Timers.Timer();
                mMsgShowTimer.Elapsed += OnTimeoutEvent;
                mMsgShowTimer.Interval = MSG_TIMER_INTERVAL;
                mMsgShowTimer.AutoReset = true;
                mMsgShowTimer.Enabled = true;
                mMsgShowTimer.Start();
            }

            IsOpen = true;
        }

        public void Close()
        {
            // The guard lets a timeout, the parent closing and a caller all call Close without
            // disposing the timer twice.
            if (!mIsClosed)
            {
                if (mMsgShowTimer != null)
                {
                    mMsgShowTimer.Stop();
                    mMsgShowTimer.Close();
                    mMsgShowTimer = null;
                }

                mIsClosed = true;
                IsOpen = false;
            }
        }

        private void OnParentWinClose(object sender, EventArgs e)
        {
            AppUIState.getIntance().AppDispatcher.BeginInvoke(new Action(delegate()
            {
               Close();
            }));
        }

        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!IsClosed)
            {
                Dispatcher.BeginInvoke(new Action(delegate()
                {
                    // Calls Popup's non-public UpdatePosition through reflection so the popup
                    // centres itself again on the resized parent. BeginInvoke runs it after the
                    // current layout pass.
                    System.Reflection.MethodInfo mi = typeof(Popup).GetMethod("UpdatePosition",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    mi.Invoke(this, null);
                }));
            }
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            if (!IsClosed)
            {
                Dispatcher.BeginInvoke(new Action(delegate()
                {
                    System.Reflection.MethodInfo mi = typeof(Popup).GetMethod("UpdatePosition",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    mi.Invoke(this, null);
                }));
            }
        }

        /// <summary>
        /// Runs on the dispatcher once per tick. When 1000 ms or less remain, each tick lowers the
        /// opacity of the popup, border and text by 0.1. The popup closes when mTimeout reaches 0
        /// or the next step would push opacity below zero. With opacity 0.8 that happens after
        /// about eight fading ticks.
        /// </summary>
        private void TimeoutHandle()
        {
            mTimeout -= MSG_TIMER_INTERVAL;
            if (mTimeout <= WIN_FADEOUT_TIME)
            {
                if (mTimeout <= 0 || ((this.Opacity - mOpacityStep) < 0.0f))
                {
                    AppUIState.getIntance().AppDispatcher.BeginInvoke(new Action(delegate()
                    {
                        // The callback runs before Close, so it still sees the popup as open.
                        if (mTimeoutCb != null)
                        {
                            mTimeoutCb();
                        }

                        Close();
                    }));
                    return;
                }

                mTxtBlock.Opacity -= mOpacityStep;
                mBorder.Opacity -= mOpacityStep;
                this.Opacity -= mOpacityStep;
            }
        }

        private void OnTimeoutEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate()
            {
                TimeoutHandle();
            }));
        }
    }
}
