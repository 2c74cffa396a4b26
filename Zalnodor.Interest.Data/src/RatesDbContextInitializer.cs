/*
 * Drops and recreates the rates database when the Entity Framework model changes, then seeds one
 * letter and one heading.
 */
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using System.Data.Entity;

namespace Zalnodor.Interest.Data
{
    public class RatesDbContextInitializer : DropCreateDatabaseIfModelChanges<RatesDbContext>
    {
        protected override void Seed(RatesDbContext dbContext)
        {
            base.Seed(dbContext);
            // Entity Framework saves these additions after Seed returns, so only a freshly created
            // database gets them.
            dbContext.Letters.Add(
                new Letter(new LetterViewModel()));
            dbContext.Headings.Add(
      new Heading(new HeadingViewModel()));
        }
    }
}
