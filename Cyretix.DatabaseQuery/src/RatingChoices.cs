/*
 * Empty marker type that StringField_Rating names as its rating parameter's control type.
 */
namespace Cyretix.DatabaseQuery
{
    class RatingChoices
    {
        public RatingChoices()
        {

        }
    }
}
