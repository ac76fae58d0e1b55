using System.Net;
using MLM.Entities;
using MLM.Entities.Request;

namespace MLM.Logic.Tests
{
    /// <summary>
    /// The failure paths of the clients: the fallback of each kind for a refused call (a wrong
    /// AuthToken gives 401), and the answers for rejected input.
    /// </summary>
    [Collection("StandIn")]
    public class ErrorPathTests
    {
        readonly ApiSettings settings;
        readonly ApiSettings refused;

        public ErrorPathTests(StandInFixture standIn)
        {
            settings = standIn.Settings;
            refused = standIn.WithToken("not-the-token");
        }

        [Fact]
        public async Task RefusedCall_PagedListsGiveAOnePagePlaceholder()
        {
            GetPurchasesByUserPagination purchases = await new OrderBL().GetPurchasesByUser(refused, new RequestPurchasesByUser { UserId = 2, Page = 3, Size = 10 });
            EditPurchaseAdmin edit = await new PurchaseBL().GetEditPurchaseAndDetail(refused, new RequestEditPurchaseAndDetail { PurchaseId = 3, Page = 1, Size = 10 });

            // Whatever page was asked, the placeholder comes back as page 1 of 1 with size 1. Its
            // rows are null, not empty, so a caller that loops over them needs a null guard.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { purchases.Page, purchases.Size, purchases.TotalPages });
            Assert.Null(purchases.PurchasesByUsers);
            // The edit placeholder still carries a nested detail page, since the assertion reads
            // its TotalPages.
            Assert.Equal(0, edit.PurchaseId);
            Assert.Equal(1, edit.PurchaseDetailPagination.TotalPages);
        }

        [Fact]
        public async Task RefusedCall_ListsGiveAnEmptyList()
        {
            Assert.Empty(await new LocationBL().GetDepartment(refused, new RequestLocation()));
            Assert.Empty(await new CommissionBL().GetComissionPeriodForComission(refused));
        }

        [Fact]
        public async Task RefusedCall_LoginAndNetworkGiveNull()
        {
            Assert.Null(await new LoginBL().ValidateLoginAsync(refused, "jperez", "clave123"));
            // Login and both network calls give null on refusal, where the profile and store calls
            // below give an object with default fields.
            Assert.Null(await new NetworkBL().GetUserNetwork(refused, new RequestUserNetwork { UserId = 1 }));
            Assert.Null(await new NetworkBL().GetPatronNetwork(refused, new RequestPatronNetwork { UserId = 1 }));
        }

        [Fact]
        public async Task RefusedCall_ObjectsGiveADefaultObject()
        {
            InformationWholesale home = await new OrderBL().GetIndexInformationWholesale(refused, new RequestStoreId { StoreId = 1 });
            UserProfile profile = await new InformationBL().GetUserProfile(refused, new RequestGetUserProfile { UserId = 1 });

            Assert.Equal(0, home.StoreId);
            Assert.Null(home.StoreName);
            Assert.Null(profile.UserName);
            // An empty RequestPurchases is enough because the body never reaches an endpoint.
            // Status false here looks the same as the rejected purchase in
            // SavePurchase_WithNoLines_GivesStatusFalse.
            Assert.False((await new OrderBL().SavePurchase(refused, new RequestPurchases())).Status);
        }

        [Fact]
        public async Task RefusedCall_StringsGiveTheirSentinel()
        {
            // The same refused delete gives "" from OrderBL and "Error" from PurchaseBL, so a
            // caller must test the sentinel of the client it uses.
            Assert.Equal("", await new OrderBL().DeletePurchase(refused, new RequestDeletePurchase { PurchaseId = 2 }));
            Assert.Equal("Error", await new PurchaseBL().DeletePurchase(refused, new RequestDeletePurchase { PurchaseId = 2 }));
            Assert.Equal("Error", await new OrderBL().ApprobeShippingStatusPurchase(refused, new RequestPurchaseId { PurchaseId = 2 }));
        }

