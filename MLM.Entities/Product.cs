/*
 * Holds the product shapes used by different screens. ProductForAdmin rows are paged for admins,
 * ProductEdit carries every editable field, ProductWholesale rows are paged for wholesale, and
 * ProductStore rows are paged for the store. Each pagination class pairs page, total pages and
 * size with a list of its row type. No type holds logic, so rules that tie fields together, such
 * as Multipack or Discount, are not checked here.
 */
using System.Collections.Generic;

namespace MLM.Entities
{
	/// <summary>
	/// Declares no members and only names a type.
	/// </summary>
	public class Product 
    {
    }

    public class GetProductsForAdminPagination
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<ProductForAdmin> ProductForAdmin { get; set; }
    }

    public class ProductForAdmin
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
        public double Price { get; set; }
        public double ActivationPoints { get; set; }
        public double NetworkPoints { get; set; }
        public bool Active { get; set; }
    }

    public class ProductEdit
    {
        public int ProductId { get; set; }
        public bool Active { get; set; }
        public bool WholesaleVisualisable { get; set; }
        public string ProductName { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public double Price { get; set; }
        public string Category { get; set; }
        public double ActivationPoints { get; set; }
        public double NetworkPoints { get; set; }
        public double Discount{ get; set; }
        /// <summary>
        /// IsOriginalProduct and IdOriginalProduct are independent properties. Nothing here keeps
        /// IdOriginalProduct at 0 when IsOriginalProduct is true, or ties the two together in any
        /// other way.
        /// </summary>
        public bool IsOriginalProduct { get; set; }
        public int IdOriginalProduct { get; set; }
        public int Multipack { get; set; }
        /// <summary>
        /// PromotionPrice and PromotionPoints are plain flags, with no link here to Price, Discount
        /// or the point fields.
        /// </summary>
        public bool PromotionPrice { get; set; }
        public bool PromotionPoints { get; set; }
        public string CodeGalletix { get; set; }

    }

    public class GetProductsPaginationForWholesale 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// This list is named ProductStore but holds ProductWholesale rows. It shares its property
        /// name with the list in GetProductsPagination while its element type differs.
        /// </summary>
        public List<ProductWholesale> ProductStore { get; set; }
    }

    public class ProductWholesale 
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
        public double Price { get; set; }
        public int Multipack { get; set; }

    }


    public class GetProductsPagination
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<ProductStore> ProductStore { get; set; }
    }

    public class ProductStore 
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
        public double Price { get; set; }
        public double RealPoints { get; set; }
        public double NetworkPoints { get; set; }
        public double PointsWholesale { get; set; }
        public double Discount { get; set; }
    }
}
