// The library's example: binds ApiSettings from appsettings.json, logs in through LoginBL with the
// user name and password given on the command line, then prints the user's profile (InformationBL)
// and the first page of his purchases (OrderBL).
using MLM.Entities;
using MLM.Entities.Request;
using MLM.Logic;
using Newtonsoft.Json.Linq;

if (args.Length != 2)
{
    Console.WriteLine("Uso: MLM.Example <usuario> <contraseña>");
    return 2;
}
ApiSettings settings = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json")))["ApiSettings"].ToObject<ApiSettings>();

Login login = await new LoginBL().ValidateLoginAsync(settings, args[0], args[1]);
if (login is null)
{
    Console.WriteLine("No se pudo iniciar sesión: usuario o contraseña incorrectos.");
    return 1;
}
Console.WriteLine($"Bienvenido, {login.Names} {login.LastName} ({login.TypeClient})");

UserProfile profile = await new InformationBL().GetUserProfile(settings, new RequestGetUserProfile { UserId = login.UserId });
Console.WriteLine($"Documento: {profile.TypeDocument} {profile.Document}");
Console.WriteLine($"Correo: {profile.Mail}  Teléfono: {profile.Phone}  Nacimiento: {profile.BirthDateString}");

GetPurchasesByUserPagination purchases = await new OrderBL().GetPurchasesByUser(settings, new RequestPurchasesByUser { UserId = login.UserId, Page = 1, Size = 10 });
Console.WriteLine($"Compras (página {purchases.Page} de {purchases.TotalPages}):");
foreach (PurchasesByUser purchase in purchases.PurchasesByUsers ?? new List<PurchasesByUser>())
{
    Console.WriteLine($"  #{purchase.PurchaseId} {purchase.CreationTime:dd/MM/yyyy} {purchase.StoreName}, {purchase.TypePurchase}: S/ {purchase.NetAmount:0.00}, {purchase.StatusPurchase}");
}
return 0;
