/*
 * Calls a SOAP web service method through a client proxy built at run time. The first call for a
 * given url and namespace downloads the WSDL, turns it into C# proxy code with
 * ServiceDescriptionImporter and compiles it in memory; the assembly stays in Proxies under that
 * key for the life of the AppDomain. Each call then creates a new proxy instance, points it at the
 * url, converts the arguments to the parameter types and invokes the method by reflection,
 * rethrowing the service call's own exception.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Microsoft.CSharp;

namespace EvneTro.Common
{
    /// <summary>
    /// 动态调用 SOAP Web 服务：下载 WSDL，生成并编译客户端代理（每个地址只编译一次），再调用方法
    /// </summary>
    public static class WebServiceHelper
    {
        /// <summary>
        /// In milliseconds; used both for fetching the WSDL and for each proxy call.
        /// </summary>
        private const int Timeout = 20000;
        /// <summary>
        /// Keys compare without regard to case, so addresses that differ only in letter case share
        /// one compiled proxy.
        /// </summary>
        private static readonly Dictionary<string, Assembly> Proxies = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 调用 url 上 @namespace.className 的 methodName，返回方法的返回值；失败时抛出异常
        /// </summary>
        public static object loadWebservice(string url, string @namespace, string className, string methodName, params object[] args)
        {
            Assembly asm;
            // Compilation runs inside the lock, so concurrent first calls wait rather than
            // compiling the same proxy twice; a failed compile stores no entry and is tried again
            // on the next call.
            lock (Proxies)
            {
                string key = url + "|" + @namespace;
                if (!Proxies.TryGetValue(key, out asm))
                {
                    asm = compileProxy(url, @namespace);
                    Proxies[key] = asm;
                }
            }
            // The two true arguments make a missing type throw TypeLoadException and ignore case
            // in the type name.
            Type type = asm.GetType(@namespace + "." + className, true, true);
            SoapHttpClientProtocol proxy = (SoapHttpClientProtocol)Activator.CreateInstance(type);
            proxy.Url = url;
            proxy.Timeout = Timeout;
            // Lookup is by name alone, so an overloaded method name on the proxy raises
            // AmbiguousMatchException.
            MethodInfo method = type.GetMethod(methodName);
            if (method == null)
                throw new MissingMethodException(type.FullName, methodName);
            ParameterInfo[] ps = method.GetParameters();
            object[] values = new object[ps.Length];
            // Missing trailing arguments stay null and extra ones are ignored; values already of
            // the parameter type pass through, others go through Convert.ChangeType with the
            // invariant culture, e.g. the string "42" for an int parameter becomes 42.
            for (int i = 0; i < ps.Length && args != null && i < args.Length; i++)
            {
                object v = args[i];
                values[i] = v == null || ps[i].ParameterType.IsInstanceOfType(v) ? v
                    : Convert.ChangeType(v, ps[i].ParameterType, CultureInfo.InvariantCulture);
            }
            try
            {
                return method.Invoke(proxy, values);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps the exception in TargetInvocationException; rethrowing the
                // inner one through ExceptionDispatchInfo keeps its original stack trace.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static Assembly compileProxy(string url, string @namespace)
        {
            // The ?WSDL suffix is appended directly, so url is expected to carry no query string
            // of its own.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url + "?WSDL");
            req.Timeout = Timeout;
            ServiceDescription description;
            using (WebResponse resp = req.GetResponse())
            using (Stream stream = resp.GetResponseStream())
            {
                description = ServiceDescription.Read(stream);
            }
            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
            importer.ProtocolName = "Soap";
            importer.Style = ServiceDescriptionImportStyle.Client;
            importer.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;
            importer.AddServiceDescription(description, null, null);
            CodeNamespace ns = new CodeNamespace(@namespace);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(ns);
            // Import writes the generated proxy classes into ns, so their namespace is the one
            // loadWebservice later uses to look up className.
            importer.Import(ns, unit);

            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerParameters cp = new CompilerParameters { GenerateExecutable = false, GenerateInMemory = true };
                // These are the framework assemblies that the generated SOAP proxy code refers to.
                cp.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Xml.dll", "System.Web.Services.dll", "System.Data.dll" });
                CompilerResults result = provider.CompileAssemblyFromDom(cp, unit);
                // Each compiler message is appended to the exception text, so the caller sees why
                // the proxy did not build.
                if (result.Errors.HasErrors)
                {
                    StringBuilder sb = new StringBuilder("Web 服务代理编译失败：" + url);
                    foreach (CompilerError err in result.Errors)
                        sb.Append(Environment.NewLine).Append(err.ToString());
                    throw new InvalidOperationException(sb.ToString());
                }
                return result.CompiledAssembly;
            }
        }
    }
}
