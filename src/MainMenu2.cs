/*
 * Simpler menu panel. It writes its own rect size into Mainstack's shared screen size, scales two
 * buttons from a 960x640 reference layout and spins a sun ray every frame. The More button opens a
 * store page only when Mainstack reports a network connection.
 */
using UnityEngine;

public class MainMenu2 : MonoBehaviour {

    GameObject ray;
	// Use this for initialization
	void Start () {
        // These are Mainstack's statics, which Mainstack also sets in its own Start. Whichever
        // Start runs last decides the size both scripts use.
        Mainstack.screen_width = transform.GetComponent<RectTransform>().rect.width;
        Mainstack.screen_height = transform.GetComponent<RectTransform>().rect.height;
        ray = transform.FindChild("sun_ray").gameObject;
        SettingLayout();
	}
	
	// Update is called once per frame
	void Update () {
        ray.transform.Rotate(0, 0, -0.25f);
	}
    void SettingLayout()
    {
        Debug.LogError("Height : " + Mainstack.screen_height + "Width : " + Mainstack.screen_width);
        //MORE 
        transform.FindChild("btn_More").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(Mainstack.screen_width * 82f / 960f, Mainstack.screen_height * -45f / 640f, 0);
        transform.FindChild("btn_More").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(Mainstack.screen_width * 140f / 960f, Mainstack.screen_height * 76f / 640f);


        //HELP
        transform.FindChild("btn_Help").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(Mainstack.screen_width * 94f / 960f, Mainstack.screen_height * 208f / 640f, 0);
        transform.FindChild("btn_Help").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(Mainstack.screen_width * 112f / 960f, Mainstack.screen_height * 84f / 640f);
    }
    /// <summary>
    /// With no network the tap does nothing; with one, the link opens after 0.2 s.
    /// </summary>
    public void btnMoreClick()
    {
        if (Mainstack.isInternetAvailable())
        {
            Invoke("MoreAppLink", 0.2f);
        }
        else
        {
        }
    }
    void MoreAppLink()
    {
        Application.OpenURL("https://store.example/apps/dev?id=example-developer&hl=en");
    }
}
