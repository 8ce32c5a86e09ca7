/*
 * Tells a view whether a SQLDetailType is one of the SQL-only kinds. It does this by overriding
 * the boolean hook of the shared SomethingToBooleanStructureConverter base class.
 */
using System;
using Torritix.Tuning.Common.Presentation.Converters;
using Torritix.Tuning.SQLSvr.Applications.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 類別型態 TO SQL 詳細資訊可視範圍
    /// </summary>
    class SQLTypeToSQLOnlyBooleanConverter : SomethingToBooleanStructureConverter<bool> {
        /// <summary>
        /// 運作模式為：正向
        /// </summary>
        public SQLTypeToSQLOnlyBooleanConverter()
            : base(true, false) {
        }

        /// <summary>
        /// 類別型態 TO SQL 詳細資訊可視範圍
        /// </summary>
        protected override bool SomethingToBoolean(object aValue) {
            // Unboxing cast: a value of another type throws InvalidCastException and null throws
            // NullReferenceException.
            SQLDetailType aType = (SQLDetailType)aValue;
            bool result = false;

            // Only the three SQLOnly members give true; every other detail type falls through and
            // gives false.
            switch (aType) {
                case SQLDetailType.SQLOnly_Complex:
                case SQLDetailType.SQLOnly_Easy:
                case SQLDetailType.SQLOnly_Invalid:
                    result = true;

                    break;
            }

            return result;
        }

        protected override object BooleanBackToSomething(bool aValue) {
            throw new NotImplementedException();
        }
    }
}
