/*
 * Like SkuGetType, starts at 1, leaving the default 0 unnamed.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using System.Runtime.CompilerServices;

    public enum SkuType
    {
        Discount = 1,
        Coupon = 2
    }
}
