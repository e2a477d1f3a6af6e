/*
 * Top-level result record that Newtonsoft.Json reads and writes as a camelCase JSON object,
 * carrying store, terminal and receipt identifiers beside the nested cart, buyer and
 * redemption-code models. Each positional parameter is re-declared as a property with a
 * JsonProperty name and a private setter. That replaces the compiler-generated init accessor, so
 * only the constructor or the serializer can assign values.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults;

/// <summary>
/// Generated record equality compares every property, delegating to each nested type's own Equals.
/// </summary>
internal record DataResult(Id Id, ExternalId ExternalId, string StoreId, string TerminalId, 
    string ReceiptNumber, string ScreenMessage, ModifiedCart ModifiedCart, BuyerInfo BuyerInfo, int ExpiresIn, RedemptionCode RedemptionCode)
{
    [JsonProperty("id")] 
    public Id Id { get; private set; } = Id;
    
    [JsonProperty("externalId")]
    public ExternalId ExternalId { get; private set; } = ExternalId;
    
    [JsonProperty("storeId")]
    public string StoreId { get; private set; } = StoreId;
            
    [JsonProperty("terminalId")]
    public string TerminalId { get; private set; } = TerminalId;
    
    [JsonProperty("receiptNumber")] 
    public string ReceiptNumber { get; private set; } = ReceiptNumber;

    [JsonProperty("screenMessage")] 
    public string ScreenMessage { get; private set; } = ScreenMessage;

    [JsonProperty("modifiedCart")] 
    public ModifiedCart ModifiedCart { get; private set; } = ModifiedCart;

    [JsonProperty("buyerInfo")] 
    public BuyerInfo BuyerInfo { get; private set; } = BuyerInfo;

    [JsonProperty("expiresIn")]
    public int ExpiresIn { get; private set; } = ExpiresIn;

    [JsonProperty("redemptionCode")]
    public RedemptionCode RedemptionCode { get; private set; } = RedemptionCode;
}
