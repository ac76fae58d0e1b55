// Stand-in for ApiMLM, the server that MLM.Logic calls; it is not the real API. It serves the URLs
// of ApiSettings that MLM.Logic uses at /api/<setting name without Url>, refuses a bearer token other
// than its own AuthToken with 401, and answers each call from the request and the data that it keeps
// in memory, seeded from seed.json at start. Writes change that memory only.
using System.Globalization;
using System.Text;
using System.Text.Json;
using ApiMLM;
using MLM.Entities;
using MLM.Entities.Request;

WebApplication app = WebApplication.CreateBuilder(args).Build();
string authorization = "Bearer " + app.Configuration["AuthToken"];
SeedData data = JsonSerializer.Deserialize<SeedData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")), JsonSerializerOptions.Web);
data.Purchases.ForEach(ComputeTotals);
SemaphoreSlim gate = new SemaphoreSlim(1);

app.Use(async (context, next) =>
{
    if (context.Request.Headers.Authorization != authorization)
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }
    // One call at a time, so that the lists in memory are never read while another call writes them.
    await gate.WaitAsync();
    try
    {
        await next();
    }
    finally
    {
        gate.Release();
    }
});

RouteGroupBuilder api = app.MapGroup("/api");

//******** Users ********//
api.MapPost("/Login", (LoginRequest request) =>
{
    StubUser user = data.Users.FirstOrDefault(u => u.Profile.UserName == request.UserId && u.Password == request.Password);
    if (user is null)
        return Fail(StatusCodes.Status401Unauthorized, "Usuario o contraseña incorrectos");
    return Ok(new Login { UserId = user.UserId, Document = user.Profile.Document, Names = user.Profile.Names, LastName = user.Profile.LastName, TypeClient = user.TypeClient });
});

api.MapPost("/GetUserProfile", (RequestGetUserProfile request) =>
{
    StubUser user = FindUser(request.UserId);
    return user is null ? NotFound("el usuario") : Ok(user.Profile);
});

api.MapPost("/UpdateUser", (RequestUpdateUserProfile request) =>
{
    StubUser user = FindUser(request.UserId);
    if (user is null)
        return NotFound("el usuario");
    string missing = string.IsNullOrWhiteSpace(request.Names) ? "Nombres"
        : string.IsNullOrWhiteSpace(request.LastName) ? "Apellidos"
        : string.IsNullOrWhiteSpace(request.Mail) ? "Correo"
        : null;
    if (missing is not null)
        return Fail(StatusCodes.Status400BadRequest, $"El campo {missing} es obligatorio");
    // The user name is the login, not a profile field that this call changes.
    request.UserName = user.Profile.UserName;
    user.Profile = request;
    return Ok(new ResponseSaveUser { UserId = user.UserId, Status = true, Message = "Datos actualizados correctamente" });
});

api.MapPost("/UpdatePassword", (RequestUpdatePassword request) =>
{
    StubUser user = data.Users.FirstOrDefault(u => u.Profile.UserName == request.UserName);
    if (user is null || user.Password != request.CurrentPassword)
        return Fail(StatusCodes.Status400BadRequest, "La contraseña actual no es correcta");
    user.Password = request.NewPassword;
    return Ok("Contraseña actualizada correctamente");
});

//******** Locations ********//
api.MapPost("/GetDepartment", (RequestLocation request) => Ok(data.Departments));
api.MapPost("/GetProvince", (RequestLocation request) => Ok(data.Provinces.Where(p => p.DepartmentId == request.DepartmentId).ToList()));
api.MapPost("/GetDistrict", (RequestLocation request) => Ok(data.Districts.Where(d => d.ProvinceId == request.ProvinceId).ToList()));

