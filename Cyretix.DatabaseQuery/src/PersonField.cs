/*
 * Declares an empty PersonInput class and an abstract Field whose subclasses must supply field
 * name and tab type.
 */
using System;

namespace Cyretix.DatabaseQuery
{
    class PersonInput
    {
    }

    abstract class PersonField : Field
    {
        public PersonField()
        {
        }

        public abstract override String FieldName
        {
            get;
        }
        public abstract override Tabs TabType
        {
            get;
        }
    }
}
