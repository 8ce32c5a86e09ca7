using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Waf.Applications;

/// <summary>
/// Find SQL's views are WPF (015), which Mono lacks: the program's own views that load without WPF (015's connection and
/// trace-table dialogs) are used as they are, the dialog windows by the test's own (aDialogs, which answer as a user
/// would), and every other view interface the module imports by a plain view that keeps what is set on it (its
/// DataContext first) and returns defaults otherwise.
/// </summary>
public class FakeViews : ExportProvider
{
    private static readonly Dictionary<string, Type> FViews = new[] { typeof(ZenmeMex.SQLSvr.Applications.FindSQL.ModuleController).Assembly,
        typeof(ZenmeMex.SQLSvr.Applications.Common.Views.ISelectConnectionView).Assembly }
        .SelectMany(a => a.GetTypes()).Where(t => t.IsInterface && typeof(IView).IsAssignableFrom(t)).ToDictionary(AttributedModelServices.GetContractName);
    private readonly Dictionary<string, Type> FOwn = new Dictionary<string, Type>();

    public FakeViews(params Type[] aDialogs)
    {
        Type[] lLoaded;
        try { lLoaded = Assembly.Load("ZenmeMex.SQLSvr.Presentation.FindSQL").GetTypes(); }
        catch (ReflectionTypeLoadException e) { lLoaded = e.Types; }
        foreach (Type t in lLoaded.Where(t => t != null && t.BaseType == typeof(object) && t.GetCustomAttributes<ExportAttribute>().Any()).Concat(aDialogs))
            foreach (Type i in t.GetInterfaces().Where(i => FViews.ContainsValue(i)))
                FOwn[AttributedModelServices.GetContractName(i)] = t;
    }

    protected override IEnumerable<Export> GetExportsCore(ImportDefinition aImport, AtomicComposition aComposition)
    {
        Type lView, lOwn;
        if (!FViews.TryGetValue(aImport.ContractName, out lView))
            return Enumerable.Empty<Export>();
        var lMetadata = new Dictionary<string, object> { { "ExportTypeIdentity", AttributedModelServices.GetTypeIdentity(lView) } };
        Func<object> lCreate = FOwn.TryGetValue(aImport.ContractName, out lOwn) ? () => Activator.CreateInstance(lOwn, true) : (Func<object>)(() => new View(lView).GetTransparentProxy());
        return new[] { new Export(new ExportDefinition(aImport.ContractName, lMetadata), lCreate) };
    }

    private class View : RealProxy
    {
        private readonly Dictionary<string, object> FValues = new Dictionary<string, object>();

        public View(Type aType) : base(aType) { }

        public override IMessage Invoke(IMessage aMessage)
        {
            var lCall = (IMethodCallMessage)aMessage;
            var lMethod = (MethodInfo)lCall.MethodBase;
            object lResult = null;
            if (lMethod.Name.StartsWith("set_"))
                FValues[lMethod.Name.Substring(4)] = lCall.InArgs[0];
            else if (lMethod.Name.StartsWith("get_"))
                FValues.TryGetValue(lMethod.Name.Substring(4), out lResult);
            if (lResult == null && lMethod.ReturnType.IsValueType && lMethod.ReturnType != typeof(void))
                lResult = Activator.CreateInstance(lMethod.ReturnType);
            return new ReturnMessage(lResult, null, 0, lCall.LogicalCallContext, lCall);
        }
    }
}
