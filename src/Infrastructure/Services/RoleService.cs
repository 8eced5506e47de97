/*
 * Calls the role-management endpoints: it lists and loads roles, creates and updates them, and
 * links or unlinks roles to permissions and users. Each method builds one request on the injected
 * HttpClient and maps the reply. Lists fall back to empty, single objects and ids fall back to
 * null, and link changes return a bool that is true only for a 200 reply.
 */
using Brimetia.Models.Security.RoleManagement;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class RoleService(HttpClient httpClient) : IRoleService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<IEnumerable<RoleResponse>> GetRolesAsync()
    {
        var response = await _httpClient.GetAsync("roles");

        // A 204 reply has no body, so it returns an empty sequence without attempting a JSON read.
        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var roles = await response.Content.ReadFromJsonAsync<IEnumerable<RoleResponse>>();

        return roles ?? [];
    }

    public async Task<RoleWithRelationsResponse> GetRoleAsync(Guid? roleId)
    {
        var response = await _httpClient.GetAsync($"roles/{roleId}");

        // A reply other than 200, or a JSON null body, yields null.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<RoleWithRelationsResponse>() ?? null : null;
    }

    public async Task<Guid?> AddRole(RoleRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PostAsync("roles", requestString);

        // The body is read as a plain Guid and lifted to Guid?, so a null result means the status
        // was not 200.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<Guid>() : null;
    }

    public async Task<RoleResponse> UpdateRoleAsync(RoleForUpdateRequest roleForUpdateRequest)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(roleForUpdateRequest), Encoding.UTF8, "application/json");
        // Uses the same path as AddRole, but with PUT instead of POST; a non-200 reply gives null.
        var response = await _httpClient.PutAsync("roles", requestString);

        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<RoleResponse>() : null;
    }

    public async Task<bool> AddRoleToPermissionAsync(RoleToPermissionRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // The matching unlink call sends the same request type to this path as a DELETE.
        var response = await _httpClient.PostAsync("roles/permission", requestString);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<bool> AddRoleToUserAsync(RoleToUserRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PostAsync("roles/user", requestString);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<bool> DeleteRoleToPermissionAsync(RoleToPermissionRequest request)
    {
        // HttpClient.DeleteAsync takes no content, so a DELETE that carries a JSON body has to be
        // built as an HttpRequestMessage and sent with SendAsync.
        var requestMessage = new HttpRequestMessage(HttpMethod.Delete, "roles/permission")
        {
            Content = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json")
        };

        var response = await _httpClient.SendAsync(requestMessage);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<bool> DeleteRoleToUserAsync(RoleToUserRequest request)
    {
        // Uses the same DELETE-with-body pattern as DeleteRoleToPermissionAsync, aimed at the
        // role-to-user link.
        var requestMessage = new HttpRequestMessage(HttpMethod.Delete, "roles/user")
        {
            Content = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json")
        };

        var response = await _httpClient.SendAsync(requestMessage);

        return response.StatusCode == HttpStatusCode.OK;
    }
}