//******** Network ********//
api.MapPost("/GetUserNetwork", (RequestUserNetwork request) =>
{
    StubUser user = FindUser(request.UserId);
    if (user is null)
        return NotFound("el usuario");
    List<StubUser> downline = Downline(user.UserId);
    int active = downline.Count(u => u.Active);
    NetworkFeedByUser feed = new NetworkFeedByUser { TotalEntrepreneurs = downline.Count, ActiveEntrepreneurs = active, NewEntrepreneurs = downline.Count(u => u.New), InactiveEntrepreneurs = downline.Count - active };
    return Ok(new NetworkDataByUser { userNetwork = NetworkRow(user), networkFeed = feed });
});
api.MapPost("/GetPatronNetwork", (RequestPatronNetwork request) => Ok(data.Users.Where(u => u.Network.PatronId == request.UserId).Select(NetworkRow).ToList()));

//******** Lists ********//
api.MapGet("/GetNetworkPeriodForMLM", () => Ok(data.NetworkPeriods));
api.MapGet("/GetComissionPeriodForComission", () => Ok(data.CommissionPeriods));
api.MapGet("/GetAllPackagesForUserEdit", () => Ok(data.Packages));
api.MapGet("/GetTypePayments", () => Ok(data.TypePayments));
api.MapGet("/TypePaymentsForEditPurchase", () => Ok(data.TypePayments));
api.MapGet("/TypePurchasesForEditPurchase", () => Ok(data.TypePurchases));
api.MapPost("/GetTypePurchases", (UserIdByTypePurchases request) =>
{
    List<int> allowed = FindUser(request.UserId)?.TypePurchaseIds ?? new List<int>();
    return Ok(data.TypePurchases.Where(t => allowed.Contains(t.TypePurchaseId)).ToList());
});

//******** Shopping ********//
api.MapPost("/GetProductsByName", (RequestProductByNamePagination request) =>
{
    IEnumerable<ProductStore> found = data.Products.Where(p => p.ProductName.Contains(request.ProductName ?? "", StringComparison.OrdinalIgnoreCase));
    List<ProductStore> rows = Page(found, request.Page, request.Size, out int totalPages);
    return Ok(new GetProductsPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, ProductStore = rows });
});

// The body is a RequestPurchases; the fields that only the server sets are set here.
api.MapPost("/SavePurchase", (StubPurchase purchase) =>
{
    string error = FindUser(purchase.UserId) is null ? "El usuario no existe"
        : FindStore(purchase.StoreId) is null ? "La tienda no existe"
        : FindTypePurchase(purchase.TypePurchaseId) is null ? "El tipo de compra no existe"
        : purchase.purchaseDetail is null || purchase.purchaseDetail.Count == 0 ? "La compra no tiene productos"
        : purchase.purchaseDetail.Any(d => FindProduct(d.ProductId) is null) ? "Uno de los productos no existe"
        : purchase.purchaseDetail.Any(d => d.Quantity < 1) ? "La cantidad de cada producto debe ser al menos 1"
        : null;
    if (error is not null)
        return Ok(new ResponseSavePurchase { Status = false, Message = error });
    purchase.PurchaseId = data.Purchases.Select(p => p.PurchaseId).DefaultIfEmpty().Max() + 1;
    purchase.StatusPurchase = "Pendiente";
    purchase.ShippingStatus = "Pendiente";
    purchase.ImageUrl = null;
    purchase.PaymentTime = null;
    purchase.CreationTime = DateTime.Now;
    ComputeTotals(purchase);
    data.Purchases.Add(purchase);
    return Ok(new ResponseSavePurchase { Status = true, Message = $"Compra {purchase.PurchaseId} registrada correctamente" });
});

api.MapPost("/PurchasesByUser", (RequestPurchasesByUser request) =>
{
    IEnumerable<PurchasesByUser> purchases = data.Purchases.Where(p => p.UserId == request.UserId).OrderByDescending(p => p.CreationTime).Select(p => new PurchasesByUser
    {
        PurchaseId = p.PurchaseId,
        NetAmount = p.NetAmount,
        RealPoints = p.RealPoints,
        PromotionPoints = p.PromotionPoints,
        StoreName = FindStore(p.StoreId)?.StoreName,
        StatusPurchase = p.StatusPurchase,
        TypePurchase = FindTypePurchase(p.TypePurchaseId)?.NameTypePurchase,
        Receipt = p.Receipt,
        TypeDocumentReceipt = p.TypeDocumentReceipt,
        TypePayment = p.TypePayment,
        ImageUrl = p.ImageUrl,
        CreationTime = p.CreationTime,
    });
    List<PurchasesByUser> rows = Page(purchases, request.Page, request.Size, out int totalPages);
    return Ok(new GetPurchasesByUserPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, PurchasesByUsers = rows });
});

