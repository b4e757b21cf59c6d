// Stand-in for Mono.Android namespaces the app only imports (nothing of them is called).
namespace Android.Animation { static class NamespaceAnchor { } }
namespace Android.Telephony { static class NamespaceAnchor { } }
