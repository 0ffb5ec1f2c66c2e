// Stand-in for Ninject.Web.Common and Ninject.MVC5, which this machine's NuGet does not serve:
// only the members App_Start/NinjectWebCommon.cs calls, running on the real Ninject kernel.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Ninject.Activation.Caching;

namespace Ninject.Web.Common
{
    // Keeps one kernel for the process and hands it to MVC, so controllers get their bound services.
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(t => kernel.TryGet(t), t => kernel.GetAll(t));
        }

        public void ShutDown()
        {
            if (kernel != null) kernel.Dispose();
            kernel = null;
        }
    }

    // Releases what the kernel kept for the request when the request ends.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.EndRequest += (sender, e) => new Bootstrapper().Kernel.Components.Get<ICache>().Clear(HttpContext.Current);
        }

        public void Dispose() { }
    }

    // Starts every IHttpModule bound in the kernel.
    public class NinjectHttpModule : IHttpModule
    {
        private readonly List<IHttpModule> modules = new List<IHttpModule>();

        public void Init(HttpApplication application)
        {
            foreach (IHttpModule module in new Bootstrapper().Kernel.GetAll<IHttpModule>())
            {
                module.Init(application);
                modules.Add(module);
            }
        }

        public void Dispose()
        {
            modules.ForEach(m => m.Dispose());
        }
    }

    // Injects the application's own members from the kernel.
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication application)
        {
            lazyKernel().Inject(application);
        }

        public void Dispose() { }
    }
}