api.MapPost("/DetailPurchasesByPurchase", (RequestDetailPurchasesByPurchase request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    if (purchase is null)
        return NotFound("la compra");
    IEnumerable<DetailPurchaseByPurchase> lines = DetailLines(purchase).Select(l => new DetailPurchaseByPurchase
    {
        ProductName = l.ProductName,
        ImageName = l.ImageName,
        Quantity = l.Quantity,
        SubtotalNetAmount = l.SubtotalNetAmount,
        SubtotalPoints = l.SubtotalPoints,
        SubtotalPointsNetwork = l.SubtotalPointsNetwork,
    });
    List<DetailPurchaseByPurchase> rows = Page(lines, request.Page, request.Size, out int totalPages);
    return Ok(new GetDetailPurchaseByPurchasePagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, DetailPurchaseByPurchases = rows });
});

api.MapPost("/DeletePurchase", (RequestDeletePurchase request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    if (purchase is null)
        return NotFound("la compra");
    if (purchase.StatusPurchase != "Pendiente")
        return Fail(StatusCodes.Status400BadRequest, "Solo se puede eliminar una compra pendiente de pago");
    data.Purchases.Remove(purchase);
    return Ok($"Compra {purchase.PurchaseId} eliminada correctamente");
});

api.MapPost("/SavePaymentDeposit", (RequestPaymentDeposit request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    if (purchase is null)
        return NotFound("la compra");
    if (string.IsNullOrWhiteSpace(request.ImageUrl))
        return Fail(StatusCodes.Status400BadRequest, "Adjunte el voucher del depósito");
    purchase.ImageUrl = request.ImageUrl;
    purchase.PaymentTime = DateTime.Now;
    purchase.StatusPurchase = "Pagado";
    return Ok($"Pago de la compra {purchase.PurchaseId} registrado correctamente");
});

//******** Wholesale ********//
api.MapPost("/GetWholesaleOrderHistorical", (RequestOrderWholesaleByStore request) =>
{
    IEnumerable<OrderWholesaleHistorical> orders = data.WholesaleOrders.Where(o => o.StoreId == request.StoreId)
        .OrderByDescending(o => DateTime.ParseExact(o.RegistrationDateOrder + " " + o.RegistrationTimeOrder, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture));
    List<OrderWholesaleHistorical> rows = Page(orders, request.Page, request.Size, out int totalPages);
    return Ok(new GetWholesaleOrderHistoricalPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, OrderWholesaleHistoricals = rows });
});

api.MapPost("/GetIndexInformationWholesale", (RequestStoreId request) =>
{
    AvailableBalanceForAdmin store = FindStore(request.StoreId);
    if (store is null)
        return NotFound("la tienda");
    return Ok(new InformationWholesale { StoreId = store.StoreId, StoreName = store.StoreName, Amount = store.Amount, Commission = CommissionToBeCollected(store.StoreId) });
});

api.MapPost("/CommissionWholesaleByView", (RequestCommissionWholesaleByViewStore request) => Ok(new CommissionWholesaleByViewStore
{
    CurrentCommission = data.Commissions.Where(c => c.StoreId == request.StoreId && c.CommissionPeriodId == request.CommissionPeriodId).Sum(c => c.Amount),
    HistoryCommission = HistoryCommission(request.StoreId),
    CommissionToBeCollected = CommissionToBeCollected(request.StoreId),
}));

