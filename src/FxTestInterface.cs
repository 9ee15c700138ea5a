
/*
 * Defines integer codes for node types, protocols and reference points, and a mutable record that
 * pairs reference point, interface and protocol codes with client and server names. The codes are
 * plain ints, so the properties accept any value and nothing here checks them against the
 * constants. There is no behaviour and no required call order: callers set the properties after
 * the empty constructor.
 */
namespace FxTest
{
    public class FxTestInterface
    {
        #region PUBLIC_VARIABLES
        // NODE types
        public const int FX_TEST_INTERFACE__NODETYPE__SIMULATOR                    = 1;
        public const int FX_TEST_INTERFACE__NODETYPE__TEST_DEVICE                  = 2;
        public const int FX_TEST_INTERFACE__NODETYPE__DEVICE_UNDER_TEST            = 3;

        // Protocol
        public const int FX_TEST_INTERFACE__Protocol_PFCP                          = 1;
        public const int FX_TEST_INTERFACE__Protocol_Diameter                      = 2;
        public const int FX_TEST_INTERFACE__Protocol_NGAP                          = 3;
        public const int FX_TEST_INTERFACE__Protocol_S1AP                          = 4;
        public const int FX_TEST_INTERFACE__Protocol_GTP                           = 5;
        public const int FX_TEST_INTERFACE__Protocol_Http2                         = 6;

        // Reference Points
        public static int FX_TEST_INTERFACE___Reference_5G_CORE_CLIENT             = 1;
        /// <summary>
        /// Reference point codes are static fields rather than const, so they are read at run time,
        /// can be reassigned, and cannot serve as switch case labels or attribute arguments.
        /// </summary>
        public static int FX_TEST_INTERFACE___Reference_5G_N4                      = 2;
        public static int FX_TEST_INTERFACE___Reference_gNodeB                     = 3;
        public static int FX_TEST_INTERFACE___Reference_eNodeB                     = 4;
        public static int FX_TEST_INTERFACE___Reference_S6a                        = 5;
    
        public static int FX_TEST_INTERFACE___Reference_4G_EIR                     = 6;
        public static int FX_TEST_INTERFACE___Reference_5G_EIR                     = 7;
        public static int FX_TEST_INTERFACE___Reference_S11                        = 8;

        public static int FX_TEST_INTERFACE___Reference_Gx                         = 9;
        public static int FX_TEST_INTERFACE___Reference_4G_N4                      = 10;
        public static int FX_TEST_INTERFACE___Reference_5G_AMF                     = 11;
    
        public static int FX_TEST_INTERFACE___Reference_4G_MME                     = 12;
        public static int FX_TEST_INTERFACE___Reference_4G_AAA                     = 13;
        public static int FX_TEST_INTERFACE___Reference_4G_PGW                     = 14;
        #endregion PUBLIC_VARIABLES

        /// <summary>
        /// Assigns nothing, so the ints start at zero and the names start as null.
        /// </summary>
        public FxTestInterface()
        {
        }

        /// <summary>
        /// The default zero matches none of the reference point codes, which start at 1.
        /// </summary>
        public int    ReferencePoint { get; set; }
        public int    Interface      { get; set; }
        /// <summary>
        /// The default zero matches no protocol code, so an unset value is distinct from PFCP (1).
        /// </summary>
        public int    Protocol       { get; set; }
        
        public string ClientName     { get; set; }
        public string ServerName     { get; set; }
    }
}
