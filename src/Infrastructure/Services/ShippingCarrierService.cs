/*
 * Reads one shipping carrier from the back-end through the typed HttpClient that Program registers
 * for this service, with the base address and token already set.
 */
using Brimetia.Client.SystemConfig.Shipping.Models;
using System.Net;
using System.Net.Http.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class ShippingCarrierService(HttpClient httpClient) : IShippingCarrierService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<ShippingCarrier> GetShippingCarrierAsync(Guid shippingCarrierId)
    {
        var response = await _httpClient.GetAsync($"shipping-carriers/{shippingCarrierId}");

        // Only a 200 answer is read; any other status gives null rather than an exception. A 200
        // body that is not valid JSON makes ReadFromJsonAsync throw.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<ShippingCarrier>() : null;
    }
}
