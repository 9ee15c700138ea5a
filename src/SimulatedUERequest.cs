/*
 * Request message selecting UEs by an MSIN range from MSINBegin to MSINEnd. It also carries paging
 * controls, four numeric filters and ApplicationType as a raw number, with a header made in the
 * constructor.
 */
using System;

namespace FxTest
{
    public class SimulatedUERequest
    {
        public SimulatedUERequest()
        {
            Header = new UECMsgHeader();
        }

        public UECMsgHeader Header { get; set; }
        public uint ApplicationType { get; set; }
        public UInt64 MSINBegin { get; set; }
        public UInt64 MSINEnd { get; set; }
        public uint PageNo { get; set; }
        public uint PageSize { get; set; }
        public uint Paging { get; set; }
        public uint Filter1 { get; set; }
        public uint Filter2 { get; set; }
        public uint Filter3 { get; set; }
        public uint Filter4 { get; set; }
    }
}
