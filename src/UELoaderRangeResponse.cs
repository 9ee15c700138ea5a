/*
 * Response to loading a UE range: the header plus a status and counts of UEs created and found.
 */
namespace FxTest
{
    public class UELoaderRangeResponse
    {
        public UELoaderRangeResponse()
        {
            Header = new UECMsgHeader();
        }

        public UECMsgHeader Header { get; set; }

        public uint Status { get; set; }
        public uint Created { get; set; }
        public uint Found { get; set; }
    }
}
