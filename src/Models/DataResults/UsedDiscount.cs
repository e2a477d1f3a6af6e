using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    /// <summary>
    /// Использованная скидка.
    /// </summary>
    /// <param name="Id">Id скидки.</param>
    /// <param name="ExternalId">Внешний id скидки.</param>
    /// <param name="Name">Название скидки.</param>
    public sealed record UsedDiscount(
        string Id,
        string ExternalId,
        string Name)
    {
        /// <summary>
        /// The JSON name is set per property, so the wire keys stay lower camel case even though
        /// the C# names are Pascal case.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; private set; } = Id;

        [JsonProperty("externalId")]
        public string ExternalId { get; private set; } = ExternalId;

        [JsonProperty("name")]
        public string Name { get; private set; } = Name;
    }
}
