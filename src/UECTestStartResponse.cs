/*
 * Response to a test start request: the common header plus one numeric Status.
 */
namespace FxTest
{
    public class UECTestStartResponse
    {
        public UECTestStartResponse()
        {
            Header = new UECMsgHeader();
        }

        public UECMsgHeader Header { get; set; }

        public uint Status { get; set; }
    }
}
