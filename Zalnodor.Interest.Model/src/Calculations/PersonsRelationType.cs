/*
 * Relation between a calculation's persons; NormalRelation is zero, hence the default.
 */
namespace Zalnodor.Interest.Model.Calculations
{
    public enum PersonsRelationType
    {
        NormalRelation = 0,
        SpecialRelation = 1
    }
}