        [Fact]
        public async Task EmptySuccessBody_ListsGiveAnEmptyListAndTheStoreADefaultObject()
        {
            string url = $"http://127.0.0.1:{StandInFixture.FreePort()}/";
            using HttpListener emptyServer = new HttpListener();
            emptyServer.Prefixes.Add(url);
            emptyServer.Start();
            // Each request is accepted and its response closed at once, which sends status 200
            // with no body. Disposing the listener at the end of the test makes the pending
            // GetContextAsync fail, which ends the discarded loop.
            _ = Task.Run(async () =>
            {
                while (emptyServer.IsListening)
                {
                    (await emptyServer.GetContextAsync()).Response.Close();
                }
            });
            // The listener ignores the path, so one URL serves all eight settings set here.
            ApiSettings empty = new ApiSettings
            {
                UrlGetComissionPeriodForComission = url,
                UrlCommissionWholesaleByView = url,
                UrlGetNetworkPeriodForMLM = url,
                UrlGetAllPackagesForUserEdit = url,
                UrlGetTypePurchases = url,
                UrlGetTypePayments = url,
                UrlTypePurchasesForEditPurchase = url,
                UrlTypePaymentsForEditPurchase = url,
            };

            Assert.Empty(await new CommissionBL().GetComissionPeriodForComission(empty));
            // Unlike the lists, the commission view is expected to give an object with
            // CommissionToBeCollected 0 from an empty body.
            Assert.Equal(0, (await new CommissionBL().CommissionWholesaleByView(empty, new RequestCommissionWholesaleByViewStore { StoreId = 1 })).CommissionToBeCollected);
            Assert.Empty(await new NetworkPeriodBL().GetNetworkPeriodForMLM(empty));
            Assert.Empty(await new PackageBL().GetPackageDropDown(empty));
            Assert.Empty(await new OrderBL().GetTypePurchases(empty, new UserIdByTypePurchases { UserId = 4 }));
            Assert.Empty(await new OrderBL().GetTypePayments(empty));
            Assert.Empty(await new PurchaseBL().GetTypePurchasesForEditPurchase(empty));
            Assert.Empty(await new PurchaseBL().GetTypePaymentsForEditPurchase(empty));
        }

        [Fact]
        public async Task UpdateUser_WithAnEmptyField_GivesStatusFalseWithTheServersMessage()
        {
            ResponseSaveUser saved = await new InformationBL().UpdateUser(settings, new RequestUpdateUserProfile { UserId = 3, Names = "Carlos", LastName = "García", Mail = "" });

            Assert.False(saved.Status);
            Assert.Equal("El campo Correo es obligatorio", saved.Message);
        }

        [Fact]
        public async Task UpdatePassword_WithAWrongCurrentPassword_GivesEmpty()
        {
            string changed = await new InformationBL().UpdatePassword(settings, new RequestUpdatePassword { UserName = "mlopez", CurrentPassword = "clave000", NewPassword = "otra" });

            Assert.Equal("", changed);
            // Logging in with the unchanged password shows that the rejected call stored nothing.
            Assert.NotNull(await new LoginBL().ValidateLoginAsync(settings, "mlopez", "clave234"));
        }

        [Fact]
        public async Task SavePurchase_WithNoLines_GivesStatusFalse()
        {
            ResponseSavePurchase saved = await new OrderBL().SavePurchase(settings, new RequestPurchases { UserId = 2, StoreId = 1, TypePurchaseId = 2, purchaseDetail = new List<SessionPurchaseDetail>() });

            Assert.False(saved.Status);
            Assert.Equal("La compra no tiene productos", saved.Message);
        }

        [Fact]
        public void BirthDateString_IsEmptyWhenUnsetAndDayFirstOtherwise()
        {
            Assert.Equal("", new UserProfile().BirthDateString);
            // The day and month are zero-padded and the day comes first.
            Assert.Equal("14/03/1985", new UserProfile { BirthDate = new DateTime(1985, 3, 14) }.BirthDateString);
        }
    }
}
