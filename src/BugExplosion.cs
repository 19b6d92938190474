using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carried by the "Bug" prefab: a small bug that touches an explosion explodes in turn and keeps
/// the chain going. The last explosion of a chain ends the level, or restarts the help demo.
/// </summary>
public class BugExplosion : MonoBehaviour {

	private string[] colours = {"Blue","Pink","Yellow","Red","Black"};

	void OnTriggerEnter2D(Collider2D other){
		bool help = tag.Equals ("HelpBug");
		if (!(tag.Equals ("Bug") && other.tag.Equals ("Bug-Big")) && !(help && other.tag.Equals ("HelpBug-Big")))
			return;

		// Tagged as an explosion, the bounce loops stop moving it and PauseGame pauses its sound.
		tag = help ? "HelpBug-Big" : "Bug-Big";
		Main.count++;

		float size = MainMenu.screen_width * (help ? 80f : 108f) / 960f;
		GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Bugs/big-1-" + (System.Array.IndexOf (colours, name) + 1));
		GetComponent<RectTransform> ().sizeDelta = new Vector2 (size, size);
		GetComponent<CircleCollider2D> ().radius = help ? (int)Mathf.Ceil (size / 2) : GamePlay.rad;
		if (Main.isSoundPlaying)
			GetComponent<AudioSource> ().Play ();

		if (!help) {
			GamePlay.goal++;
			PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score", 0) + 1);
		}

		iTween.RotateAdd (gameObject, iTween.Hash ("z", 360, "time", 1f, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear));
		iTween.ScaleTo (gameObject, iTween.Hash ("time", 2f, "onComplete", "ExplosionOver"));
	}

	/// <summary>
	/// Hidden, not destroyed: GamePlay and SetHelpBoard keep it in their arrays and destroy it later.
	/// </summary>
	void ExplosionOver(){
		gameObject.SetActive (false);
		Main.count--;
		if (Main.count > 0)
			return;

		if (tag.Equals ("HelpBug-Big")) {
			SetHelpBoard.instance.gameObject.SendMessage ("DestroyBugsHelp");
		} else if (GamePlay.goal >= GamePlay.target [GamePlay.curr_level - 1]) {
			GamePlay.isGamePlaying = false;
			GamePlay.isLevelComplete = true;
			Main.gameStack = 3;
			PlayerPrefs.SetInt ("current_level", GamePlay.curr_level < 75 ? GamePlay.curr_level + 1 : 75);
			GamePlay.levelCompleted.SetActive (true);
			iTween.ScaleFrom (GamePlay.levelCompleted, iTween.Hash ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeOutBack, "delay", 0.6f, "time", .4f));
		} else {
			// Short of the target: the failed screen of the tap's explosion.
			transform.parent.parent.gameObject.SendMessage ("DestroyBug");
		}
	}
}
