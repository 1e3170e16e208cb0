// Stands in for the report engine (namespace CrystalDecisions.CrystalReports.Engine). There is no
// report file and no layout here: a report holds a fixed list of named sections and parameter
// fields, and the data it was given as a DataSet. Tables are matched to a section by name: a table
// called "Name" or "Name.anything" belongs to the section called Name.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// Base of the typed report classes. It holds the 51 sections and 47 parameter fields that the
    /// project's main layout reaches by position; the sections are named after the layout's
    /// properties.
    /// </summary>
    public class ReportClass
    {
        private static readonly string[] SectionNames = BuildSectionNames();
        private const int ParameterFieldCount = 47;

        private readonly ReportDefinition reportDefinition;
        private readonly DataDefinition dataDefinition;

        public ReportClass()
        {
            List<Section> sections = new List<Section>();
            foreach (string name in SectionNames)
                sections.Add(new Section(name));
            reportDefinition = new ReportDefinition(new Sections(sections));

            List<ParameterFieldDefinition> fields = new List<ParameterFieldDefinition>();
            for (int i = 0; i < ParameterFieldCount; i++)
                fields.Add(new ParameterFieldDefinition());
            dataDefinition = new DataDefinition(new ParameterFieldDefinitions(fields));
        }

        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        public DataDefinition DataDefinition
        {
            get { return dataDefinition; }
        }

        /// <summary>
        /// The data shown in the sections, one or more tables per section (see the file comment).
        /// </summary>
        public DataSet DataSource { get; set; }

        private static string[] BuildSectionNames()
        {
            List<string> names = new List<string>
            {
                "ReportHeaderSectionCoverPage", "ReportHeaderSectionCoverPageAlternate",
                "ReportHeaderSection00", "Section2", "GroupHeaderSection1"
            };
            for (int i = 0; i < 20; i++)
                names.Add("GroupHeaderSection" + i.ToString("00"));
            names.Add("GroupHeaderSectionComments");
            names.Add("Section3");
            for (int i = 21; i >= 1; i--)
                names.Add("GroupFooterSection" + i);
            names.Add("GroupFooterSection22");
            names.Add("Section4");
            names.Add("Section5");
            return names.ToArray();
        }
    }

    public class ReportDefinition
    {
        internal ReportDefinition(Sections sections)
        {
            Sections = sections;
        }

        public Sections Sections { get; }
    }

    /// <summary>
    /// The report's sections in page order.
    /// </summary>
    public class Sections : IEnumerable<Section>
    {
        private readonly List<Section> items;

        internal Sections(List<Section> items)
        {
            this.items = items;
        }

        public Section this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator<Section> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// One band of the report. A suppressed section is not shown.
    /// </summary>
    public class Section
    {
        internal Section(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool Suppress { get; set; }
    }

    public class DataDefinition
    {
        internal DataDefinition(ParameterFieldDefinitions parameterFields)
        {
            ParameterFields = parameterFields;
        }

        public ParameterFieldDefinitions ParameterFields { get; }
    }

    public class ParameterFieldDefinitions
    {
        private readonly List<ParameterFieldDefinition> items;

        internal ParameterFieldDefinitions(List<ParameterFieldDefinition> items)
        {
            this.items = items;
        }

        public ParameterFieldDefinition this[int index]
        {
            get { return items[index]; }
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        internal ParameterFieldDefinition()
        {
        }

        public object Value { get; set; }
    }
}
