/*
 * Runs thirteen end-to-end scenarios against a live API server through the business-logic classes,
 * each checking fixed seed data. All tests share one ApiSettings from the collection fixture, so
 * every call goes to the same server process and database. Each scenario reads seed values,
 * performs writes through the same classes, and reads them back to confirm the change. Because the
 * server state persists across tests, each write targets its own users, stores or purchases, and
 * exact counts depend on those rows starting untouched.
 */
using MLM.Entities;
using MLM.Entities.Request;

namespace MLM.Logic.Tests
{
    /// <summary>
    /// One test for each job of ../shared/JOBS.md, through MLM.Logic against the stand-in and its
    /// seed data. Each test writes only rows that the other tests do not read.
    /// </summary>
    [Collection("StandIn")]
    public class JobTests
    {
        /// <summary>
        /// Shared, unmodified settings pointing every API URL at the fixture's loopback port; tests
        /// needing another token must use the fixture's WithToken copy instead of editing this
        /// instance.
        /// </summary>
        readonly ApiSettings settings;

        /// <summary>
        /// xUnit injects the single collection-wide fixture here, so the server is started once for
        /// all tests in the class.
        /// </summary>
        public JobTests(StandInFixture standIn)
        {
            settings = standIn.Settings;
        }

        [Fact]
        public async Task Job01_LogIn()
        {
            Login login = await new LoginBL().ValidateLoginAsync(settings, "jperez", "clave123");

            // The correct password must yield the seeded user 1 with separate first and last
            // names.
            Assert.Equal(1, login.UserId);
            Assert.Equal("Juan", login.Names);
            Assert.Equal("Pérez", login.LastName);
            // A wrong password must return null rather than throw, which is the contract callers
            // rely on to detect a failed login.
            Assert.Null(await new LoginBL().ValidateLoginAsync(settings, "jperez", "clave999"));
        }

        [Fact]
        public async Task Job02_Profile_ReadUpdateAndChangePassword()
        {
            InformationBL information = new InformationBL();
            UserProfile profile = await information.GetUserProfile(settings, new RequestGetUserProfile { UserId = 6 });
            Assert.Equal("rtorres", profile.UserName);
            // The birth date string is expected day-first with a four-digit year, so 30 January
            // 1988 becomes "30/01/1988".
            Assert.Equal("30/01/1988", profile.BirthDateString);

            // Names, last name and birth date are copied from the profile just read so that only
            // mail and address change; the re-read then isolates those two fields.
            ResponseSaveUser saved = await information.UpdateUser(settings, new RequestUpdateUserProfile
            {
                UserId = 6,
                Names = profile.Names,
                LastName = profile.LastName,
                Mail = "rosa.torres@correo.pe",
                Address = "Av. Bolognesi 77",
                BirthDate = profile.BirthDate,
            });
            Assert.True(saved.Status);
            UserProfile updated = await information.GetUserProfile(settings, new RequestGetUserProfile { UserId = 6 });
            Assert.Equal("rosa.torres@correo.pe", updated.Mail);
            Assert.Equal("Av. Bolognesi 77", updated.Address);

            // An empty string is treated as failure, so any non-empty result counts as a
            // successful password change.
            string changed = await information.UpdatePassword(settings, new RequestUpdatePassword { UserName = "rtorres", CurrentPassword = "clave678", NewPassword = "nueva678" });
            Assert.NotEqual("", changed);
            // After the change the new password must log user 6 in and the old one must be
            // refused, proving the stored password was replaced rather than added.
            Assert.Equal(6, (await new LoginBL().ValidateLoginAsync(settings, "rtorres", "nueva678")).UserId);
            Assert.Null(await new LoginBL().ValidateLoginAsync(settings, "rtorres", "clave678"));
        }

        [Fact]
        public async Task Job03_Locations_DepartmentProvinceDistrict()
        {
            LocationBL location = new LocationBL();
            List<Department> departments = await location.GetDepartment(settings, new RequestLocation());
            // Exactly one department named Lima must exist; its id drives the province query.
            Department lima = Assert.Single(departments, d => d.Description == "Lima");
            List<Province> provinces = await location.GetProvince(settings, new RequestLocation { DepartmentId = lima.DepartmentId });
            // Province order matters: index 0 must be the Lima province, whose id is used for the
            // district query below.
            Assert.Equal(new[] { "Lima", "Barranca" }, provinces.Select(p => p.Description));
            List<District> districts = await location.GetDistrict(settings, new RequestLocation { ProvinceId = provinces[0].ProvinceId });
            Assert.Equal(new[] { "Lima", "Miraflores" }, districts.Select(d => d.Description));
        }