api.MapPost("/GetMovementOfCommitteesWholesaleForUser", (RequestMovementOfCommitteesWholesaleForUser request) =>
{
    IEnumerable<MovementOfCommitteesWholesaleForUser> movements = data.Movements.Where(m => m.StoreId == request.StoreId).OrderByDescending(m => m.CreationTime).Select(m => new MovementOfCommitteesWholesaleForUser
    {
        TypeOfMovement = m.TypeOfMovement,
        Concept = m.Concept,
        Receipt = m.Receipt,
        FileName = m.FileName,
        Amount = m.Amount,
        Status = m.Status,
        Observation = m.Observation,
        CreationTime = m.CreationTime,
    });
    List<MovementOfCommitteesWholesaleForUser> rows = Page(movements, request.Page, request.Size, out int totalPages);
    return Ok(new GetMovementOfCommitteesWholesalePagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, MovementOfCommitteesWholesaleForUser = rows });
});

api.MapPost("/SaveMovementOfCommitteesWholesale", (RequestSaveMovementOfCommitteesWholesaleByUser request) =>
{
    if (request.Amount <= 0 || request.Amount > CommissionToBeCollected(request.StoreId))
        return Ok(false);
    request.Status = "Pendiente";
    request.CreationTime = request.LastModifierTime = DateTime.Now;
    data.Movements.Add(request);
    return Ok(true);
});

//******** Administration ********//
api.MapPost("/PurchaseForAdmin", (RequestPurchaseForAdmin request) =>
{
    List<PurchasesForAdmin> rows = Page(data.Purchases.OrderByDescending(p => p.CreationTime).Select(AdminRow), request.Page, request.Size, out int totalPages);
    return Ok(new GetPurchaseForAdminPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, PurchaseForAdmin = rows });
});

api.MapPost("/PurchaseEditForAdmin", (RequestEditPurchaseAndDetail request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    if (purchase is null)
        return NotFound("la compra");
    return Ok(new EditPurchaseAdmin
    {
        PurchaseId = purchase.PurchaseId,
        CreationTime = purchase.CreationTime.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
        RealPoints = purchase.RealPoints,
        PromotionPoints = purchase.PromotionPoints,
        TypePurchaseId = purchase.TypePurchaseId,
        StoreId = purchase.StoreId,
        TypePayment = purchase.TypePayment,
        StatusPurchase = purchase.StatusPurchase,
        ShippingStatus = purchase.ShippingStatus,
        PurchaseDetailPagination = DetailPage(purchase, request),
    });
});

api.MapPost("/GetPurchaseDetailForAdmin", (RequestEditPurchaseAndDetail request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    return purchase is null ? NotFound("la compra") : Ok(DetailPage(purchase, request));
});

api.MapPost("/UpdatePurchaseForAdmin", (RequestUpdatePurchaseAdmin request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    TypePayment payment = data.TypePayments.FirstOrDefault(t => t.TypePaymentId == request.TypePaymentId);
    if (purchase is null || payment is null || FindTypePurchase(request.TypePurchaseId) is null)
        return Ok(false);
    purchase.TypePurchaseId = request.TypePurchaseId;
    purchase.TypePayment = payment.Description;
    purchase.StatusPurchase = request.StatusPurchase ?? purchase.StatusPurchase;
    return Ok(true);
});

api.MapPost("/ApprobeShippingStatusPurchase", (RequestPurchaseId request) =>
{
    StubPurchase purchase = FindPurchase(request.PurchaseId);
    if (purchase is null)
        return NotFound("la compra");
    purchase.ShippingStatus = "Aprobado";
    return Ok($"Envío de la compra {purchase.PurchaseId} aprobado");
});

api.MapPost("/GeneratePurchaseReport", (RequestPurchaseForReport request) =>
{
    StringBuilder report = new StringBuilder().AppendLine("IdCompra,Fecha,Usuario,Tienda,TipoCompra,TipoPago,MontoNeto,Estado");
    foreach (PurchasesForAdmin row in PurchasesBetween(request).Select(AdminRow))
        report.AppendLine(string.Join(",", row.PurchaseId, row.RegistrationDate, row.Names + " " + row.LastName, row.StoreName, row.NameTypePurchase, row.TypePayment, Number(row.NetAmount), row.StatusPurchase));
    return Ok(report.ToString());
});

