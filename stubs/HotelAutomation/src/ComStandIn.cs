// Stands in for COM itself on Mono (which has none): the objects of the Hotel automation server
// are handed out as transparent proxies of their interop interfaces (Hotel.*). A call through the
// interface runs the public member of the same name and parameter types on the server object;
// a member the stand-in does not serve fails as late-bound COM does (DISP_E_MEMBERNOTFOUND).
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;

namespace HotelAutomationServer
{
    internal sealed class ComStandIn : RealProxy, IRemotingTypeInfo
    {
        private const int DISP_E_MEMBERNOTFOUND = unchecked((int)0x80020003);

        private readonly Type _interfaccia;
        private readonly object _server;

        private ComStandIn(Type proxyType, Type interfaccia, object server) : base(proxyType)
        {
            _interfaccia = interfaccia;
            _server = server;
        }

        public static T Crea<T>(object server) where T : class
        {
            return (T)new ComStandIn(typeof(T), typeof(T), server).GetTransparentProxy();
        }

        // Usato dalla coclass registrata: Activator.CreateInstance riceve il proxy al posto dell'oggetto.
        public static MarshalByRefObject CreaCoClass(Type coClass, Type interfaccia, object server)
        {
            return (MarshalByRefObject)new ComStandIn(coClass, interfaccia, server).GetTransparentProxy();
        }

        public string TypeName
        {
            get { return _interfaccia.FullName; }
            set { }
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsAssignableFrom(_interfaccia);
        }

        public override IMessage Invoke(IMessage msg)
        {
            IConstructionCallMessage costruzione = msg as IConstructionCallMessage;
            if (costruzione != null)
            {
                return EnterpriseServicesHelper.CreateConstructionReturnMessage(costruzione, (MarshalByRefObject)GetTransparentProxy());
            }

            IMethodCallMessage chiamata = (IMethodCallMessage)msg;
            Type[] tipi = ((MethodInfo)chiamata.MethodBase).GetParameters().Select(p => p.ParameterType).ToArray();
            MethodInfo metodo = _server.GetType().GetMethod(chiamata.MethodName, BindingFlags.Public | BindingFlags.Instance, null, tipi, null);
            if (metodo == null)
            {
                return new ReturnMessage(new COMException("Membro non disponibile: " + chiamata.MethodName, DISP_E_MEMBERNOTFOUND), chiamata);
            }
            try
            {
                object[] argomenti = chiamata.Args;
                object risultato = metodo.Invoke(_server, argomenti);
                return new ReturnMessage(risultato, argomenti, argomenti.Length, chiamata.LogicalCallContext, chiamata);
            }
            catch (TargetInvocationException ex)
            {
                return new ReturnMessage(ex.InnerException, chiamata);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ServerHotelProxyAttribute : ProxyAttribute
    {
        public override MarshalByRefObject CreateInstance(Type serverType)
        {
            return ComStandIn.CreaCoClass(serverType, typeof(Hotel.HotelAutomation), new ServerHotel(new HotelDatabase()));
        }
    }
}
