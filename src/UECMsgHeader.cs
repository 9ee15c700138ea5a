/*
 * Common header embedded in the request and response messages: size, type, request number and a
 * socket value.
 */
using System;

namespace FxTest
{
    public class UECMsgHeader
    {
        public UECMsgHeader()
        {

        }
        public uint MessageSize { get; set; }
        public uint MessageType { get; set; }
        public uint RequestNo { get; set; }
        public UInt64 siSocket { get; set; }
    }
}