        [Fact]
        public async Task Job04_SponsorNetwork()
        {
            NetworkDataByUser network = await new NetworkBL().GetUserNetwork(settings, new RequestUserNetwork { UserId = 1 });
            // User 1's network has five members across two arms.
            Assert.Equal(5, network.userNetwork.NetworkQuantity);
            Assert.Equal(2, network.userNetwork.Arm);
            // The feed counts must be consistent: 3 active plus 2 inactive equals the 5 total, and
            // 2 of them are new.
            Assert.Equal(new[] { 5, 3, 2, 2 }, new[] { network.networkFeed.TotalEntrepreneurs, network.networkFeed.ActiveEntrepreneurs, network.networkFeed.NewEntrepreneurs, network.networkFeed.InactiveEntrepreneurs });

            // Patron network of user 2 must contain only the person they sponsored, with that
            // person's own network count of 1.
            List<UserNetwork> sponsored = await new NetworkBL().GetPatronNetwork(settings, new RequestPatronNetwork { UserId = 2 });
            UserNetwork ana = Assert.Single(sponsored);
            Assert.Equal("Ana Rojas", ana.Names);
            Assert.Equal(1, ana.NetworkQuantity);

            List<NetworkPeriodForMLM> periods = await new NetworkPeriodBL().GetNetworkPeriodForMLM(settings);
            // Periods are expected in chronological order, November before December.
            Assert.Equal(new[] { "Noviembre 2026", "Diciembre 2026" }, periods.Select(p => p.PeriodName));
        }

        [Fact]
        public async Task Job05_PackagesForUserEdit()
        {
            List<PackageDropDown> packages = await new PackageBL().GetPackageDropDown(settings);

            // The dropdown must return all three packages in this order.
            Assert.Equal(new[] { "Paquete Básico", "Paquete Empresario", "Paquete Élite" }, packages.Select(p => p.NamePackage));
        }

        [Fact]
        public async Task Job06_Shopping_FindTypesAndSave()
        {
            OrderBL order = new OrderBL();
            // The search term is upper case while product names are mixed case, so the expected
            // match depends on case-insensitive search; with page size 1, two matches give two
            // pages and page 2 holds the second.
            GetProductsPagination products = await order.GetProductsForOrder(settings, new RequestProductByNamePagination { ProductName = "CAFÉ", Page = 2, Size = 1 });
            Assert.Equal(2, products.TotalPages);
            Assert.Equal("Café Instantáneo 200g", Assert.Single(products.ProductStore).ProductName);

            List<TypePurchases> types = await order.GetTypePurchases(settings, new UserIdByTypePurchases { UserId = 4 });
            // User 4 may only use purchase types 2 and 3; types[0] (2) is then used for the
            // purchase below.
            Assert.Equal(new[] { 2, 3 }, types.Select(t => t.TypePurchaseId));
            List<TypePayment> payments = await order.GetTypePayments(settings);
            Assert.Contains(payments, p => p.Description == "Transferencia");

            // The purchase is written for user 5, not user 4, so user 5 must have no other
            // purchases for the Single check below to hold.
            ResponseSavePurchase saved = await order.SavePurchase(settings, new RequestPurchases
            {
                UserId = 5,
                StoreId = 2,
                TypePurchaseId = types[0].TypePurchaseId,
                TypePayment = "Transferencia",
                purchaseDetail = new List<SessionPurchaseDetail> { new SessionPurchaseDetail { ProductId = 2, Quantity = 2 } },
            });
            // The message is passed as the assertion text so a failed save shows the server's
            // reason.
            Assert.True(saved.Status, saved.Message);
            GetPurchasesByUserPagination purchases = await order.GetPurchasesByUser(settings, new RequestPurchasesByUser { UserId = 5, Page = 1, Size = 10 });
            // The save message is expected to contain the new purchase id, which ties the listed
            // purchase to this save.
            Assert.Contains(Assert.Single(purchases.PurchasesByUsers).PurchaseId.ToString(), saved.Message);
        }

