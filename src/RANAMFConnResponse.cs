/*
 * Response message carrying one page of RAN-AMF connections. Each RANAMFConnection stores its
 * connection state as a number and turns it into text on each read. The label set depends on the
 * application type: NG setup wording for AMF and S1 setup wording for MME. The response creates
 * its own header and an empty connection list for the caller to fill.
 */
using System;
using System.Collections.Generic;

namespace FxTest
{
    public class RANAMFConnection
    {
        public RANAMFConnection()
        {
        }
        public FxTestApplicationType ApplicationType { get; set; }
        public uint ConnId { get; set; }
        public String AMF { get; set; }
        public String RAN { get; set; }
        public uint NGConnection { get; set; }
        /// <summary>
        /// Computed on every get from ApplicationType and NGConnection; it has no setter and stores
        /// nothing. Codes 0 to 6 sit in the same places in both switches and differ only in the
        /// protocol word. For example, state 2 reads "NGSetup-Response Received" for AMF and
        /// "S1Setup-Response Received" for MME.
        /// </summary>
        public string NGConnectionStatus
        {
            get
            {
                if (ApplicationType == FxTestApplicationType.AMF)
                {
                    switch (NGConnection)
                    {
                        case 0:
                            return "Not-Connected";
                        case 1:
                            return "NGSetup-Request Sent";
                        case 2:
                            return "NGSetup-Response Received";
                        case 3:
                            return "NGSetup-Failure Received";
                        case 4:
                            return "Admin-Force-Closed";
                        case 5:
                            return "NGSetup-Error-Response Received";
                        case 6:
                            return "Connecting...";
                        default:
                            // Unlisted codes show as the bare number, e.g. 9 gives "9".
                            return NGConnection.ToString();
                    }
                }
                else if (ApplicationType == FxTestApplicationType.MME)
                {
                    switch (NGConnection)
                    {
                        case 0:
                            return "Not-Connected";
                        case 1:
                            return "S1Setup-Request Sent";
                        case 2:
                            return "S1Setup-Response Received";
                        case 3:
                            return "S1Setup-Failure Received";
                        case 4:
                            return "Admin-Force-Closed";
                        case 5:
                            return "S1Setup-Error-Response Received";
                        case 6:
                            return "Connecting...";
                        default:
                            return NGConnection.ToString();
                    }
                }

                // Any other application type gives an empty string whatever the state.
                return "";
            }
            
        }
        public uint Registrations { get; set; }
        public uint UEContexts { get; set; }
        public uint PDUSessions { get; set; }
    }
    public class RANAMFConnResponse
    {
        public RANAMFConnResponse()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; } 

        public uint Count { get; set; }
        public uint PageNo { get; set; }
        public uint TotalCount { get; set; }
        /// <summary>
        /// Starts empty. Count, PageNo and TotalCount are set separately and are not kept in step
        /// with this list here.
        /// </summary>
        public List<RANAMFConnection> Connections = new List<RANAMFConnection>();
    }
}
