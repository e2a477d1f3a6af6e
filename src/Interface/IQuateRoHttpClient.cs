namespace Resto.Front.Api.QuateRo.Interface
{
    internal interface IQuateRoHttpClient
    {
        /// <summary>
        /// Sends the request to its endpoint and returns the response body.
        /// </summary>
        string SendData(ISendData request);
    }
}
