/*
 * Empty marker type that StringField_Rating names as its locality parameter's control type.
 */
namespace Cyretix.DatabaseQuery
{
    class LocalityChoices
    {
        public LocalityChoices()
        {

        }
    }
}