api.MapPost("/GenerateDetailPurchaseReport", (RequestPurchaseForReport request) =>
{
    StringBuilder report = new StringBuilder().AppendLine("IdCompra,Producto,Cantidad,SubtotalMonto,SubtotalPuntos,SubtotalPuntosRed");
    foreach (PurchaseDetailAdmin line in PurchasesBetween(request).SelectMany(DetailLines))
        report.AppendLine(string.Join(",", line.PurchaseId, line.ProductName, line.Quantity, Number(line.SubtotalNetAmount), Number(line.SubtotalPoints), Number(line.SubtotalPointsNetwork)));
    return Ok(report.ToString());
});

api.MapPost("/GetAvailableBalanceForAdmin", (RequestAvailableBalanceForAdmin request) =>
{
    List<AvailableBalanceForAdmin> rows = Page(data.Stores, request.Page, request.Size, out int totalPages);
    return Ok(new GetAvailableBalanceForAdminPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, AvailableBalanceForAdmin = rows });
});

api.MapPost("/GetDetailStoreInventoryByStoreId", (RequestDetailStoreInventoryForAdmin request) =>
{
    IEnumerable<DetailStoreInventoryAdmin> lines = data.Inventory.Where(i => i.StoreId == request.StoreId).Select(i => new DetailStoreInventoryAdmin
    {
        StoreInventoryId = i.StoreInventoryId,
        ProductName = FindProduct(i.ProductId)?.ProductName,
        ImageName = FindProduct(i.ProductId)?.ImageName,
        FreeStock = i.FreeStock,
        Quantity = i.Quantity,
    });
    List<DetailStoreInventoryAdmin> rows = Page(lines, request.Page, request.Size, out int totalPages);
    return Ok(new GetDetailStoreInventoryForAdminPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, DetailStoreInventoryForAdmin = rows });
});

app.Run();

StubUser FindUser(int userId) => data.Users.FirstOrDefault(u => u.UserId == userId);
StubPurchase FindPurchase(int purchaseId) => data.Purchases.FirstOrDefault(p => p.PurchaseId == purchaseId);
AvailableBalanceForAdmin FindStore(int storeId) => data.Stores.FirstOrDefault(s => s.StoreId == storeId);
ProductStore FindProduct(int productId) => data.Products.FirstOrDefault(p => p.ProductId == productId);
TypePurchases FindTypePurchase(int typePurchaseId) => data.TypePurchases.FirstOrDefault(t => t.TypePurchaseId == typePurchaseId);

// Everyone below the user in the sponsor tree, through PatronId.
List<StubUser> Downline(int userId) => data.Users.Where(u => u.Network.PatronId == userId).SelectMany(u => Downline(u.UserId).Prepend(u)).ToList();

UserNetwork NetworkRow(StubUser user)
{
    UserNetwork row = user.Network;
    row.UserId = user.UserId;
    row.Names = user.Profile.Names + " " + user.Profile.LastName;
    row.Phone = user.Profile.Phone;
    row.NetworkQuantity = Downline(user.UserId).Count;
    row.Arm = data.Users.Count(u => u.Network.PatronId == user.UserId);
    return row;
}

List<PurchaseDetailAdmin> DetailLines(StubPurchase purchase) => purchase.purchaseDetail.Select(d =>
{
    ProductStore product = FindProduct(d.ProductId);
    return new PurchaseDetailAdmin
    {
        PurchaseId = purchase.PurchaseId,
        ProductName = product.ProductName,
        ImageName = product.ImageName,
        Quantity = d.Quantity,
        SubtotalNetAmount = product.Price * d.Quantity,
        SubtotalPoints = product.RealPoints * d.Quantity,
        SubtotalPointsNetwork = product.NetworkPoints * d.Quantity,
    };
}).ToList();

