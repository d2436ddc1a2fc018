/*
 * Formats a numeric field value as culture-aware text with group separators. For
 * RemoveAllInvalidZeros it also drops trailing zeros after the decimal point. The value's ToString
 * text is parsed as a decimal, formatted with N and a decimal count, and then trimmed.
 */
using System.Globalization;
using System.Text;

namespace SolraTor
{
    public class ThousandsPointAlterStringAttribute : AbstractAlterStringAttribute
    {
        private int _DecimalPlace;
        private DecimalPlacesKind _Kind;
        public enum DecimalPlacesKind
        {
            RemoveAllInvalidZeros
        }
        public ThousandsPointAlterStringAttribute(DecimalPlacesKind kind, int decimalPlace = 0)
        {
            // For RemoveAllInvalidZeros the decimalPlace argument is ignored, so _DecimalPlace
            // stays 0 and GetAlterString uses N8.
            if (kind == DecimalPlacesKind.RemoveAllInvalidZeros)
            {
                this._Kind = kind;
            }
            else
            {
                this._Kind = kind;
                this._DecimalPlace = decimalPlace;
            }
        }
        public override string GetAlterString(object o)
        {
            decimal d;
            // Parsing uses the current culture and allows a sign and group separators but no
            // exponent. So "1E5", empty text or a value beyond the range of decimal falls through
            // to the raw return at the end.
            if (decimal.TryParse(o.ToString(), out d))
            {
                StringBuilder stringBuilder = new StringBuilder();
                if (this._DecimalPlace != 0)
                {
                    stringBuilder.Append("{0:N");
                    stringBuilder.Append(this._DecimalPlace.ToString());
                    stringBuilder.Append("}");
                }
                else
                {
                    stringBuilder.Append("{0:N8}");
                }
                // Example: "1234567.5" becomes "1,234,567.50000000" in an en-US culture and then
                // "1,234,567.5". Anything past eight decimals is rounded, so "0.123456789" gives
                // "0.12345679".
                string text = string.Format(stringBuilder.ToString(), d);
                if (this._Kind == DecimalPlacesKind.RemoveAllInvalidZeros)
                {
                    // Zeros are trimmed before the point, so "1,000.00000000" becomes "1,000." and
                    // then "1,000". The integer part is never reached, because N8 always writes a
                    // point: the current culture's decimal separator, which is the one trimmed.
                    text = text.TrimEnd(new char[]
                    {
                        '0'
                    });
                    text = text.TrimEnd(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray());
                }
                return text;
            }
            return (string)o;
        }
    }
}
