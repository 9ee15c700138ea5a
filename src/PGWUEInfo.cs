/*
 * Flat data record holding a tunnel id for each of two gateways plus two session slots. Each
 * per-session value is stored twice, once with suffix _1 and once with _2, as separate properties
 * rather than a list; no logic reads or fills them here.
 */
namespace FxTest
{
    public class PGWUEInfo
    {
        public PGWUEInfo()
        {

        }

        public uint SGWTeid { get; set; }
        public uint PGWTeid { get; set; }
        public uint SessionId_1 { get; set; }
        public uint Status_1 { get; set; }
        public uint UEIP_1 { get; set; }
        public uint UPFTEID_1 { get; set; }
        public uint UPFIP_1 { get; set; }
        public uint RANIP_1 { get; set; }
        public uint RANTEID_1 { get; set; }
        public uint ConnId_1 { get; set; }
        public uint CStatus_1 { get; set; }


        /// <summary>
        /// Same fields as the _1 group, for the second slot.
        /// </summary>
        public uint SessionId_2 { get; set; }
        public uint Status_2 { get; set; }
        public uint UEIP_2 { get; set; }
        public uint UPFTEID_2 { get; set; }
        public uint UPFIP_2 { get; set; }
        public uint RANIP_2 { get; set; }
        public uint RANTEID_2 { get; set; }
        public uint ConnId_2 { get; set; }
        public uint CStatus_2 { get; set; }
    }
}
