/*
 * Holds an order id, a reverse id and an integer status.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    public class PayOrderInfo:IEntity
    {
        public string OrderId { get; set; }

        public string ReverseId { get; set; }

        public int Status { get; set; }
    }
}
