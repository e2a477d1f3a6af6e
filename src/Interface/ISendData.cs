namespace Resto.Front.Api.QuateRo.Interface
{
    /// <summary>
    /// A request to the loyalty service; QuateRoHttpClient picks the endpoint by its type.
    /// </summary>
    internal interface ISendData
    {
    }
}
