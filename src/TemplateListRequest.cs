using System;
using System.Collections.Generic;

namespace FxTest
{
    /// <summary>
    /// Asks the engine for the templates of the lists List1 and List2 (List2 may be a subtype).
    /// </summary>
    public class TemplateListRequest
    {
        public TemplateListRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public string List1 { get; set; }
        public string List2 { get; set; }
    }

    public class TemplateInfo
    {
        public uint Interface { get; set; }
        public uint TemplateId { get; set; }
        public string TemplateName { get; set; }
    }

    public class TemplateListResponse
    {
        public TemplateListResponse()
        {
            Header = new UECMsgHeader();
            Templates = new List<TemplateInfo>();
        }
        public UECMsgHeader Header { get; set; }
        public List<TemplateInfo> Templates { get; set; }
    }

    /// <summary>
    /// Runs one test request: for the 5G path (ApplicationType AMF) on the UEs of the query, else
    /// on the UE with this IMSI. Templates are positions in the template list, 999999 for
    /// "Default". NGAPInitialOrCommandCode carries the Diameter command code on the HSS and AAA
    /// paths; UplinkNasOrSubType carries the subtype on the paths that have one.
    /// </summary>
    public class RequestByTemplateRequest
    {
        public RequestByTemplateRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public uint ApplicationType { get; set; }
        public string IMSI { get; set; }
        public string MCC { get; set; }
        public string MNC { get; set; }
        public UInt64 MSINBegin { get; set; }
        public UInt64 MSINEnd { get; set; }
        public uint FilterCMIdle { get; set; }
        public uint FilterRMRegistered { get; set; }
        public uint Request { get; set; }
        public uint NasTemplate { get; set; }
        public uint NGAPInitialOrCommandCode { get; set; }
        public uint UplinkNasOrSubType { get; set; }
    }

    /// <summary>
    /// A command for one simulated UE, such as 1521 (send a packet of protocol Value).
    /// </summary>
    public class CommandRequest
    {
        public CommandRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public uint ApplicationType { get; set; }
        public string IMSI { get; set; }
        public uint CommandCode { get; set; }
        public uint Value { get; set; }
    }
}
