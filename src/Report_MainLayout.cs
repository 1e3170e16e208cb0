/*
 * Wraps one Crystal Reports layout as a typed report object. It derives from ReportClass, returns
 * fixed resource names for the layout, and exposes the layout's sections and parameter fields as
 * named, read-only properties. Every accessor is a positional lookup into the base class's
 * ReportDefinition.Sections or DataDefinition.ParameterFields collection. Each lookup runs again
 * on every call, and nothing is cached here. The type holds no state of its own, so every property
 * depends on the loaded layout keeping the section and parameter order that the hard-coded indexes
 * assume. Nothing here checks that a slot holds the section or field its property name suggests.
 */
namespace SolvaTo {
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Inheriting from ReportClass supplies ReportDefinition and DataDefinition, which every
    /// property below reads. This class adds no fields.
    /// </summary>
    public class Report_MainLayout : ReportClass {
        
        /// <summary>
        /// The constructor is empty, so any initialisation of the report comes from the ReportClass
        /// base constructor.
        /// </summary>
        public Report_MainLayout() {
        }

        /// <summary>
        /// This is the short resource name, with no namespace prefix. FullResourceName gives the
        /// same file qualified by SolvaTo, so the two strings must change together if the layout
        /// file is renamed.
        /// </summary>
        public override string ResourceName {
            get {
                return "Report_MainLayout.rpt";
            }
            // Assignments are accepted but discarded. Setting ResourceName from outside has no
            // effect, and the getter keeps returning the fixed name.
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// The getter returns true on every call. This value is read by the ReportClass base;
        /// nothing in this class reads it.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            // An assigned value is discarded here, as it is in the other setters, so NewGenerator
            // cannot be switched off through this property.
            set {
                // do nothing
            }
        }

