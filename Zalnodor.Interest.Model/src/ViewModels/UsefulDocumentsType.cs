/*
 * Document categories. JurisprudenceAndOfficialOpinions is an alias with the same value as
 * Jurisprudences.
 */
namespace Zalnodor.Interest.Model.ViewModels
{
    public enum UsefulDocumentsType
    {
        Regulations,
        Interpretations,
        Jurisprudences,
        JurisprudenceAndOfficialOpinions = Jurisprudences
    }
}
