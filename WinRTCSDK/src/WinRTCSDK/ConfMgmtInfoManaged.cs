/*
 * Describes one conference-management event for a call. It is an operation string plus a set of
 * flags and values, and each field's comment names the operations it applies to, such as locking,
 * broadcast, roll call or venue checking. Fields unrelated to a given operation are still present
 * on every instance.
 */
using System;

namespace WinRTCSDK
{
    public class ConfMgmtInfoManaged
    {
        public Int32 callIndex;
        public String operation;					                                //!< 会议管理操作类型
        public Boolean isExisting;					                                //!< 会议是否存在，主要用于锁会议、解锁会议、广播、回答、举手
        public Boolean isChairmanMode;					                            //!< 是否主席模式，主要用于锁会议、解锁会议
        public String chairmanUri;					                                //!< 新主席URI，主要用于申请主席
        public ConfRoleManaged confRole;						                    //!< 会议角色，主要用于锁会议、解锁会议、广播
        public Boolean muteIsDisabled;				                                //!< 静音是否被禁止，主要用于锁会议
        public Boolean feccIsDisabled;				                                //!< FECC是否被禁止，主要用于锁会议
        public Boolean contentIsDisabled;			                                //!< 辅流是否被禁止，主要用于锁会议
        public String layoutMode;					                                //!< 布局模式，主要用于广播
        public Int32 layoutDuration;				                                //!< 布局时间
        public Boolean isRollCall;					                                //!< 点名模式，主要用于点名
        /// <summary>
        /// Paired with rollCallPi, so a roll-call target carries both a URI and an integer pi.
        /// </summary>
        public String rollCallUri;					                                //!< 点名参会方uri，主要用于点名
        public Int32 rollCallPi;					                                //!< 点名参会方pi，主要用于点名
        public Boolean isCheckVenue;				                                //!< 视频会场模式，主要用于视频会场
        /// <summary>
        /// Paired with venuePi in the same way that rollCallUri is paired with rollCallPi.
        /// </summary>
        public String venueUri;						                                //!< 视频会场参会方uri，主要用于视频会场
        public Int32 venuePi;						                                //!< 视频会场参会方pi，主要用于视频会场
    }
}
