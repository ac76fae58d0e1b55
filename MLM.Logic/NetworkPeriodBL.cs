/*
 * Fetches the network periods with an authorized GET and returns the list from the response
 * envelope. It gives an empty list when the status is not a success or the envelope is null.
 */
using MLM.Entities;
using Newtonsoft.Json;

namespace MLM.Logic
{
    public class NetworkPeriodBL
    {
        public async Task<List<NetworkPeriodForMLM>> GetNetworkPeriodForMLM(ApiSettings appSettings)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            // No request body is sent, so the period list depends only on the configured URL and
            // the token.
            HttpResponseMessage response = await client.GetAsync(appSettings.UrlGetNetworkPeriodForMLM);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var networkPeriod = JsonConvert.DeserializeObject<ResponseModel<List<NetworkPeriodForMLM>>>(responseBody);
                if (networkPeriod is not null)
                    return networkPeriod.data;
                return new List<NetworkPeriodForMLM>();
            }
            else
            {
                return new List<NetworkPeriodForMLM>();
            }
        }
    }
}
