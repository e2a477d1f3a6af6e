/*
 * A record derived from Id that adds no members of its own. Equality, hashing and member printing
 * all pass straight to Id. Only the type name written by ToString differs, giving "ExternalId {
 * <Id members> }".
 */
using Newtonsoft.Json;
using System.Text;

namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    internal sealed record ExternalId(string Type, string TypeId) : Id(Type, TypeId)
    {
        public override string ToString()
        {
            StringBuilder s = new();
            s.Append("ExternalId");
            s.Append(" { ");
            if (PrintMembers(s))
                s.Append(' ');
            s.Append('}');
            return s.ToString();
        }

        /// <summary>
        /// This adds nothing to the base output, so the Id members appear unchanged.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

        public override int GetHashCode() => base.GetHashCode();

        public bool Equals(ExternalId? other) => (object)this == other || base.Equals(other);

        private ExternalId(ExternalId original) : base(original)
        {
        }

        /// <summary>
        /// Lets `var (type, typeId) = id;` split the two inherited values. Either may come out
        /// null.
        /// </summary>
        public void Deconstruct(out string? Type, out string? TypeId)
        {
            Type = this.Type;
            TypeId = this.TypeId;
        }
    }
}
