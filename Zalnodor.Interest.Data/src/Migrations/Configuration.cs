/*
 * Migration settings for RatesDbContext: automatic migrations are on, and Seed adds one Letter and
 * one Heading built from empty view models.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using Zalnodor.Interest.Model.DomainModels;
    using Zalnodor.Interest.Model.ViewModels;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<RatesDbContext>
    {
        public Configuration()
        {
            // Lets model changes be applied without an explicit migration class.
            AutomaticMigrationsEnabled = true;
        }

        protected override void Seed(RatesDbContext context)
        {
            context.Letters.Add(new Letter(new LetterViewModel()));
            context.Headings.Add(new Heading(new HeadingViewModel()));
        }
    }
}
