// Stand-ins for the ABP packages that NuGet does not serve here: only the members called.
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Volo.Abp.Content;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc
{
    public abstract class AbpControllerBase : ControllerBase
    {
        protected Type LocalizationResource { get; set; }
    }

    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.ExecutePreConfiguredActions(context.Services.AddControllers(options => options.Conventions.Add(new RemoteServiceConvention())));
        }
    }

    public static class AbpMvcBuilderExtensions
    {
        public static void AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (!builder.PartManager.ApplicationParts.Any(part => part.Name == assembly.GetName().Name))
            {
                builder.AddApplicationPart(assembly);
            }
        }
    }

    // A POST or PUT binds an object from the JSON body and a stream from the form file.
    public class RemoteServiceConvention : IActionModelConvention
    {
        public void Apply(ActionModel action)
        {
            foreach (var parameter in action.Parameters.Where(parameter => !parameter.ParameterType.IsValueType && action.Attributes.Any(attribute => attribute is HttpPostAttribute || attribute is HttpPutAttribute)))
            {
                parameter.BindingInfo = parameter.ParameterType == typeof(IRemoteStreamContent) ? new BindingInfo { BinderType = typeof(RemoteStreamContentModelBinder) } : new BindingInfo { BindingSource = BindingSource.Body };
            }
        }
    }

    public class RemoteStreamContentModelBinder : IModelBinder
    {
        public async Task BindModelAsync(ModelBindingContext bindingContext)
        {
            // A request without this form file throws here, because the collection gives null;
            // ABP's own binder leaves the model unbound instead.
            var file = (await bindingContext.HttpContext.Request.ReadFormAsync()).Files[bindingContext.FieldName];
            bindingContext.Result = ModelBindingResult.Success(new RemoteStreamContent(file.OpenReadStream(), file.FileName, file.ContentType));
        }
    }
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Get<TResource>()
        {
            // An unregistered resource type gets an empty entry in this stub, whereas ABP throws
            // for a type that was never added.
            TryAdd(typeof(TResource), new LocalizationResource());
            return this[typeof(TResource)];
        }
    }

    public class LocalizationResource : List<Type>
    {
        public void AddBaseTypes(params Type[] types)
        {
            AddRange(types);
        }
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource
    {
    }
}

namespace Volo.Abp.Application.Dtos
{
    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }

        /// <summary>
        /// In this stub Items stays null when unset, whereas ABP returns an empty list.
        /// </summary>
        public IReadOnlyList<T> Items { get; set; }
    }
}
