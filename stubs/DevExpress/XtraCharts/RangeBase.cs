// Stand-in for DevExpress.XtraCharts range classes (DevExpress, not served): the shown range of an axis. While Auto, the
// range follows the data (MinValue/MaxValue read the data's ends until set); SetMinMaxValues (or Auto false) fixes it. Values are numbers, date-times or (qualitative) argument texts.
using System;
using System.Globalization;

namespace DevExpress.XtraCharts
{
    public abstract class RangeBase
    {
        private static long FFixCount;
        private bool FAuto = true;
        public bool Auto { get { return FAuto; } set { FAuto = value; if (!value) FixedAt = ++FFixCount; } }
        /// <summary>When the range was last fixed (a running count): of an axis' fixed ranges, the one fixed last is shown.</summary>
        internal long FixedAt { get; private set; }
        public bool AutoSideMargins { get; set; } = true;
        public bool SideMarginsEnabled { get; set; } = true;
        public double SideMarginsValue { get; set; }
        private object FMinValue, FMaxValue;
        public object MinValue { get { return FMinValue ?? AutoValue?.Invoke(false); } set { FMinValue = value; } }
        public object MaxValue { get { return FMaxValue ?? AutoValue?.Invoke(true); } set { FMaxValue = value; } }

        /// <summary>The data's end (max when true) along the owning axis, read while no value is set.</summary>
        internal Func<bool, object> AutoValue { get; set; }

        public string MinValueSerializable { get { return Serialize(MinValue); } set { MinValue = Deserialize(value); } }
        public string MaxValueSerializable { get { return Serialize(MaxValue); } set { MaxValue = Deserialize(value); } }

        public void SetMinMaxValues(object minValue, object maxValue) { MinValue = minValue; MaxValue = maxValue; Auto = false; }

        /// <summary>Min and max as numbers when fixed (date-times as OLE dates); NaN where not fixed.</summary>
        internal double NumericMin { get { return Auto ? double.NaN : ChartCore.ToNumber(MinValue); } }
        internal double NumericMax { get { return Auto ? double.NaN : ChartCore.ToNumber(MaxValue); } }

        private static string Serialize(object v)
        {
            return v is DateTime d ? d.ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        private static object Deserialize(string s)
        {
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            DateTime t;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out t)) return t;
            return s;
        }
    }
}
