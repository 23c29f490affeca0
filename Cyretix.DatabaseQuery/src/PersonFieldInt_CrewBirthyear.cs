/*
 * Adds the Birthyear field to the Crew tab, with one predefined query run by the CustomQuery this
 * class inherits. The query takes three values in order: a FieldOperator defaulting to "<>", a
 * whole-number value defaulting to 0, and a checkbox, off by default, for including crew with
 * accepted birth years.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    internal class PersonFieldInt_CrewBirthyear : PersonFieldInt
    {
        public override string FieldName
        {
            get
            {
                return "Birthyear";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.Crew;
            }
        }

        /// <summary>
        /// The list is not cleared first, so this query is added after any that the base
        /// constructor registered.
        /// </summary>
        public PersonFieldInt_CrewBirthyear()
        {
            QueryParameter param1 = new QueryParameter("Find all profiles where: <fieldName>",
                typeof(FieldOperator), "<>", typeof(FieldOperator), null, false);
            QueryParameter param2 = new QueryParameter(string.Empty,
                typeof(TextBox), "0", typeof(int), null, false);
            QueryParameter param3 = new QueryParameter("Include Crew with accepted birth years",
                typeof(CheckBox), "false", typeof(bool), null, true);
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(param1);
            parameters.Add(param2);
            parameters.Add(param3);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Crew with birthyears", "Find all crew that have a birthyear",
                parameters, new RunQueryDelegate(CustomQuery)));
        }
    }
}
