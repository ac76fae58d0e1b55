/*
 * Wraps four commission endpoints. Each call opens its own HttpClient with the settings' bearer
 * token, sends the request as UTF-8 JSON (or a plain GET for the period list), and returns the
 * data field of a ResponseModel envelope. No state is shared between calls, so they can run in any
 * order. A non-success status or a null envelope becomes a fallback value: an empty list, a
 * default object, a one-page pagination placeholder or false. Exceptions from sending or parsing
 * are not caught and reach the caller.
 */
using MLM.Entities;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    public class CommissionBL
    {
        /// <summary>
        /// Uses GET with no body, so only the URL and the token select the periods. The empty list
        /// on failure lets callers enumerate the result without a null check.
        /// </summary>
        public async Task<List<ComissionPeriodForComission>> GetComissionPeriodForComission(ApiSettings appSettings)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            HttpResponseMessage response = await client.GetAsync(appSettings.UrlGetComissionPeriodForComission);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var comissionPeriod = JsonConvert.DeserializeObject<ResponseModel<List<ComissionPeriodForComission>>>(responseBody);
                if (comissionPeriod is not null)
                    return comissionPeriod.data;
                return new List<ComissionPeriodForComission>();
            }
            else
            {
                return new List<ComissionPeriodForComission>();
            }
        }
        public async Task<CommissionWholesaleByViewStore> CommissionWholesaleByView(ApiSettings appSettings, Entities.Request.RequestCommissionWholesaleByViewStore request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlCommissionWholesaleByView, content);
            if (response.IsSuccessStatusCode)
            {
                // The body is read only after the success check, so error bodies are discarded in
                // this class, unlike UpdateUser in InformationBL, which parses them.
                string responseBody = await response.Content.ReadAsStringAsync();
                var commissionWholesaleByView = JsonConvert.DeserializeObject<ResponseModel<CommissionWholesaleByViewStore>>(responseBody);
                if (commissionWholesaleByView is not null)
                    return commissionWholesaleByView.data;
                return new CommissionWholesaleByViewStore();
            }
            else
            {
                // A non-success status or an empty body gives a default-constructed store object,
                // which callers cannot tell apart from an empty result.
                return new CommissionWholesaleByViewStore();
            }
        }
        public async Task<GetMovementOfCommitteesWholesalePagination> GetMovementOfCommitteesWholesaleForUser(ApiSettings appSettings, Entities.Request.RequestMovementOfCommitteesWholesaleForUser request)
        {
            // The placeholder is built before the call so that both failure branches return the
            // same shape: page 1 of 1, with size 1.
            GetMovementOfCommitteesWholesalePagination alternativeResponse = new GetMovementOfCommitteesWholesalePagination() { Page = 1, Size = 1, TotalPages = 1 };
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlGetMovementOfCommitteesWholesaleForUser, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var movementOfCommitteesWholesaleForUserPagination = JsonConvert.DeserializeObject<ResponseModel<GetMovementOfCommitteesWholesalePagination>>(responseBody);
                if (movementOfCommitteesWholesaleForUserPagination is not null)
                    return movementOfCommitteesWholesaleForUserPagination.data;
                return alternativeResponse;
            }
            else
            {
                return alternativeResponse;
            }
        }
        /// <summary>
        /// The result is the server's own boolean from the envelope. False also stands for a
        /// non-success status or a null envelope, so false alone does not show whether the server
        /// rejected the save or the call failed.
        /// </summary>
        public async Task<bool> SaveMovementOfCommitteesWholesale(ApiSettings appSettings, Entities.Request.RequestSaveMovementOfCommitteesWholesaleByUser request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlSaveMovementOfCommitteesWholesale, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var saveResponse = JsonConvert.DeserializeObject<ResponseModel<bool>>(responseBody);
                if (saveResponse is not null)
                    return saveResponse.data;
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
