/*
 * Turns content-state notifications into starting and stopping a ContentSender, handing the
 * large-delay callback through to it. onContentStateChanged starts the sender only on a change
 * into Connected, using the REST URL, resource id and key from the notification plus the logged-in
 * user's id; every other state shuts it down. The last state is remembered, so repeated Connected
 * notifications do not restart it.
 */
using System;
using WinRTCSDK;
using log4net;
using VellaLix.Module.RestAPI;
using System.Drawing;

namespace VellaLix.Module.ContentMgr
{
    public interface IContentSenderCabllbacks
    {
        /// <summary>
        /// if is big delay in sending content
        /// </summary>
        /// <param name="sendDelay">millscends delay</param>
        void onContentSendLargeDelayDetected(Int64 sendDelay);
    }
    public class ContentMgr
    {
        static ILog log = LogManager.GetLogger(typeof(ContentMgr).Name);

        CTX.ContentSender mSender = null;
        ContentStateManaged mState = ContentStateManaged.ContentState_Idle;
        VellaLix.Module.RestAPI.RestAPI mRestAPI = null;

        public ContentMgr(RestAPI.RestAPI resetAPI, IContentSenderCabllbacks callbacks)
        {
            mRestAPI = resetAPI;

            mSender = new CTX.ContentSender(callbacks);
            mState = ContentStateManaged.ContentState_Idle;
        }

        public void shutdown()
        {
            mSender.shutdown();
        }

        ~ContentMgr()
        {
        }

        public void setSeleteScreenRect(Rectangle rect)
        {
            mSender.setSeleteScreenRect(rect);
        }

        public void onContentStateChanged(ContentStateInfoManaged info)
        {
            // A null notification is ignored and leaves the remembered state unchanged.
            if(info == null)
                return;
            if (ContentStateManaged.Connected == info.contentState)
            {
                if (ContentStateManaged.Connected != mState)
                {
                    string userId = string.Empty;
                    // If reading the profile id throws, the id stays empty and start leaves
                    // user_id out of the URL.
                    try
                    {
                        userId = string.Format("{0}", mRestAPI.loginData.userProfile.id);
                    }
                    catch (Exception)
                    {
                        userId = string.Empty;
                    }
                    mSender.start(info.restUrl, info.contentResourceId, info.contentKey, userId);
                }
            }
            else
            {
                mSender.shutdown();
            }
            mState = info.contentState;
        }
    }
}
