// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls.
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    // A value held as text: a number, a colour, a name or "True"/"False".
    public struct Primitive
    {
        private readonly string text;

        private Primitive(string text)
        {
            this.text = text;
        }

        internal string Text => text ?? "";

        internal double Number => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n : 0;

        public static implicit operator Primitive(string value) => new Primitive(value);

        public static implicit operator Primitive(double value) => new Primitive(value.ToString(CultureInfo.InvariantCulture));

        internal static Primitive FromBoolean(bool value) => value ? "True" : "False";

        /// <summary>
        /// Text that is not a number counts as 0 here, so "a" + "b" gives 0, whereas Small Basic's
        /// + joins such values as text.
        /// </summary>
        public static Primitive operator +(Primitive a, Primitive b) => a.Number + b.Number;

        public static Primitive operator -(Primitive a, Primitive b) => a.Number - b.Number;

        public static Primitive operator *(Primitive a, Primitive b) => a.Number * b.Number;

        public static Primitive operator /(Primitive a, Primitive b) => a.Number / b.Number;

        public static Primitive operator <(Primitive a, Primitive b) => FromBoolean(a.Number < b.Number);

        public static Primitive operator >(Primitive a, Primitive b) => FromBoolean(a.Number > b.Number);

        public static Primitive operator <=(Primitive a, Primitive b) => FromBoolean(a.Number <= b.Number);

        public static Primitive operator >=(Primitive a, Primitive b) => FromBoolean(a.Number >= b.Number);

        public static Primitive operator ==(Primitive a, Primitive b) => FromBoolean(a.Text == b.Text);

        public static Primitive operator !=(Primitive a, Primitive b) => FromBoolean(a.Text != b.Text);

        public static bool ConvertToBoolean(Primitive value) => value.Text == "True";

        public static Primitive op_And(Primitive a, Primitive b) => FromBoolean(ConvertToBoolean(a) && ConvertToBoolean(b));
    }
}
