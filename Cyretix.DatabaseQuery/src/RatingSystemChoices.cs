/*
 * Empty marker type that StringField_Rating names as its rating-system parameter's control type.
 */
namespace Cyretix.DatabaseQuery
{
    class RatingSystemChoices
    {
        public RatingSystemChoices()
        {

        }
    }
}
