// Stand-in for the Windows service control manager. Mono's ServiceBase.Run only prints
// "Use mono-service", and mono-service is not in Debian, so this plain host loads a service
// program, creates its ServiceBase classes and calls OnStart; on Ctrl+C or SIGTERM it calls
// OnStop. Usage: mono ServiceHost.exe path/to/Service.exe [args]
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using Mono.Unix;
using Mono.Unix.Native;

public class ServiceHost : MarshalByRefObject
{
    private ServiceBase[] services = new ServiceBase[0];

    private static void Main(string[] args)
    {
        string exe = Path.GetFullPath(args[0]);
        string[] serviceArgs = new string[args.Length - 1];
        Array.Copy(args, 1, serviceArgs, 0, serviceArgs.Length);

        // The service runs in its own domain with its own .exe.config, as it would under the SCM.
        AppDomainSetup setup = new AppDomainSetup();
        setup.ApplicationBase = Path.GetDirectoryName(exe);
        setup.ConfigurationFile = exe + ".config";
        AppDomain domain = AppDomain.CreateDomain(Path.GetFileName(exe), null, setup);
        ServiceHost host = (ServiceHost)domain.CreateInstanceFromAndUnwrap(typeof(ServiceHost).Assembly.Location, typeof(ServiceHost).FullName);
        host.Start(exe, serviceArgs);

        UnixSignal.WaitAny(new UnixSignal[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
        host.Stop();
    }

    public void Start(string exe, string[] args)
    {
        Assembly assembly = Assembly.LoadFrom(exe);
        System.Collections.Generic.List<ServiceBase> list = new System.Collections.Generic.List<ServiceBase>();
        foreach (Type type in assembly.GetTypes())
        {
            if (typeof(ServiceBase).IsAssignableFrom(type) && !type.IsAbstract)
            {
                list.Add((ServiceBase)Activator.CreateInstance(type, true));
            }
        }
        services = list.ToArray();
        foreach (ServiceBase service in services)
        {
            Invoke(service, "OnStart", new object[] { args });
            Console.WriteLine("started " + service.ServiceName);
        }
    }

    public void Stop()
    {
        foreach (ServiceBase service in services)
        {
            Invoke(service, "OnStop", new object[0]);
            Console.WriteLine("stopped " + service.ServiceName);
        }
    }

    private static void Invoke(ServiceBase service, string name, object[] args)
    {
        typeof(ServiceBase).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
    }

    public override object InitializeLifetimeService()
    {
        return null;
    }
}
