using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Interface;

namespace Resto.Front.Api.QuateRo.Models
{
    /// <summary>
    /// Base for every request; the JSON names bimId and terminalId are what the service reads, so
    /// the JsonProperty names must stay as they are.
    /// </summary>
    record BaseRequest
    {
        public BaseRequest(string BimId, string TerminalId) { this.BimId = BimId; this.TerminalId = TerminalId; }

        /* Для идентификации POS должна быть указана пара из двух идентификаторов – BIM_ID+TERMINAL_ID 
        (идентификатор Merchant и идентификатор терминала – логина).*/
        [JsonProperty("bimId")]
        public string BimId { get; private set; }

        /* Для идентификации POS должна быть указана пара из двух идентификаторов – BIM_ID+TERMINAL_ID 
         (идентификатор Merchant и идентификатор терминала – логина).*/
        [JsonProperty("terminalId")]
        public string TerminalId { get; private set; }
    }
}
