/*
 * Wraps the user profile, user update and password update endpoints with one pattern: a fresh
 * HttpClient carrying the settings' bearer token, a UTF-8 JSON POST, and the data field of a
 * ResponseModel envelope on success. Only UpdateUser reads the body of a failed call. It passes
 * that body to GetResponseBadRequest so the server's message reaches the caller inside a
 * ResponseSaveUser with Status false. The other two methods return a default UserProfile or an
 * empty string when the status is not a success or the envelope is null.
 */
using MLM.Entities;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    public class InformationBL
    {
        public async Task<UserProfile> GetUserProfile(ApiSettings appSettings, Entities.Request.RequestGetUserProfile request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage responseMessage = await client.PostAsync(appSettings.UrlGetUserProfile, content);
            if (responseMessage.IsSuccessStatusCode)
            {
                string responseBody = await responseMessage.Content.ReadAsStringAsync();
                var userProfile = JsonConvert.DeserializeObject<ResponseModel<UserProfile>>(responseBody);
                if (userProfile is not null)
                    return userProfile.data;
                return new UserProfile();
            }
            else
            {
                return new UserProfile();
            }
        }
        public async Task<ResponseSaveUser> UpdateUser(ApiSettings appSettings, Entities.Request.RequestUpdateUserProfile request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage responseMessage = await client.PostAsync(appSettings.UrlUpdateUser, content);
            if (responseMessage.IsSuccessStatusCode)
            {
                string responseBody = await responseMessage.Content.ReadAsStringAsync();
                var response = JsonConvert.DeserializeObject<ResponseModel<ResponseSaveUser>>(responseBody);
                if (response is not null)
                    return response.data;
                return new ResponseSaveUser();
            }
            else
            {
                // The error body is read here because the server's explanation is in it. Without
                // this step the caller would get a failure status with no message.
                string responseBody = await responseMessage.Content.ReadAsStringAsync();
                ResponseBadRequest responseBadRequest = await GetResponseBadRequest(responseBody);

                return new ResponseSaveUser()
                {
                    Status = false,
                    Message = responseBadRequest.Message
                };
            }
        }
        /// <summary>
        /// Never returns null. A parse exception leaves the initial object in place and fills it
        /// with the fixed fallback message. A null parse result, for example from an empty body, is
        /// replaced by a fresh object with the same message. Error is set to true in both cases.
        /// </summary>
        async Task<ResponseBadRequest> GetResponseBadRequest(string responseBody)
        {
            ResponseBadRequest responseBad = new ResponseBadRequest();

            try
            {
                // If this assignment throws, responseBad keeps the instance created above, which
                // is why the catch block can set fields on it without a null check.
                responseBad = JsonConvert.DeserializeObject<ResponseBadRequest>(responseBody);
            }
            catch (Exception)
            {
                responseBad.Error = true;
                responseBad.Message = "Ocurrió un error al actualizar la contraseña";
            }
            if (responseBad is null)
            {
                responseBad = new ResponseBadRequest();
                responseBad.Error = true;
                responseBad.Message = "Ocurrió un error al actualizar la contraseña";
            }
            return responseBad;
        }
        public async Task<string> UpdatePassword(ApiSettings appSettings, Entities.Request.RequestUpdatePassword request)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage responseMessage = await client.PostAsync(appSettings.UrlUpdatePassword, content);
            if (responseMessage.IsSuccessStatusCode)
            {
                string responseBody = await responseMessage.Content.ReadAsStringAsync();
                var response = JsonConvert.DeserializeObject<ResponseModel<string>>(responseBody);
                if (response is not null)
                    return response.data;
                // An empty string is the failure value, so callers cannot tell a failed update
                // from a success whose data is empty.
                return "";
            }
            else
            {
                return "";
            }
        }
    }
}
