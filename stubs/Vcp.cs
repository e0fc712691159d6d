// Stand-in for the Vcp framework: the members this back end calls.
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp.Modularity
{
public class DependsOnAttribute(params Type[] dependedTypes) : Attribute { public Type[] DependedTypes { get; } = dependedTypes; }
public class ServiceConfigurationContext { }

public abstract class VcpModule
{
    public static IServiceCollection Services { get; private set; }
    public virtual void PreConfigureServices(ServiceConfigurationContext context) { }
    public virtual void ConfigureServices(ServiceConfigurationContext context) { }
    protected void PreConfigure<T>(Action<T> action) => action((T)Services.Last(s => s.ServiceType == typeof(T)).ImplementationInstance);
    protected void Configure<T>(Action<T> action) where T : class => Services.Configure(action);

    public static void AddApplication<TModule>(IServiceCollection services) where TModule : VcpModule
    {
        Services = services;
        var modules = new List<VcpModule>();
        void Load(Type type)
        {
            foreach (var dependency in type.GetCustomAttribute<DependsOnAttribute>()?.DependedTypes ?? []) Load(dependency);
            if (!modules.Any(m => m.GetType() == type)) modules.Add((VcpModule)Activator.CreateInstance(type));
        }
        Load(typeof(TModule));
        modules.ForEach(m => m.PreConfigureServices(new()));
        modules.ForEach(m => m.ConfigureServices(new()));
    }
}
}

namespace Ixtetor.Vcp.Localization
{
public class VcpLocalizationOptions { public LocalizationResourceDictionary Resources { get; } = new(); }
public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource> { public LocalizationResource Get<T>() => TryGetValue(typeof(T), out var r) ? r : this[typeof(T)] = new(); }
public class LocalizationResource
{
    public List<Type> BaseTypes { get; } = new();
    public void AddBaseTypes(params Type[] types) => BaseTypes.AddRange(types);
}
}

namespace Ixtetor.Vcp.Application.Dtos { public record PagedResultDto<T>(long TotalCount, List<T> Items); }

namespace Ixtetor.Vcp.AspNetCore.Mvc
{
public class RemoteServiceAttribute : Attribute { public string Name { get; set; } }
public class VcpAspNetCoreMvcModule : VcpModule { public override void PreConfigureServices(ServiceConfigurationContext context) => Services.AddSingleton(Services.AddControllers()); }
public abstract class VcpControllerBase : ControllerBase
{
    protected void ValidateModel() { if (!ModelState.IsValid) throw new BadHttpRequestException("Invalid request.", 400); }
}
public static class VcpMvcBuilderExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
    {
        if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly)) builder.AddApplicationPart(assembly);
    }
}
}

namespace Ixtetor.Vcp.FeatureManagement { public class VcpFeatureManagementHttpApiModule : VcpModule { } }
namespace Ixtetor.Vcp.FeatureManagement.Localization { public class VcpFeatureManagementResource { } }
namespace Localization.Resources.VcpUi { public class VcpUiResource { } }
