/*
 * Fetches department, province and district lookup lists from a remote HTTP API. Each method
 * creates its own HttpClient, sets a bearer token from the ApiSettings it is given, posts the
 * request as UTF-8 JSON to a URL taken from those settings, and unwraps the data field of a
 * ResponseModel envelope. The methods share no state, so they can be called in any order. Network
 * and JSON errors are not caught here and reach the caller.
 */
using MLM.Entities;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    /// <summary>
    /// Client for department, province and district lookups; all three post the same
    /// RequestLocation shape.
    /// </summary>
    public class LocationBL
    {
        /// <summary>
        /// A failed status or a null envelope gives an empty list, but a null data field passes
        /// through as null.
        /// </summary>
        public async Task<List<Department>> GetDepartment(ApiSettings appSettings, Entities.Request.RequestLocation requestLocation)
        {
            using HttpClient client = new HttpClient();
            // AuthToken is used as given, with no check for null or empty before the request is
            // sent.
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            // Newtonsoft serializes the whole request object with default settings, so property
            // names go out as the entity declares them.
            StringContent content = new StringContent(JsonConvert.SerializeObject(requestLocation), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlGetDepartment, content);
            // Only a success status reads the body; any other status returns an empty list without
            // reading it, so server error details are dropped.
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                // Malformed JSON makes DeserializeObject throw rather than fall through to the
                // empty list.
                var dataDepartment = JsonConvert.DeserializeObject<ResponseModel<List<Department>>>(responseBody);
                // Guards against a body that deserializes to null, such as an empty response.
                if (dataDepartment is not null)
                    return dataDepartment.data;
                return new List<Department>();
            }
            else
            {
                return new List<Department>();
            }
        }
        /// <summary>
        /// Same contract as GetDepartment, against the province endpoint.
        /// </summary>
        public async Task<List<Province>> GetProvince(ApiSettings appSettings, Entities.Request.RequestLocation requestLocation)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(requestLocation), Encoding.UTF8, "application/json");
            // The province lookup differs from the department one only in this URL and the element
            // type.
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlGetProvince, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                var dataProvince = JsonConvert.DeserializeObject<ResponseModel<List<Province>>>(responseBody);
                if (dataProvince is not null)
                    return dataProvince.data;
                return new List<Province>();
            }
            else
            {
                return new List<Province>();
            }
        }
        /// <summary>
        /// Same contract as GetDepartment, against the district endpoint.
        /// </summary>
        public async Task<List<District>> GetDistrict(ApiSettings appSettings, Entities.Request.RequestLocation requestLocation)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);
            StringContent content = new StringContent(JsonConvert.SerializeObject(requestLocation), Encoding.UTF8, "application/json");
            // The district lookup differs only in this URL and the element type.
            HttpResponseMessage response = await client.PostAsync(appSettings.UrlGetDistrict, content);
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                // As with the other lookups, a response whose data field is null returns null, not
                // an empty list.
                var dataDistrict = JsonConvert.DeserializeObject<ResponseModel<List<District>>>(responseBody);
                if (dataDistrict is not null)
                    return dataDistrict.data;
                return new List<District>();
            }
            else
            {
                return new List<District>();
            }
        }
    }
}
