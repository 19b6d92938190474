/*
 * Runs an animated help demo and a three-page help text on a UI panel. LoadHelpBugs clears the
 * panel, and half a second later LoadHelpBugsDelay spawns three small bugs that Update bounces
 * inside the panel. It also tweens the hand to a random point; OnCompleteHand spawns a spinning
 * big bug there and sends the hand back, and DestroyBugsHelp removes that bug and restarts the
 * cycle while Main.count is still 0. The fields x and y carry the hand target from
 * LoadHelpBugsDelay to OnCompleteHand. The Next and Prev handlers step text_btnClick between 1 and
 * 3, and SetTextSequence shows the matching page.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetHelpBoard : MonoBehaviour {
	private float sWidth, sHeight;
	/// <summary>
	/// These are the bounce bounds, 20 units in from each panel edge; x and y also hold the latest
	/// random position.
	/// </summary>
	private float left, right, top, bottom, x, y;
	public GameObject[] bugs;
	/// <summary>
	/// These are per-bug step sizes, parallel to bugs; ClearBugs resets them to null.
	/// </summary>
	float[] factorX, factorY;
	private Ray ray;
	public GameObject bug, hand;

	public bool HelpPlaying ,isHelpDialog;
	/// <summary>
	/// This is the current help page, from 1 to 3.
	/// </summary>
	public int text_btnClick=1;
	public static SetHelpBoard instance;

	string help1="The Objective is to try to explode as many balls while creating a chain. The chain explosion will only continue if another ball hits the explosion to keep the chain explosion going.";
	string help2="You get only one chance to create the chain explosion so time this properly in order to meet your goal for each level.";
	string help3="At the beginning of each level, you'll be told the number of chain explosions you need to complete the level. It get's quite hard so try to time your chain reaction.";
	void Awake(){

		// A second instance destroys its own object, so instance keeps the first.
		if(instance!=null)
		{
			GameObject.Destroy (this.gameObject);
			return;
		}
		instance=this;
		
	}
	void Start () {
		sWidth = GetComponent<RectTransform>().rect.width;
		sHeight = GetComponent<RectTransform>().rect.height;
		// For a 400 by 600 panel this gives left -180, right 180, top 280 and bottom -280.
		left = -(sWidth/2) + 20;
		right = (sWidth/2) - 20;
		top = (sHeight/2) - 20;
		bottom =  -(sHeight/2) + 20;
		hand = transform.FindChild ("hand").gameObject;
	}

	void Update () {
		if(HelpPlaying)
		{
			for (int i = 0; i < bugs.Length; i++) {
				if(bugs[i].tag.Equals("HelpBug"))
				                  
				{
					// Even bugs add their step. Past an edge, the matching step moves 1 toward the
					// inside each frame, so a step of 1 past right becomes 0 and then -1, turning
					// the bug back after one still frame.
					if(i%2==0)
					{
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.x > right) {factorX[i] -= 1;}
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.x < left) {factorX[i] += 1;}
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.y > top) {factorY[i] -= 1;}
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.y < bottom) {factorY[i] += 1;}
						bugs[i].GetComponent<RectTransform>().anchoredPosition3D += new Vector3(factorX[i],factorY[i],0);
					}
					else{
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.x > right) {factorX[i] += 1;}
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.x < left) {factorX[i] -= 1;}
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.y > top) {factorY[i] += 1;}
						if (bugs[i].GetComponent<RectTransform>().anchoredPosition3D.y < bottom) {factorY[i] -= 1;}
						bugs[i].GetComponent<RectTransform>().anchoredPosition3D -= new Vector3(factorX[i],factorY[i],0);
					}

				}
				
			}
		}
	}

	public void ClearBugs()
	{
		// This is cleared first so Update stops reading bugs before the arrays become null.
		HelpPlaying = false;
		// Stops the hand tweens on this object and a pending demo load so OnCompleteHand and
		// LoadHelpBugsDelay cannot fire after the clear.
		iTween.Stop(this.gameObject);
		CancelInvoke("LoadHelpBugsDelay");
		// Every child except the one tagged Hand is destroyed; the hand returns to (-39,-413), the
		// point its tweens start from and go back to.
		foreach (Transform child in transform) {
			if(!child.tag.Equals("Hand"))
				GameObject.Destroy(child.gameObject);
			else
				child.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-39,-413,0);
		}
		bugs = null;
		factorX = null;
		factorY = null;
	}

	public void LoadHelpBugs()
	{
		ClearBugs();
		// Because ClearBugs cancels any pending LoadHelpBugsDelay, repeated calls within the half
		// second leave only one load.
		Invoke ("LoadHelpBugsDelay",0.5f);
	}

	void LoadHelpBugsDelay()
	{
		// This is zeroed here so DestroyBugsHelp can tell whether it changed during this demo.
		Main.count = 0;
		bugs = new GameObject[3];
		factorX = new float[bugs.Length];
		factorY = new float[bugs.Length];
		for (int i = 0; i < bugs.Length; i++) {
			bugs[i] = (GameObject) Instantiate(Resources.Load("Bug"));
			bugs[i].tag = "HelpBug";
			bugs[i].transform.SetParent (gameObject.transform);
			bugs[i].transform.localScale = new Vector3(1f,1f,1f);
			bugs[i].SetActive(true);
			// Each bug starts at a random point inside the same 20-unit inset that Update bounces
			// against.
			x = Random.Range(-(sWidth/2) + 20 , (sWidth/2) - 20 );
			y = Random.Range(-(sHeight/2) + 20 , (sHeight/2) - 20 );
			
			bugs[i].transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(x,y,0);	

			
			// The integer Random.Range excludes 6, so num is 1 to 5 and picks both name and
			// sprite; 3 gives Yellow with sprite Bugs/3.
			int num = Random.Range(1,6);
			if(num ==1)
				bugs[i].name = "Blue";
			else if(num ==2)
				bugs[i].name = "Pink";
			else if(num ==3)
				bugs[i].name = "Yellow";
			else if(num ==4)
				bugs[i].name = "Red";
			else
				bugs[i].name = "Black";
			
			bugs[i].transform.GetComponent<Image>().sprite = Resources.Load< Sprite >( "Bugs/" + num  );
			// Every bug starts with a step of 1 on both axes.
			factorX[i] = 1;
			factorY[i] = 1;
		}
		HelpPlaying = true;
		// The hand target uses a 25-unit inset, and OnCompleteHand places the big bug at this same
		// x and y.
		x = Random.Range(-(sWidth/2) + 25 , (sWidth/2) - 25 );
		y = Random.Range(-(sHeight/2) + 25 , (sHeight/2) - 25 );
		hand.SetActive (true);
		hand.transform.SetAsLastSibling ();
		// After a 0.5 s delay the hand moves from its rest point to (x, y) over 1 s. MoveHand
		// applies each interpolated value, and OnCompleteHand runs at the end.
		iTween.ValueTo (gameObject, iTween.Hash("name","hand",
		                                        "delay",0.5f,
		                                        "time",1f,"from", new Vector3(-39,-413,0),
		                                        "to", new Vector3(x,y,0),
		                                        "onupdate","MoveHand",
		                                        "onComplete","OnCompleteHand",
		                                        "onCompleteTarget", gameObject));


		
	}
	void  MoveHand(Vector3 moving){
		hand.GetComponent<RectTransform>().anchoredPosition3D = moving;
	}
	
	void OnCompleteHand(){
		int num = Random.Range(1,6);
		
		bug = (GameObject) Instantiate(Resources.Load("Bug-Big"));
		bug.tag = "HelpBug-Big";
		bug.name=bug.name.Replace ("(Clone)", string.Empty);
		bug.transform.SetParent (gameObject.transform);
		
		bug.GetComponent<Image>().sprite = Resources.Load< Sprite >( "Bugs/big-1-" + num  );
		if(Main.isSoundPlaying)
		{
			bug.GetComponent<AudioSource>().Play();
		}
		
		bug.transform.localScale = new Vector3(1f,1f,1f);
		// Size scales with MainMenu.screen_width at 80 per 960, so a width of 960 gives an 80 by
		// 80 bug with a collider radius of 40.
		bug.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(MainMenu.screen_width * 80/ 960 , MainMenu.screen_width * 80/ 960);
		bug.transform.GetComponent<CircleCollider2D>().radius = (int)Mathf.Ceil (MainMenu.screen_width * 80/ 960 / 2);
		
		
		bug.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(x,y,0);
		
		
		
		// The bug grows from 0.4 scale and spins forever. The ScaleTo finishes about 2 s after
		// start (0.5 s delay plus 1.5 s) and then calls DestroyBugsHelp on this object.
		iTween.ScaleFrom(bug, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.5f));
		iTween.RotateAdd(bug, iTween.Hash("z",360,"time",1f,"loopType",iTween.LoopType.loop,"easeType", iTween.EaseType.linear));
		iTween.ScaleTo(bug, iTween.Hash("delay",0.5f,
		                                "time", 1.5f,
		                                "onComplete", "DestroyBugsHelp",
		                                "onCompleteTarget", this.gameObject));


		hand.transform.SetAsLastSibling ();
		// After a further 0.5 s delay the hand goes back to its rest point over 0.5 s.
		iTween.ValueTo (gameObject, iTween.Hash("name","hand1",
		                                        "delay",0.5f,
		                                        "time",0.5f,"from", new Vector3(x,y,0),
		                                        "to", new Vector3(-39,-413,0),
		                                        "onupdate","MoveHand"));
	}
	
	
	void DestroyBugsHelp(){
		
		GameObject.Destroy(bug);
		
		// If Main.count is still 0, HelpPlaying is cleared and a fresh demo starts through
		// LoadHelpBugs; otherwise no new cycle is started.
		if(Main.count==0){
			HelpPlaying = false;
			LoadHelpBugs();
		}
	}

	public void SetTextSequence()
	{
		// Prev is hidden on page 1 and Next on page 3, and each page sets its own text height; any
		// value other than 1 or 2 shows page 3.
		if(text_btnClick ==1){
			transform.parent.FindChild("scroll-help/txt-help").transform.GetComponent<Text>().text =help1;
			transform.parent.FindChild("scroll-help/txt-help").GetComponent<RectTransform>().sizeDelta = new Vector2 (350,450);
			transform.parent.FindChild("btn-helpTextNext").gameObject.SetActive(true);
			transform.parent.FindChild("btn-helpTextPre").gameObject.SetActive(false);
		}
		else if(text_btnClick ==2){
			transform.parent.FindChild("scroll-help/txt-help").transform.GetComponent<Text>().text = help2;
			transform.parent.FindChild("scroll-help/txt-help").GetComponent<RectTransform>().sizeDelta = new Vector2 (350,320);
			transform.parent.FindChild("btn-helpTextNext").gameObject.SetActive(true);
			transform.parent.FindChild("btn-helpTextPre").gameObject.SetActive(true);
		}
		else{
			transform.parent.FindChild("scroll-help/txt-help").transform.GetComponent<Text>().text =help3;
			transform.parent.FindChild("scroll-help/txt-help").GetComponent<RectTransform>().sizeDelta = new Vector2 (350,415);
			transform.parent.FindChild("btn-helpTextNext").gameObject.SetActive(false);
			transform.parent.FindChild("btn-helpTextPre").gameObject.SetActive(true);
		}
	}

	public void NextTextClick()
	{
		// The page change is delayed 0.3 s, inside the 0.4 s touch lock taken here.
		if(Main.instance.isTouchAvailable()){			
			Main.instance.DisableTouchForDelay(.4f);
			Invoke("NextClick",.3f);
		}
	}
	void NextClick()
	{
		// This stops at 3; on page 3 the page is only redrawn.
		if(text_btnClick ==1){
			text_btnClick = 2;
		}else if(text_btnClick ==2){
			text_btnClick = 3;
		}
		
		SetTextSequence();
	}
	
	public void PrevTextClick()
	{	
		if(Main.instance.isTouchAvailable()){			
			Main.instance.DisableTouchForDelay(.4f);
			Invoke("PrevClick",.3f);
		}
	}
	void PrevClick()
	{
		// This stops at 1; on page 1 the page is only redrawn.
		if(text_btnClick ==2){			
			text_btnClick = 1;
			
		}else if(text_btnClick ==3){
			text_btnClick = 2;
		}
		
		SetTextSequence();
	}
}