        [Fact]
        public async Task Job07_MyPurchases_ListDetailDeleteAndPay()
        {
            OrderBL order = new OrderBL();
            RequestPurchases purchase = new RequestPurchases
            {
                UserId = 3,
                StoreId = 1,
                TypePurchaseId = 2,
                TypePayment = "Efectivo",
                purchaseDetail = new List<SessionPurchaseDetail>
                {
                    new SessionPurchaseDetail { ProductId = 1, Quantity = 2 },
                    new SessionPurchaseDetail { ProductId = 3, Quantity = 1 },
                },
            };
            // The same request is saved twice to create two separate purchases for user 3, who
            // must start with none for the count of 2 to hold.
            Assert.True((await order.SavePurchase(settings, purchase)).Status);
            Assert.True((await order.SavePurchase(settings, purchase)).Status);
            GetPurchasesByUserPagination purchases = await order.GetPurchasesByUser(settings, new RequestPurchasesByUser { UserId = 3, Page = 1, Size = 10 });
            Assert.Equal(2, purchases.PurchasesByUsers.Count);
            // The list is expected newest first, so index 0 is the second save and index 1 the
            // first.
            PurchasesByUser newest = purchases.PurchasesByUsers[0];
            // Net amount 72 is the sum of the two line subtotals checked below, 60 + 12; 24 is the
            // expected point total for the same lines.
            Assert.Equal(72, newest.NetAmount);
            Assert.Equal(24, newest.RealPoints);
            Assert.Equal("Pendiente", newest.StatusPurchase);

            GetDetailPurchaseByPurchasePagination detail = await order.GetDetailPurchasesByPurchase(settings, new RequestDetailPurchasesByPurchase { PurchaseId = newest.PurchaseId, Page = 1, Size = 10 });
            Assert.Equal(new[] { 60.0, 12.0 }, detail.DetailPurchaseByPurchases.Select(d => d.SubtotalNetAmount));

            // Deleting a pending purchase returns non-empty text on success.
            Assert.NotEqual("", await order.DeletePurchase(settings, new RequestDeletePurchase { PurchaseId = newest.PurchaseId }));
            int paidId = purchases.PurchasesByUsers[1].PurchaseId;
            // Recording a deposit voucher is expected to turn the older purchase from Pendiente to
            // Pagado and store the image name.
            Assert.NotEqual("", await order.SavePaymentDeposit(settings, new RequestPaymentDeposit { PurchaseId = paidId, ImageUrl = "voucher-pago.jpg" }));
            // Only the paid purchase should remain, confirming both the delete and the payment.
            PurchasesByUser paid = Assert.Single((await order.GetPurchasesByUser(settings, new RequestPurchasesByUser { UserId = 3, Page = 1, Size = 10 })).PurchasesByUsers);
            Assert.Equal(paidId, paid.PurchaseId);
            Assert.Equal("Pagado", paid.StatusPurchase);
            Assert.Equal("voucher-pago.jpg", paid.ImageUrl);
            // A paid purchase cannot be deleted, signalled by an empty string result.
            Assert.Equal("", await order.DeletePurchase(settings, new RequestDeletePurchase { PurchaseId = paidId }));
        }

        [Fact]
        public async Task Job08_WholesaleStore_HomeAndHistory()
        {
            OrderBL order = new OrderBL();
            // Store 2's home summary reads its name, amount and commission from seed data.
            InformationWholesale home = await order.GetIndexInformationWholesale(settings, new RequestStoreId { StoreId = 2 });
            Assert.Equal("Tienda Norte", home.StoreName);
            Assert.Equal(820, home.Amount);
            Assert.Equal(40, home.Commission);

            // Page size 2 over store 1's history gives two pages; the first page holds orders 4
            // then 2, so the list is ordered by id descending.
            GetWholesaleOrderHistoricalPagination history = await order.GetWholesaleOrderHistorical(settings, new RequestOrderWholesaleByStore { StoreId = 1, Page = 1, Size = 2 });
            Assert.Equal(2, history.TotalPages);
            Assert.Equal(new[] { 4, 2 }, history.OrderWholesaleHistoricals.Select(o => o.WholesaleOrderId));
        }

