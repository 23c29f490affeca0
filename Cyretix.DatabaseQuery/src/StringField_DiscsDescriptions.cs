/*
 * Supplies each profile's disc descriptions to StringField_Discs as separate side A and side B
 * lists, shown on the Discs tab. The constructor also registers a "Missing disc descriptions"
 * query.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal class StringField_DiscsDescriptions : StringField_Discs
    {
        public override string FieldName
        {
            get
            {
                return "Disc Descriptions";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.Discs;
            }
        }

        public StringField_DiscsDescriptions()
            : base()
        {
            // The query runs the inherited MissingData method and takes no parameters.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Missing disc descriptions", "Find all profiles missing disc descriptions", null, new RunQueryDelegate(this.MissingData)));
        }

        /// <summary>
        /// Returns the profile's side A description list as stored, and the side B override mirrors
        /// it.
        /// </summary>
        protected override List<string> GetValuesSideA(Profile profile)
        {
            return profile.DescriptionSideA;
        }

        protected override List<string> GetValuesSideB(Profile profile)
        {
            return profile.DescriptionSideB;
        }
    }
}
