/*
 * Mutable settings record holding an application type with client and server names; it has no
 * behaviour.
 */
namespace FxTest
{
    public class FxTestEngineInterface
    {
        public FxTestEngineInterface()
        {
        }

        public FxTestApplicationType ApplicationType { get; set; }
        public string ClientName     { get; set; }
        public string ServerName     { get; set; }
        }
}
