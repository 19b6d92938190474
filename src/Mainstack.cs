/*
 * Keeps a static stack of UI panels with the current panel on top. Start seeds it with main_menu,
 * the button handlers push game_play, pause or level_complete, and Escape pops back. It also
 * measures main_menu's size into shared statics for other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Mainstack : MonoBehaviour {
    public static Stack<GameObject> stack = new Stack<GameObject>();
    public static float screen_width;
    public static float screen_height;
	// Use this for initialization
	void Start () {
        screen_width = transform.FindChild("main_menu").GetComponent<RectTransform>().rect.width;
        screen_height = transform.FindChild("main_menu").GetComponent<RectTransform>().rect.height;
        stack.Push(transform.FindChild("main_menu").gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        // Escape does nothing on the root panel. When game_play sits directly above the root,
        // Escape opens pause instead of leaving. Otherwise it hides and pops the top panel and
        // shows the one beneath.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (stack.Count == 1)
            {
            }
            else if (stack.Count == 2 && stack.Peek().name.Equals("game_play"))
            {
                stack.Push(transform.FindChild("pause").gameObject);
                stack.Peek().SetActive(true);
            }
            else
            {
                stack.Peek().SetActive(false);
                stack.Pop();
                stack.Peek().SetActive(true);
            }
        }
	}

    public void clickNewButton()
    {
        
        stack.Peek().SetActive(false);
        stack.Push(transform.FindChild("game_play").gameObject);
        stack.Peek().SetActive(true);
    }
    /// <summary>
    /// Pause and level_complete are pushed without hiding the panel below, so that panel stays
    /// visible behind them.
    /// </summary>
    public void clickPause()
    {
        stack.Push(transform.FindChild("pause").gameObject);
        stack.Peek().SetActive(true);
    }
    public void clickLevelCompleted()
    {
        stack.Push(transform.FindChild("level_complete").gameObject);
        stack.Peek().SetActive(true);
    }

    public static bool isInternetAvailable()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return true;
        }
        return false;
    }
}
