/*
 * Keeps branches in an in-memory concurrent dictionary keyed by Guid and serves get, list, create,
 * update and delete over it. GetAsync throws a BadHttpRequestException with status 404 for an
 * unknown id. UpdateAsync reuses that lookup, so updating a missing branch fails the same way.
 * Program registers the service as a singleton, so every request shares one dictionary for the
 * application's lifetime.
 */
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using Ixtetor.Vcp.Application.Dtos;

namespace Ixtetor.Vcp.BranchManagement;

public interface IBranchAppService
{
    Task<BranchDto> GetAsync(Guid id);
    Task<PagedResultDto<BranchDto>> GetListAsync(GetBranchesInput input);
    Task<BranchDto> CreateAsync(BranchCreateDto input);
    Task<BranchDto> UpdateAsync(Guid id, BranchUpdateDto input);
    Task DeleteAsync(Guid id);
}

public record BranchDto(Guid Id, string Name);
public class BranchUpdateDto { [Required] public string Name { get; set; } }
public class BranchCreateDto : BranchUpdateDto { }
public class GetBranchesInput { }
public class VcpBranchManagementApplicationContractsModule : Modularity.VcpModule { }

public class BranchAppService : IBranchAppService
{
    /// <summary>
    /// Concurrent requests on the singleton read and write this store without any extra locking.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, BranchDto> _branches = new();

    /// <summary>
    /// The exception is thrown synchronously when the id is absent; no faulted task is returned.
    /// </summary>
    public Task<BranchDto> GetAsync(Guid id) => _branches.TryGetValue(id, out var branch)
        ? Task.FromResult(branch) : throw new BadHttpRequestException("Branch not found.", 404);

    public Task<PagedResultDto<BranchDto>> GetListAsync(GetBranchesInput input)
    {
        // TotalCount is the count of this snapshot, so an empty store gives 0 and an empty list.
        var items = _branches.Values.ToList();
        return Task.FromResult(new PagedResultDto<BranchDto>(items.Count, items));
    }

    /// <summary>
    /// Each call generates a new Guid, so GetOrAdd runs the factory and returns the newly stored
    /// branch.
    /// </summary>
    public Task<BranchDto> CreateAsync(BranchCreateDto input) =>
        Task.FromResult(_branches.GetOrAdd(Guid.NewGuid(), id => new BranchDto(id, input.Name)));

    public async Task<BranchDto> UpdateAsync(Guid id, BranchUpdateDto input)
    {
        if (string.IsNullOrWhiteSpace(input.Name)) throw new BadHttpRequestException("Name is required.", 400);
        // GetAsync supplies the current record or throws 404; a copy with the new Name then
        // replaces it under the same id and is returned.
        return _branches[id] = await GetAsync(id) with { Name = input.Name };
    }

    /// <summary>
    /// Removing an absent id raises no error; TryRemove's false result is wrapped in the task, but
    /// callers typed against Task cannot read it.
    /// </summary>
    public Task DeleteAsync(Guid id) => Task.FromResult(_branches.TryRemove(id, out _));
}
