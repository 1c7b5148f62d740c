// Stand-in for the iTween animation library. Nothing is drawn, so each animation leaves its object as it is:
// where the animation ends is where it began.
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { easeOutElastic, linear }
	public enum LoopType { pingPong }

	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleFrom(GameObject target, Hashtable args) { }
	public static void MoveFrom(GameObject target, Hashtable args) { }
	public static void PunchPosition(GameObject target, Hashtable args) { }
}
