/*
 * Plain public-field holders: one records a card transaction at a device reader, the other whether
 * a device at an IP address is online.
 */
using System;

namespace GateSetup
{
    public class TranData
    {
        public string DevName;
        public string CardHolder;
        public int Reader;
        public string RdrName;
        public string CardNumber;
        public int ErrCode;
        public string PassType;
        public DateTime TransDate;

        public TranData()
        {
        }

    }

    public class DeviceStatus
    {
        public string IPAddress;
        public bool OnLine;

        public DeviceStatus()
        {
        }

    }

}