void ComputeTotals(StubPurchase purchase)
{
    List<PurchaseDetailAdmin> lines = DetailLines(purchase);
    purchase.GrossAmount = purchase.NetAmount = lines.Sum(l => l.SubtotalNetAmount);
    purchase.RealPoints = lines.Sum(l => l.SubtotalPoints);
    purchase.PromotionPoints = lines.Sum(l => l.SubtotalPointsNetwork);
    purchase.Quantity = lines.Sum(l => l.Quantity);
}

GetPurchaseDetailForAdminPagination DetailPage(StubPurchase purchase, RequestEditPurchaseAndDetail request)
{
    List<PurchaseDetailAdmin> rows = Page(DetailLines(purchase), request.Page, request.Size, out int totalPages);
    return new GetPurchaseDetailForAdminPagination { Page = request.Page, Size = request.Size, TotalPages = totalPages, PurchaseDetailForAdmin = rows };
}

PurchasesForAdmin AdminRow(StubPurchase purchase)
{
    UserProfile profile = FindUser(purchase.UserId)?.Profile;
    return new PurchasesForAdmin
    {
        PurchaseId = purchase.PurchaseId.ToString(CultureInfo.InvariantCulture),
        RegistrationDate = purchase.CreationTime.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
        RegistrationTime = purchase.CreationTime.ToString("HH:mm", CultureInfo.InvariantCulture),
        PaymentDate = purchase.PaymentTime?.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) ?? "",
        PaymentTime = purchase.PaymentTime?.ToString("HH:mm", CultureInfo.InvariantCulture) ?? "",
        UserId = purchase.UserId.ToString(CultureInfo.InvariantCulture),
        Names = profile?.Names,
        LastName = profile?.LastName,
        NetAmount = purchase.NetAmount,
        RealPoints = purchase.RealPoints,
        PromotionPoints = purchase.PromotionPoints,
        NameTypePurchase = FindTypePurchase(purchase.TypePurchaseId)?.NameTypePurchase,
        StoreName = FindStore(purchase.StoreId)?.StoreName,
        TypePayment = purchase.TypePayment,
        StatusPurchase = purchase.StatusPurchase,
        ShippingStatus = purchase.ShippingStatus,
        Voucher = purchase.ImageUrl,
    };
}

// The purchases registered from StartDate to EndDate, both days included.
IEnumerable<StubPurchase> PurchasesBetween(RequestPurchaseForReport request) => data.Purchases
    .Where(p => p.CreationTime.Date >= request.StartDate.Date && p.CreationTime.Date <= request.EndDate.Date)
    .OrderBy(p => p.CreationTime);

double HistoryCommission(int storeId) => data.Commissions.Where(c => c.StoreId == storeId).Sum(c => c.Amount);

// What the store earned, less the withdrawals that were not rejected.
double CommissionToBeCollected(int storeId) => HistoryCommission(storeId) - data.Movements.Where(m => m.StoreId == storeId && m.Status != "Rechazado").Sum(m => m.Amount);

static string Number(double value) => value.ToString(CultureInfo.InvariantCulture);

static IResult Ok<T>(T data) => Results.Json(new ResponseModel<T> { data = data, error = false, message = "OK" });

static IResult Fail(int statusCode, string message) => Results.Json(new ResponseBadRequest { Error = true, Message = message }, statusCode: statusCode);

static IResult NotFound(string what) => Fail(StatusCodes.Status404NotFound, $"No se encontró {what}");

// The asked page of the rows; TotalPages is the ceiling of rows / Size, at least 1.
static List<T> Page<T>(IEnumerable<T> rows, int page, int size, out int totalPages)
{
    List<T> all = rows.ToList();
    size = Math.Max(size, 1);
    totalPages = Math.Max(1, (all.Count + size - 1) / size);
    return all.Skip((Math.Max(page, 1) - 1) * size).Take(size).ToList();
}

/// <summary>
/// The login body: userId is the user name.
/// </summary>
record LoginRequest(string UserId, string Password);
