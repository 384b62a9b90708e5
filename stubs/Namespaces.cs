// Stand-ins for two outside packages that Controller names in its usings but calls nothing of.
// Empty namespaces do not cross assemblies, so src/Assembly-CSharp.csproj compiles this file too.

// Unity Ads (UnityEngine.Advertisements): no ad service is rebuilt.
namespace UnityEngine.Advertisements { }

// DOTween (DG.Tweening): the tweening library; nothing of it is called.
namespace DG.Tweening { }
