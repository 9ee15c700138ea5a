using System.Collections.Generic;

namespace FxTest
{
    /// <summary>
    /// One protocol setting and its value as text.
    /// </summary>
    public class ProtoSettingsDataItem
    {
        public ProtoSettings ProtoSettings { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The protocol settings of one application type, saved to the engine.
    /// </summary>
    public class ProtoSettingsData
    {
        public ProtoSettingsData()
        {
            Header = new UECMsgHeader();
            DataItems = new List<ProtoSettingsDataItem>();
        }
        public UECMsgHeader Header { get; set; }
        public uint ApplicationType { get; set; }
        public List<ProtoSettingsDataItem> DataItems { get; set; }
    }

    /// <summary>
    /// Asks the engine for the protocol settings it keeps for one application type.
    /// </summary>
    public class ProtoSettingsLoadRequest
    {
        public ProtoSettingsLoadRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }
        public uint ApplicationType { get; set; }
    }

    public class ProtoSettingsLoadResponse
    {
        public ProtoSettingsLoadResponse()
        {
            Header = new UECMsgHeader();
            DataItems = new List<ProtoSettingsDataItem>();
        }
        public UECMsgHeader Header { get; set; }
        public List<ProtoSettingsDataItem> DataItems { get; set; }
    }
}