        [Fact]
        public async Task Job09_WholesaleCommissions_WithdrawalReducesWhatIsToBeCollected()
        {
            CommissionBL commission = new CommissionBL();
            List<ComissionPeriodForComission> periods = await commission.GetComissionPeriodForComission(settings);
            // Uses the second commission period returned, so the period list order is part of what
            // is tested.
            RequestCommissionWholesaleByViewStore view = new RequestCommissionWholesaleByViewStore { StoreId = 1, CommissionPeriodId = periods[1].CommissionPeriodId };
            CommissionWholesaleByViewStore before = await commission.CommissionWholesaleByView(settings, view);
            // Before any withdrawal, the amount to collect is history minus current: 230 − 80 =
            // 170.
            Assert.Equal(new[] { 230.0, 80.0, 170.0 }, new[] { before.HistoryCommission, before.CurrentCommission, before.CommissionToBeCollected });

            // Withdrawing 170.5 exceeds the 170 available and must be refused; this call also
            // omits a concept.
            Assert.False(await commission.SaveMovementOfCommitteesWholesale(settings, new RequestSaveMovementOfCommitteesWholesaleByUser { StoreId = 1, TypeOfMovement = "Retiro", Amount = 170.5 }));
            Assert.True(await commission.SaveMovementOfCommitteesWholesale(settings, new RequestSaveMovementOfCommitteesWholesaleByUser { StoreId = 1, TypeOfMovement = "Retiro", Concept = "Retiro de comisión", Amount = 50 }));
            // After the accepted 50 withdrawal, the amount to collect drops from 170 to 120.
            Assert.Equal(120, (await commission.CommissionWholesaleByView(settings, view)).CommissionToBeCollected);
            GetMovementOfCommitteesWholesalePagination movements = await commission.GetMovementOfCommitteesWholesaleForUser(settings, new RequestMovementOfCommitteesWholesaleForUser { StoreId = 1, Page = 1, Size = 2 });
            // Page size 2 and two pages means store 1 has three or four movements in total; the
            // newest is listed first.
            Assert.Equal(2, movements.TotalPages);
            Assert.Equal(50, movements.MovementOfCommitteesWholesaleForUser[0].Amount);
            // A new withdrawal starts as Pendiente.
            Assert.Equal("Pendiente", movements.MovementOfCommitteesWholesaleForUser[0].Status);
        }

        [Fact]
        public async Task Job10_AdminPurchases_EditApproveAndDelete()
        {
            PurchaseBL purchase = new PurchaseBL();
            GetPurchaseForAdminPagination list = await purchase.GetPurchaseForAdmin(settings, new RequestPurchaseForAdmin { Page = 1, Size = 50 });
            // Admin list ids are strings, so the match compares against "3"; page size 50 is large
            // enough to hold every seeded purchase.
            PurchasesForAdmin row = Assert.Single(list.PurchaseForAdmin, p => p.PurchaseId == "3");
            // Date is day-first and time is hours:minutes, each read from separate fields.
            Assert.Equal(new[] { "Ana", "01/12/2026", "09:05", "voucher-3.jpg" }, new[] { row.Names, row.RegistrationDate, row.RegistrationTime, row.Voucher });

            EditPurchaseAdmin edit = await purchase.GetEditPurchaseAndDetail(settings, new RequestEditPurchaseAndDetail { PurchaseId = 3, Page = 1, Size = 2 });
            // Two pages at size 2 with one line on page 2 means purchase 3 has exactly three
            // detail lines.
            Assert.Equal(2, edit.PurchaseDetailPagination.TotalPages);
            Assert.Equal(2, edit.PurchaseDetailPagination.PurchaseDetailForAdmin.Count);
            RequestEditPurchaseAndDetail secondPage = new RequestEditPurchaseAndDetail { PurchaseId = 3, Page = 2, Size = 2 };
            PurchaseDetailAdmin line = Assert.Single((await purchase.GetPurchaseDetailForAdmin(settings, secondPage)).PurchaseDetailForAdmin);
            Assert.Equal(50, line.SubtotalNetAmount);
            // The OrderBL and PurchaseBL versions of the same detail query must return the same
            // line for the same page.
            Assert.Equal(line.ProductName, Assert.Single((await new OrderBL().GetPurchaseDetailForAdmin(settings, secondPage)).PurchaseDetailForAdmin).ProductName);

            List<TypePurchasesForEditPurchase> types = await purchase.GetTypePurchasesForEditPurchase(settings);
            List<TypePaymentForEditPurchase> payments = await purchase.GetTypePaymentsForEditPurchase(settings);
            Assert.Equal(4, types.Count);
            TypePaymentForEditPurchase transfer = Assert.Single(payments, p => p.Description == "Transferencia");
            // Type 9 is expected to be rejected by the update, returning false.
            Assert.False(await purchase.UpdatePurchaseForAdmin(settings, new RequestUpdatePurchaseAdmin { PurchaseId = 3, TypePurchaseId = 9, TypePaymentId = transfer.TypePaymentId }));
            // types[1] is the type the update sets, and the same value is checked after the
            // re-read below.
            Assert.True(await purchase.UpdatePurchaseForAdmin(settings, new RequestUpdatePurchaseAdmin { PurchaseId = 3, TypePurchaseId = types[1].TypePurchaseId, TypePaymentId = transfer.TypePaymentId, StatusPurchase = "Pagado" }));
            // Approval returns the text "Error" on failure, so anything else is accepted as
            // success.
            Assert.NotEqual("Error", await new OrderBL().ApprobeShippingStatusPurchase(settings, new RequestPurchaseId { PurchaseId = 3 }));
            edit = await purchase.GetEditPurchaseAndDetail(settings, new RequestEditPurchaseAndDetail { PurchaseId = 3, Page = 1, Size = 2 });
            // The re-read confirms type, payment description and shipping status all changed
            // together.
            Assert.Equal(new object[] { types[1].TypePurchaseId, "Transferencia", "Aprobado" }, new object[] { edit.TypePurchaseId, edit.TypePayment, edit.ShippingStatus });

            // Purchase 4 is removed through the admin path, and the next list must no longer
            // contain it.
            Assert.NotEqual("Error", await purchase.DeletePurchase(settings, new RequestDeletePurchase { PurchaseId = 4 }));
            Assert.DoesNotContain((await purchase.GetPurchaseForAdmin(settings, new RequestPurchaseForAdmin { Page = 1, Size = 50 })).PurchaseForAdmin, p => p.PurchaseId == "4");
        }

