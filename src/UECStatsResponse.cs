/*
 * Response message holding a snapshot of counters: configured and connected AMF and RAN counts, UE
 * pool and registration totals, connection-state and error counts, and test execution figures. It
 * also carries an uptime value and a text field ds. It only holds values, and its constructor
 * creates the header so Header is present right after construction.
 */
using System;

namespace FxTest
{
    public class UECStatsResponse
    {
        public UInt64 UPTime;
        public UECStatsResponse()
        {
            Header = new UECMsgHeader();
        }

        public UECMsgHeader Header { get; set; }

        public uint ConfiguredAMFCount { get; set; }
        public uint ConfiguredRanCount { get; set; }
        public uint ConnectedToAMF { get; set; }
        public uint LoadedUEs { get; set; }

        public uint UEPoolAvailable { get; set; }
        public uint UEPoolTotal { get; set; }
        public uint UERegistered { get; set; }
        public uint UEDeRegistered { get; set; }
        public uint UERegRejected { get; set; }
        public uint CMConnetced { get; set; }
        public uint CMIdle { get; set; }
        public uint NGAPErrors { get; set; }
        public uint NASErrors { get; set; }
        public uint UEPduSessions { get; set; }

        public uint ExecutingTestCaseCount { get; set; }
        public uint TestCaseTimeout { get; set; }

        public uint Executed_TestCases { get; set; }
        public uint Executed_TestSteps { get; set; }
        public uint LatchPerSecond { get; set; }
        public String ds { get; set; }
    }
}
