/*
 * Plain data record for one PFCP session's counters: packet and byte totals in each direction, the
 * UE address, two tunnel ids and both session ids, with no logic.
 */
using System;

namespace FxTest
{
    public class PFCPStats
    {
        public PFCPStats()
        {

        }

        public uint ue_ip { get; set; }
        public uint access_teid { get; set; }
        public uint upf_teid { get; set; }
        public uint pkts_sent { get; set; }
        public uint pkts_recv { get; set; }
        public UInt64 bytes_sent { get; set; }
        public UInt64 bytes_recv { get; set; }
        public UInt64 cp_seid { get; set; }
        public UInt64 up_seid { get; set; }
    }
}