        [Fact]
        public async Task Job11_AdminReports_HoldOnlyTheirDateRange()
        {
            RequestPurchaseForReport november = new RequestPurchaseForReport { StartDate = new DateTime(2026, 11, 1), EndDate = new DateTime(2026, 11, 20) };
            // TrimEnd drops the trailing newline so splitting gives no empty final row; Skip(1)
            // below removes the header row and column 0 is the purchase id.
            string[] purchases = (await new PurchaseBL().GeneratePurchaseReport(settings, november)).TrimEnd().Split('\n');
            // Only purchases 1 and 2 fall between 1 and 20 November, so later seed purchases must
            // be excluded.
            Assert.Equal(new[] { "1", "2" }, purchases.Skip(1).Select(l => l.Split(',')[0]));
            Assert.StartsWith("1,05/11/2026,María López,Tienda Central,", purchases[1]);

            string[] lines = (await new PurchaseBL().GenerateDetailPurchaseReport(settings, november)).TrimEnd().Split('\n');
            // Detail report rows are checked whole, in purchase then line order, for the same date
            // range.
            Assert.Equal(new[] { "1,Café Orgánico 250g,2,60,20,16", "1,Galletas de Avena,1,12,4,3", "2,Té Verde 100g,3,60,18,15" }, lines.Skip(1));
        }

        [Fact]
        public async Task Job12_AdminAvailableBalances_Paged()
        {
            AvailableBalanceBL balance = new AvailableBalanceBL();
            GetAvailableBalanceForAdminPagination first = await balance.GetAvailableBalanceForAdmin(settings, new RequestAvailableBalanceForAdmin { Page = 1, Size = 2 });
            GetAvailableBalanceForAdminPagination second = await balance.GetAvailableBalanceForAdmin(settings, new RequestAvailableBalanceForAdmin { Page = 2, Size = 2 });

            // Three balances at page size 2 give two pages, with the third on page 2.
            Assert.Equal(2, first.TotalPages);
            // The first page is ordered with the larger amount first.
            Assert.Equal(new[] { 1500.5, 820 }, first.AvailableBalanceForAdmin.Select(b => b.Amount));
            Assert.Equal("Tienda Sur", Assert.Single(second.AvailableBalanceForAdmin).StoreName);
        }

        [Fact]
        public async Task Job13_AdminStoreInventory()
        {
            GetDetailStoreInventoryForAdminPagination inventory = await new OrderBL().GetDetailStoreInventoryByStoreId(settings, new RequestDetailStoreInventoryForAdmin { StoreId = 2, Page = 1, Size = 10 });

            // Two inventory rows fit in one page of size 10; product order and quantities are
            // checked pairwise.
            Assert.Equal(1, inventory.TotalPages);
            Assert.Equal(new[] { "Café Orgánico 250g", "Café Instantáneo 200g" }, inventory.DetailStoreInventoryForAdmin.Select(i => i.ProductName));
            Assert.Equal(new[] { 12, 30 }, inventory.DetailStoreInventoryForAdmin.Select(i => i.Quantity));
        }
    }
}
