/*
 * A named kind of Amount that carries the same Visible and Precise strings. It adds no data, so
 * equality and hashing are exactly those of Amount. ToString only swaps in the type name, giving
 * "OriginalAmount { <Amount members> }".
 */
using System.Text;
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    internal sealed record OriginalAmount : Amount
    {
        /// <summary>
        /// Both strings go straight to the Amount constructor; nothing is stored here.
        /// </summary>
        public OriginalAmount(string Visible, string Precise) : base(Visible, Precise) { }

        public override string ToString()
        {
            StringBuilder s = new();
            s.Append("OriginalAmount");
            s.Append(" { ");
            if (PrintMembers(s))
                s.Append(' ');
            s.Append('}');
            return s.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

        public override int GetHashCode() => base.GetHashCode();

        public bool Equals(OriginalAmount? other) => (object)this == other || base.Equals(other);

        /// <summary>
        /// `with` expressions use this copy constructor, which copies through the base.
        /// </summary>
        private OriginalAmount(OriginalAmount original) : base(original)
        {
        }

        /// <summary>
        /// Returns the two inherited strings in constructor order.
        /// </summary>
        public void Deconstruct(out string Visible, out string Precise)
        {
            Visible = this.Visible;
            Precise = this.Precise;
        }
    }
}
