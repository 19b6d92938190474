using UnityEngine;
using System.Globalization;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	private bool ishit=false, isLevel=false,isBack=false;
	private GameObject level,pause,bug_red,chainBug, objGoal;
	public static float left,right,top,bottom;
	public static float x, y;
	private GameObject[] bugs;
	private Ray ray;
	public static GameObject pause_btn;
	public static int rad;
	private int rad_small;
	public static int curr_level=1;
	private int[] total = {12,16,18,20,24,31,32,29,25,38,28,30,34,31,28,25,29,34,32,42,31,28,31,27,30,25,29,30,28,45,30,23,28,24,27,30,32,27,40,44,31,24,27,32,37,25,55,32,30,31,24,24,33,22,28,29,44,24,28,43,27,30,28,31,40,32,31,50,31,32,35,30,27,30,21};
	public static int[] target = {3,5,6,8,10,17,20,16,13,25,20,20,23,18,16,12,18,24,20,32,21,16,21,18,17,13,19,18,15,35,20,14,17,12,18,18,19,18,25,32,22,14,15,21,25,20,45,24,22,23,13,12,22,12,18,20,36,15,18,35,16,22,18,22,32,23,25,41,23,21,26,19,18,23,15};
	public static bool isGamePlaying=false,isLevelFailed=false,isLevelComplete=false,isGamePause=false,isRateUSDialog=false,isHelpDialog=false;
	public static int goal=0, goalComplete=0;

	public static GameObject levelCompleted=null,levelFailed=null,rateUs=null;
	private int[] blue = { 0, 0, 0, 0, 2, 5, 4, 5, 4, 3, 4, 6, 6, 6, 8, 0, 6, 4, 3, 0, 6, 5, 6, 7, 3, 4, 3, 0, 7, 0, 4, 5, 6, 5, 8, 5, 4, 0, 8, 0, 7, 8, 7, 7, 8, 0, 11, 7, 6, 9, 2, 5, 0, 5, 5, 12, 6, 3, 6, 10, 5, 2, 4, 8, 10, 4, 2, 7, 8, 6, 8, 9, 7, 5, 6 };
	private int[] pink = { 0, 0, 0, 5, 3, 4, 5, 5, 5, 2, 4, 5, 6, 5, 7, 25, 5, 4, 2, 0, 4, 5, 7, 8, 2, 3, 5, 0, 6, 0, 6, 4, 5, 4, 6, 6, 6, 0, 9, 11, 7, 8, 6, 6, 8, 0, 11, 8, 7, 9, 2, 3, 3, 5, 6, 0, 6, 4, 5, 8, 10, 13, 3, 0, 5, 3, 2, 8, 7, 4, 7, 9, 6, 7, 8 };
	private int[] yellow = { 0, 0, 5, 6, 5, 7, 7, 6, 5, 8, 7, 5, 7, 7, 4, 0, 7, 9, 9, 0, 8, 5, 8, 4, 8, 4, 5, 30, 7, 15, 6, 5, 4, 6, 5, 7, 9, 0, 8, 11, 8, 8, 6, 6, 7, 0, 11, 5, 6, 8, 4, 5, 0, 4, 5, 9, 8, 5, 4, 9, 2, 2, 7, 15, 10, 5, 2, 5, 5, 8, 5, 6, 5, 4, 2 };
	private int[] red = { 12, 8, 7, 3, 6, 8, 8, 5, 5, 15, 6, 7, 8, 7, 4, 0, 6, 8, 10, 21, 7, 6, 5, 5, 8, 6, 9, 0, 4, 15, 6, 5, 7, 5, 4, 5, 7, 27, 7, 11, 3, 0, 4, 7, 8, 0, 11, 8, 6, 2, 8, 5, 15, 4, 7, 0, 12, 8, 7, 7, 3, 3, 8, 0, 5, 11, 12, 12, 5, 5, 8, 3, 4, 8, 3 };
	private float[] factorX, factorY;
	
	void Start () {
		left = -(MainMenu.screen_width)/2+18;
		right=(MainMenu.screen_width)/2-18;
		top = (MainMenu.screen_height)/2-18;
		bottom=-(MainMenu.screen_height)/2+18;


		rad = (int)Mathf.Ceil((MainMenu.screen_width*108f)/960f/2);
		rad_small = (int)Mathf.Ceil((MainMenu.screen_width*36f)/960f/2);
		pause_btn = transform.FindChild ("Btn-Pause").gameObject;

		objGoal = transform.FindChild ("Goal").gameObject;

		SettingLayout ();

		LoadLevel ();

		levelCompleted = transform.FindChild ("Level-Completed").gameObject;
		levelFailed = transform.FindChild ("Level-Failed").gameObject;
		rateUs = transform.FindChild ("RateUsDialog").gameObject;
	}
	void SettingLayout(){
		objGoal.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (MainMenu.screen_width * 125f / 960f, MainMenu.screen_height * (-34f) / 640f, 0);
		objGoal.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MainMenu.screen_width * 236f / 960f, MainMenu.screen_height * 56f / 640f);

		pause_btn.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (MainMenu.screen_width * (-45f) / 960f, MainMenu.screen_height * (-34f) / 640f, 0);
		pause_btn.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MainMenu.screen_width * 76f / 960f, MainMenu.screen_height * 56f / 640f);
	}
	void Update () {

		if(isBack)
		{
			isBack = false;
			LoadLevel ();
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (Main.gameStack == 3) {

				if (isLevelFailed) {
					Main.gameStack = 2;
					BackToMenuFromLevelFailed ();
				} 
				if(isLevelComplete){
					Main.gameStack = 2;
					BackToMenuFromLevelFailed ();
				}
				if(isGamePause && !isGamePlaying) {
					Main.gameStack = 2;
					ResumeGame ();
				} 
				if (isLevel) {
					Main.gameStack = 2;
					LoadMainMenuGamePlay ();
				}
				if(isRateUSDialog){

					Main.gameStack = 2;

					iTween.ScaleTo(rateUs,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"time",.4f,"onComplete","RateUsHide","onCompleteTarget",this.gameObject));

				}
			} 
			if (Main.gameStack == 2 && isGamePlaying) {
				PauseGame ();
			}
		}

		if (isGamePlaying) {
			

			if (!ishit && Input.GetMouseButtonDown (0)) {
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
				if (hit.transform == null || !hit.transform.name.Equals ("Btn-Pause")) {
					ishit = true;
					Vector2 s = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					int val = Random.Range (1, 6);


					chainBug = (GameObject)Instantiate (Resources.Load ("Bug-Big"));
					chainBug.name = chainBug.name.Replace ("(Clone)", string.Empty);
					chainBug.transform.SetParent (transform.FindChild ("Board"));

					chainBug.GetComponent<Image>().sprite = Resources.Load <Sprite>("Bugs/big-1-"+val);

					if (Main.isSoundPlaying)
						chainBug.GetComponent<AudioSource> ().Play ();


					chainBug.transform.GetComponent<CircleCollider2D> ().radius = rad;
					chainBug.transform.localScale = new Vector3 (1, 1, 1);
					chainBug.transform.position = s;
					Vector3 pos = chainBug.transform.GetComponent<RectTransform> ().anchoredPosition3D;
					pos = new Vector3 (pos.x, pos.y, 0);
					chainBug.transform.GetComponent<RectTransform> ().anchoredPosition3D=pos;
					chainBug.transform.GetChild(0).GetComponent<ParticleSystem> ().Play();
					chainBug.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 ((MainMenu.screen_width * 108f) / 960f, (MainMenu.screen_width * 108f) / 960f);

					iTween.RotateAdd (chainBug, iTween.Hash ("z", 360,"time",1f,"loopType",iTween.LoopType.loop,"easeType",iTween.EaseType.linear));
					iTween.ScaleTo (chainBug, iTween.Hash ("time", 2f,"onComplete","DestroyBug","onCompleteTarget",this.gameObject));
				}
			}

			objGoal.transform.FindChild("Goal-Text").GetComponent<Text> ().text=string.Empty+goal+"/"+target[curr_level-1];
			for (int i = 0; i < bugs.Length; i++) {
				if (bugs [i].tag.Equals ("Bug")) {
					if (i % 2 == 0) {
						if (bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.x > right) {
							if (bugs [i].name.Equals ("Blue")) {
								factorX[i]-=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorX[i]-=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorX[i]-=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorX[i]-=2.2f;
							} else {
								factorX[i]-=3;
							}
						} 
						if(bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.x < left){
							if (bugs [i].name.Equals ("Blue")) {
								factorX[i]+=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorX[i]+=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorX[i]+=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorX[i]+=2.2f;
							} else {
								factorX[i]+=3;
							}							
						}
						if (bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.y > top) {
							if (bugs [i].name.Equals ("Blue")) {
								factorY[i]-=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorY[i]-=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorY[i]-=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorY[i]-=2.2f;
							} else {
								factorY[i]-=3;
							}							


						} if(bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.y < bottom){
							if (bugs [i].name.Equals ("Blue")) {
								factorY[i]+=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorY[i]+=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorY[i]+=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorY[i]+=2.2f;
							} else {
								factorY[i]+=3;
							}							


						}

						bugs [i].GetComponent<RectTransform> ().anchoredPosition3D += new Vector3 (factorX[i], factorY[i], 0);
					} else {

						if (bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.x > right) {
							if (bugs [i].name.Equals ("Blue")) {
								factorX[i]+=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorX[i]+=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorX[i]+=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorX[i]+=2.2f;
							} else {
								factorX[i]+=3;
							}							


						} 
						 if(bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.x < left){
							if (bugs [i].name.Equals ("Blue")) {
								factorX[i]-=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorX[i]-=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorX[i]-=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorX[i]-=2.2f;
							} else {
								factorX[i]-=3;
							}						
						}
						if (bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.y > top) {
							if (bugs [i].name.Equals ("Blue")) {
								factorY[i]+=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorY[i]+=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorY[i]+=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorY[i]+=2.2f;
							} else {
								factorY[i]+=3;
							}							


						} if(bugs [i].GetComponent<RectTransform> ().anchoredPosition3D.y < bottom){
							if (bugs [i].name.Equals ("Blue")) {
								factorY[i]-=1;
							} else if (bugs [i].name.Equals ("Pink")) {
								factorY[i]-=1.4f;
							} else if (bugs [i].name.Equals ("Yellow")) {
								factorY[i]-=1.8f;
							} else if (bugs [i].name.Equals ("Red")) {
								factorY[i]-=2.2f;
							} else {
								factorY[i]-=3;
							}						
						}
						bugs [i].GetComponent<RectTransform> ().anchoredPosition3D -= new Vector3 (factorX[i], factorY[i], 0);
					}
				}
			}
		}
	}

	void DestroyBug() {
		Destroy (chainBug);
		chainBug=null;

		if (Main.count == 0 && goal < target[curr_level-1] && isGamePlaying==true) {
			Main.count = 0;
			Main.gameStack = 3;
			isGamePlaying=false;
			levelFailed.SetActive (true);
			levelFailed.transform.FindChild ("Btn-Menu_Failed").gameObject.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (MainMenu.screen_width * 315f / 960f, MainMenu.screen_height * 265f / 640f, 0);
			levelFailed.transform.FindChild ("Btn-Menu_Failed").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MainMenu.screen_width * 208f / 960f, MainMenu.screen_height * 76f / 640f);

			levelFailed.transform.FindChild ("Btn-Replay-Failed").gameObject.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (MainMenu.screen_width * -342f / 960f, MainMenu.screen_height * 265f / 640f, 0);
			levelFailed.transform.FindChild ("Btn-Replay-Failed").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MainMenu.screen_width * 204f / 960f, MainMenu.screen_height * 72f / 640f);

			levelFailed.transform.FindChild ("Text_LevelFailed").gameObject.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 ((MainMenu.screen_width / 2) *154f/480f, (MainMenu.screen_height / 2) * 62f / 320, 0);
			levelFailed.transform.FindChild ("Text_LevelFailed").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MainMenu.screen_width * 181f / 960f, MainMenu.screen_height * 70f / 640f);

			GameObject txt = levelFailed.transform.FindChild ("Text_LevelFailed").gameObject;

			int sc=PlayerPrefs.GetInt("score",0);
			if(sc<1){
				txt.GetComponent<Text>().text=sc.ToString();
			}else{
				txt.GetComponent<Text>().text=sc.ToString("##,#",CultureInfo.InvariantCulture);
			}

			if (Main.isSoundPlaying)
				levelFailed.transform.GetComponent<AudioSource> ().Play ();

			iTween.ScaleFrom (levelFailed, iTween.Hash ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeOutBack,"delay",0.6f, "time", .4f,"onComplete","LevelFailedOpen","onCompleteTarget",this.gameObject));
		}
	}
	void LevelFailedOpen(){
		isLevelFailed = true;
	}

	void LoadLevel(){
		isGamePlaying=false;
		isGamePause=false;
		isLevelComplete=false;
		isLevelFailed=false;
		isRateUSDialog=false;
		Main.gameStack=3;

		ishit = false;
		goal = 0;
		Main.count = 0;
		goalComplete = 0;

		curr_level = PlayerPrefs.GetInt ("current_level", 1);
		level = transform.FindChild("Level").gameObject;
		level.SetActive (true);
		level.transform.FindChild ("Text_Objective").gameObject.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 ((MainMenu.screen_width / 2) * (-48f) / 480, (MainMenu.screen_height / 2) * 0 / 320, 0);
		level.transform.FindChild ("Text_Objective").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MainMenu.screen_width * 160f / 960f, MainMenu.screen_height * 100f / 640f);
		level.transform.FindChild ("Text_Objective").GetComponent<Text> ().text = string.Empty +target[curr_level-1];

		iTween.ScaleFrom(level,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeOutBack,"delay",.1f,"time",.4f,"onComplete","EnableBackButton","onCompleteTarget",this.gameObject));

		objGoal.transform.FindChild("Goal-Text").GetComponent<Text> ().text=string.Empty+goal+"/"+target[curr_level-1];
		if (curr_level < 10) {
			level.transform.FindChild ("Level_Num").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Numbers/" + curr_level);
			level.transform.FindChild ("Level_Num1").gameObject.SetActive (false);
		}
		else if (curr_level < 100) {
			level.transform.FindChild ("Level_Num").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Numbers/" + (curr_level / 10));
			level.transform.FindChild ("Level_Num1").gameObject.SetActive (true);
			level.transform.FindChild ("Level_Num1").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Numbers/" + (curr_level % 10));
			level.transform.FindChild ("Level_Num2").gameObject.SetActive (false);
		}
		else if (curr_level < 1000) {
			level.transform.FindChild ("Level_Num").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Numbers/" + (curr_level / 100));
			level.transform.FindChild ("Level_Num1").gameObject.SetActive (true);
			level.transform.FindChild ("Level_Num1").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Numbers/" + ((curr_level % 100) / 10));
			level.transform.FindChild ("Level_Num2").gameObject.SetActive (true);
			level.transform.FindChild ("Level_Num2").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Numbers/" + (((curr_level % 100) % 10)));
		}
		LoadingBugs();

	}
	void EnableBackButton(){
		isLevel = true;
		level.transform.FindChild ("Btn-Back").gameObject.SetActive (true);
	}
	void LoadingBugs(){
		bugs = new GameObject[total[curr_level-1]];
		factorX = new float[bugs.Length];
		factorY = new float[bugs.Length];

		for (int i = 0; i < bugs.Length; i++) {
			bugs [i] = (GameObject)Instantiate (Resources.Load ("Bug"));
			bugs [i].transform.SetParent (transform.FindChild ("Board"));
			bugs [i].transform.localScale = new Vector3 (1, 1, 1);
			x = Random.Range (-(MainMenu.screen_width) / 2+18, MainMenu.screen_width / 2-18);
			y = Random.Range (-(MainMenu.screen_height) / 2+18, MainMenu.screen_height / 2-18);
			bugs [i].transform.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (x, y, 0);
			bugs [i].transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 ((MainMenu.screen_width * 36f) / 960f, (MainMenu.screen_width * 36f) / 960f);
			bugs [i].transform.GetComponent<CircleCollider2D> ().radius = rad_small;
			if (i < blue [curr_level - 1]) {
				bugs [i].transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Bugs/1");
				bugs [i].name = "Blue";
				factorX[i]=1;
				factorY[i]=1;
			} else if (i < pink [curr_level - 1] + blue [curr_level - 1]) {
				bugs [i].transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Bugs/2");
				bugs [i].name = "Pink";
				factorX[i]=1.4f;
				factorY[i]=1.4f;

			} else if (i < yellow [curr_level - 1] + pink [curr_level - 1] + blue [curr_level - 1]) {
				bugs [i].transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Bugs/3");
				bugs [i].name = "Yellow";
				factorX[i]=1.8f;
				factorY[i]=1.8f;

			} else if (i < red [curr_level - 1] + yellow [curr_level - 1] + pink [curr_level - 1] + blue [curr_level - 1]) {
				bugs [i].transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Bugs/4");
				bugs [i].name = "Red";
				factorX[i]=2.2f;
				factorY[i]=2.2f;

			} else {
				bugs [i].transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Bugs/5");
				bugs [i].name = "Black";
				factorX[i]=3;
				factorY[i]=3;

			}	
		}
	}
	public void BackToMain(){

		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			Invoke("LoadMainMenuGamePlay",.2f);
		}
	}

	void LoadMainMenuGamePlay(){

		transform.parent.FindChild ("MainMenu").gameObject.SetActive (true);
		ClearBoard ();
		isBack = true;
		gameObject.SetActive (false);
		Main.gameStack = 1;
	}
	public void ContinueGame(){

		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			level.transform.FindChild ("Btn-Back").gameObject.SetActive (false);
			
			iTween.ScaleTo(level,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","HideLevel","onCompleteTarget",this.gameObject));
			
			
		}
	}

	void HideLevel(){

		Main.gameStack = 2;

		for (int i = 0; i < bugs.Length; i++) {
			bugs [i].SetActive (true);
		}
		isLevel = false;
		isGamePlaying = true;

		level.transform.localScale = new Vector3 (1, 1, 1);
		level.SetActive (false);
	}


	public void PauseGame(){

		if (Main.instance.isTouchAvailable ()) {

			if(isGamePlaying){
				
				Main.instance.DisableTouchForDelay (.4f);
				
				Main.gameStack = 3;
				isGamePlaying = false;


				pause = transform.FindChild ("Pause").gameObject;
				pause.SetActive (true);
				
				
				
				iTween.ScaleFrom (pause, iTween.Hash ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeOutBack, "ignoretimescale", true, "time", .4f,"onComplete","PauseOpen","onCompleteTarget",this.gameObject));


				Time.timeScale = 0.001f;

				if (Main.isSoundPlaying) {
					transform.parent.GetComponent<AudioSource> ().mute = true;
					foreach(Transform child in transform.FindChild("Board").transform){
						if (child.tag.Equals ("Bug-Big")) {
							child.transform.GetComponent<AudioSource> ().Pause ();
						} 
					}
				}
				
				
			}
		}
		
		
	}
	void PauseOpen(){
		isGamePause = true;
	}

	public void ResumeGame(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);

			iTween.ScaleTo (pause, iTween.Hash ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeInBack, "time", .4f, "ignoretimescale", true, "onComplete", "HidePause", "onCompleteTarget", this.gameObject));
		}
	}

	void HidePause(){

		Main.gameStack = 2;

		Time.timeScale = 1;
		isGamePause = false;
		isGamePlaying = true;
		if (Main.isSoundPlaying) {
			transform.parent.GetComponent<AudioSource> ().mute = false;
			foreach(Transform child in transform.FindChild("Board").transform){
				if (child.tag.Equals ("Bug-Big")) {
					child.transform.GetComponent<AudioSource> ().Play ();
				} 
			}
		}


		pause.SetActive (false);
		pause.transform.localScale = new Vector3 (1, 1, 1);
	}
	public void ReplayGame(){

		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			isGamePause=false;

			iTween.ScaleTo (pause, iTween.Hash ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeInBack, "ignoretimescale", true, "time", .4f,"onComplete","ReplayGameComplete","onCompleteTarget",this.gameObject));
		}
	
	}
	void ReplayGameComplete(){

		Time.timeScale = 1;
		if (Main.isSoundPlaying) {
			transform.parent.GetComponent<AudioSource> ().mute = false;
		}


		ClearBoard ();
		pause.SetActive (false);
		pause.transform.localScale = new Vector3 (1, 1, 1);
		LoadLevel ();

	}
	void ClearBoard(){
		for (int i = 0; i < bugs.Length; i++) {
			Destroy (bugs [i]);
		}
		if(chainBug!=null)
			Destroy (chainBug);
	}
	public void QuitGameClickPause(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			Time.timeScale = 1;
			isGamePlaying = false;

			iTween.ScaleTo (pause, iTween.Hash ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeInBack, "time", .4f, "onComplete", "QuitGameClickPauseEnd", "onCompleteTarget", this.gameObject));
		}
	}
	void QuitGameClickPauseEnd(){

		if (Main.isSoundPlaying) {
			transform.parent.GetComponent<AudioSource> ().mute = false;
		}
		isGamePause = false;
		pause.SetActive (false);
		pause.transform.localScale = new Vector3 (1, 1, 1);

		transform.parent.FindChild ("MainMenu").gameObject.SetActive (true);

		ClearBoard ();
		isBack = true;
		gameObject.SetActive (false);
		Main.gameStack = 1;
	}
	public void NextLevelClick() {

		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			
			iTween.ScaleTo(levelCompleted,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","NextLevelCompleted","onCompleteTarget",this.gameObject));
			
			
			
		}
	}
	void NextLevelCompleted() {

		curr_level++;
		levelCompleted.SetActive (false);
		levelCompleted.transform.localScale=new Vector3 (1,1,1);
		ClearBoard ();

		// show dialog
		if (curr_level == 3 || curr_level == 8 || ((curr_level > 9) && curr_level%7==2)) {
			if(!PlayerPrefs.GetString("RateUs").Equals("given")){

				if (Main.isInternetAvailable ()) {
					RateUsPopupShown ();
				} else {
					LoadLevel ();
					levelCompleted.transform.FindChild ("Btn-NextLevel").gameObject.SetActive(true);
					if(curr_level==75){
						levelCompleted.transform.FindChild ("Btn-NextLevel").gameObject.SetActive(false);
						levelCompleted.transform.FindChild ("Btn-Menu_Completed").GetComponent<RectTransform>().anchoredPosition=new Vector2(520f,265f);
					}
				}
				return;
			}
		}


		LoadLevel ();
		levelCompleted.transform.FindChild ("Btn-NextLevel").gameObject.SetActive(true);
		if(curr_level==75){
			levelCompleted.transform.FindChild ("Btn-NextLevel").gameObject.SetActive(false);
			levelCompleted.transform.FindChild ("Btn-Menu_Completed").GetComponent<RectTransform>().anchoredPosition=new Vector2(520f,265f);
		}

	}
	void RateUsPopupShown(){

		isGamePlaying = false;
		isGamePause = false;
		isLevelComplete = false;
		isLevelFailed = false;
		isLevel = false;

		Main.gameStack=3;

		rateUs.SetActive (true);
		rateUs.transform.FindChild ("RateUs/btn-back").gameObject.SetActive (false);
		rateUs.transform.localScale = new Vector3 (1,1,1);
		iTween.ScaleFrom(rateUs,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeOutBack,"time",.4f,"onComplete","RateUsShown","onCompleteTarget",this.gameObject));
	}
	void RateUsShown(){
		isRateUSDialog = true;
		rateUs.transform.FindChild ("RateUs/btn-back").gameObject.SetActive (true);
	}

	public void RateUsCloseClick(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);

			iTween.ScaleTo(rateUs,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"time",.4f,"onComplete","RateUsHide","onCompleteTarget",this.gameObject));
		}

	}
	void RateUsHide(){

		isRateUSDialog = false;
		
		rateUs.SetActive(false);
		rateUs.transform.localScale=new Vector3(1,1,1);	
		LoadLevel ();
		levelCompleted.transform.FindChild ("Btn-NextLevel").gameObject.SetActive(true);
		if(curr_level==75){
			levelCompleted.transform.FindChild ("Btn-NextLevel").gameObject.SetActive(false);
			levelCompleted.transform.FindChild ("Btn-Menu_Completed").GetComponent<RectTransform>().anchoredPosition=new Vector2(520f,265f);
		}
	}
	public void MenuFromLevelCompleted(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			
			iTween.ScaleTo(levelCompleted,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","MenuFromLevelCompletedEnd","onCompleteTarget",this.gameObject));
		}
	}
	void MenuFromLevelCompletedEnd(){
		
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			
			levelCompleted.SetActive(false);
			levelCompleted.transform.localScale=new Vector3(1,1,1);
			
			transform.parent.FindChild ("MainMenu").gameObject.SetActive (true);
			
			ClearBoard ();
			isBack = true;
			gameObject.SetActive (false);
			Main.gameStack = 1;
		}
	}
	
	public void MenuFromLevelFailed(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			
			iTween.ScaleTo(levelFailed,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","MenuFromLevelFailedEnd","onCompleteTarget",this.gameObject));
		}
	}
	void MenuFromLevelFailedEnd(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			
			levelFailed.SetActive(false);
			levelFailed.transform.localScale=new Vector3(1,1,1);
			
			transform.parent.FindChild ("MainMenu").gameObject.SetActive (true);
			
			ClearBoard ();
			isBack = true;
			gameObject.SetActive (false);
			Main.gameStack = 1;
		}
	}
	public void ReplayGameLevelFailed(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);

			iTween.ScaleTo(levelFailed,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","ReplayGameCompleteLevelFailed","onCompleteTarget",this.gameObject));
		}
	}
	void ReplayGameCompleteLevelFailed(){
		if(Main.instance.isTouchAvailable()){
			Main.instance.DisableTouchForDelay (.4f);
			ClearBoard ();
			levelFailed.SetActive(false);
			levelFailed.transform.localScale=new Vector3(1,1,1);
			LoadLevel ();
		}
	}
	public void BackToMenuFromLevelFailed(){
		
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			
			if (isLevelFailed) {
				iTween.ScaleTo(levelFailed,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","BackToMenu","onCompleteTarget",this.gameObject));
			} else if (isLevelComplete) {
				iTween.ScaleTo(levelCompleted,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"delay",.2f,"time",.4f,"onComplete","BackToMenu","onCompleteTarget",this.gameObject));
			} 
			
		}
	}
	void BackToMenu(){
		if (Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);
			ClearBoard ();
			if (isLevelFailed) {
				levelFailed.SetActive (false);
				levelFailed.transform.localScale = new Vector3 (1, 1, 1);
			} else if (isLevelComplete) {
				levelCompleted.SetActive (false);
				levelCompleted.transform.localScale = new Vector3 (1, 1, 1);
			}
			
			LoadMainMenuGamePlay ();
		}
	}

	public void DialogRateUsButtonClick(){
		if (Main.isInternetAvailable() && Main.instance.isTouchAvailable ()) {
			Main.instance.DisableTouchForDelay (.4f);

			Invoke("RateUsLink",.2f);
		} 
	}
	void RateUsLink(){

		iTween.ScaleTo(rateUs,iTween.Hash("x",0f,"y",0f,"easeType",iTween.EaseType.easeInBack,"time",.4f,"onComplete","RateUsHide","onCompleteTarget",this.gameObject));

		PlayerPrefs.SetString ("RateUs","given");
		#if UNITY_ANDROID
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lannolin.chainexplosion&hl=en");
		#endif
	}

	void OnApplicationPause(){
		
		if (isGamePlaying == true) {

			PauseGame ();
		}
		
	}
	public void PauseHelpClick(){
	}

}
