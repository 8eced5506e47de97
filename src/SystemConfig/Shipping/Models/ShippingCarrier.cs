/*
 * Client-side carrier model that IShippingCarrierService returns; Name starts null and IsActive
 * starts false.
 */
namespace Brimetia.Client.SystemConfig.Shipping.Models;

public class ShippingCarrier
{
    public Guid ShippingCarrierId { get; set; }
    public string? Name { get; set; } = null;
    public bool IsActive { get; set; } = false;
}
