using MLM.Entities;
using Newtonsoft.Json;

namespace MLM.Logic
{
    /// <summary>
    /// Client for the network periods list.
    /// </summary>
    public class NetworkPeriodBL
    {
        public async Task<List<NetworkPeriodForMLM>> GetNetworkPeriodForMLM(ApiSettings appSettings)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            HttpResponseMessage response = await client.GetAsync(appSettings.UrlGetNetworkPeriodForMLM);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                // Not null-checked: an empty success body makes this null and the next line
                // throws.
                var networkPeriod = JsonConvert.DeserializeObject<ResponseModel<List<NetworkPeriodForMLM>>>(responseBody);
                return networkPeriod.data;
            }
            else
            {
                // Only a non-success status yields an empty list.
                return new List<NetworkPeriodForMLM>();
            }
        }
    }
}
