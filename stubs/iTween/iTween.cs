// Stand-in for iTween: MoveTo with a Hash of "x", "y", "z", "time" and "islocal" moves the object
// linearly over the given time, driven by a component added to it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	bool local;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>Starts the move at once; a new MoveTo replaces one still running on the object.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>()) Destroy(old);
		iTween tw = target.AddComponent<iTween>();
		tw.args = args;
		tw.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tw.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tw.from = tw.local ? target.transform.localPosition : target.transform.position;
		tw.to = tw.from;
		if (args.ContainsKey("x")) tw.to.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tw.to.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tw.to.z = System.Convert.ToSingle(args["z"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 p = Vector3.Lerp(from, to, duration <= 0 ? 1 : elapsed / duration);
		if (local) transform.localPosition = p; else transform.position = p;
		if (elapsed >= duration) Destroy(this);
	}
}
