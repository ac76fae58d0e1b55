/*
 * Sends a user id and password as a JSON body to the login endpoint and returns the Login data
 * from the envelope.
 */
using MLM.Entities;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    public class LoginBL
    {
        public async Task<Login> ValidateLoginAsync(ApiSettings appSettings, string userId, string password)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            // The anonymous object serializes to properties named userId and password, taken from
            // the parameter names.
            StringContent content = new StringContent(JsonConvert.SerializeObject(new { userId, password }), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlLogin, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                ResponseModel<Login> responseLogin = JsonConvert.DeserializeObject<ResponseModel<Login>>(responseBody);
                if (responseLogin is not null && responseLogin.data is not null)
                    return responseLogin.data;
                return new Login();
            }
            else
            {
                // Null means the call itself failed. An empty Login from above means a success
                // status with no envelope or no data, so callers must check for both.
                return null;
            }
        }
    }
}
