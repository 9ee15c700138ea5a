/*
 * Request message for a page of RAN-AMF connections: a header created at construction plus page
 * number, page size and FxTE.
 */
namespace FxTest
{
    public class RANAMFConnRequest
    {
        public RANAMFConnRequest()
        {
            Header = new UECMsgHeader();
        }
        public UECMsgHeader Header { get; set; }

        public uint PageNo { get; set; }
        public uint PageSize { get; set; }
        public uint FxTE { get; set; }
    }
}
