/*
 * Passes two order-list operations of CashService through to the _orderWaterRepository field.
 */
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application{
        public partial class CashService:ICashService,ICashWaterService,IService
        {
                public void CleanOrderList() {
                    // When no repository is set, clearing silently does nothing.
                    if (this._orderWaterRepository != null) {
                        this._orderWaterRepository.CleanOrderList();
                    }
                }
                /// <summary>
                /// Returns the repository's result unchanged.
                /// </summary>
                public MelreRo.FenneVex.Domain.Model.OrderItem GetLastCashOrderItem() {
                    return this._orderWaterRepository.GetLastCashOrderItem();
                }
        }
}
