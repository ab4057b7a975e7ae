using UnityEngine;

/// <summary>
/// On the car. A hit on a prop of the level, or a mine's CompareCarFail message, uses a crash right
/// where the level gives them, and fails the level otherwise.
/// </summary>
public class CarCrashController : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		Transform prop = collision.transform;
		while (prop.parent != null && prop.parent.name != "Scene_Contents") {
			prop = prop.parent;
		}
		// Only the props under Scene_Contents count: not the platforms, the finish, the car spawn, or a mine, which sends its own CompareCarFail.
		if (prop.parent == null || prop.name.Contains("platform") || prop.GetComponent<FinishObject>() != null || prop.GetComponent<CarSpawner>() != null || prop.GetComponent<MineController>() != null) {
			return;
		}
		CompareCarFail(prop);
	}

	public void CompareCarFail(Transform prop) {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if (!gm.colider_control) {
			return;
		}
		gm.fail_prop_name = prop.name;
		if (StaticManager.crash_option && StaticManager.crash_right > 0) {
			StaticManager.crash_right--;
			StaticManager.UpdateCrash();
			StaticManager.CrashAnimation();
			gm.LevelWarning();
		} else {
			gm.LevelFail();
		}
	}
}
