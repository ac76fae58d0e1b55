/*
 * Posts network queries for a user and for a patron to their configured endpoints, each with its
 * own HttpClient, bearer token and JSON body, and returns the data field of the response envelope.
 * Unlike the other classes here, both methods return null rather than an empty object when the
 * status is not a success or the envelope is null. Every caller therefore has to check for null
 * before using the result.
 */
using MLM.Entities;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    public class NetworkBL
    {
        public async Task<NetworkDataByUser> GetUserNetwork(ApiSettings appSettings, Entities.Request.RequestUserNetwork request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage responseMessage =  await client.PostAsync(appSettings.UrlGetUserNetwork, content);
            if (responseMessage.IsSuccessStatusCode)
            {
                string responseBody = await responseMessage.Content.ReadAsStringAsync();
                var dataNetwork = JsonConvert.DeserializeObject<ResponseModel<NetworkDataByUser>>(responseBody);
                if (dataNetwork is not null)
                    return dataNetwork.data;
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The patron list is returned as the server sent it. An empty list means the call
        /// succeeded with no members, while null means a failed status, a null envelope or a null
        /// data field.
        /// </summary>
        public async Task<List<UserNetwork>> GetPatronNetwork(ApiSettings appSettings, Entities.Request.RequestPatronNetwork request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlGetPatronNetwork, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var dataPatronNetwork = JsonConvert.DeserializeObject<ResponseModel<List<UserNetwork>>>(responseBody);
                if (dataPatronNetwork is not null)
                    return dataPatronNetwork.data;
                return null;
            }
            else
            {
                return null;
            }
        }
    }
}
