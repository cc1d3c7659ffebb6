// Stand-in for Unity namespaces that src imports with `using` but never calls: one empty internal type per namespace.

namespace UnityEngine.Networking
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Sprites
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Serialization
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Assertions
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.AI
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.UI.Extensions
{
    internal static class NamespacePlaceholder
    {
    }
}
