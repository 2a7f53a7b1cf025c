// Stand-in for the application block: src/ imports these four namespaces but uses no type of
// them, so each holds one internal marker type that lets the imports resolve.
namespace Microsoft.Practices.CompositeUI.WinForms
{
    internal static class NamespaceMarker { }
}

namespace Microsoft.Practices.CompositeUI.Services
{
    internal static class NamespaceMarker { }
}

namespace Microsoft.Practices.CompositeUI.Configuration
{
    internal static class NamespaceMarker { }
}

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    internal static class NamespaceMarker { }
}
