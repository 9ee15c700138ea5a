/*
 * Request message for a page of UEs. It carries an MSIN range, paging values, CM-idle and
 * RM-registered filters, an MCC/MNC pair, an interface and a RAN selection mode, with a header
 * created in the constructor.
 */
using System;

namespace FxTest
{
    public class UEListRequest
    {
        public UEListRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public UInt64 MSINBegin { get; set; }
        public UInt64 MSINEnd { get; set; }
        public uint PageNo { get; set; }
        public uint PageSize { get; set; }
        public uint Paging { get; set; }
        public uint FilterCMIdle { get; set; }
        public uint FilterRMRegistered { get; set; }
        public string MCC { get; set; }
        public string MNC { get; set; }
        public uint Interface { get; set; }
        
        public uint RANSelectionMode { get; set; }
        public uint Option2 { get; set; }
    }
}
