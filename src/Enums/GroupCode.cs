namespace Resto.Front.Api.QuateRo.Enums
{
    /// <summary>
    /// Product group sent with each cart entry, parsed from the product's first tag.
    /// </summary>
    internal enum GroupCode
    {
        None = 0
    }
}
