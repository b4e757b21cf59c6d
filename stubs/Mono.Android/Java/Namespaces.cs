// Stand-in for java.* namespaces of Mono.Android the app only imports (nothing of them is called).
namespace Java.IO { static class NamespaceAnchor { } }
namespace Java.Net { static class NamespaceAnchor { } }
namespace Java.Text { static class NamespaceAnchor { } }
