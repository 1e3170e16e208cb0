// Stands in for the report engine's shared types (namespace CrystalDecisions.Shared): only the
// parameter field that the project's typed report class hands out.
namespace CrystalDecisions.Shared
{
    /// <summary>
    /// One parameter of a report. The stand-in keeps only its value, for example true or false
    /// for a page's "show" parameter or the text of a page footer.
    /// </summary>
    public interface IParameterField
    {
        object Value { get; set; }
    }
}
