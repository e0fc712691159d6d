/*
 * Exposes branch create, read, list, update and delete over HTTP under
 * api/multi-branches/branches, forwarding each call unchanged to the injected IBranchAppService.
 * It implements that same interface, so each route maps one-to-one onto a service method. Only
 * CreateAsync does extra work before delegating.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Ixtetor.Vcp.Application.Dtos;
using Ixtetor.Vcp.AspNetCore.Mvc;

namespace Ixtetor.Vcp.BranchManagement;

[Controller]
[RemoteService(Name = "VcpBranchManagement")]
[Area("multi-branches")]
[Route("api/multi-branches/branches")]
public class BranchController : VcpControllerBase, IBranchAppService
{
    /// <summary>
    /// Every action below delegates to this service and returns its task directly.
    /// </summary>
    protected IBranchAppService BranchAppService { get; }

    public BranchController(IBranchAppService branchAppService)
    {
        BranchAppService = branchAppService;
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<BranchDto> GetAsync(Guid id)
    {
        return BranchAppService.GetAsync(id);
    }

    [HttpGet]
    public virtual Task<PagedResultDto<BranchDto>> GetListAsync(GetBranchesInput input)
    {
        return BranchAppService.GetListAsync(input);
    }

    [HttpPost]
    public virtual Task<BranchDto> CreateAsync(BranchCreateDto input)
    {
        // ValidateModel comes from the base controller and runs before the service is called; no
        // other action here calls it.
        ValidateModel();
        return BranchAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<BranchDto> UpdateAsync(Guid id, BranchUpdateDto input)
    {
        return BranchAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return BranchAppService.DeleteAsync(id);
    }
}
