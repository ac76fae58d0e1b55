/*
 * Holds the shapes for wholesale orders. Order carries the totals, the purchase type and the
 * payment of an order, along with its OrderWholesaleDetail lines. Two pagination classes wrap
 * pages of historical orders and of one order's lines, each with page, page count and size.
 * InformationWholesale holds a store's amount and commission, and ResponseSavePurchase and
 * ResponseOrderWholesale each carry a status flag and a message.
 */
namespace MLM.Entities
{
	public class Order
    {
        public Order()
        {
            // Starting the list empty lets a new Order take lines through Add straight away. Code
            // that iterates orderWholesaleDetail sees zero items instead of a null reference,
            // although a later assignment can still replace the list, including with null.
            orderWholesaleDetail = new List<OrderWholesaleDetail>();
        }
        public int WarehouseId { get; set; }
        public int StoreId { get; set; }
        /// <summary>
        /// Both amounts are doubles, so sums over many lines can carry binary rounding error; for
        /// example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double GrossAmount { get; set; }
        public double NetAmount { get; set; }
        public int Quantity { get; set; }
        public string StatusPurchase { get; set; }
        public int TypePurchaseWholesaleId { get; set; }
        public string TypePurchaseWholesaleName { get; set; }
        public string TypePayment { get; set; }
        public List<OrderWholesaleDetail> orderWholesaleDetail { get; set; }

    }

    public class ResponseSavePurchase
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }

    public class GetWholesaleOrderHistoricalPagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<OrderWholesaleHistorical> OrderWholesaleHistoricals { get; set; }
    }

    public class OrderWholesaleHistorical 
    {
        /// <summary>
        /// Dates and times arrive as separate strings, so nothing here parses them or handles time
        /// zones, and comparing them compares text rather than moments.
        /// </summary>
        public string RegistrationDateOrder { get; set; }
        public string RegistrationTimeOrder { get; set; }
        public string PaymentDateOrder { get; set; }
        public string PaymentTimeOrder { get; set; }
        public int WholesaleOrderId { get; set; }
        public double GrossAmount { get; set; }
        public double NetAmount { get; set; }
        public int Quantity { get; set; }
        public string StatusPurchase { get; set; }
        public string NameTypePurchase { get; set; }
        public string TypePayment { get; set; }
        public string ImageUrl { get; set; }
    }

    public class GetDetailOrderWholesalePagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<OrderWholesaleDetailByWholesaleOrderId> OrderWholesaleDetailByWholesaleOrderIds { get; set; }

    }

    public class OrderWholesaleDetailByWholesaleOrderId 
    {
        public int WholesaleOrderDetailId { get; set; }
        public double SubtotalNetAmount { get; set; }
        public int Quantity { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
    }

    public class InformationWholesale 
    {
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public double Amount { get; set; }
        public double Commission { get; set; }
    }

    public class ResponseOrderWholesale 
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }
}
