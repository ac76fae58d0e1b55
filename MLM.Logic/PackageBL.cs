/*
 * Fetches the package list for a drop-down from a remote API with a bearer-authenticated GET and
 * returns the data member of the ResponseModel envelope.
 */
using MLM.Entities;
using Newtonsoft.Json;

namespace MLM.Logic
{
    public class PackageBL
    {
        /// <summary>
        /// A success status with a null body, like a failed status, yields an empty list.
        /// </summary>
        public async Task<List<PackageDropDown>> GetPackageDropDown(ApiSettings appSettings)
        {
            // The client is disposed when the block ends, so its token header belongs to this call
            // alone.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                var response = await client.GetAsync(appSettings.UrlGetAllPackagesForUserEdit);
                if (response.IsSuccessStatusCode)
                {
                    // Malformed JSON throws here instead of yielding the empty list.
                    var responseList = JsonConvert.DeserializeObject<ResponseModel<List<PackageDropDown>>>(await response.Content.ReadAsStringAsync());
                    if (responseList != null)
                    {
                        return responseList.data;
                    }
                    return new();
                }
                else
                {
                    return new();
                }
            }
        }
    }
}
