// Stand-ins for UnityEngine.Networking and UnityEngine.Assertions: the scripts only name these
// namespaces with `using`, so each holds one empty class.
namespace UnityEngine.Networking
{
	public class UnityWebRequest { }
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}
