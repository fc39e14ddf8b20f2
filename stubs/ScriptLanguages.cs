// A stand-in for the runtimes of the Unity engine's old script languages, UnityScript and Boo:
// logoFader and oktapusMover import both namespaces and use nothing from them.
namespace UnityScript.Lang
{
}

namespace Boo.Lang
{
}
