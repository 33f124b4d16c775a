/*
 * Holds 83 data source names as string constants in DescriptionOfFields, grouped by the segment
 * after Editions: 31 Healthy, 27 Store and 25 Sale. Each value equals its name, so all are
 * distinct and one switch can list any of them without duplicate case labels; a value that matches
 * none of them falls to that switch's default. Being const, the values are compiled into each
 * caller, which must be rebuilt after a change.
 */
namespace AndroidSevice
{
    /// <summary>
    /// 迪彩版本的数据源名称常量
    /// </summary>
    public static class DiCai
    {
        /// <summary>
        /// 数据源(报表)名称, PTypeUnit.GetCYList 按 editionname 分支时使用。
        /// 原值未知: 每个常量的值即其名称。
        /// </summary>
        public static class DescriptionOfFields
        {
            /// <summary>
            /// The first thirteen Healthy names, from BPIndex through DPIndex, each end in Index.
            /// </summary>
            public const string DataSource_Editions_Healthy_BPIndex = "DataSource_Editions_Healthy_BPIndex";
            public const string DataSource_Editions_Healthy_HSIndex = "DataSource_Editions_Healthy_HSIndex";
            public const string DataSource_Editions_Healthy_BSIndex = "DataSource_Editions_Healthy_BSIndex";
            public const string DataSource_Editions_Healthy_BOIndex = "DataSource_Editions_Healthy_BOIndex";
            /// <summary>
            /// US, OS, VS and PS follow the same form of a two-letter code plus Index as BP, HS, BS
            /// and BO.
            /// </summary>
            public const string DataSource_Editions_Healthy_USIndex = "DataSource_Editions_Healthy_USIndex";
            public const string DataSource_Editions_Healthy_OSIndex = "DataSource_Editions_Healthy_OSIndex";
            public const string DataSource_Editions_Healthy_VSIndex = "DataSource_Editions_Healthy_VSIndex";
            public const string DataSource_Editions_Healthy_PSIndex = "DataSource_Editions_Healthy_PSIndex";
            /// <summary>
            /// VSVPIndex is a separate name from VSIndex; matching is on the whole string, so
            /// neither one matches the other by prefix.
            /// </summary>
            public const string DataSource_Editions_Healthy_VSVPIndex = "DataSource_Editions_Healthy_VSVPIndex";
            public const string DataSource_Editions_Healthy_OVIndex = "DataSource_Editions_Healthy_OVIndex";
            /// <summary>
            /// DV, DI and DP, with OV just before them, complete the thirteen codes.
            /// </summary>
            public const string DataSource_Editions_Healthy_DVIndex = "DataSource_Editions_Healthy_DVIndex";
            public const string DataSource_Editions_Healthy_DIIndex = "DataSource_Editions_Healthy_DIIndex";
            public const string DataSource_Editions_Healthy_DPIndex = "DataSource_Editions_Healthy_DPIndex";
            /// <summary>
            /// Each Patient name inserts Patient before one of the thirteen codes above, in the
            /// same order from BP to DP.
            /// </summary>
            public const string DataSource_Editions_Healthy_PatientBPIndex = "DataSource_Editions_Healthy_PatientBPIndex";
            public const string DataSource_Editions_Healthy_PatientHSIndex = "DataSource_Editions_Healthy_PatientHSIndex";
            public const string DataSource_Editions_Healthy_PatientBSIndex = "DataSource_Editions_Healthy_PatientBSIndex";
            public const string DataSource_Editions_Healthy_PatientBOIndex = "DataSource_Editions_Healthy_PatientBOIndex";
            public const string DataSource_Editions_Healthy_PatientUSIndex = "DataSource_Editions_Healthy_PatientUSIndex";
            public const string DataSource_Editions_Healthy_PatientOSIndex = "DataSource_Editions_Healthy_PatientOSIndex";
            public const string DataSource_Editions_Healthy_PatientVSIndex = "DataSource_Editions_Healthy_PatientVSIndex";
            public const string DataSource_Editions_Healthy_PatientPSIndex = "DataSource_Editions_Healthy_PatientPSIndex";
            public const string DataSource_Editions_Healthy_PatientVSVPIndex = "DataSource_Editions_Healthy_PatientVSVPIndex";
            public const string DataSource_Editions_Healthy_PatientOVIndex = "DataSource_Editions_Healthy_PatientOVIndex";
            public const string DataSource_Editions_Healthy_PatientDVIndex = "DataSource_Editions_Healthy_PatientDVIndex";
            public const string DataSource_Editions_Healthy_PatientDIIndex = "DataSource_Editions_Healthy_PatientDIIndex";
            /// <summary>
            /// PatientDPIndex closes the Patient set and mirrors DPIndex.
            /// </summary>
            public const string DataSource_Editions_Healthy_PatientDPIndex = "DataSource_Editions_Healthy_PatientDPIndex";
            /// <summary>
            /// SCMIndex and SLXXIndex have no Patient counterpart.
            /// </summary>
            public const string DataSource_Editions_Healthy_SCMIndex = "DataSource_Editions_Healthy_SCMIndex";
            public const string DataSource_Editions_Healthy_SLXXIndex = "DataSource_Editions_Healthy_SLXXIndex";
            /// <summary>
            /// Cost, CostA and CostO are three separate names, and each needs its own case label.
            /// </summary>
            public const string DataSource_Editions_Healthy_CostIndex = "DataSource_Editions_Healthy_CostIndex";
            public const string DataSource_Editions_Healthy_CostAIndex = "DataSource_Editions_Healthy_CostAIndex";
            /// <summary>
            /// An editionname value must match the whole string, with the DataSource_Editions_
            /// prefix included; "Healthy_CostOIndex" on its own matches nothing.
            /// </summary>
            public const string DataSource_Editions_Healthy_CostOIndex = "DataSource_Editions_Healthy_CostOIndex";
            /// <summary>
            /// The Store names start here, and SPCKIndex is the only one of them with the Index
            /// suffix.
            /// </summary>
            public const string DataSource_Editions_Store_SPCKIndex = "DataSource_Editions_Store_SPCKIndex";
            /// <summary>
            /// CKSPZLB, CKTZDYD and CKYJLYFL share a CK start, which means nothing to the exact
            /// string match.
            /// </summary>
            public const string DataSource_Editions_Store_CKSPZLB = "DataSource_Editions_Store_CKSPZLB";
            public const string DataSource_Editions_Store_CKTZDYD = "DataSource_Editions_Store_CKTZDYD";
            public const string DataSource_Editions_Store_CKYJLYFL = "DataSource_Editions_Store_CKYJLYFL";
            public const string DataSource_Editions_Store_HZCX = "DataSource_Editions_Store_HZCX";
            public const string DataSource_Editions_Store_XHZBBHZBD = "DataSource_Editions_Store_XHZBBHZBD";
            /// <summary>
            /// The four XLS names differ only after XLS, so a caller's value must carry the full
            /// suffix to match.
            /// </summary>
            public const string DataSource_Editions_Store_XLSMXB = "DataSource_Editions_Store_XLSMXB";
            public const string DataSource_Editions_Store_XLSPFX = "DataSource_Editions_Store_XLSPFX";
            public const string DataSource_Editions_Store_XLSSPHZ = "DataSource_Editions_Store_XLSSPHZ";
            public const string DataSource_Editions_Store_XLSZBHZ = "DataSource_Editions_Store_XLSZBHZ";
            /// <summary>
            /// XSCCTJFX is the last unpaired Store name before the pairs begin.
            /// </summary>
            public const string DataSource_Editions_Store_XSCCTJFX = "DataSource_Editions_Store_XSCCTJFX";
            /// <summary>
            /// From here the Store names come in adjacent pairs, a longer form followed by a
            /// shorter one: XJRKD with RKD, and XTDBD with TDB.
            /// </summary>
            public const string DataSource_Editions_Store_XJRKD = "DataSource_Editions_Store_XJRKD";
            public const string DataSource_Editions_Store_RKD = "DataSource_Editions_Store_RKD";
            public const string DataSource_Editions_Store_XTDBD = "DataSource_Editions_Store_XTDBD";
            public const string DataSource_Editions_Store_TDB = "DataSource_Editions_Store_TDB";
            /// <summary>
            /// From XBSD on, the shorter form of each pair is the longer one without its leading X,
            /// through XJCKD and JCKD.
            /// </summary>
            public const string DataSource_Editions_Store_XBSD = "DataSource_Editions_Store_XBSD";
            public const string DataSource_Editions_Store_BSD = "DataSource_Editions_Store_BSD";
            public const string DataSource_Editions_Store_XBFD = "DataSource_Editions_Store_XBFD";
            public const string DataSource_Editions_Store_BFD = "DataSource_Editions_Store_BFD";
            public const string DataSource_Editions_Store_XTDWLD = "DataSource_Editions_Store_XTDWLD";
            public const string DataSource_Editions_Store_TDWLD = "DataSource_Editions_Store_TDWLD";
            public const string DataSource_Editions_Store_XJZTZD = "DataSource_Editions_Store_XJZTZD";
            public const string DataSource_Editions_Store_JZTZD = "DataSource_Editions_Store_JZTZD";
            public const string DataSource_Editions_Store_XJRCLD = "DataSource_Editions_Store_XJRCLD";
            public const string DataSource_Editions_Store_JRCLD = "DataSource_Editions_Store_JRCLD";
            public const string DataSource_Editions_Store_XJCKD = "DataSource_Editions_Store_XJCKD";
            public const string DataSource_Editions_Store_JCKD = "DataSource_Editions_Store_JCKD";
            /// <summary>
            /// The Sale names from XSD to THDHZB alternate an XSD form and a THD form with the same
            /// suffix, such as XSDMXB followed by THDMXB.
            /// </summary>
            public const string DataSource_Editions_Sale_XSD = "DataSource_Editions_Sale_XSD";
            public const string DataSource_Editions_Sale_THD = "DataSource_Editions_Sale_THD";
            /// <summary>
            /// Each XSD form has its THD partner right after it; keeping them adjacent is only
            /// layout, since a switch doesn't depend on the order of its cases.
            /// </summary>
            public const string DataSource_Editions_Sale_XSDDYD = "DataSource_Editions_Sale_XSDDYD";
            public const string DataSource_Editions_Sale_THDDYD = "DataSource_Editions_Sale_THDDYD";
            public const string DataSource_Editions_Sale_XSDDJDCQD = "DataSource_Editions_Sale_XSDDJDCQD";
            public const string DataSource_Editions_Sale_THDDJDCQD = "DataSource_Editions_Sale_THDDJDCQD";
            public const string DataSource_Editions_Sale_XSDMXB = "DataSource_Editions_Sale_XSDMXB";
            public const string DataSource_Editions_Sale_THDMXB = "DataSource_Editions_Sale_THDMXB";
            public const string DataSource_Editions_Sale_XSDPFX = "DataSource_Editions_Sale_XSDPFX";
            public const string DataSource_Editions_Sale_THDPFX = "DataSource_Editions_Sale_THDPFX";
            public const string DataSource_Editions_Sale_XSDCJBHZB = "DataSource_Editions_Sale_XSDCJBHZB";
            public const string DataSource_Editions_Sale_THDCJBHZB = "DataSource_Editions_Sale_THDCJBHZB";
            public const string DataSource_Editions_Sale_XSDHZTJB = "DataSource_Editions_Sale_XSDHZTJB";
            public const string DataSource_Editions_Sale_THDHZTJB = "DataSource_Editions_Sale_THDHZTJB";
            /// <summary>
            /// SPXSHZ and SPTHHZ keep the pairing, with the XS and TH parts moved after SP.
            /// </summary>
            public const string DataSource_Editions_Sale_SPXSHZ = "DataSource_Editions_Sale_SPXSHZ";
            public const string DataSource_Editions_Sale_SPTHHZ = "DataSource_Editions_Sale_SPTHHZ";
            public const string DataSource_Editions_Sale_XSDHZB = "DataSource_Editions_Sale_XSDHZB";
            public const string DataSource_Editions_Sale_THDHZB = "DataSource_Editions_Sale_THDHZB";
            /// <summary>
            /// GHDW, FYLX and FYCZDJL stand alone, with no paired form.
            /// </summary>
            public const string DataSource_Editions_Sale_GHDW = "DataSource_Editions_Sale_GHDW";
            public const string DataSource_Editions_Sale_FYLX = "DataSource_Editions_Sale_FYLX";
            public const string DataSource_Editions_Sale_FYCZDJL = "DataSource_Editions_Sale_FYCZDJL";
            /// <summary>
            /// The last four names pair again, XS with TH: XSTJFX with THTJFX, and XSFLTJFX with
            /// THFLTJFX.
            /// </summary>
            public const string DataSource_Editions_Sale_XSTJFX = "DataSource_Editions_Sale_XSTJFX";
            public const string DataSource_Editions_Sale_THTJFX = "DataSource_Editions_Sale_THTJFX";
            public const string DataSource_Editions_Sale_XSFLTJFX = "DataSource_Editions_Sale_XSFLTJFX";
            /// <summary>
            /// A new name added here must have a unique value; a second constant with an existing
            /// value would make any switch listing both fail to compile with a duplicate case
            /// label.
            /// </summary>
            public const string DataSource_Editions_Sale_THFLTJFX = "DataSource_Editions_Sale_THFLTJFX";
        }
    }
}
