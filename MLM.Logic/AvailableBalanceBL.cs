/*
 * Posts an admin available-balance query as UTF-8 JSON, with the bearer token from the settings,
 * and returns the data field of the response envelope. A non-success status or a null envelope
 * falls back to a fixed one-page result instead of null.
 */
using MLM.Entities;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    public class AvailableBalanceBL
    {
        public async Task<GetAvailableBalanceForAdminPagination> GetAvailableBalanceForAdmin(ApiSettings appSettings, Entities.Request.RequestAvailableBalanceForAdmin request)
        {
            // Page, Size and TotalPages are all 1, so a caller reading the paging fields after a
            // failure gets one page rather than zeros.
            GetAvailableBalanceForAdminPagination alternativeResponse = new GetAvailableBalanceForAdminPagination() { Page = 1, Size = 1, TotalPages = 1 };
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlGetAvailableBalanceForAdmin, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var availableBalanceForAdmin = JsonConvert.DeserializeObject<ResponseModel<GetAvailableBalanceForAdminPagination>>(responseBody);
                if (availableBalanceForAdmin is not null)
                    return availableBalanceForAdmin.data;
                return alternativeResponse;
            }
            else
            {
                return alternativeResponse;
            }
        }
    }
}
