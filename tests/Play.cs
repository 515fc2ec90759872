// The tests play through the example's own scenes, as the game joins them. The engine holds one scene: no parallel runs.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static void Run(params string[] lines) {
		// Replies are dropped, so a refused click fails no test by itself.
		foreach (var line in lines) Host.Command(line);
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	// The stage at that difficulty, its scripts started; returns the player's castle.
	public static factory Stage(string level = "やさしいButton") {
		Host.Start();
		// The click loads the stage at its frame's end; the next frame runs its Start methods.
		Run("click " + level, "wait 0");
		return Get<factory>("Castle");
	}

	// A copy of a unit prefab in the lane at x; it starts next frame.
	public static T Spawn<T>(GameObject prefab, float x) =>
		((GameObject)Object.Instantiate(prefab, new Vector2(x, 0), Quaternion.identity)).GetComponent<T>();
}
