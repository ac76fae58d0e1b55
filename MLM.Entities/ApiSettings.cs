/*
 * Holds the service addresses and the ApiMLM password as one flat set of nullable string
 * properties, with no logic of its own. Every property starts as null. Nothing here checks that a
 * value is present, is a well-formed address or differs from the others, so any code that reads a
 * property must handle null itself. The entries come in two groups, general ones first and
 * wholesale ones after the Wholesale marker. The split is only source layout: it does not change
 * how the values are stored or read.
 */
namespace MLM.Entities
{
    /// <summary>
    /// Contiene propiedades mediante las cuales se almacenan las URL de los servicios
    /// que consume el Front-End. Además almacena el password para el token de ApiMLM.
    /// </summary>
    public class ApiSettings
    {

        /// <summary>
        /// Each Url property is an independent slot with no default, and each is read by whatever
        /// code calls that endpoint. Renaming a property breaks every reader that refers to it by
        /// name. Leaving it unassigned gives that reader null rather than an empty string.
        /// </summary>
        public string? UrlLogin { get; set; }
        public string? UrlGetUserProfile { get; set; }
        public string? UrlUpdateProfileImage { get; set; }
        public string? UrlUpdateUser { get; set; }
        public string? UrlUpdatePassword { get; set; }
        public string? UrlGetDepartment { get; set; }
        public string? UrlGetProvince { get; set; }
        public string? UrlGetDistrict { get; set; }
        public string? UrlSaveProfileImage { get; set; }
        public string? UrlRegisterUser { get; set; }
        public string? UrlGetTypePurchases { get; set; }
        public string? UrlGetProductsByName { get; set; }
        public string? UrlGetStockForProductAndStore { get; set; }
        public string? UrlGetTypePayments { get; set; }
        public string? UrlSavePurchase { get; set; }
        public string? UrlPurchasesByUser { get; set; }
        public string? UrlDetailPurchasesByPurchase { get; set; }
        public string? UrlDeletePurchase { get; set; }
        public string? UrlSavePaymentDeposit { get; set; }
        public string? UrlSavePaymentImage { get; set; }
        public string? UrlGetPatronNetwork { get; set; }
        public string? UrlGetUserNetwork { get; set; }
        public string? UrlGetNetworkPeriodForMLM { get; set; }
        public string? UrlNewCalculationByTypePurchase { get; set; }
        public string? UrlPurchaseForAdmin { get; set; }
        public string? UrlPurchaseEditForAdmin { get; set; }
        public string? UrlUpdatePurchaseForAdmin { get; set; }
        public string? UrlTypePaymentsForEditPurchase { get; set; }
        public string? UrlTypePurchasesForEditPurchase { get; set; }
        public string? UrlGetStoresForShopping { get; set; }
        public string? UrlStoreInventoryForAdmin { get; set; }
        public string? UrlDetailStoreInventoryForAdmin { get; set; }
        public string? UrlUpdateStoreInventoryForAdmin { get; set; }
        public string? UrlGetAllPackagesForUserEdit { get; set; }
        public string? UrlGeneratePurchaseReport { get; set; }
        public string? UrlGenerateDetailPurchaseReport { get; set; }
        public string? UrlSaveProduct { get; set; }
        public string? UrlUpdateProduct { get; set; }
        public string? UrlSaveImageProduct { get; set; }
        //********Wholesale********//
        public string? UrlLoginWholesale { get; set; }
        /// <summary>
        /// From here down the properties serve the wholesale screens. They follow the same rule as
        /// those above: null until assigned, and never checked here.
        /// </summary>
        public string? UrlProductOrder { get; set; }
        public string? UrlSaveOrder { get; set; }
        public string? UrlGetStockForWarehouse { get; set; }
        public string? UrlGetTypePurchaseWholesaleForOrder { get; set; }
        public string? UrlGetWholesaleOrderHistorical { get; set; }
        public string? UrlGetDetailWholesaleOrder { get; set; }
        public string? UrlGetIndexInformationWholesale { get; set; }
        public string? UrlDeleteOrderWholesale { get; set; }
        public string? UrlApproveOrderWholesale { get; set; }
        public string? UrlSavePaymentDepositWholesale { get; set; }
        public string? UrlGetPurchasesByWholesale { get; set; }
        public string? UrlApprobeShippingStatusPurchase { get; set; }
        public string? UrlGetPurchaseDetailForAdmin { get; set; }
        public string? UrlGetDetailStoreInventoryByStoreId { get; set; }
        public string? UrlGenerateStoreInventoryReport { get; set; }
        public string? UrlGetAvailableBalanceForAdmin { get; set; }
        public string? UrlUpdateAvailableBalance { get; set; }
        public string? UrlGetComissionPeriodForComission { get; set; }
        public string? UrlCommissionWholesaleByView { get; set; }
        public string? UrlGetMovementOfCommitteesWholesaleForUser { get; set; }
        public string? UrlGetDetailMovementOfCommitteesWholesale { get; set; }
        public string? UrlSaveMovementOfCommitteesWholesaleFile { get; set; }
        public string? UrlSaveMovementOfCommitteesWholesale { get; set; }
        public string? UrlGetInformationWholesaleProfile { get; set; }
        public string? UrlUpdateInformationWholesaleProfile { get; set; }
        /// <summary>
        /// Contrasenia Token ApiMLM
        /// </summary>
        public string? AuthToken { get; set; }
    }
}
