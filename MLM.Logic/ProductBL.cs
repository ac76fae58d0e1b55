/*
 * Declares an empty logic class that has no members.
 */
using MLM.Entities;

namespace MLM.Logic
{
    public class ProductBL
    {
    }
}
