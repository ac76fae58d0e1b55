/*
 * Wraps a remote HTTP API for product lookup, purchases, payments, wholesale history and store
 * inventory. Each method opens its own HttpClient, sets a bearer token from the ApiSettings it is
 * given, sends the request object as JSON (or sends a bodyless GET for payment types) to a URL
 * also taken from ApiSettings, and unwraps the data member of a ResponseModel envelope. The class
 * holds no fields, so calls share no state and can run in any order or at the same time. When the
 * status is not a success or the body deserializes to null, each method returns a fixed fallback
 * rather than throwing: a one-page pagination object, an empty list or object, an empty string,
 * the text Error, or a failed ResponseSavePurchase. Network errors and malformed JSON are not
 * caught and reach the caller as exceptions.
 */
using MLM.Entities;
using MLM.Entities.Request;
using Newtonsoft.Json;
using System.Text;

namespace MLM.Logic
{
    public class OrderBL
    {
        /// <summary>
        /// Sends a paged product search by name and returns the page the server sends, or the
        /// one-page fallback below.
        /// </summary>
        public async Task<GetProductsPagination> GetProductsForOrder(ApiSettings appSettings, RequestProductByNamePagination request)
        {
            // Returned on any failure: Page, Size and TotalPages are all 1 and every other member
            // keeps its default, so these counts alone do not tell a failed call apart from a real
            // one-page result.
            GetProductsPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            // The client is disposed when the using block ends, so the Authorization header set
            // below applies to this call only.
            using (var client = new HttpClient())
            {
                // AuthToken is read each time the method runs, so a token changed in ApiSettings
                // is used from the next call on.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                // The whole request object is serialized with Newtonsoft's default settings, so
                // its property names go into the JSON body as declared.
                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                // Only the HTTP status is checked afterwards; a timeout or connection failure
                // throws out of the method instead of producing the fallback.
                var response = await client.PostAsync(appSettings.UrlGetProductsByName, content);
                // IsSuccessStatusCode is true only for codes 200 to 299; for example a 401 from an
                // expired token goes to the else branch and returns the fallback.
                if (response.IsSuccessStatusCode)
                {
                    // The body must be a ResponseModel envelope; JSON that does not parse throws
                    // from DeserializeObject rather than falling back.
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetProductsPagination>>(await response.Content.ReadAsStringAsync());
                    // Newtonsoft gives null for a body that is empty or the literal null, and that
                    // case gets the same fallback as a failed status.
                    if (responseModel != null)
                    {
                        // The data member is returned as deserialized, so an envelope without data
                        // gives the caller null, not the fallback.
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
        /// A success response with a null body yields an empty list, as a failed status does.
        /// </summary>
        public async Task<List<TypePurchases>> GetTypePurchases(ApiSettings appSettings, UserIdByTypePurchases request)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlGetTypePurchases, content);
                if (response.IsSuccessStatusCode)
                {
                    // The list comes from the envelope's data member, with the same null handling
                    // as the other methods.
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<List<TypePurchases>>>(await response.Content.ReadAsStringAsync());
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
        /// GET with no body; the endpoint takes no request parameters. A null body yields an empty
        /// list, as in GetTypePurchases.
        /// </summary>
        public async Task<List<TypePayment>> GetTypePayments(ApiSettings appSettings)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                // Unlike the other calls this uses GetAsync, so no JSON content is built.
                var response = await client.GetAsync(appSettings.UrlGetTypePayments);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<List<TypePayment>>>(await response.Content.ReadAsStringAsync());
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
        /// Posts a new purchase and returns the server's result; on failure it returns an object
        /// whose Status is false, so the caller gets a status to check instead of null.
        /// </summary>
        public async Task<ResponseSavePurchase> SavePurchase(ApiSettings appSettings, RequestPurchases request)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlSavePurchase, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<ResponseSavePurchase>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // The failure object here and in the else branch are identical, so a null body
                    // and a non-success status look the same to the caller.
                    return new ResponseSavePurchase
                    {
                        Status = false,
                        Message = "Ocurrió un error, porfavor intentelo nuevamente",
                    };
                }
                else
                {
                    return new ResponseSavePurchase
                    {
                        Status = false,
                        Message = "Ocurrió un error, porfavor intentelo nuevamente",
                    };
                }
            }
        }

        /// <summary>
        /// Gets one page of a user's purchases, using the same flow and one-page fallback as
        /// GetProductsForOrder.
        /// </summary>
        public async Task<GetPurchasesByUserPagination> GetPurchasesByUser(ApiSettings appSettings, RequestPurchasesByUser request)
        {
            GetPurchasesByUserPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            // A new client per call keeps this method's Authorization header apart from concurrent
            // calls.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlPurchasesByUser, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetPurchasesByUserPagination>>(await response.Content.ReadAsStringAsync());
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
        /// Gets one page of the detail lines of a purchase; failures return the one-page fallback
        /// built below.
        /// </summary>
        public async Task<GetDetailPurchaseByPurchasePagination> GetDetailPurchasesByPurchase(ApiSettings appSettings, RequestDetailPurchasesByPurchase request)
        {
            GetDetailPurchaseByPurchasePagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlDetailPurchasesByPurchase, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetDetailPurchaseByPurchasePagination>>(await response.Content.ReadAsStringAsync());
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
        /// Posts a delete request and returns the string the server puts in data.
        /// </summary>
        public async Task<string> DeletePurchase(ApiSettings appSettings, RequestDeletePurchase request)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlDeletePurchase, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<string>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // An empty string here means a null body or failed status, but the server
                    // could also send an empty data value, so an empty result alone does not show
                    // which happened.
                    return "";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Posts a payment deposit and returns the server's data string, with the same empty-string
        /// fallback as DeletePurchase.
        /// </summary>
        public async Task<string> SavePaymentDeposit(ApiSettings appSettings, RequestPaymentDeposit request)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlSavePaymentDeposit, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<string>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // The null-body case and the failed-status case both return an empty string.
                    return "";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets one page of a store's wholesale order history; failures return the one-page
        /// fallback.
        /// </summary>
        public async Task<GetWholesaleOrderHistoricalPagination> GetWholesaleOrderHistorical(ApiSettings appSettings, RequestOrderWholesaleByStore request)
        {
            GetWholesaleOrderHistoricalPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlGetWholesaleOrderHistorical, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetWholesaleOrderHistoricalPagination>>(await response.Content.ReadAsStringAsync());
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
        /// Gets summary information for a store; a failure yields an InformationWholesale with
        /// every member at its default.
        /// </summary>
        public async Task<InformationWholesale> GetIndexInformationWholesale(ApiSettings appSettings, RequestStoreId request)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlGetIndexInformationWholesale, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<InformationWholesale>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // A default object rather than null, so the caller can read members without a
                    // null check but cannot tell the fallback from real zero values.
                    return new();
                }
                else
                {
                    return new();
                }
            }
        }

        /// <summary>
        /// Asks the server to approve the shipping status of one purchase and returns the server's
        /// data string.
        /// </summary>
        public async Task<string> ApprobeShippingStatusPurchase(ApiSettings appSettings, RequestPurchaseId request)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                string jsonRequest = JsonConvert.SerializeObject(request);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlApprobeShippingStatusPurchase, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<string>>(await response.Content.ReadAsStringAsync());
                    if (responseModel != null)
                    {
                        return responseModel.data;
                    }
                    // Failure here is the literal text Error, unlike DeletePurchase and
                    // SavePaymentDeposit which return an empty string, so a check written for one
                    // of them does not fit this method.
                    return "Error";
                }
                else
                {
                    return "Error";
                }
            }
        }

        /// <summary>
        /// Gets one page of a purchase's detail for the admin view; the request type is
        /// RequestEditPurchaseAndDetail, not the request type used by GetDetailPurchasesByPurchase.
        /// </summary>
        public async Task<GetPurchaseDetailForAdminPagination> GetPurchaseDetailForAdmin(ApiSettings appSettings, RequestEditPurchaseAndDetail requestDetailPurchase)
        {
            GetPurchaseDetailForAdminPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                // The parameter is serialized whole, as in the other POST methods.
                string jsonRequest = JsonConvert.SerializeObject(requestDetailPurchase);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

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
        /// Gets one page of a store's inventory detail for the admin view, with the same one-page
        /// fallback as the other paged calls.
        /// </summary>
        public async Task<GetDetailStoreInventoryForAdminPagination> GetDetailStoreInventoryByStoreId(ApiSettings appSettings, RequestDetailStoreInventoryForAdmin requestDetailStoreInventory)
        {
            GetDetailStoreInventoryForAdminPagination alternativeResponse = new()
            {
                Page = 1,
                Size = 1,
                TotalPages = 1
            };
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AuthToken);

                // The inventory request object becomes the JSON body unchanged; the store to read
                // is whatever it carries.
                string jsonRequest = JsonConvert.SerializeObject(requestDetailStoreInventory);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(appSettings.UrlGetDetailStoreInventoryByStoreId, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseModel = JsonConvert.DeserializeObject<ResponseModel<GetDetailStoreInventoryForAdminPagination>>(await response.Content.ReadAsStringAsync());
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
    }
}
