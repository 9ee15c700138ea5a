/*
 * Defines plain message types: list and item records for UEs, AMF peers and RAN nodes, request and
 * response pairs that carry a UECMsgHeader, and the key constants and key/value lists that make up
 * scenario steps. The types hold data only, with no logic. The request and response constructors
 * allocate the header and any lists, so a new message can be filled without null checks. The item
 * types AMFInfo and RANInfo leave their reference fields unset.
 */
using System;
using System.Collections.Generic;

namespace FxTest
{
    /// <summary>
    /// Holds one page of a UE listing. Both UEList and SimulatedUEList start empty, so a freshly
    /// built response reads as an empty list rather than null.
    /// </summary>
    public class UEListResponse
    {
        public UEListResponse()
        {
            Header = new UECMsgHeader();
            UEList = new List<UEInfo>();
            SimulatedUEList = new List<SimulatedUE>();
        }
        public UECMsgHeader Header { get; set; }

        /// <summary>
        /// The paging and count fields are plain values; nothing here keeps TotalCountInResult in
        /// step with the length of either list.
        /// </summary>
        public uint PageNo { get; set; }
        public uint PageSize { get; set; }
        public uint Paging { get; set; }
        public uint TotalCountInServer { get; set; }
        public uint TotalCountInResult { get; set; }

        public uint RANSelectionMode { get; set; }
        public uint EnableUETimers { get; set; }

        /// <summary>
        /// Rows is a raw pointer that nothing in these types allocates, reads or frees.
        /// </summary>
        public IntPtr Rows { get; set; }

        public List<UEInfo> UEList { get; set; }
        public List<SimulatedUE> SimulatedUEList { get; set; }



    }


    /// <summary>
    /// Request carrying one AMF entry. Its fields mirror AMFInfo plus IPVersion, which AMFInfo does
    /// not have.
    /// </summary>
    public class AMFRequest
    {
        public AMFRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public uint Id { get; set; }
        public string IP1 { get; set; }
        public string IP2 { get; set; }
        public uint IPVersion { get; set; }
        public uint Port { get; set; }
        public uint Enabled { get; set; }
        public uint FxTE { get; set; }
    }

    /// <summary>
    /// Reply holding an Id and a numeric Status along with its header.
    /// </summary>
    public class AMFResponse
    {
        public AMFResponse()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public uint Id { get; set; }
        public uint Status { get; set; }
    }


    public class AMFInfo
    {
        public AMFInfo()
        {
        }
        public uint Id { get; set; }
        public uint Port { get; set; }
        public uint Enabled { get; set; }

        public uint FxTE { get; set; }
        public string IP1 { get; set; }
        public string IP2 { get; set; }
    }

    public class AMFListResponse
    {
        public AMFListResponse()
        {
            Header = new UECMsgHeader();
            AMFList = new List<AMFInfo>();
        }
        public UECMsgHeader Header { get; set; }
        /// <summary>
        /// Count is a separate field and is not derived from AMFList.Count, so both must be set
        /// together.
        /// </summary>
        public uint Count { get; set; }
        public List<AMFInfo> AMFList { get; set; }
    }

    /*********************************************************************
    IID - Unique index in the Table
    ID  - UI index column
    Name - GNBName
    MCC - country
    MNC - carrier - network
    SupportedTAList - List of Tracking area codes handled by the GNodeB
    UEIDStartNo - Base i.e first uE id to be created for this gnodeB
    Count -  No of UEs in this GNB
     * */
    public class RANInfo
    {
        /// <summary>
        /// The constructor leaves SupportedTAList null, unlike the list responses, so readers must
        /// check it before use.
        /// </summary>
        public RANInfo()
        {
        }
        public uint IID { get; set; }
        public uint ID { get; set; }
        public string MCC { get; set; }
        public string MNC { get; set; }
        public uint UEIDStartNo { get; set; }

        public uint Enabled { get; set; }
        public uint Count { get; set; }

        public string Name { get; set; }
        public List<SupportedTAItem> SupportedTAList { get; set; }
        public uint UERetention { get; set; }
        public uint FxTE { get; set; }
        public uint RanType { get; set; }
    }

    /// <summary>
    /// One tracking area of RANInfo.SupportedTAList.
    /// </summary>
    public class SupportedTAItem
    {
    }

    public class RANRequest
    {
        public RANRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public uint IID { get; set; }

        public uint ID { get; set; }
        public string MCC { get; set; }
        public string MNC { get; set; }
        public uint UEIDStartNo { get; set; }

