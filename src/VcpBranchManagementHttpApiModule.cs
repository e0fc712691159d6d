/*
 * Plugs the branch-management HTTP layer into the modular host after its contracts,
 * feature-management HTTP and MVC modules. It registers this assembly with MVC and makes the
 * branch-management localization resource extend two other resources.
 */
using Localization.Resources.VcpUi;
using Ixtetor.Vcp.Modularity;
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Vcp.AspNetCore.Mvc;
using Ixtetor.Vcp.BranchManagement.Localization;
using Ixtetor.Vcp.FeatureManagement;
using Ixtetor.Vcp.FeatureManagement.Localization;
using Ixtetor.Vcp.Localization;

namespace Ixtetor.Vcp.BranchManagement;

[DependsOn(
    typeof(VcpBranchManagementApplicationContractsModule),
    typeof(VcpFeatureManagementHttpApiModule),
    typeof(VcpAspNetCoreMvcModule)
)]
public class VcpBranchManagementHttpApiModule : VcpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // PreConfigure sets this up before the MVC builder is configured.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Registering the assembly as an application part is what lets MVC pick up
            // BranchController; the IfNotExists form skips it if already added.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(VcpBranchManagementHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<VcpLocalizationOptions>(options =>
        {
            // Adds the feature-management and UI resources as base types, so branch texts can
            // build on their entries.
            options.Resources
                .Get<VcpBranchManagementResource>()
                .AddBaseTypes(
                    typeof(VcpFeatureManagementResource),
                    typeof(VcpUiResource)
                );
        });
    }
}
