/*
 * One cart line in JSON form: item identity, unit price, quantity, cash and discount figures, plus
 * lists of flags and used discounts. Properties follow the same private-setter pattern as
 * DataResult, so values change only through construction or deserialization.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults;

/// <summary>
/// Generated equality compares Flags and UsedDiscounts by list reference, so two entries holding
/// equal but separate lists are unequal. The lists stay mutable despite the private setters.
/// </summary>
internal sealed record Entry(string Index, string ItemCode, string GroupCode, string ItemName, double PricePerUnit, decimal Quantity, 
    double Cash, EntryDiscount EntryDiscount, Discount Discount, double PrepaidReceived, List<string> Flags, List<UsedDiscount> UsedDiscounts)
{
    [JsonProperty("index")] 
    public string Index { get; private set; } = Index;

    [JsonProperty("itemCode")] 
    public string ItemCode { get; private set; } = ItemCode;

    [JsonProperty("groupCode")] 
    public string GroupCode { get; private set; } = GroupCode;

    [JsonProperty("itemName")] 
    public string ItemName { get; private set; } = ItemName;

    [JsonProperty("pricePerUnit")] 
    public double PricePerUnit { get; private set; } = PricePerUnit;

    /// <summary>
    /// Quantity alone is decimal while the money fields are double, so arithmetic mixing them needs
    /// an explicit cast.
    /// </summary>
    [JsonProperty("quantity")] 
    public decimal Quantity { get; private set; } = Quantity;

    [JsonProperty("cash")] 
    public double Cash { get; private set; } = Cash;

    [JsonProperty("entryDiscount")] 
    public EntryDiscount EntryDiscount { get; private set; } = EntryDiscount;

    [JsonProperty("discount")] 
    public Discount Discount { get; private set; } = Discount;

    [JsonProperty("prepaidReceived")] 
    public double PrepaidReceived { get; private set; } = PrepaidReceived;

    [JsonProperty("flags")] 
    public List<string> Flags { get; private set; } = Flags;

    [JsonProperty("usedDiscounts")] 
    public List<UsedDiscount> UsedDiscounts { get; private set; } = UsedDiscounts;
}
