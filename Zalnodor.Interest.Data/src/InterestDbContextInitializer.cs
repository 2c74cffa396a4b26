/*
 * Creates the database only when it is missing, then seeds it with one letter and one heading.
 */
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using System.Data.Entity;

namespace Zalnodor.Interest.Data
{
    public class InterestDbContextInitializer : CreateDatabaseIfNotExists<InterestDbContext>
    {
        protected override void Seed(InterestDbContext dbContext)
        {
            base.Seed(dbContext);
			// Both entities are built from new, empty view models.
			dbContext.Letters.Add(new Letter(new LetterViewModel()));
			dbContext.Headings.Add(new Heading(new HeadingViewModel()));
		}
	}
}
