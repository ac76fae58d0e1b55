/*
 * Defines a nested int enum of four purchase types numbered 1 to 4.
 */
namespace MLM.Utility
{
    public class Enumerators
    {
        /// <summary>
        /// No member is 0, so default(TypePurchase) matches no named value.
        /// </summary>
        public enum TypePurchase : int
        {
            SaldoDisponible = 1,
            CompraAdicional = 2,
            CompraEmergencia = 3,
            SaldoyAdicional = 4,
        }
    }
}
