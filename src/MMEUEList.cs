/*
 * Data holders for one UE in an MME view: its GUTI text and a list of EPS bearers, each holding
 * its id, QCI, and the addresses and tunnel ids of the gateway and eNB ends as plain unsigned
 * integers.
 */
using System.Collections.Generic;

namespace FxTest
{
    public class MME_EPS_Bearer
    {
        public MME_EPS_Bearer()
        {

        }
        public uint IsSet { get; set; }
        public uint BearerId { get; set; }
        public uint QCI { get; set; }

        public uint UEIPv4 { get; set; }
        public uint PGW_C_IPv4 { get; set; }
        public uint PGW_U_IPv4 { get; set; }
        public uint PGW_Teid { get; set; }

        public uint SGW_C_IPv4 { get; set; }
        public uint SGW_U_IPv4 { get; set; }
        public uint SGW_Teid { get; set; }

        public uint eNB_C_IPv4 { get; set; }
        public uint eNB_U_IPv4 { get; set; }
        public uint eNB_Teid { get; set; }
    }
    public class MMEUEInfo
    {
        public MMEUEInfo()
        {
            // Two empty bearers exist from construction, so Bearers[0] and Bearers[1] can be read
            // or filled without adding entries first.
            Bearers.Add(new MME_EPS_Bearer());
            Bearers.Add(new MME_EPS_Bearer());
        }
        public string GUTI { get; set; }
        public List<MME_EPS_Bearer> Bearers = new List<MME_EPS_Bearer>();
    }
}
