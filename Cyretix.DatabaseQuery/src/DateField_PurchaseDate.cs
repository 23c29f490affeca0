/*
 * Defines a date field that reads each profile's purchase date under the Personal Information tab
 * and keeps the queries its base constructor registers.
 */
#region Using Directives

using System;
using Cyretix.DatabaseQuery;

#endregion

namespace Cyretix.DatabaseQuery
{
	class DateField_PurchaseDate : DateField
	{
		public override string FieldName
		{
			get
			{
				return "Purchase Date";
			}
		}

		public override Tabs TabType
		{
			get
			{
				return Tabs.PersonalInformation;
			}
		}

		public DateField_PurchaseDate() : base() {}

		protected override DateTime GetValue(Profile profile)
		{
			return profile.PurchaseDate;
		}
	}
}
