/*
 * Camera motor command: a direction, plus an integer speed and a rotation angle.
 */
using System;

namespace WinRTCSDK
{
    public class CameraOperateManaged
    {
        public MotorDirectionManaged direction;
        public Int32 speed;										
        public Int32 angle;                                     //!< 转动角度
    }
}