        /// <summary>
        /// This is the namespace-qualified form of ResourceName: the SolvaTo prefix, a dot, and the
        /// same .rpt file name. That is the form in which a .NET assembly names an embedded
        /// resource.
        /// </summary>
        public override string FullResourceName {
            get {
                return "SolvaTo.Report_MainLayout.rpt";
            }
            // The setter is ignored, so changing the report file means editing both getter strings
            // rather than assigning either property.
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// The two attributes on each accessor have separate effects. Browsable(false) keeps it out
        /// of the property grid, and DesignerSerializationVisibility.Hidden stops designer
        /// serialization from writing it out. Together they keep these read-only lookups from
        /// appearing as editable settings. This accessor returns Sections[0], the first section in
        /// the layout's order; its name is only a label for that slot.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSectionCoverPage {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Index 1 directly follows the cover-page slot. Inserting a section anywhere before it in
        /// the layout shifts this index and every later one, and each accessor would then silently
        /// return a different section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSectionCoverPageAlternate {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Index 2. From here on, names and positions no longer line up: names carry suffixes such
        /// as 00, while positions simply continue from the header slots above.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection00 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Section2 sits at index 3, so its numeral is not its position. Use the property rather
        /// than working out an index from the name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// GroupHeaderSection1 at index 4 is separate from the zero-padded series that starts at
        /// the next slot. GroupHeaderSection01 is a different property, at index 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// The zero-padded header series starts here. GroupHeaderSectionNN sits at index NN + 5, so
        /// 00 maps to 5, 07 to 12 and 19 to 24. Some properties list their two attributes in the
        /// other order, which makes no difference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection00 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection01 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection02 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection03 {
            // Index 8 = 03 + 5, following the same NN + 5 rule.
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection04 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection05 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection06 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection07 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection08 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection09 {
            // Index 14 = 09 + 5.
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection10 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection11 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection12 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection13 {
            get {
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection14 {
            get {
                return this.ReportDefinition.Sections[19];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection15 {
            get {
                return this.ReportDefinition.Sections[20];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection16 {
            get {
                return this.ReportDefinition.Sections[21];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection17 {
            get {
                return this.ReportDefinition.Sections[22];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection18 {
            get {
                return this.ReportDefinition.Sections[23];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection19 {
            // This is the last numbered header, at index 24 = 19 + 5.
            get {
                return this.ReportDefinition.Sections[24];
            }
        }
        
        /// <summary>
        /// Index 25 directly follows the numbered headers. The comments parameter is a separate
        /// lookup at ParameterFields[21], and this class makes no link between a section and a
        /// parameter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSectionComments {
            get {
                return this.ReportDefinition.Sections[25];
            }
        }

        /// <summary>
        /// Section3 at index 26 lies between the last header-named slot (25) and the first
        /// footer-named slot (27).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return this.ReportDefinition.Sections[26];
            }
        }
        
        /// <summary>
        /// Footers run in descending number. GroupFooterSectionN, for N from 21 down to 1, sits at
        /// index 48 - N, so 21 maps to 27, 10 to 38 and 1 to 47. Reading a footer's position from
        /// its name therefore needs this reversed formula, not the header rule.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection21 {
            get {
                return this.ReportDefinition.Sections[27];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection20 {
            get {
                return this.ReportDefinition.Sections[28];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection19 {
            get {
                return this.ReportDefinition.Sections[29];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection18 {
            get {
                return this.ReportDefinition.Sections[30];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection17 {
            get {
                return this.ReportDefinition.Sections[31];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection16 {
            get {
                return this.ReportDefinition.Sections[32];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection15 {
            get {
                return this.ReportDefinition.Sections[33];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection14 {
            get {
                return this.ReportDefinition.Sections[34];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection13 {
            get {
                return this.ReportDefinition.Sections[35];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection12 {
            get {
                return this.ReportDefinition.Sections[36];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection11 {
            get {
                return this.ReportDefinition.Sections[37];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection10 {
            // Index 38 = 48 - 10.
            get {
                return this.ReportDefinition.Sections[38];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection9 {
            get {
                return this.ReportDefinition.Sections[39];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection8 {
            get {
                return this.ReportDefinition.Sections[40];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection7 {
            get {
                return this.ReportDefinition.Sections[41];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection6 {
            get {
                return this.ReportDefinition.Sections[42];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection5 {
            get {
                return this.ReportDefinition.Sections[43];
            }
        }
        
        /// <summary>
        /// Index 44 = 48 - 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4 {
            get {
                return this.ReportDefinition.Sections[44];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[45];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[46];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection1 {
            // The descending run ends here: 48 - 1 = 47.
            get {
                return this.ReportDefinition.Sections[47];
            }
        }
        
        /// <summary>
        /// GroupFooterSection22 breaks the descending pattern. It comes after GroupFooterSection1,
        /// at index 48, rather than before GroupFooterSection21, so the 48 - N rule does not apply
        /// to it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection22 {
            get {
                return this.ReportDefinition.Sections[48];
            }
        }

        /// <summary>
        /// Section4 and Section5 take the last two positions, 49 and 50. With indexes 0 through 50
        /// in use, the layout must hold at least 51 sections for every section accessor to resolve.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4 {
            get {
                return this.ReportDefinition.Sections[49];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return this.ReportDefinition.Sections[50];
            }
        }
        
        /// <summary>
        /// Parameter accessors read DataDefinition.ParameterFields by position, just as the section
        /// accessors read Sections. The listing toggles fill the first ten slots:
        /// Parameter_SubReport_DataListingNN_Show sits at index NN, so 00 maps to 0 and 09 to 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataListing00_Show {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing01_Show {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing02_Show {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing03_Show {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing04_Show {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing05_Show {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataListing06_Show {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataListing07_Show {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing08_Show {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataListing09_Show {
            get {
                // Index 9 is the last listing toggle. The cover-page parameter follows at 10,
                // between the listing and plot groups.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_CoverPage {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Plot toggles follow the rule Parameter_SubReport_DataPlotNN_Show at index NN + 11, so 00
        /// maps to 11, 05 to 16 and 09 to 20.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataPlot00_Show {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataPlot01_Show {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataPlot02_Show {
            get {
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataPlot03_Show {
            get {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataPlot04_Show {
            get {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataPlot05_Show {
            get {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataPlot06_Show {
            get {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubReport_DataPlot07_Show {
            get {
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataPlot08_Show {
            get {
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_DataPlot09_Show {
            get {
                return this.DataDefinition.ParameterFields[20];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_Comments {
            get {
                // Index 21 follows the last plot toggle at 20. The summary and alternate
                // cover-page parameters take 22 and 23.
                return this.DataDefinition.ParameterFields[21];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_Summary {
            get {
                return this.DataDefinition.ParameterFields[22];
            }
        }
        
        /// <summary>
        /// At index 23, the alternate cover page is the last SubReport_ parameter. None of the
        /// FooterInfo accessors that follow is declared for it, while every other sub-report
        /// parameter here has one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubReport_CoverPageAlternate {
            get {
                return this.DataDefinition.ParameterFields[23];
            }
        }
        
        /// <summary>
        /// From index 24 on, names use a Subreport prefix with no underscore before the sub-report
        /// name, plus a _FooterInfo suffix. The order also differs from the toggles: comments come
        /// first at 24 and the cover page at 25, whereas among the toggles Comments came after the
        /// plots.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportComments_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[24];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportCoverPage_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[25];
            }
        }
        
        /// <summary>
        /// Listing footer info follows the rule Parameter_SubreportDataListingNN_FooterInfo at
        /// index NN + 26, so 00 maps to 26, 04 to 30 and 09 to 35.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataListing00_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[26];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing01_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[27];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing02_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[28];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataListing03_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[29];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing04_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[30];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing05_FooterInfo {
            // Index 31 = 05 + 26.
            get {
                return this.DataDefinition.ParameterFields[31];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing06_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[32];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataListing07_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[33];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing08_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[34];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataListing09_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[35];
            }
        }
        
        /// <summary>
        /// Plot footer info follows the rule Parameter_SubreportDataPlotNN_FooterInfo at index NN +
        /// 36, so 00 maps to 36, 05 to 41 and 09 to 45.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataPlot00_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[36];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataPlot01_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[37];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataPlot02_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[38];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataPlot03_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[39];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataPlot04_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[40];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataPlot05_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[41];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataPlot06_FooterInfo {
            get {
                // Index 42 = 06 + 36.
                return this.DataDefinition.ParameterFields[42];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportDataPlot07_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[43];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataPlot08_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[44];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SubreportDataPlot09_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[45];
            }
        }
        
        /// <summary>
        /// Index 46 is the highest parameter position used, so the definition must hold at least 47
        /// parameter fields for every accessor to resolve. Each accessor returns the field object
        /// itself; reading or assigning its value is left to the caller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubreportSummary_FooterInfo {
            get {
                return this.DataDefinition.ParameterFields[46];
            }
        }
    }
}