        public uint Enabled { get; set; }
        public uint Count { get; set; }
        public uint UERetention { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// In the request the tracking areas travel as one string, whereas RANInfo holds them as a
        /// list of SupportedTAItem.
        /// </summary>
        public string SupportedTAList { get; set; }
        public uint FxTE { get; set; }
        public uint RanType { get; set; }
    }

    public class RANResponse
    {
        public RANResponse()
        {
            Header = new UECMsgHeader();

        }
        public UECMsgHeader Header { get; set; }
        public uint IID { get; set; }
        public uint Status { get; set; }
    }

    public class RANListResponse
    {
        public RANListResponse()
        {
            Header = new UECMsgHeader();
            RANList = new List<RANInfo>();
        }
        public UECMsgHeader Header { get; set; }
        /// <summary>
        /// Like AMFListResponse.Count, this Count is set apart from RANList and is not kept in step
        /// with it.
        /// </summary>
        public uint Count { get; set; }
        public List<RANInfo> RANList { get; set; }
    }

    /// <summary>
    /// Numeric keys for ScenarioStepDict.Key, so that a step stores each parameter under a fixed
    /// number; for example, key 3 carries the sleep value. The constants are declared out of
    /// numeric order, and no constant here uses 10 or 11.
    /// </summary>
    public class ScenarionStepDicItem
    {
        public const uint SCENARIO_STEP_DIC_KEY__REGISTRATION_TYPE = 1;
        public const uint SCENARIO_STEP_DIC_KEY__REGISTRATION_FOR = 5;
        public const uint SCENARIO_STEP_DIC_KEY__DEREGISTRATION_CAUSE = 6;
        public const uint SCENARIO_STEP_DIC_KEY__SERVICE_TYPE = 7;
        public const uint SCENARIO_STEP_DIC_KEY__CAUSE_GROUP = 8;
        public const uint SCENARIO_STEP_DIC_KEY__CAUSE = 9;
        public const uint SCENARIO_STEP_DIC_KEY__SLEEP = 3;
        public const uint SCENARIO_STEP_DIC_KEY__PDUSESSION_ID = 4;
        public const uint SCENARIO_STEP_DIC_KEY__PDU_SESSION_DNN = 12;
        public const uint SCENARIO_STEP_DIC_KEY__PDUSESSION_TYPE = 2;
        public const uint SCENARIO_STEP_DIC_KEY__DATA_FLOW_COUNT = 13;
        public const uint SCENARIO_STEP_DIC_KEY__DATA_UPLOAD_BYTES = 14;
        public const uint SCENARIO_STEP_DIC_KEY__DATA_PACKETS_PER_SECOND = 15;
        public const uint SCENARIO_STEP_DIC_KEY__REGISTRATION_INITIAL_CONTEXT = 16;
        public const uint SCENARIO_STEP_DIC_KEY__TEMPLATE_NAS5G_REGISTRATION_REQUEST = 17;
        public const uint SCENARIO_STEP_DIC_KEY__TEMPLATE_NGAP_INITIAL_UE_MESSAGE = 18;
        public const uint SCENARIO_STEP_DIC_KEY__TEMPLATE_NGAP_UPLINK_NAS_TRANSPORT = 19;
        public const uint SCENARIO_STEP_DIC_KEY__TEMPLATE_NAS5G_PDUSESSION = 20;
        public const uint SCENARIO_STEP_DIC_KEY__TEMPLATE_NAS5G_ULNASTRANSPORT = 21;
        public const uint SCENARIO_STEP_DIC_KEY__TEMPLATE_ID = 22;
        public const uint SCENARIO_STEP_DIC_KEY__DATA_LOAD_METHOD = 23;
        public const uint SCENARIO_STEP_DIC_KEY__DATA_COUNT = 24;

        public ScenarionStepDicItem()
        {
        }
    }

    public class ScenarioStepDict
    {
        public ScenarioStepDict()
        {
        }

        /// <summary>
        /// Key takes one of the ScenarionStepDicItem constants, and Value holds the setting as
        /// text, so numeric settings are stored as strings.
        /// </summary>
        public uint Key { get; set; }
        public string Value { get; set; }
    }

    public class ScenarioStep
    {
        public ScenarioStep()
        {
            // Dict starts empty. Because it is a list rather than a dictionary, nothing stops the
            // same Key appearing twice in one step.
            Dict = new List<ScenarioStepDict>();
        }

        public uint ID { get; set; }
        public List<ScenarioStepDict> Dict { get; set; }
    }

    /// <summary>
    /// One entry of FxTestApplication.ScenarioList.
    /// </summary>
    public class Scenario
    {
    }


}
