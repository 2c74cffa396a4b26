/*
 * Entity with nothing but an integer Id key and no other data.
 */
namespace Zalnodor.Interest.Model.DomainModels
{
    public class DatabaseImportExportInfo
    {
        public int Id { get; set; }
    }
}
