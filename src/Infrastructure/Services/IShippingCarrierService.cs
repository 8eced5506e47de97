/*
 * Defines how one shipping carrier is read by id, typed as the client's own ShippingCarrier model.
 */
using Brimetia.Client.SystemConfig.Shipping.Models;

namespace Brimetia.Client.Infrastructure.Services;

public interface IShippingCarrierService
{
    Task<ShippingCarrier> GetShippingCarrierAsync(Guid shippingCarrierId);
}
