/*
 * Extends Discount with two string fields, Visible and Precise, and rebuilds by hand the record
 * members that formatting, equality, hashing, copying and deconstruction need. Each of these calls
 * the Discount version first and then adds the two strings.
 */
using System.Collections.Generic;
using Resto.Front.Api.QuateRo.Models.DataResults;
using System.Text;
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResult
{
    internal sealed record EntryDiscount : Discount
    {
        /// <summary>
        /// The private setter means only the constructors assign this value from code.
        /// </summary>
        [JsonProperty("visible")]
        public string Visible { get; private set; }

        [JsonProperty("precise")]
        public string Precise { get; private set; }

        public EntryDiscount(Amount Amount, int Percent, string Visible, string Precise) : base(Amount, Percent)
        {
            this.Visible = Visible;
            this.Precise = Precise;
        }

        public override string ToString()
        {
            StringBuilder s = new();
            s.Append("EntryDiscount");
            s.Append(" { ");
            // PrintMembers always returns true, so a space is always added before the closing
            // brace.
            if (PrintMembers(s))
                s.Append(' ');
            s.Append('}');
            return s.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The base writes its own members first. A comma is added only when it reports that it
            // wrote something. The output then looks like "EntryDiscount { <base members>, Visible
            // = a, Precise = b }".
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Visible = ");
            builder.Append(Visible);
            builder.Append(", Precise = ");
            builder.Append(Precise);
            return true;
        }

        /// <summary>
        /// Starts from the Discount hash and folds in each string by multiplying by -1521134295 and
        /// adding that string's hash. The default comparer accepts null strings.
        /// </summary>
        public override int GetHashCode() => ((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Visible)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Precise);

        /// <summary>
        /// A reference match returns true at once. Otherwise the base must agree before the two
        /// strings are compared by value.
        /// </summary>
        public bool Equals(EntryDiscount? other) => (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(Visible, other.Visible) && EqualityComparer<string>.Default.Equals(Precise, other.Precise);

        /// <summary>
        /// Record `with` expressions clone through this copy constructor.
        /// </summary>
        private EntryDiscount(EntryDiscount original) : base(original)
        {
            Visible = original.Visible;
            Precise = original.Precise;
        }

        public void Deconstruct(out Amount Amount, out int Percent, out string Visible, out string Precise)
        {
            Amount = this.Amount;
            // Percent is cast to int here to match the out parameter.
            Percent = (int)this.Percent;
            Visible = this.Visible;
            Precise = this.Precise;
        }
    }
}
