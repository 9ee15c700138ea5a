namespace FxTest
{
    /// <summary>
    /// Message codes between FxTest and the test engine, a request and its reply each. They start
    /// at 1001 so they cannot clash with the GTPv1 codes used as GGSN template ids.
    /// </summary>
    public enum MessageTypes : uint
    {
        UELIST_REQUEST = 1001,
        UELIST_RESPONSE
    }
}
