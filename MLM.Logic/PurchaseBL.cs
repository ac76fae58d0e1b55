/*
 * Sends admin purchase operations to a web service and unwraps the replies. Each method creates
 * its own HttpClient, attaches the bearer token from ApiSettings, and either posts the caller's
 * request object as JSON or sends a bodiless GET to a URL also taken from ApiSettings. On a
 * success status the body is parsed as a ResponseModel envelope and its data is returned;
 * otherwise the method returns its own fallback. Fallbacks vary by method: one-page placeholder
 * pagers, empty lists, false, an empty string, or "Error". The methods share no fields, so they
 * can be called in any order.
 */
using MLM.Entities;
using MLM.Entities.Request;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    /// <summary>
    /// Admin-side purchase operations. It uses the same per-call HttpClient, bearer token and
    /// fallback-on-failure pattern as OrderBL.
    /// </summary>
    public class PurchaseBL
    {
        /// <summary>
        /// Paged admin purchase list. On failure it returns a one-page placeholder.
        /// </summary>
        public async Task<GetPurchaseForAdminPagination> GetPurchaseForAdmin(ApiSettings appSettings, RequestPurchaseForAdmin requestPurchase)
        {
            // The placeholder is built before the request, so the null-envelope and failed-status
            // branches return the same object. Only the three pager fields are set; its item
            // collection keeps the entity's default.
            GetPurchaseForAdminPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            // Disposing the client when the block ends also ends this call's connection. Headers
            // set on it affect only this request.
            using (var client = new HttpClient())
            {
                // The token is read from appSettings on every call and never cached, so a token
                // replaced in appSettings is used by the next call.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                // Newtonsoft serializes with default settings. A null request becomes the JSON
                // literal null and is still posted.
                string jsonRequest = JsonConvert.SerializeObject(requestPurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlPurchaseForAdmin, content);
                // Only the status code picks the branch. The body of a failed response is never
                // read, so any error text from the service is dropped.
                if (response.IsSuccessStatusCode)
                {
                    // Malformed JSON throws from DeserializeObject, and nothing here catches it. A
                    // body that is the literal null parses to a null envelope and takes the
                    // fallback below.
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetPurchaseForAdminPagination>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        // If the envelope parses but carries no data, this returns null rather
                        // than the placeholder. Callers still need a null check on this path.
                        return responseModel.data;
                    }
                    return alternativeResponse;
                }
                else
                {
                    return alternativeResponse;
                }
            }
        }

        /// <summary>
        /// The fallback includes a non-null PurchaseDetailPagination (Page 1, Size 1, TotalPages
        /// 1), so edit views can read the nested pager without a null check.
        /// </summary>
        public async Task<EditPurchaseAdmin> GetEditPurchaseAndDetail(ApiSettings appSettings, RequestEditPurchaseAndDetail requestEditPurchase)
        {
            // There is no shared fallback variable here. Each failure branch below builds its own
            // EditPurchaseAdmin.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(requestEditPurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlPurchaseEditForAdmin, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<EditPurchaseAdmin>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // Only PurchaseDetailPagination is filled in. Every other member of
                    // EditPurchaseAdmin keeps its type default.
                    return new() { PurchaseDetailPagination = new() { Page = 1, Size = 1, TotalPages = 1 } };
                }
                else
                {
                    return new() { PurchaseDetailPagination = new() { Page = 1, Size = 1, TotalPages = 1 } };
                }
            }
        }

        /// <summary>
        /// False covers HTTP failure, a null envelope and a service-reported false alike.
        /// </summary>
        public async Task<bool> UpdatePurchaseForAdmin(ApiSettings appSettings, RequestUpdatePurchaseAdmin requestUpdatePurchase)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(requestUpdatePurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                // The body is the serialized requestUpdatePurchase as it stands. Which fields the
                // service changes is decided by the service, not by this method.
                var response = await client.PostAsync(appSettings.UrlUpdatePurchaseForAdmin, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<bool>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        // The result type is bool, so this path cannot return null, unlike the
                        // reference-type methods in this class.
                        return responseModel.data;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A failed status or a null body yields an empty list.
        /// </summary>
        public async Task<List<TypePurchasesForEditPurchase>> GetTypePurchasesForEditPurchase(ApiSettings appSettings)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                // A GET with no body, so the token header and the URL are the only inputs the
                // service receives.
                var response = await client.GetAsync(appSettings.UrlTypePurchasesForEditPurchase);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<List<TypePurchasesForEditPurchase>>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        // As in the paged methods, an envelope without data returns null here
                        // instead of the empty list.
                        return responseModel.data;
                    }
                    return new();
                }
                else
                {
                    return new();
                }
            }
        }

        /// <summary>
        /// Same contract as GetTypePurchasesForEditPurchase.
        /// </summary>
        public async Task<List<TypePaymentForEditPurchase>> GetTypePaymentsForEditPurchase(ApiSettings appSettings)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                var response = await client.GetAsync(appSettings.UrlTypePaymentsForEditPurchase);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<List<TypePaymentForEditPurchase>>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    return new();
                }
                else
                {
                    return new();
                }
            }
        }

        /// <summary>
        /// Duplicate of OrderBL.GetPurchaseDetailForAdmin, hitting the same
        /// UrlGetPurchaseDetailForAdmin endpoint.
        /// </summary>
        public async Task<GetPurchaseDetailForAdminPagination> GetPurchaseDetailForAdmin(ApiSettings appSettings, RequestEditPurchaseAndDetail requestDetailPurchase)
        {
            // A separate placeholder instance from the one in OrderBL, so changing one fallback
            // does not affect the other.
            GetPurchaseDetailForAdminPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(requestDetailPurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                // Reads the same ApiSettings key as the OrderBL method, so repointing that setting
                // moves both methods together.
                var response = await client.PostAsync(appSettings.UrlGetPurchaseDetailForAdmin, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetPurchaseDetailForAdminPagination>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    return alternativeResponse;
                }
                else
                {
                    return alternativeResponse;
                }
            }
        }

        /// <summary>
        /// Returns the report payload string from the service, or an empty string on failure.
        /// </summary>
        public async Task<string> GeneratePurchaseReport(ApiSettings appSettings, RequestPurchaseForReport requestPurchase)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(requestPurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlGeneratePurchaseReport, content);
                if (response.IsSuccessStatusCode)
                {
                    // The report string is passed through as is. A service that returns empty data
                    // cannot be told apart from a failure, because both come back as "".
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<string>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Same request type as GeneratePurchaseReport but a different endpoint. An empty string
        /// means failure.
        /// </summary>
        public async Task<string> GenerateDetailPurchaseReport(ApiSettings appSettings, RequestPurchaseForReport requestPurchase)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(requestPurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                // Same serialization and request type as GeneratePurchaseReport; only the URL
                // setting differs.
                var response = await client.PostAsync(appSettings.UrlGenerateDetailPurchaseReport, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<string>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Same endpoint as OrderBL.DeletePurchase, but this one returns "Error" on failure where
        /// OrderBL returns an empty string.
        /// </summary>
        public async Task<string> DeletePurchase(ApiSettings appSettings, RequestDeletePurchase requestDelete)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(requestDelete);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                // The URL key matches OrderBL.DeletePurchase. Only the failure sentinel this
                // method returns is different.
                var response = await client.PostAsync(appSettings.UrlDeletePurchase, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<string>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // A success reply whose data is itself the text "Error" looks the same to
                    // callers as a null envelope or a failed status.
                    return "Error";
                }
                else
                {
                    return "Error";
                }
            }
        }
    }
}
