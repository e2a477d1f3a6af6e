/*
 * Turns an order's root items into CartEntry records for the begin request. A product or service
 * item gives one entry. A compound item gives one entry for its primary component and one for its
 * secondary component when it has one. Each entry takes the product number as index, the fast code
 * as item code, a group code from the first product tag, the full name or else the short name, the
 * price, the amount, and the price as a two-decimal string.
 */
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.QuateRo.Enums;
using Resto.Front.Api.QuateRo.Models.Begins;
using Resto.Front.Api.QuateRo.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Resto.Front.Api.QuateRo.Helpers
{
    internal sealed class PluginCartEntryHelpers
    {
        /// <summary>
        /// Service items always report a quantity of one, whatever their amount.
        /// </summary>
        private const int DEFAULT_AMOUNT = 1;
        /// <summary>
        /// Used as the tag text when a product has no tags at all.
        /// </summary>
        private const string DEFAULT_VALUE = "0";

        internal static IEnumerable<CartEntry> GetCartEntries(IOrder order)
        {
            // SelectMany over iterators is lazy, so nothing is built until the caller enumerates
            // the result.
            return order.Items.SelectMany(CreateCartEntry);
        }

        /// <summary>
        /// As an iterator, this method runs, and may throw, only when enumeration reaches the item.
        /// </summary>
        private static IEnumerable<CartEntry> CreateCartEntry(IOrderRootItem orderItem)
        {
            switch (orderItem)
            {
                case IOrderProductItem productItem:
                    yield return CreateProductItem(productItem);
                    break;
                case IOrderCompoundItem compoundItem:
                    yield return CreateCompoundPrimaryItem(compoundItem);
                    // Both components take the compound item's Amount as their quantity.
                    if (compoundItem.SecondaryComponent is not null)
                        yield return CreateCompoundSecondaryItem(compoundItem);
                    break;
                case IOrderServiceItem orderService:
                    yield return CreateServicesItem(orderService);
                    break;
                default:
                    // Any other item type aborts the whole enumeration.
                    throw new NotSupportedException($"{orderItem.GetType().Name} {Resource.NotSupported}.");
            }
        }

        private static CartEntry CreateServicesItem(IOrderServiceItem orderService)
        {
            var groupCode = GetGroupCode(orderService.Service.ProductTags);

            return CreateCartEntry(
                orderService.Service.Number,
                orderService.Service.FastCode,
                groupCode,
                string.IsNullOrEmpty(orderService.Service.FullName) ? orderService.Service.Name : orderService.Service.FullName,
                orderService.Price,
                DEFAULT_AMOUNT,
                orderService.Price.ToString("F2"));
        }

        private static CartEntry CreateCompoundSecondaryItem(IOrderCompoundItem compoundItem)
        {
            var secondaryComponent = compoundItem.SecondaryComponent;
            var groupCode = GetGroupCode(secondaryComponent.Product.ProductTags);

            return CreateCartEntry(
                secondaryComponent.Product.Number,
                secondaryComponent.Product.FastCode,
                groupCode,
                string.IsNullOrEmpty(secondaryComponent.Product.FullName) ? secondaryComponent.Product.Name : secondaryComponent.Product.FullName,
                secondaryComponent.Price,
                compoundItem.Amount,
                secondaryComponent.Price.ToString("F2"));
        }

        private static CartEntry CreateCompoundPrimaryItem(IOrderCompoundItem compoundItem)
        {
            var primaryComponent = compoundItem.PrimaryComponent;
            var groupCode = GetGroupCode(primaryComponent.Product.ProductTags);

            return CreateCartEntry(
              primaryComponent.Product.Number,
              primaryComponent.Product.FastCode,
              groupCode,
              string.IsNullOrEmpty(primaryComponent.Product.FullName) ? primaryComponent.Product.Name : primaryComponent.Product.FullName,
              primaryComponent.Price,
              compoundItem.Amount,
              primaryComponent.Price.ToString("F2"));
        }

        private static CartEntry CreateProductItem(IOrderProductItem productItem)
        {
            var groupCode = GetGroupCode(productItem.Product.ProductTags);

            return CreateCartEntry(
                productItem.Product.Number,
                productItem.Product.FastCode,
                groupCode,
                string.IsNullOrEmpty(productItem.Product.FullName) ? productItem.Product.Name : productItem.Product.FullName,
                productItem.Price,
                productItem.Amount,
                productItem.Price.ToString("F2"));
        }

        /// <summary>
        /// Only the first tag is considered.
        /// </summary>
        private static GroupCode GetGroupCode(IReadOnlyList<IProductTag> productTags)
        {
            var tag = productTags.FirstOrDefault()?.Value ?? DEFAULT_VALUE;

            // The result of TryParse is ignored. On failure the group is default(GroupCode), value
            // 0. A numeric tag such as "7" parses to (GroupCode)7 even when no member has that
            // value.
            Enum.TryParse<GroupCode>(tag, out var group);
            return group;
        }

        /// <summary>
        /// The price is converted to double while the quantity stays decimal. For example, 12.5m
        /// becomes 12.5, and the cash field keeps the formatted decimal text.
        /// </summary>
        private static CartEntry CreateCartEntry(
            string index,
            string itemCode,
            GroupCode groupCode,
            string itemName,
            decimal pricePerUnit,
            decimal quantity,
            string cash) => new(
                index,
                itemCode,
                groupCode,
                itemName,
                (double)pricePerUnit,
                quantity,
                cash);
    }
}
