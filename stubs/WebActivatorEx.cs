// Stand-in for WebActivatorEx, which this machine's NuGet does not serve: runs the methods named by
// PreApplicationStartMethod attributes before the application starts, and the ApplicationShutdownMethod
// ones when it stops.
using System;
using System.Reflection;
using System.Web.Hosting;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class BaseActivationMethodAttribute : Attribute
    {
        private readonly Type type;
        private readonly string methodName;

        protected BaseActivationMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void InvokeMethod()
        {
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : BaseActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public class ActivationManager : IRegisteredObject
    {
        public static void Run()
        {
            Invoke<PreApplicationStartMethodAttribute>();
            HostingEnvironment.RegisterObject(new ActivationManager());
        }

        public void Stop(bool immediate)
        {
            Invoke<ApplicationShutdownMethodAttribute>();
            HostingEnvironment.UnregisterObject(this);
        }

        private static void Invoke<T>() where T : BaseActivationMethodAttribute
        {
            // Reads the attributes of this assembly only, unlike WebActivatorEx, which also looks
            // through the application's other referenced assemblies.
            foreach (T attribute in typeof(ActivationManager).Assembly.GetCustomAttributes(typeof(T), false))
            {
                attribute.InvokeMethod();
            }
        }
    }
}
