// Stand-in for the HOTween tween library: the scripts import its namespaces but use none of its
// types, so empty namespaces are all that is needed. See README.md.
namespace Holoville.HOTween
{
}

namespace Holoville.HOTween.Core
{
}

namespace Holoville.HOTween.Plugins
{
}
